namespace Obdetec.Cubed.Designer {
    partial class ActiveConsolidations {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveConsolidations));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
			this.HeaderImage = new System.Windows.Forms.PictureBox();
			this.HeaderLabel = new System.Windows.Forms.Label();
			this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.Images = new System.Windows.Forms.ImageList(this.components);
			this.MainPanel = new System.Windows.Forms.Panel();
			this.ConsolidationsPanel = new System.Windows.Forms.Panel();
			this.ConsolidationsMainPanel = new System.Windows.Forms.SplitContainer();
			this.ActiveConsolidationsGrid = new System.Windows.Forms.DataGridView();
			this.ConsolidationID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ActiveCube = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Started = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StartedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TotalNodes = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NodesProcessed = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PercentageComplete = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Cancel = new System.Windows.Forms.DataGridViewButtonColumn();
			this.ActiveConsolidationsHeader = new Ascend.Windows.Forms.GradientCaption();
			this.CubeConsolidationsGrid = new System.Windows.Forms.DataGridView();
			this.CubeConsolidationsHeader = new Ascend.Windows.Forms.GradientCaption();
			this.CubeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ConsolidationCube = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ConsolidationInterval = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PointConsolidation = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.LastConsolidation = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.User = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NextConsolidation = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Start = new System.Windows.Forms.DataGridViewButtonColumn();
			this.HeaderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
			this.MainPanel.SuspendLayout();
			this.ConsolidationsPanel.SuspendLayout();
			this.ConsolidationsMainPanel.Panel1.SuspendLayout();
			this.ConsolidationsMainPanel.Panel2.SuspendLayout();
			this.ConsolidationsMainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ActiveConsolidationsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CubeConsolidationsGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.HeaderImage);
			this.HeaderPanel.Controls.Add(this.HeaderLabel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(717, 31);
			this.HeaderPanel.TabIndex = 0;
			// 
			// HeaderImage
			// 
			this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Consolidations_22;
			this.HeaderImage.Location = new System.Drawing.Point(691, 4);
			this.HeaderImage.Name = "HeaderImage";
			this.HeaderImage.Size = new System.Drawing.Size(23, 23);
			this.HeaderImage.TabIndex = 1;
			this.HeaderImage.TabStop = false;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.AutoSize = true;
			this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HeaderLabel.Location = new System.Drawing.Point(3, 6);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(146, 19);
			this.HeaderLabel.TabIndex = 0;
			this.HeaderLabel.Text = "Cube Consolidations";
			// 
			// ToolTips
			// 
			this.ToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.ToolTips.ToolTipTitle = "Cubed Assistance";
			// 
			// Images
			// 
			this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
			this.Images.TransparentColor = System.Drawing.Color.Transparent;
			this.Images.Images.SetKeyName(0, "RootUsers-16.png");
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.ConsolidationsPanel);
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 31);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(717, 457);
			this.MainPanel.TabIndex = 1;
			// 
			// ConsolidationsPanel
			// 
			this.ConsolidationsPanel.Controls.Add(this.ConsolidationsMainPanel);
			this.ConsolidationsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ConsolidationsPanel.Location = new System.Drawing.Point(0, 0);
			this.ConsolidationsPanel.Name = "ConsolidationsPanel";
			this.ConsolidationsPanel.Size = new System.Drawing.Size(717, 457);
			this.ConsolidationsPanel.TabIndex = 1;
			// 
			// ConsolidationsMainPanel
			// 
			this.ConsolidationsMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ConsolidationsMainPanel.Font = new System.Drawing.Font("Calibri", 9F);
			this.ConsolidationsMainPanel.Location = new System.Drawing.Point(0, 0);
			this.ConsolidationsMainPanel.Name = "ConsolidationsMainPanel";
			this.ConsolidationsMainPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// ConsolidationsMainPanel.Panel1
			// 
			this.ConsolidationsMainPanel.Panel1.Controls.Add(this.ActiveConsolidationsGrid);
			this.ConsolidationsMainPanel.Panel1.Controls.Add(this.ActiveConsolidationsHeader);
			// 
			// ConsolidationsMainPanel.Panel2
			// 
			this.ConsolidationsMainPanel.Panel2.Controls.Add(this.CubeConsolidationsGrid);
			this.ConsolidationsMainPanel.Panel2.Controls.Add(this.CubeConsolidationsHeader);
			this.ConsolidationsMainPanel.Size = new System.Drawing.Size(717, 457);
			this.ConsolidationsMainPanel.SplitterDistance = 204;
			this.ConsolidationsMainPanel.TabIndex = 0;
			// 
			// ActiveConsolidationsGrid
			// 
			this.ActiveConsolidationsGrid.AllowUserToAddRows = false;
			this.ActiveConsolidationsGrid.AllowUserToDeleteRows = false;
			this.ActiveConsolidationsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.ActiveConsolidationsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ConsolidationID,
            this.ActiveCube,
            this.Started,
            this.StartedBy,
            this.TotalNodes,
            this.NodesProcessed,
            this.PercentageComplete,
            this.Cancel});
			this.ActiveConsolidationsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ActiveConsolidationsGrid.Location = new System.Drawing.Point(0, 24);
			this.ActiveConsolidationsGrid.Name = "ActiveConsolidationsGrid";
			this.ActiveConsolidationsGrid.ReadOnly = true;
			this.ActiveConsolidationsGrid.Size = new System.Drawing.Size(717, 180);
			this.ActiveConsolidationsGrid.TabIndex = 1;
			this.ActiveConsolidationsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ActiveConsolidationsGrid_CellContentClick);
			// 
			// ConsolidationID
			// 
			this.ConsolidationID.DataPropertyName = "CubeID";
			this.ConsolidationID.HeaderText = "Cube ID";
			this.ConsolidationID.Name = "ConsolidationID";
			this.ConsolidationID.ReadOnly = true;
			this.ConsolidationID.Visible = false;
			// 
			// ActiveCube
			// 
			this.ActiveCube.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ActiveCube.DataPropertyName = "ActiveCube";
			dataGridViewCellStyle1.NullValue = "ALL";
			this.ActiveCube.DefaultCellStyle = dataGridViewCellStyle1;
			this.ActiveCube.FillWeight = 20F;
			this.ActiveCube.HeaderText = "Cube";
			this.ActiveCube.Name = "ActiveCube";
			this.ActiveCube.ReadOnly = true;
			// 
			// Started
			// 
			this.Started.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Started.DataPropertyName = "Started";
			this.Started.FillWeight = 15F;
			this.Started.HeaderText = "Started At";
			this.Started.Name = "Started";
			this.Started.ReadOnly = true;
			// 
			// StartedBy
			// 
			this.StartedBy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.StartedBy.DataPropertyName = "StartedBy";
			this.StartedBy.FillWeight = 12F;
			this.StartedBy.HeaderText = "Started By";
			this.StartedBy.Name = "StartedBy";
			this.StartedBy.ReadOnly = true;
			// 
			// TotalNodes
			// 
			this.TotalNodes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.TotalNodes.DataPropertyName = "TotalNodes";
			this.TotalNodes.FillWeight = 14F;
			this.TotalNodes.HeaderText = "Total Nodes";
			this.TotalNodes.Name = "TotalNodes";
			this.TotalNodes.ReadOnly = true;
			// 
			// NodesProcessed
			// 
			this.NodesProcessed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.NodesProcessed.DataPropertyName = "TotalProcessed";
			this.NodesProcessed.FillWeight = 12F;
			this.NodesProcessed.HeaderText = "Processed";
			this.NodesProcessed.Name = "NodesProcessed";
			this.NodesProcessed.ReadOnly = true;
			// 
			// PercentageComplete
			// 
			this.PercentageComplete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PercentageComplete.DataPropertyName = "PercentageComplete";
			dataGridViewCellStyle2.Format = "#.##%";
			dataGridViewCellStyle2.NullValue = "0%";
			this.PercentageComplete.DefaultCellStyle = dataGridViewCellStyle2;
			this.PercentageComplete.FillWeight = 12F;
			this.PercentageComplete.HeaderText = "Complete";
			this.PercentageComplete.Name = "PercentageComplete";
			this.PercentageComplete.ReadOnly = true;
			// 
			// Cancel
			// 
			this.Cancel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Cancel.DataPropertyName = "CancelButton";
			this.Cancel.FillWeight = 12F;
			this.Cancel.HeaderText = "";
			this.Cancel.Name = "Cancel";
			this.Cancel.ReadOnly = true;
			this.Cancel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Cancel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Cancel.Text = "Cancel";
			this.Cancel.UseColumnTextForButtonValue = true;
			// 
			// ActiveConsolidationsHeader
			// 
			this.ActiveConsolidationsHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.ActiveConsolidationsHeader.Font = new System.Drawing.Font("Calibri", 10F);
			this.ActiveConsolidationsHeader.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Play_16;
			this.ActiveConsolidationsHeader.Location = new System.Drawing.Point(0, 0);
			this.ActiveConsolidationsHeader.Name = "ActiveConsolidationsHeader";
			this.ActiveConsolidationsHeader.Size = new System.Drawing.Size(717, 24);
			this.ActiveConsolidationsHeader.TabIndex = 0;
			this.ActiveConsolidationsHeader.Text = "Currently Active Consolidations";
			// 
			// CubeConsolidationsGrid
			// 
			this.CubeConsolidationsGrid.AllowUserToAddRows = false;
			this.CubeConsolidationsGrid.AllowUserToDeleteRows = false;
			this.CubeConsolidationsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.CubeConsolidationsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CubeID,
            this.ConsolidationCube,
            this.ConsolidationInterval,
            this.PointConsolidation,
            this.LastConsolidation,
            this.User,
            this.Result,
            this.NextConsolidation,
            this.Start});
			this.CubeConsolidationsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CubeConsolidationsGrid.Location = new System.Drawing.Point(0, 24);
			this.CubeConsolidationsGrid.Name = "CubeConsolidationsGrid";
			this.CubeConsolidationsGrid.Size = new System.Drawing.Size(717, 225);
			this.CubeConsolidationsGrid.TabIndex = 2;
			this.CubeConsolidationsGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.CubeConsolidationsGrid_CellBeginEdit);
			this.CubeConsolidationsGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CubeConsolidationsGrid_CellEndEdit);
			this.CubeConsolidationsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CubeConsolidationsGrid_CellContentClick);
			// 
			// CubeConsolidationsHeader
			// 
			this.CubeConsolidationsHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.CubeConsolidationsHeader.Font = new System.Drawing.Font("Calibri", 10F);
			this.CubeConsolidationsHeader.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Schedule_16;
			this.CubeConsolidationsHeader.Location = new System.Drawing.Point(0, 0);
			this.CubeConsolidationsHeader.Name = "CubeConsolidationsHeader";
			this.CubeConsolidationsHeader.Size = new System.Drawing.Size(717, 24);
			this.CubeConsolidationsHeader.TabIndex = 1;
			this.CubeConsolidationsHeader.Text = "Cube Consolidation Schedules / History";
			// 
			// CubeID
			// 
			this.CubeID.DataPropertyName = "CubeID";
			this.CubeID.HeaderText = "Cube ID";
			this.CubeID.Name = "CubeID";
			this.CubeID.ReadOnly = true;
			this.CubeID.Visible = false;
			// 
			// ConsolidationCube
			// 
			this.ConsolidationCube.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ConsolidationCube.DataPropertyName = "ConsolidationCube";
			dataGridViewCellStyle3.NullValue = "ALL";
			this.ConsolidationCube.DefaultCellStyle = dataGridViewCellStyle3;
			this.ConsolidationCube.FillWeight = 15F;
			this.ConsolidationCube.HeaderText = "Cube";
			this.ConsolidationCube.Name = "ConsolidationCube";
			this.ConsolidationCube.ReadOnly = true;
			// 
			// ConsolidationInterval
			// 
			this.ConsolidationInterval.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ConsolidationInterval.DataPropertyName = "ConsolidationInterval";
			dataGridViewCellStyle4.Format = "N0";
			dataGridViewCellStyle4.NullValue = "0";
			this.ConsolidationInterval.DefaultCellStyle = dataGridViewCellStyle4;
			this.ConsolidationInterval.FillWeight = 15F;
			this.ConsolidationInterval.HeaderText = "Interval (mins)";
			this.ConsolidationInterval.Name = "ConsolidationInterval";
			// 
			// PointConsolidation
			// 
			this.PointConsolidation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PointConsolidation.DataPropertyName = "PointConsolidation";
			this.PointConsolidation.FillWeight = 13F;
			this.PointConsolidation.HeaderText = "Point Consolidation";
			this.PointConsolidation.Name = "PointConsolidation";
			this.PointConsolidation.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PointConsolidation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// LastConsolidation
			// 
			this.LastConsolidation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.LastConsolidation.DataPropertyName = "LastConsolidation";
			dataGridViewCellStyle5.Format = "g";
			dataGridViewCellStyle5.NullValue = "Never";
			this.LastConsolidation.DefaultCellStyle = dataGridViewCellStyle5;
			this.LastConsolidation.FillWeight = 12F;
			this.LastConsolidation.HeaderText = "Last Run";
			this.LastConsolidation.Name = "LastConsolidation";
			this.LastConsolidation.ReadOnly = true;
			// 
			// User
			// 
			this.User.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.User.DataPropertyName = "User";
			dataGridViewCellStyle6.NullValue = "N/A";
			this.User.DefaultCellStyle = dataGridViewCellStyle6;
			this.User.FillWeight = 10F;
			this.User.HeaderText = "Run By";
			this.User.Name = "User";
			this.User.ReadOnly = true;
			// 
			// Result
			// 
			this.Result.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Result.DataPropertyName = "Result";
			this.Result.FillWeight = 10F;
			this.Result.HeaderText = "Result";
			this.Result.Name = "Result";
			this.Result.ReadOnly = true;
			// 
			// NextConsolidation
			// 
			this.NextConsolidation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.NextConsolidation.DataPropertyName = "NextConsolidation";
			dataGridViewCellStyle7.Format = "f";
			dataGridViewCellStyle7.NullValue = "None Scheduled";
			this.NextConsolidation.DefaultCellStyle = dataGridViewCellStyle7;
			this.NextConsolidation.FillWeight = 15F;
			this.NextConsolidation.HeaderText = "Next Schedule";
			this.NextConsolidation.Name = "NextConsolidation";
			this.NextConsolidation.ReadOnly = true;
			// 
			// Start
			// 
			this.Start.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Start.DataPropertyName = "StartButton";
			this.Start.FillWeight = 10F;
			this.Start.HeaderText = "";
			this.Start.Name = "Start";
			this.Start.ReadOnly = true;
			this.Start.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Start.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Start.Text = "Start";
			this.Start.UseColumnTextForButtonValue = true;
			// 
			// ActiveConsolidations
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.HeaderPanel);
			this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ActiveConsolidations";
			this.Size = new System.Drawing.Size(717, 488);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
			this.MainPanel.ResumeLayout(false);
			this.ConsolidationsPanel.ResumeLayout(false);
			this.ConsolidationsMainPanel.Panel1.ResumeLayout(false);
			this.ConsolidationsMainPanel.Panel2.ResumeLayout(false);
			this.ConsolidationsMainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ActiveConsolidationsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CubeConsolidationsGrid)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.ImageList Images;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel ConsolidationsPanel;
        private System.Windows.Forms.SplitContainer ConsolidationsMainPanel;
        public System.Windows.Forms.DataGridView ActiveConsolidationsGrid;
        private Ascend.Windows.Forms.GradientCaption ActiveConsolidationsHeader;
        public System.Windows.Forms.DataGridView CubeConsolidationsGrid;
        private Ascend.Windows.Forms.GradientCaption CubeConsolidationsHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConsolidationID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ActiveCube;
        private System.Windows.Forms.DataGridViewTextBoxColumn Started;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalNodes;
        private System.Windows.Forms.DataGridViewTextBoxColumn NodesProcessed;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentageComplete;
        private System.Windows.Forms.DataGridViewButtonColumn Cancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn CubeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConsolidationCube;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConsolidationInterval;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PointConsolidation;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastConsolidation;
        private System.Windows.Forms.DataGridViewTextBoxColumn User;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;
        private System.Windows.Forms.DataGridViewTextBoxColumn NextConsolidation;
        private System.Windows.Forms.DataGridViewButtonColumn Start;


    }
}
