namespace Obdetec.Cubed.Designer
{
    partial class AddNewDimension
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.DimensionNameLabel = new System.Windows.Forms.Label();
            this.DimensionName = new System.Windows.Forms.TextBox();
            this.DimensionDescriptionLabel = new System.Windows.Forms.Label();
            this.DimensionEnabled = new System.Windows.Forms.CheckBox();
            this.DimensionEnabledHint = new System.Windows.Forms.Label();
            this.DatasourceDescriptionLabel = new System.Windows.Forms.Label();
            this.UsedDatasource = new System.Windows.Forms.ComboBox();
            this.SelectDatasourceLabel = new System.Windows.Forms.Label();
            this.DimensionMemberType = new System.Windows.Forms.ComboBox();
            this.DimensionMemberTypeLabel = new System.Windows.Forms.Label();
            this.DimensionDescription = new System.Windows.Forms.RichTextBox();
            this.IncludeTotalMember = new System.Windows.Forms.CheckBox();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(545, 36);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddDimension_22;
            this.HeaderImage.Location = new System.Drawing.Point(517, 4);
            this.HeaderImage.Name = "HeaderImage";
            this.HeaderImage.Size = new System.Drawing.Size(24, 24);
            this.HeaderImage.TabIndex = 1;
            this.HeaderImage.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 7);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(222, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Add a new Dimension to cube: ";
            // 
            // DimensionNameLabel
            // 
            this.DimensionNameLabel.AutoSize = true;
            this.DimensionNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.DimensionNameLabel.Location = new System.Drawing.Point(3, 39);
            this.DimensionNameLabel.Name = "DimensionNameLabel";
            this.DimensionNameLabel.Size = new System.Drawing.Size(108, 17);
            this.DimensionNameLabel.TabIndex = 1;
            this.DimensionNameLabel.Text = "Dimension Name";
            // 
            // DimensionName
            // 
            this.DimensionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DimensionName.Font = new System.Drawing.Font("Calibri", 10F);
            this.DimensionName.Location = new System.Drawing.Point(7, 62);
            this.DimensionName.Name = "DimensionName";
            this.DimensionName.Size = new System.Drawing.Size(525, 24);
            this.DimensionName.TabIndex = 2;
            this.DimensionName.Text = "New Dimension";
            // 
            // DimensionDescriptionLabel
            // 
            this.DimensionDescriptionLabel.AutoSize = true;
            this.DimensionDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.DimensionDescriptionLabel.Location = new System.Drawing.Point(5, 93);
            this.DimensionDescriptionLabel.Name = "DimensionDescriptionLabel";
            this.DimensionDescriptionLabel.Size = new System.Drawing.Size(76, 17);
            this.DimensionDescriptionLabel.TabIndex = 3;
            this.DimensionDescriptionLabel.Text = "Description";
            // 
            // DimensionEnabled
            // 
            this.DimensionEnabled.AutoSize = true;
            this.DimensionEnabled.Checked = true;
            this.DimensionEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DimensionEnabled.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.DimensionEnabled.Location = new System.Drawing.Point(8, 203);
            this.DimensionEnabled.Name = "DimensionEnabled";
            this.DimensionEnabled.Size = new System.Drawing.Size(184, 21);
            this.DimensionEnabled.TabIndex = 10;
            this.DimensionEnabled.Text = "Is this dimension enabled?";
            this.DimensionEnabled.UseVisualStyleBackColor = true;
            // 
            // DimensionEnabledHint
            // 
            this.DimensionEnabledHint.AutoSize = true;
            this.DimensionEnabledHint.Font = new System.Drawing.Font("Calibri", 10F);
            this.DimensionEnabledHint.Location = new System.Drawing.Point(24, 222);
            this.DimensionEnabledHint.Name = "DimensionEnabledHint";
            this.DimensionEnabledHint.Size = new System.Drawing.Size(385, 17);
            this.DimensionEnabledHint.TabIndex = 11;
            this.DimensionEnabledHint.Text = "Disabled dimensions are not available for querying or consolidation.";
            // 
            // DatasourceDescriptionLabel
            // 
            this.DatasourceDescriptionLabel.AutoSize = true;
            this.DatasourceDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.DatasourceDescriptionLabel.Location = new System.Drawing.Point(5, 287);
            this.DatasourceDescriptionLabel.Name = "DatasourceDescriptionLabel";
            this.DatasourceDescriptionLabel.Size = new System.Drawing.Size(89, 17);
            this.DatasourceDescriptionLabel.TabIndex = 18;
            this.DatasourceDescriptionLabel.Text = "None Selected";
            // 
            // UsedDatasource
            // 
            this.UsedDatasource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UsedDatasource.Font = new System.Drawing.Font("Calibri", 9F);
            this.UsedDatasource.FormattingEnabled = true;
            this.UsedDatasource.Location = new System.Drawing.Point(8, 264);
            this.UsedDatasource.Name = "UsedDatasource";
            this.UsedDatasource.Size = new System.Drawing.Size(349, 22);
            this.UsedDatasource.TabIndex = 17;
            this.UsedDatasource.SelectedIndexChanged += new System.EventHandler(this.UsedDatasource_SelectedIndexChanged);
            // 
            // SelectDatasourceLabel
            // 
            this.SelectDatasourceLabel.AutoSize = true;
            this.SelectDatasourceLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.SelectDatasourceLabel.Location = new System.Drawing.Point(5, 244);
            this.SelectDatasourceLabel.Name = "SelectDatasourceLabel";
            this.SelectDatasourceLabel.Size = new System.Drawing.Size(230, 17);
            this.SelectDatasourceLabel.TabIndex = 16;
            this.SelectDatasourceLabel.Text = "Select Datasource used by Dimension";
            // 
            // DimensionMemberType
            // 
            this.DimensionMemberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DimensionMemberType.Font = new System.Drawing.Font("Calibri", 9F);
            this.DimensionMemberType.FormattingEnabled = true;
            this.DimensionMemberType.Location = new System.Drawing.Point(8, 329);
            this.DimensionMemberType.Name = "DimensionMemberType";
            this.DimensionMemberType.Size = new System.Drawing.Size(282, 22);
            this.DimensionMemberType.TabIndex = 20;
            // 
            // DimensionMemberTypeLabel
            // 
            this.DimensionMemberTypeLabel.AutoSize = true;
            this.DimensionMemberTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.DimensionMemberTypeLabel.Location = new System.Drawing.Point(5, 309);
            this.DimensionMemberTypeLabel.Name = "DimensionMemberTypeLabel";
            this.DimensionMemberTypeLabel.Size = new System.Drawing.Size(275, 17);
            this.DimensionMemberTypeLabel.TabIndex = 19;
            this.DimensionMemberTypeLabel.Text = "Select Member Generation Relationship used";
            // 
            // DimensionDescription
            // 
            this.DimensionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DimensionDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DimensionDescription.Location = new System.Drawing.Point(8, 113);
            this.DimensionDescription.Name = "DimensionDescription";
            this.DimensionDescription.Size = new System.Drawing.Size(524, 91);
            this.DimensionDescription.TabIndex = 21;
            this.DimensionDescription.Text = "Enter a brief description";
            // 
            // IncludeTotalMember
            // 
            this.IncludeTotalMember.AutoSize = true;
            this.IncludeTotalMember.Checked = true;
            this.IncludeTotalMember.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IncludeTotalMember.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.IncludeTotalMember.Location = new System.Drawing.Point(198, 203);
            this.IncludeTotalMember.Name = "IncludeTotalMember";
            this.IncludeTotalMember.Size = new System.Drawing.Size(312, 21);
            this.IncludeTotalMember.TabIndex = 22;
            this.IncludeTotalMember.Text = "Add a \"Total\" parent member to this dimension?";
            this.IncludeTotalMember.UseVisualStyleBackColor = true;
            // 
            // AddNewDimension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.IncludeTotalMember);
            this.Controls.Add(this.DimensionDescription);
            this.Controls.Add(this.DimensionMemberType);
            this.Controls.Add(this.DimensionMemberTypeLabel);
            this.Controls.Add(this.DatasourceDescriptionLabel);
            this.Controls.Add(this.UsedDatasource);
            this.Controls.Add(this.SelectDatasourceLabel);
            this.Controls.Add(this.DimensionEnabledHint);
            this.Controls.Add(this.DimensionEnabled);
            this.Controls.Add(this.DimensionDescriptionLabel);
            this.Controls.Add(this.DimensionName);
            this.Controls.Add(this.DimensionNameLabel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "AddNewDimension";
            this.Size = new System.Drawing.Size(545, 364);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Label DimensionNameLabel;
        private System.Windows.Forms.TextBox DimensionName;
        private System.Windows.Forms.Label DimensionDescriptionLabel;
        private System.Windows.Forms.CheckBox DimensionEnabled;
        private System.Windows.Forms.Label DimensionEnabledHint;
        private System.Windows.Forms.Label DatasourceDescriptionLabel;
        private System.Windows.Forms.ComboBox UsedDatasource;
        private System.Windows.Forms.Label SelectDatasourceLabel;
        private System.Windows.Forms.ComboBox DimensionMemberType;
        private System.Windows.Forms.Label DimensionMemberTypeLabel;
        private System.Windows.Forms.RichTextBox DimensionDescription;
        private System.Windows.Forms.CheckBox IncludeTotalMember;
    }
}
