partial class ResultsGridForm
{
	private void InitializeComponent()
	{
		this.resultsGrid = new System.Windows.Forms.DataGridView();
		this.iconColumn = new System.Windows.Forms.DataGridViewImageColumn();
		this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.statusIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
		this.refreshButton = new System.Windows.Forms.Button();
		this.filterGroup = new System.Windows.Forms.GroupBox();
		this.statusLabel = new System.Windows.Forms.Label();
		this.totalLabel = new System.Windows.Forms.Label();
		this.countLabel = new System.Windows.Forms.Label();
		this.startLabel = new System.Windows.Forms.Label();
		this.endLabel = new System.Windows.Forms.Label();
		this.nameLabel = new System.Windows.Forms.Label();
		this.sizeLabel = new System.Windows.Forms.Label();
		this.dateLabel = new System.Windows.Forms.Label();
		this.typeLabel = new System.Windows.Forms.Label();
		this.pathLabel = new System.Windows.Forms.Label();
		this.ownerLabel = new System.Windows.Forms.Label();
		this.hashLabel = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).BeginInit();
		this.filterGroup.SuspendLayout();
		this.SuspendLayout();
		// 
		// resultsGrid
		// 
		this.resultsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.iconColumn,
			this.nameColumn,
			this.statusIconColumn});
		this.resultsGrid.Location = new System.Drawing.Point(12, 12);
		this.resultsGrid.Name = "resultsGrid";
		this.resultsGrid.Size = new System.Drawing.Size(460, 200);
		this.resultsGrid.TabIndex = 0;
		// 
		// iconColumn
		// 
		this.iconColumn.HeaderText = "iconColumn";
		this.iconColumn.Name = "iconColumn";
		// 
		// nameColumn
		// 
		this.nameColumn.HeaderText = "nameColumn";
		this.nameColumn.Name = "nameColumn";
		// 
		// statusIconColumn
		// 
		this.statusIconColumn.HeaderText = "statusIconColumn";
		this.statusIconColumn.Name = "statusIconColumn";
		// 
		// refreshButton
		// 
		this.refreshButton.Location = new System.Drawing.Point(372, 218);
		this.refreshButton.Name = "refreshButton";
		this.refreshButton.Size = new System.Drawing.Size(100, 23);
		this.refreshButton.TabIndex = 1;
		this.refreshButton.Text = "refreshButton";
		// 
		// filterGroup
		// 
		this.filterGroup.Controls.Add(this.statusLabel);
		this.filterGroup.Controls.Add(this.totalLabel);
		this.filterGroup.Controls.Add(this.countLabel);
		this.filterGroup.Controls.Add(this.startLabel);
		this.filterGroup.Controls.Add(this.endLabel);
		this.filterGroup.Controls.Add(this.nameLabel);
		this.filterGroup.Controls.Add(this.sizeLabel);
		this.filterGroup.Controls.Add(this.dateLabel);
		this.filterGroup.Controls.Add(this.typeLabel);
		this.filterGroup.Controls.Add(this.pathLabel);
		this.filterGroup.Controls.Add(this.ownerLabel);
		this.filterGroup.Controls.Add(this.hashLabel);
		this.filterGroup.Location = new System.Drawing.Point(12, 247);
		this.filterGroup.Name = "filterGroup";
		this.filterGroup.Size = new System.Drawing.Size(460, 172);
		this.filterGroup.TabIndex = 2;
		this.filterGroup.TabStop = false;
		this.filterGroup.Text = "filterGroup";
		// 
		// statusLabel
		// 
		this.statusLabel.Location = new System.Drawing.Point(6, 20);
		this.statusLabel.Name = "statusLabel";
		this.statusLabel.Size = new System.Drawing.Size(218, 20);
		this.statusLabel.TabIndex = 0;
		this.statusLabel.Text = "statusLabel";
		// 
		// totalLabel
		// 
		this.totalLabel.Location = new System.Drawing.Point(230, 20);
		this.totalLabel.Name = "totalLabel";
		this.totalLabel.Size = new System.Drawing.Size(218, 20);
		this.totalLabel.TabIndex = 1;
		this.totalLabel.Text = "totalLabel";
		// 
		// countLabel
		// 
		this.countLabel.Location = new System.Drawing.Point(6, 44);
		this.countLabel.Name = "countLabel";
		this.countLabel.Size = new System.Drawing.Size(218, 20);
		this.countLabel.TabIndex = 2;
		this.countLabel.Text = "countLabel";
		// 
		// startLabel
		// 
		this.startLabel.Location = new System.Drawing.Point(230, 44);
		this.startLabel.Name = "startLabel";
		this.startLabel.Size = new System.Drawing.Size(218, 20);
		this.startLabel.TabIndex = 3;
		this.startLabel.Text = "startLabel";
		// 
		// endLabel
		// 
		this.endLabel.Location = new System.Drawing.Point(6, 68);
		this.endLabel.Name = "endLabel";
		this.endLabel.Size = new System.Drawing.Size(218, 20);
		this.endLabel.TabIndex = 4;
		this.endLabel.Text = "endLabel";
		// 
		// nameLabel
		// 
		this.nameLabel.Location = new System.Drawing.Point(230, 68);
		this.nameLabel.Name = "nameLabel";
		this.nameLabel.Size = new System.Drawing.Size(218, 20);
		this.nameLabel.TabIndex = 5;
		this.nameLabel.Text = "nameLabel";
		// 
		// sizeLabel
		// 
		this.sizeLabel.Location = new System.Drawing.Point(6, 92);
		this.sizeLabel.Name = "sizeLabel";
		this.sizeLabel.Size = new System.Drawing.Size(218, 20);
		this.sizeLabel.TabIndex = 6;
		this.sizeLabel.Text = "sizeLabel";
		// 
		// dateLabel
		// 
		this.dateLabel.Location = new System.Drawing.Point(230, 92);
		this.dateLabel.Name = "dateLabel";
		this.dateLabel.Size = new System.Drawing.Size(218, 20);
		this.dateLabel.TabIndex = 7;
		this.dateLabel.Text = "dateLabel";
		// 
		// typeLabel
		// 
		this.typeLabel.Location = new System.Drawing.Point(6, 116);
		this.typeLabel.Name = "typeLabel";
		this.typeLabel.Size = new System.Drawing.Size(218, 20);
		this.typeLabel.TabIndex = 8;
		this.typeLabel.Text = "typeLabel";
		// 
		// pathLabel
		// 
		this.pathLabel.Location = new System.Drawing.Point(230, 116);
		this.pathLabel.Name = "pathLabel";
		this.pathLabel.Size = new System.Drawing.Size(218, 20);
		this.pathLabel.TabIndex = 9;
		this.pathLabel.Text = "pathLabel";
		// 
		// ownerLabel
		// 
		this.ownerLabel.Location = new System.Drawing.Point(6, 140);
		this.ownerLabel.Name = "ownerLabel";
		this.ownerLabel.Size = new System.Drawing.Size(218, 20);
		this.ownerLabel.TabIndex = 10;
		this.ownerLabel.Text = "ownerLabel";
		// 
		// hashLabel
		// 
		this.hashLabel.Location = new System.Drawing.Point(230, 140);
		this.hashLabel.Name = "hashLabel";
		this.hashLabel.Size = new System.Drawing.Size(218, 20);
		this.hashLabel.TabIndex = 11;
		this.hashLabel.Text = "hashLabel";
		// 
		// ResultsGridForm
		// 
		this.ClientSize = new System.Drawing.Size(484, 431);
		this.Controls.Add(this.resultsGrid);
		this.Controls.Add(this.refreshButton);
		this.Controls.Add(this.filterGroup);
		this.Name = "ResultsGridForm";
		this.Text = "ResultsGridForm";
		((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).EndInit();
		this.filterGroup.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
