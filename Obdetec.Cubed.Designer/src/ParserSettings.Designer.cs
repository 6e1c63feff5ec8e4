namespace Obdetec.Cubed.Designer {
    partial class ParserSettings {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.ImageList Images;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel NewParserTopPanel;
        private System.Windows.Forms.Label NewParserLabel;
        private System.Windows.Forms.ComboBox NewQueryParser;
        private System.Windows.Forms.Panel ParserAddInsPanel;
        private System.Windows.Forms.Label NewDescriptionLabel;
        private System.Windows.Forms.Panel AddInConfigurationPanel;
        private System.Windows.Forms.Panel CurrentParserListPanel;
        public System.Windows.Forms.DataGridView CurrentParsersGrid;
        private System.Windows.Forms.Panel ParserAddInPanel;
        private System.Windows.Forms.Panel ConfigurationButtonPanel;
        private System.Windows.Forms.Panel ParserConfigurationPanel;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button AddNewButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Alias;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddInName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddInID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Version;
        private System.Windows.Forms.DataGridViewButtonColumn Configure;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParserSettings));
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.CancelButton = new System.Windows.Forms.Button();
            this.AddNewButton = new System.Windows.Forms.Button();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ParserAddInsPanel = new System.Windows.Forms.Panel();
            this.AddInConfigurationPanel = new System.Windows.Forms.Panel();
            this.ParserAddInPanel = new System.Windows.Forms.Panel();
            this.ParserConfigurationPanel = new System.Windows.Forms.Panel();
            this.ConfigurationButtonPanel = new System.Windows.Forms.Panel();
            this.CurrentParserListPanel = new System.Windows.Forms.Panel();
            this.CurrentParsersGrid = new System.Windows.Forms.DataGridView();
            this.NewParserTopPanel = new System.Windows.Forms.Panel();
            this.NewDescriptionLabel = new System.Windows.Forms.Label();
            this.NewQueryParser = new System.Windows.Forms.ComboBox();
            this.NewParserLabel = new System.Windows.Forms.Label();
            this.Alias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddInName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddInID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Configure = new System.Windows.Forms.DataGridViewButtonColumn();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.ParserAddInsPanel.SuspendLayout();
            this.AddInConfigurationPanel.SuspendLayout();
            this.ParserAddInPanel.SuspendLayout();
            this.ConfigurationButtonPanel.SuspendLayout();
            this.CurrentParserListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentParsersGrid)).BeginInit();
            this.NewParserTopPanel.SuspendLayout();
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
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.QueryParser_22;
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
            this.HeaderLabel.Size = new System.Drawing.Size(227, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Current Available Query Parsers";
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
            this.ToolTips.SetToolTip(this.CancelButton, "Click here to cancel adding the new function");
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // AddNewButton
            // 
            this.AddNewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddNewButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
            this.AddNewButton.Location = new System.Drawing.Point(665, 3);
            this.AddNewButton.Name = "AddNewButton";
            this.AddNewButton.Size = new System.Drawing.Size(24, 24);
            this.AddNewButton.TabIndex = 17;
            this.ToolTips.SetToolTip(this.AddNewButton, "Click here to save the configuration for this new function and add it to the coll" +
                    "ection");
            this.AddNewButton.UseVisualStyleBackColor = true;
            this.AddNewButton.Click += new System.EventHandler(this.AddNewButton_Click);
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "RootUsers-16.png");
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.ParserAddInsPanel);
            this.MainPanel.Controls.Add(this.NewParserTopPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 31);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(717, 457);
            this.MainPanel.TabIndex = 1;
            // 
            // ParserAddInsPanel
            // 
            this.ParserAddInsPanel.Controls.Add(this.AddInConfigurationPanel);
            this.ParserAddInsPanel.Controls.Add(this.CurrentParserListPanel);
            this.ParserAddInsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParserAddInsPanel.Location = new System.Drawing.Point(0, 70);
            this.ParserAddInsPanel.Name = "ParserAddInsPanel";
            this.ParserAddInsPanel.Size = new System.Drawing.Size(717, 387);
            this.ParserAddInsPanel.TabIndex = 1;
            // 
            // AddInConfigurationPanel
            // 
            this.AddInConfigurationPanel.Controls.Add(this.ParserAddInPanel);
            this.AddInConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddInConfigurationPanel.Location = new System.Drawing.Point(0, 130);
            this.AddInConfigurationPanel.Name = "AddInConfigurationPanel";
            this.AddInConfigurationPanel.Size = new System.Drawing.Size(717, 257);
            this.AddInConfigurationPanel.TabIndex = 5;
            this.AddInConfigurationPanel.Visible = false;
            // 
            // ParserAddInPanel
            // 
            this.ParserAddInPanel.Controls.Add(this.ParserConfigurationPanel);
            this.ParserAddInPanel.Controls.Add(this.ConfigurationButtonPanel);
            this.ParserAddInPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParserAddInPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.ParserAddInPanel.Location = new System.Drawing.Point(0, 0);
            this.ParserAddInPanel.Name = "ParserAddInPanel";
            this.ParserAddInPanel.Size = new System.Drawing.Size(717, 257);
            this.ParserAddInPanel.TabIndex = 3;
            // 
            // ParserConfigurationPanel
            // 
            this.ParserConfigurationPanel.AutoScroll = true;
            this.ParserConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParserConfigurationPanel.Location = new System.Drawing.Point(0, 0);
            this.ParserConfigurationPanel.Name = "ParserConfigurationPanel";
            this.ParserConfigurationPanel.Size = new System.Drawing.Size(717, 208);
            this.ParserConfigurationPanel.TabIndex = 4;
            // 
            // ConfigurationButtonPanel
            // 
            this.ConfigurationButtonPanel.Controls.Add(this.CancelButton);
            this.ConfigurationButtonPanel.Controls.Add(this.AddNewButton);
            this.ConfigurationButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ConfigurationButtonPanel.Location = new System.Drawing.Point(0, 208);
            this.ConfigurationButtonPanel.Name = "ConfigurationButtonPanel";
            this.ConfigurationButtonPanel.Size = new System.Drawing.Size(717, 49);
            this.ConfigurationButtonPanel.TabIndex = 3;
            // 
            // CurrentParserListPanel
            // 
            this.CurrentParserListPanel.Controls.Add(this.CurrentParsersGrid);
            this.CurrentParserListPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CurrentParserListPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.CurrentParserListPanel.Location = new System.Drawing.Point(0, 0);
            this.CurrentParserListPanel.Name = "CurrentParserListPanel";
            this.CurrentParserListPanel.Size = new System.Drawing.Size(717, 130);
            this.CurrentParserListPanel.TabIndex = 4;
            // 
            // CurrentParsersGrid
            // 
            this.CurrentParsersGrid.AllowUserToAddRows = false;
            this.CurrentParsersGrid.AllowUserToDeleteRows = false;
            this.CurrentParsersGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CurrentParsersGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Alias,
            this.AddInName,
            this.AddInID,
            this.Version,
            this.Configure});
            this.CurrentParsersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentParsersGrid.Location = new System.Drawing.Point(0, 0);
            this.CurrentParsersGrid.Name = "CurrentParsersGrid";
            this.CurrentParsersGrid.Size = new System.Drawing.Size(717, 130);
            this.CurrentParsersGrid.TabIndex = 0;
            this.CurrentParsersGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.CurrentParsersGrid_CellBeginEdit);
            this.CurrentParsersGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentParsersGrid_CellEndEdit);
            this.CurrentParsersGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentParsersGrid_CellClick);
            // 
            // NewParserTopPanel
            // 
            this.NewParserTopPanel.Controls.Add(this.NewDescriptionLabel);
            this.NewParserTopPanel.Controls.Add(this.NewQueryParser);
            this.NewParserTopPanel.Controls.Add(this.NewParserLabel);
            this.NewParserTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NewParserTopPanel.Location = new System.Drawing.Point(0, 0);
            this.NewParserTopPanel.Name = "NewParserTopPanel";
            this.NewParserTopPanel.Size = new System.Drawing.Size(717, 70);
            this.NewParserTopPanel.TabIndex = 0;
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
            // NewQueryParser
            // 
            this.NewQueryParser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewQueryParser.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewQueryParser.FormattingEnabled = true;
            this.NewQueryParser.Location = new System.Drawing.Point(11, 27);
            this.NewQueryParser.Name = "NewQueryParser";
            this.NewQueryParser.Size = new System.Drawing.Size(349, 22);
            this.NewQueryParser.TabIndex = 14;
            this.NewQueryParser.SelectedIndexChanged += new System.EventHandler(this.NewQueryParser_SelectedIndexChanged);
            // 
            // NewParserLabel
            // 
            this.NewParserLabel.AutoSize = true;
            this.NewParserLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewParserLabel.Location = new System.Drawing.Point(8, 7);
            this.NewParserLabel.Name = "NewParserLabel";
            this.NewParserLabel.Size = new System.Drawing.Size(141, 17);
            this.NewParserLabel.TabIndex = 13;
            this.NewParserLabel.Text = "Add New Query Parser";
            // 
            // Alias
            // 
            this.Alias.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Alias.DataPropertyName = "Alias";
            this.Alias.FillWeight = 30F;
            this.Alias.HeaderText = "Query Type Alias";
            this.Alias.Name = "Alias";
            // 
            // AddInName
            // 
            this.AddInName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AddInName.DataPropertyName = "Name";
            this.AddInName.FillWeight = 30F;
            this.AddInName.HeaderText = "Add In Name";
            this.AddInName.Name = "AddInName";
            this.AddInName.ReadOnly = true;
            // 
            // AddInID
            // 
            this.AddInID.DataPropertyName = "ID";
            this.AddInID.HeaderText = "Add In ID";
            this.AddInID.Name = "AddInID";
            this.AddInID.ReadOnly = true;
            this.AddInID.Visible = false;
            // 
            // Version
            // 
            this.Version.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Version.DataPropertyName = "Version";
            this.Version.FillWeight = 20F;
            this.Version.HeaderText = "Version";
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            // 
            // Configure
            // 
            this.Configure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Configure.DataPropertyName = "Configure";
            this.Configure.FillWeight = 20F;
            this.Configure.HeaderText = "";
            this.Configure.Name = "Configure";
            this.Configure.Text = "Configure...";
            this.Configure.UseColumnTextForButtonValue = true;
            // 
            // ParserSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ParserSettings";
            this.Size = new System.Drawing.Size(717, 488);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.ParserAddInsPanel.ResumeLayout(false);
            this.AddInConfigurationPanel.ResumeLayout(false);
            this.ParserAddInPanel.ResumeLayout(false);
            this.ConfigurationButtonPanel.ResumeLayout(false);
            this.CurrentParserListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentParsersGrid)).EndInit();
            this.NewParserTopPanel.ResumeLayout(false);
            this.NewParserTopPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
