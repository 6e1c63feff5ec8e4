namespace Obdetec.Cubed.Designer {
    partial class CubeDatasourceSettings {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubeDatasourceSettings));
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.CancelButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.MainPanel = new System.Windows.Forms.Panel();
            this.DatasourceAddInsPanel = new System.Windows.Forms.Panel();
            this.AddInConfigurationPanel = new System.Windows.Forms.Panel();
            this.DatasourceAddInPanel = new System.Windows.Forms.Panel();
            this.DatasourceConfigurationPanel = new System.Windows.Forms.Panel();
            this.ConfigurationButtonPanel = new System.Windows.Forms.Panel();
            this.CurrentDatasourcesListPanel = new System.Windows.Forms.Panel();
            this.CurrentDatasourcesGrid = new System.Windows.Forms.DataGridView();
            this.DatasourceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatasourceDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DatasourceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddInName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddInID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddInVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Configure = new System.Windows.Forms.DataGridViewButtonColumn();
            this.NewDatasourceTopPanel = new System.Windows.Forms.Panel();
            this.NewDescriptionLabel = new System.Windows.Forms.Label();
            this.NewDatasourceProvider = new System.Windows.Forms.ComboBox();
            this.NewDatasourceLabel = new System.Windows.Forms.Label();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.DatasourceAddInsPanel.SuspendLayout();
            this.AddInConfigurationPanel.SuspendLayout();
            this.DatasourceAddInPanel.SuspendLayout();
            this.ConfigurationButtonPanel.SuspendLayout();
            this.CurrentDatasourcesListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentDatasourcesGrid)).BeginInit();
            this.NewDatasourceTopPanel.SuspendLayout();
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
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Datasources_22;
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
            this.HeaderLabel.Size = new System.Drawing.Size(162, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Cube Datasources for: ";
            // 
            // ToolTips
            // 
            this.ToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ToolTips.ToolTipTitle = "Cubed Assistance";
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
            this.CancelButton.Location = new System.Drawing.Point(689, 3);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(24, 24);
            this.CancelButton.TabIndex = 18;
            this.ToolTips.SetToolTip(this.CancelButton, "Click here to cancel any changes");
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
            this.SaveButton.Location = new System.Drawing.Point(665, 3);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(24, 24);
            this.SaveButton.TabIndex = 17;
            this.ToolTips.SetToolTip(this.SaveButton, "Click here to save the configuration for this datasource");
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "RootUsers-16.png");
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.DatasourceAddInsPanel);
            this.MainPanel.Controls.Add(this.NewDatasourceTopPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 31);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(717, 457);
            this.MainPanel.TabIndex = 1;
            // 
            // DatasourceAddInsPanel
            // 
            this.DatasourceAddInsPanel.Controls.Add(this.AddInConfigurationPanel);
            this.DatasourceAddInsPanel.Controls.Add(this.CurrentDatasourcesListPanel);
            this.DatasourceAddInsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatasourceAddInsPanel.Location = new System.Drawing.Point(0, 70);
            this.DatasourceAddInsPanel.Name = "DatasourceAddInsPanel";
            this.DatasourceAddInsPanel.Size = new System.Drawing.Size(717, 387);
            this.DatasourceAddInsPanel.TabIndex = 1;
            // 
            // AddInConfigurationPanel
            // 
            this.AddInConfigurationPanel.Controls.Add(this.DatasourceAddInPanel);
            this.AddInConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddInConfigurationPanel.Location = new System.Drawing.Point(0, 130);
            this.AddInConfigurationPanel.Name = "AddInConfigurationPanel";
            this.AddInConfigurationPanel.Size = new System.Drawing.Size(717, 257);
            this.AddInConfigurationPanel.TabIndex = 5;
            this.AddInConfigurationPanel.Visible = false;
            // 
            // DatasourceAddInPanel
            // 
            this.DatasourceAddInPanel.Controls.Add(this.DatasourceConfigurationPanel);
            this.DatasourceAddInPanel.Controls.Add(this.ConfigurationButtonPanel);
            this.DatasourceAddInPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatasourceAddInPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.DatasourceAddInPanel.Location = new System.Drawing.Point(0, 0);
            this.DatasourceAddInPanel.Name = "DatasourceAddInPanel";
            this.DatasourceAddInPanel.Size = new System.Drawing.Size(717, 257);
            this.DatasourceAddInPanel.TabIndex = 3;
            // 
            // DatasourceConfigurationPanel
            // 
            this.DatasourceConfigurationPanel.AutoScroll = true;
            this.DatasourceConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatasourceConfigurationPanel.Location = new System.Drawing.Point(0, 0);
            this.DatasourceConfigurationPanel.Name = "DatasourceConfigurationPanel";
            this.DatasourceConfigurationPanel.Size = new System.Drawing.Size(717, 208);
            this.DatasourceConfigurationPanel.TabIndex = 4;
            // 
            // ConfigurationButtonPanel
            // 
            this.ConfigurationButtonPanel.Controls.Add(this.CancelButton);
            this.ConfigurationButtonPanel.Controls.Add(this.SaveButton);
            this.ConfigurationButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ConfigurationButtonPanel.Location = new System.Drawing.Point(0, 208);
            this.ConfigurationButtonPanel.Name = "ConfigurationButtonPanel";
            this.ConfigurationButtonPanel.Size = new System.Drawing.Size(717, 49);
            this.ConfigurationButtonPanel.TabIndex = 3;
            // 
            // CurrentDatasourcesListPanel
            // 
            this.CurrentDatasourcesListPanel.Controls.Add(this.CurrentDatasourcesGrid);
            this.CurrentDatasourcesListPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CurrentDatasourcesListPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.CurrentDatasourcesListPanel.Location = new System.Drawing.Point(0, 0);
            this.CurrentDatasourcesListPanel.Name = "CurrentDatasourcesListPanel";
            this.CurrentDatasourcesListPanel.Size = new System.Drawing.Size(717, 130);
            this.CurrentDatasourcesListPanel.TabIndex = 4;
            // 
            // CurrentDatasourcesGrid
            // 
            this.CurrentDatasourcesGrid.AllowUserToAddRows = false;
            this.CurrentDatasourcesGrid.AllowUserToDeleteRows = false;
            this.CurrentDatasourcesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CurrentDatasourcesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DatasourceName,
            this.DatasourceDescription,
            this.DatasourceID,
            this.AddInName,
            this.AddInID,
            this.AddInVersion,
            this.Configure});
            this.CurrentDatasourcesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentDatasourcesGrid.Location = new System.Drawing.Point(0, 0);
            this.CurrentDatasourcesGrid.Name = "CurrentDatasourcesGrid";
            this.CurrentDatasourcesGrid.Size = new System.Drawing.Size(717, 130);
            this.CurrentDatasourcesGrid.TabIndex = 0;
            this.CurrentDatasourcesGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentDatasourcesGrid_CellEndEdit);
            this.CurrentDatasourcesGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentDatasourcesGrid_CellClick);
            // 
            // DatasourceName
            // 
            this.DatasourceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DatasourceName.DataPropertyName = "DatasourceName";
            this.DatasourceName.FillWeight = 20F;
            this.DatasourceName.HeaderText = "Datasource Name";
            this.DatasourceName.Name = "DatasourceName";
            // 
            // DatasourceDescription
            // 
            this.DatasourceDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DatasourceDescription.DataPropertyName = "DatasourceDescription";
            this.DatasourceDescription.FillWeight = 30F;
            this.DatasourceDescription.HeaderText = "Description";
            this.DatasourceDescription.Name = "DatasourceDescription";
            // 
            // DatasourceID
            // 
            this.DatasourceID.DataPropertyName = "DatasourceID";
            this.DatasourceID.HeaderText = "Datasource ID";
            this.DatasourceID.Name = "DatasourceID";
            this.DatasourceID.ReadOnly = true;
            this.DatasourceID.Visible = false;
            // 
            // AddInName
            // 
            this.AddInName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AddInName.DataPropertyName = "AddInName";
            this.AddInName.FillWeight = 20F;
            this.AddInName.HeaderText = "Add In Name";
            this.AddInName.Name = "AddInName";
            this.AddInName.ReadOnly = true;
            // 
            // AddInID
            // 
            this.AddInID.DataPropertyName = "AddInID";
            this.AddInID.HeaderText = "Add In ID";
            this.AddInID.Name = "AddInID";
            this.AddInID.ReadOnly = true;
            this.AddInID.Visible = false;
            // 
            // AddInVersion
            // 
            this.AddInVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AddInVersion.DataPropertyName = "AddInVersion";
            this.AddInVersion.FillWeight = 15F;
            this.AddInVersion.HeaderText = "Version";
            this.AddInVersion.Name = "AddInVersion";
            this.AddInVersion.ReadOnly = true;
            // 
            // Configure
            // 
            this.Configure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Configure.DataPropertyName = "Configure";
            this.Configure.FillWeight = 15F;
            this.Configure.HeaderText = "";
            this.Configure.Name = "Configure";
            this.Configure.Text = "Configure...";
            this.Configure.UseColumnTextForButtonValue = true;
            // 
            // NewDatasourceTopPanel
            // 
            this.NewDatasourceTopPanel.Controls.Add(this.NewDescriptionLabel);
            this.NewDatasourceTopPanel.Controls.Add(this.NewDatasourceProvider);
            this.NewDatasourceTopPanel.Controls.Add(this.NewDatasourceLabel);
            this.NewDatasourceTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NewDatasourceTopPanel.Location = new System.Drawing.Point(0, 0);
            this.NewDatasourceTopPanel.Name = "NewDatasourceTopPanel";
            this.NewDatasourceTopPanel.Size = new System.Drawing.Size(717, 70);
            this.NewDatasourceTopPanel.TabIndex = 0;
            // 
            // NewDescriptionLabel
            // 
            this.NewDescriptionLabel.AutoSize = true;
            this.NewDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.NewDescriptionLabel.Location = new System.Drawing.Point(8, 50);
            this.NewDescriptionLabel.Name = "NewDescriptionLabel";
            this.NewDescriptionLabel.Size = new System.Drawing.Size(89, 17);
            this.NewDescriptionLabel.TabIndex = 15;
            this.NewDescriptionLabel.Text = "None Selected";
            // 
            // NewDatasourceProvider
            // 
            this.NewDatasourceProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewDatasourceProvider.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewDatasourceProvider.FormattingEnabled = true;
            this.NewDatasourceProvider.Location = new System.Drawing.Point(11, 27);
            this.NewDatasourceProvider.Name = "NewDatasourceProvider";
            this.NewDatasourceProvider.Size = new System.Drawing.Size(349, 22);
            this.NewDatasourceProvider.TabIndex = 14;
            this.NewDatasourceProvider.SelectedIndexChanged += new System.EventHandler(this.NewDatasourceProvider_SelectedIndexChanged);
            // 
            // NewDatasourceLabel
            // 
            this.NewDatasourceLabel.AutoSize = true;
            this.NewDatasourceLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewDatasourceLabel.Location = new System.Drawing.Point(8, 7);
            this.NewDatasourceLabel.Name = "NewDatasourceLabel";
            this.NewDatasourceLabel.Size = new System.Drawing.Size(132, 17);
            this.NewDatasourceLabel.TabIndex = 13;
            this.NewDatasourceLabel.Text = "Add New Datasource";
            // 
            // CubeDatasourceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CubeDatasourceSettings";
            this.Size = new System.Drawing.Size(717, 488);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.DatasourceAddInsPanel.ResumeLayout(false);
            this.AddInConfigurationPanel.ResumeLayout(false);
            this.DatasourceAddInPanel.ResumeLayout(false);
            this.ConfigurationButtonPanel.ResumeLayout(false);
            this.CurrentDatasourcesListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentDatasourcesGrid)).EndInit();
            this.NewDatasourceTopPanel.ResumeLayout(false);
            this.NewDatasourceTopPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.ImageList Images;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel NewDatasourceTopPanel;
        private System.Windows.Forms.Label NewDatasourceLabel;
        private System.Windows.Forms.ComboBox NewDatasourceProvider;
        private System.Windows.Forms.Panel DatasourceAddInsPanel;
        private System.Windows.Forms.Label NewDescriptionLabel;
        private System.Windows.Forms.Panel AddInConfigurationPanel;
        private System.Windows.Forms.Panel CurrentDatasourcesListPanel;
        public System.Windows.Forms.DataGridView CurrentDatasourcesGrid;
        private System.Windows.Forms.Panel DatasourceAddInPanel;
        private System.Windows.Forms.Panel ConfigurationButtonPanel;
        private System.Windows.Forms.Panel DatasourceConfigurationPanel;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatasourceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatasourceDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn DatasourceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddInName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddInID;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddInVersion;
        private System.Windows.Forms.DataGridViewButtonColumn Configure;
    }
}
