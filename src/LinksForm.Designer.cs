partial class LinksForm
{
	private void InitializeComponent()
	{
		this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.linkLabel2 = new System.Windows.Forms.LinkLabel();
		this.label4 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.label7 = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.okButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// linkLabel1
		// 
		this.linkLabel1.Location = new System.Drawing.Point(12, 12);
		this.linkLabel1.Name = "linkLabel1";
		this.linkLabel1.Size = new System.Drawing.Size(260, 20);
		this.linkLabel1.TabIndex = 0;
		this.linkLabel1.Text = "linkLabel1";
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(12, 36);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(260, 20);
		this.label1.TabIndex = 1;
		this.label1.Text = "label1";
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(12, 60);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(260, 20);
		this.label2.TabIndex = 2;
		this.label2.Text = "label2";
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(12, 84);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(260, 20);
		this.label3.TabIndex = 3;
		this.label3.Text = "label3";
		// 
		// linkLabel2
		// 
		this.linkLabel2.Location = new System.Drawing.Point(12, 108);
		this.linkLabel2.Name = "linkLabel2";
		this.linkLabel2.Size = new System.Drawing.Size(260, 20);
		this.linkLabel2.TabIndex = 4;
		this.linkLabel2.Text = "linkLabel2";
		// 
		// label4
		// 
		this.label4.Location = new System.Drawing.Point(12, 132);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(260, 20);
		this.label4.TabIndex = 5;
		this.label4.Text = "label4";
		// 
		// label5
		// 
		this.label5.Location = new System.Drawing.Point(12, 156);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(260, 20);
		this.label5.TabIndex = 6;
		this.label5.Text = "label5";
		// 
		// label6
		// 
		this.label6.Location = new System.Drawing.Point(12, 180);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(260, 20);
		this.label6.TabIndex = 7;
		this.label6.Text = "label6";
		// 
		// label7
		// 
		this.label7.Location = new System.Drawing.Point(12, 204);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(260, 20);
		this.label7.TabIndex = 8;
		this.label7.Text = "label7";
		// 
		// label8
		// 
		this.label8.Location = new System.Drawing.Point(12, 228);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(260, 20);
		this.label8.TabIndex = 9;
		this.label8.Text = "label8";
		// 
		// okButton
		// 
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(197, 260);
		this.okButton.Name = "okButton";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 10;
		this.okButton.Text = "okButton";
		// 
		// LinksForm
		// 
		this.AcceptButton = this.okButton;
		this.ClientSize = new System.Drawing.Size(284, 295);
		this.Controls.Add(this.linkLabel1);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.linkLabel2);
		this.Controls.Add(this.label4);
		this.Controls.Add(this.label5);
		this.Controls.Add(this.label6);
		this.Controls.Add(this.label7);
		this.Controls.Add(this.label8);
		this.Controls.Add(this.okButton);
		this.Name = "LinksForm";
		this.Text = "LinksForm";
		this.ResumeLayout(false);
	}
}
