namespace Obdetec.Cubed.Designer
{
  partial class DataSetQueryAnalysis
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
      this.HeaderImage = new System.Windows.Forms.PictureBox();
      this.HeaderLabel = new System.Windows.Forms.Label();
      this.MainSplit = new System.Windows.Forms.SplitContainer();
      this.QueryTextPanel = new System.Windows.Forms.Panel();
      this.QueryText = new System.Windows.Forms.RichTextBox();
      this.QueryTextLabel = new System.Windows.Forms.Label();
      this.QueryDetailsPanel = new System.Windows.Forms.Panel();
      this.DatasourceNameLabel = new System.Windows.Forms.Label();
      this.CubeNameLabel = new System.Windows.Forms.Label();
      this.ExecuteQueryButton = new System.Windows.Forms.Button();
      this.QueryType = new System.Windows.Forms.ComboBox();
      this.QueryTypeLabel = new System.Windows.Forms.Label();
      this.ResultsGridPanel = new System.Windows.Forms.Panel();
      this.ResultsGrid = new System.Windows.Forms.DataGridView();
      this.ResultsHeader = new Ascend.Windows.Forms.GradientCaption();
      this.OpenQueryFile = new System.Windows.Forms.OpenFileDialog();
      this.SaveQueryFile = new System.Windows.Forms.SaveFileDialog();
      this.CubeName = new System.Windows.Forms.ComboBox();
      this.DatasourceName = new System.Windows.Forms.ComboBox();
      this.HeaderPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
      this.MainSplit.Panel1.SuspendLayout();
      this.MainSplit.Panel2.SuspendLayout();
      this.MainSplit.SuspendLayout();
      this.QueryTextPanel.SuspendLayout();
      this.QueryDetailsPanel.SuspendLayout();
      this.ResultsGridPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ResultsGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // HeaderPanel
      // 
      this.HeaderPanel.Controls.Add(this.HeaderImage);
      this.HeaderPanel.Controls.Add(this.HeaderLabel);
      this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.HeaderPanel.GradientHighColor = System.Drawing.Color.Gold;
      this.HeaderPanel.GradientLowColor = System.Drawing.Color.BurlyWood;
      this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
      this.HeaderPanel.Name = "HeaderPanel";
      this.HeaderPanel.Size = new System.Drawing.Size(718, 38);
      this.HeaderPanel.TabIndex = 0;
      // 
      // HeaderImage
      // 
      this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.CubedDesigner_32;
      this.HeaderImage.Location = new System.Drawing.Point(683, 2);
      this.HeaderImage.Name = "HeaderImage";
      this.HeaderImage.Size = new System.Drawing.Size(33, 33);
      this.HeaderImage.TabIndex = 1;
      this.HeaderImage.TabStop = false;
      // 
      // HeaderLabel
      // 
      this.HeaderLabel.AutoSize = true;
      this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.HeaderLabel.Location = new System.Drawing.Point(3, 7);
      this.HeaderLabel.Name = "HeaderLabel";
      this.HeaderLabel.Size = new System.Drawing.Size(168, 19);
      this.HeaderLabel.TabIndex = 0;
      this.HeaderLabel.Text = "DataSet Query Analysis";
      // 
      // MainSplit
      // 
      this.MainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MainSplit.Location = new System.Drawing.Point(0, 38);
      this.MainSplit.Name = "MainSplit";
      this.MainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // MainSplit.Panel1
      // 
      this.MainSplit.Panel1.Controls.Add(this.QueryTextPanel);
      this.MainSplit.Panel1.Controls.Add(this.QueryDetailsPanel);
      // 
      // MainSplit.Panel2
      // 
      this.MainSplit.Panel2.Controls.Add(this.ResultsGridPanel);
      this.MainSplit.Panel2.Controls.Add(this.ResultsHeader);
      this.MainSplit.Size = new System.Drawing.Size(718, 512);
      this.MainSplit.SplitterDistance = 212;
      this.MainSplit.TabIndex = 1;
      // 
      // QueryTextPanel
      // 
      this.QueryTextPanel.Controls.Add(this.QueryText);
      this.QueryTextPanel.Controls.Add(this.QueryTextLabel);
      this.QueryTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.QueryTextPanel.Location = new System.Drawing.Point(0, 47);
      this.QueryTextPanel.Name = "QueryTextPanel";
      this.QueryTextPanel.Size = new System.Drawing.Size(718, 165);
      this.QueryTextPanel.TabIndex = 1;
      // 
      // QueryText
      // 
      this.QueryText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.QueryText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.QueryText.Location = new System.Drawing.Point(12, 21);
      this.QueryText.Name = "QueryText";
      this.QueryText.Size = new System.Drawing.Size(697, 139);
      this.QueryText.TabIndex = 22;
      this.QueryText.Text = "";
      // 
      // QueryTextLabel
      // 
      this.QueryTextLabel.AutoSize = true;
      this.QueryTextLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.QueryTextLabel.Location = new System.Drawing.Point(9, 3);
      this.QueryTextLabel.Name = "QueryTextLabel";
      this.QueryTextLabel.Size = new System.Drawing.Size(135, 17);
      this.QueryTextLabel.TabIndex = 7;
      this.QueryTextLabel.Text = "Query Command Text";
      // 
      // QueryDetailsPanel
      // 
      this.QueryDetailsPanel.Controls.Add(this.DatasourceName);
      this.QueryDetailsPanel.Controls.Add(this.CubeName);
      this.QueryDetailsPanel.Controls.Add(this.DatasourceNameLabel);
      this.QueryDetailsPanel.Controls.Add(this.CubeNameLabel);
      this.QueryDetailsPanel.Controls.Add(this.ExecuteQueryButton);
      this.QueryDetailsPanel.Controls.Add(this.QueryType);
      this.QueryDetailsPanel.Controls.Add(this.QueryTypeLabel);
      this.QueryDetailsPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.QueryDetailsPanel.Location = new System.Drawing.Point(0, 0);
      this.QueryDetailsPanel.Name = "QueryDetailsPanel";
      this.QueryDetailsPanel.Size = new System.Drawing.Size(718, 47);
      this.QueryDetailsPanel.TabIndex = 0;
      // 
      // DatasourceNameLabel
      // 
      this.DatasourceNameLabel.AutoSize = true;
      this.DatasourceNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.DatasourceNameLabel.Location = new System.Drawing.Point(407, 1);
      this.DatasourceNameLabel.Name = "DatasourceNameLabel";
      this.DatasourceNameLabel.Size = new System.Drawing.Size(113, 17);
      this.DatasourceNameLabel.TabIndex = 11;
      this.DatasourceNameLabel.Text = "Datasource Name";
      // 
      // CubeNameLabel
      // 
      this.CubeNameLabel.AutoSize = true;
      this.CubeNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.CubeNameLabel.Location = new System.Drawing.Point(209, 1);
      this.CubeNameLabel.Name = "CubeNameLabel";
      this.CubeNameLabel.Size = new System.Drawing.Size(75, 17);
      this.CubeNameLabel.TabIndex = 10;
      this.CubeNameLabel.Text = "Cube Name";
      // 
      // ExecuteQueryButton
      // 
      this.ExecuteQueryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ExecuteQueryButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Play_16;
      this.ExecuteQueryButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ExecuteQueryButton.Location = new System.Drawing.Point(595, 20);
      this.ExecuteQueryButton.Name = "ExecuteQueryButton";
      this.ExecuteQueryButton.Size = new System.Drawing.Size(114, 24);
      this.ExecuteQueryButton.TabIndex = 9;
      this.ExecuteQueryButton.Text = "Execute Query";
      this.ExecuteQueryButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.ExecuteQueryButton.UseVisualStyleBackColor = true;
      this.ExecuteQueryButton.Click += new System.EventHandler(this.ExecuteQueryButton_Click);
      // 
      // QueryType
      // 
      this.QueryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.QueryType.FormattingEnabled = true;
      this.QueryType.Location = new System.Drawing.Point(12, 20);
      this.QueryType.Name = "QueryType";
      this.QueryType.Size = new System.Drawing.Size(191, 23);
      this.QueryType.TabIndex = 8;
      this.QueryType.SelectedIndexChanged += new System.EventHandler(this.QueryType_SelectedIndexChanged);
      // 
      // QueryTypeLabel
      // 
      this.QueryTypeLabel.AutoSize = true;
      this.QueryTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.QueryTypeLabel.Location = new System.Drawing.Point(9, 1);
      this.QueryTypeLabel.Name = "QueryTypeLabel";
      this.QueryTypeLabel.Size = new System.Drawing.Size(77, 17);
      this.QueryTypeLabel.TabIndex = 7;
      this.QueryTypeLabel.Text = "Query Type";
      // 
      // ResultsGridPanel
      // 
      this.ResultsGridPanel.Controls.Add(this.ResultsGrid);
      this.ResultsGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ResultsGridPanel.Location = new System.Drawing.Point(0, 34);
      this.ResultsGridPanel.Name = "ResultsGridPanel";
      this.ResultsGridPanel.Size = new System.Drawing.Size(718, 262);
      this.ResultsGridPanel.TabIndex = 4;
      // 
      // ResultsGrid
      // 
      this.ResultsGrid.AllowUserToAddRows = false;
      this.ResultsGrid.AllowUserToDeleteRows = false;
      this.ResultsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.ResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ResultsGrid.Location = new System.Drawing.Point(0, 0);
      this.ResultsGrid.Name = "ResultsGrid";
      this.ResultsGrid.ReadOnly = true;
      this.ResultsGrid.Size = new System.Drawing.Size(718, 262);
      this.ResultsGrid.TabIndex = 2;
      // 
      // ResultsHeader
      // 
      this.ResultsHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.ResultsHeader.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
      this.ResultsHeader.Location = new System.Drawing.Point(0, 0);
      this.ResultsHeader.Name = "ResultsHeader";
      this.ResultsHeader.Size = new System.Drawing.Size(718, 34);
      this.ResultsHeader.TabIndex = 3;
      this.ResultsHeader.Text = "Results";
      // 
      // OpenQueryFile
      // 
      this.OpenQueryFile.DefaultExt = "*.Query";
      this.OpenQueryFile.FileName = "New.Query";
      this.OpenQueryFile.Filter = "Cubed Query Files | *.Query";
      this.OpenQueryFile.InitialDirectory = "Desktop";
      this.OpenQueryFile.Title = "Please choose your previously saved query file";
      // 
      // SaveQueryFile
      // 
      this.SaveQueryFile.DefaultExt = "Query";
      this.SaveQueryFile.FileName = "New.Query";
      this.SaveQueryFile.Filter = "Cubed Query Files | *.Query";
      this.SaveQueryFile.Title = "Please choose a location to save your query";
      // 
      // CubeName
      // 
      this.CubeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.CubeName.FormattingEnabled = true;
      this.CubeName.Location = new System.Drawing.Point(212, 20);
      this.CubeName.Name = "CubeName";
      this.CubeName.Size = new System.Drawing.Size(187, 23);
      this.CubeName.TabIndex = 14;
      this.CubeName.SelectedIndexChanged += new System.EventHandler(this.CubeName_SelectedIndexChanged);
      // 
      // DatasourceName
      // 
      this.DatasourceName.FormattingEnabled = true;
      this.DatasourceName.Location = new System.Drawing.Point(410, 20);
      this.DatasourceName.Name = "DatasourceName";
      this.DatasourceName.Size = new System.Drawing.Size(179, 23);
      this.DatasourceName.TabIndex = 15;
      // 
      // DataSetQueryAnalysis
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.MainSplit);
      this.Controls.Add(this.HeaderPanel);
      this.Font = new System.Drawing.Font("Calibri", 10F);
      this.Name = "DataSetQueryAnalysis";
      this.Size = new System.Drawing.Size(718, 550);
      this.HeaderPanel.ResumeLayout(false);
      this.HeaderPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
      this.MainSplit.Panel1.ResumeLayout(false);
      this.MainSplit.Panel2.ResumeLayout(false);
      this.MainSplit.ResumeLayout(false);
      this.QueryTextPanel.ResumeLayout(false);
      this.QueryTextPanel.PerformLayout();
      this.QueryDetailsPanel.ResumeLayout(false);
      this.QueryDetailsPanel.PerformLayout();
      this.ResultsGridPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ResultsGrid)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private Ascend.Windows.Forms.GradientPanel HeaderPanel;
    private System.Windows.Forms.Label HeaderLabel;
    private System.Windows.Forms.PictureBox HeaderImage;
    private System.Windows.Forms.SplitContainer MainSplit;
    private System.Windows.Forms.Panel QueryTextPanel;
    private System.Windows.Forms.Panel QueryDetailsPanel;
    private System.Windows.Forms.Label QueryTextLabel;
    private System.Windows.Forms.Label QueryTypeLabel;
    private System.Windows.Forms.ComboBox QueryType;
    private System.Windows.Forms.Panel ResultsGridPanel;
    private System.Windows.Forms.DataGridView ResultsGrid;
    private Ascend.Windows.Forms.GradientCaption ResultsHeader;
    private System.Windows.Forms.Button ExecuteQueryButton;
    private System.Windows.Forms.OpenFileDialog OpenQueryFile;
    private System.Windows.Forms.SaveFileDialog SaveQueryFile;
    private System.Windows.Forms.Label DatasourceNameLabel;
    private System.Windows.Forms.Label CubeNameLabel;
    private System.Windows.Forms.RichTextBox QueryText;
    private System.Windows.Forms.ComboBox DatasourceName;
    private System.Windows.Forms.ComboBox CubeName;
  }
}
