partial class ResultsSource
{
	private void InitializeComponent()
	{
		this.Worker = new System.ComponentModel.BackgroundWorker();
		this.openButton = new System.Windows.Forms.Button();
		this.saveButton = new System.Windows.Forms.Button();
		this.resultsButton = new System.Windows.Forms.Button();
		this.aboutButton = new System.Windows.Forms.Button();
		this.RtfButton = new System.Windows.Forms.RadioButton();
		this.ArchiveOption = new System.Windows.Forms.RadioButton();
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.statusLabel = new System.Windows.Forms.Label();
		this.OutputBox = new System.Windows.Forms.RichTextBox();
		this.SuspendLayout();
		// 
		// Worker
		// 
		this.Worker.WorkerReportsProgress = true;
		this.Worker.WorkerSupportsCancellation = true;
		this.Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Worker_DoWork);
		this.Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Worker_ProgressChanged);
		this.Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
		// 
		// openButton
		// 
		this.openButton.Location = new System.Drawing.Point(12, 12);
		this.openButton.Name = "openButton";
		this.openButton.Size = new System.Drawing.Size(100, 23);
		this.openButton.TabIndex = 0;
		this.openButton.Text = "openButton";
		this.openButton.Click += new System.EventHandler(this.openButton_Click);
		// 
		// saveButton
		// 
		this.saveButton.Location = new System.Drawing.Point(118, 12);
		this.saveButton.Name = "saveButton";
		this.saveButton.Size = new System.Drawing.Size(100, 23);
		this.saveButton.TabIndex = 1;
		this.saveButton.Text = "saveButton";
		this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
		// 
		// resultsButton
		// 
		this.resultsButton.Location = new System.Drawing.Point(224, 12);
		this.resultsButton.Name = "resultsButton";
		this.resultsButton.Size = new System.Drawing.Size(100, 23);
		this.resultsButton.TabIndex = 2;
		this.resultsButton.Text = "resultsButton";
		this.resultsButton.Click += new System.EventHandler(this.resultsButton_Click);
		// 
		// aboutButton
		// 
		this.aboutButton.Location = new System.Drawing.Point(330, 12);
		this.aboutButton.Name = "aboutButton";
		this.aboutButton.Size = new System.Drawing.Size(100, 23);
		this.aboutButton.TabIndex = 3;
		this.aboutButton.Text = "aboutButton";
		this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
		// 
		// RtfButton
		// 
		this.RtfButton.Location = new System.Drawing.Point(12, 41);
		this.RtfButton.Name = "RtfButton";
		this.RtfButton.Size = new System.Drawing.Size(100, 23);
		this.RtfButton.TabIndex = 4;
		this.RtfButton.Text = "RtfButton";
		// 
		// ArchiveOption
		// 
		this.ArchiveOption.Checked = true;
		this.ArchiveOption.Location = new System.Drawing.Point(118, 41);
		this.ArchiveOption.Name = "ArchiveOption";
		this.ArchiveOption.Size = new System.Drawing.Size(120, 23);
		this.ArchiveOption.TabIndex = 5;
		this.ArchiveOption.TabStop = true;
		this.ArchiveOption.Text = "ArchiveOption";
		// 
		// progressBar
		// 
		this.progressBar.Location = new System.Drawing.Point(12, 70);
		this.progressBar.Maximum = 4;
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(206, 23);
		this.progressBar.TabIndex = 6;
		// 
		// statusLabel
		// 
		this.statusLabel.Location = new System.Drawing.Point(224, 70);
		this.statusLabel.Name = "statusLabel";
		this.statusLabel.Size = new System.Drawing.Size(206, 23);
		this.statusLabel.TabIndex = 7;
		this.statusLabel.Text = "statusLabel";
		// 
		// OutputBox
		// 
		this.OutputBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.OutputBox.Location = new System.Drawing.Point(12, 99);
		this.OutputBox.Name = "OutputBox";
		this.OutputBox.Size = new System.Drawing.Size(600, 330);
		this.OutputBox.TabIndex = 8;
		this.OutputBox.Text = "";
		// 
		// ResultsSource
		// 
		this.ClientSize = new System.Drawing.Size(624, 441);
		this.Controls.Add(this.openButton);
		this.Controls.Add(this.saveButton);
		this.Controls.Add(this.resultsButton);
		this.Controls.Add(this.aboutButton);
		this.Controls.Add(this.RtfButton);
		this.Controls.Add(this.ArchiveOption);
		this.Controls.Add(this.progressBar);
		this.Controls.Add(this.statusLabel);
		this.Controls.Add(this.OutputBox);
		this.Name = "ResultsSource";
		this.Text = "ResultsSource";
		this.ResumeLayout(false);
	}
}
