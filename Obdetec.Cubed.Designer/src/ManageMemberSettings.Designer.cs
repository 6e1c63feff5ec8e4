namespace Obdetec.Cubed.Designer
{
    partial class ManageMemberSettings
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
            this.components = new System.ComponentModel.Container();
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.MemberDetailsPanel = new System.Windows.Forms.Panel();
            this.MemberSettingsLabel = new Ascend.Windows.Forms.GradientCaption();
            this.MemberConsolidationType = new System.Windows.Forms.ComboBox();
            this.ConsolidationTypeLabel = new System.Windows.Forms.Label();
            this.MemberAggregationType = new System.Windows.Forms.ComboBox();
            this.AggregationTypeLabel = new System.Windows.Forms.Label();
            this.MemberSignage = new System.Windows.Forms.ComboBox();
            this.SignageLabel = new System.Windows.Forms.Label();
            this.MemberRollupHint = new System.Windows.Forms.Label();
            this.MemberRollup = new System.Windows.Forms.CheckBox();
            this.MemberDescriptionLabel = new System.Windows.Forms.Label();
            this.MemberName = new System.Windows.Forms.TextBox();
            this.MemberNameLabel = new System.Windows.Forms.Label();
            this.MemberFilterIdentifierPanel = new System.Windows.Forms.Panel();
            this.RemoveValueButton = new System.Windows.Forms.LinkLabel();
            this.AddNewValue = new System.Windows.Forms.TextBox();
            this.AddFilterValueButton = new System.Windows.Forms.LinkLabel();
            this.UpperLimit = new System.Windows.Forms.TextBox();
            this.LowerLimit = new System.Windows.Forms.TextBox();
            this.UpperLimitLabel = new System.Windows.Forms.Label();
            this.LowerLimitLabel = new System.Windows.Forms.Label();
            this.FilterValuesList = new System.Windows.Forms.ListBox();
            this.FilterRangeCheckBox = new System.Windows.Forms.RadioButton();
            this.FilterListCheckBox = new System.Windows.Forms.RadioButton();
            this.MemberUniqueKey = new System.Windows.Forms.TextBox();
            this.PrimaryKeyLabel = new System.Windows.Forms.Label();
            this.MemberFilterField = new System.Windows.Forms.ComboBox();
            this.FilterFieldLabel = new System.Windows.Forms.Label();
            this.MemberTable = new System.Windows.Forms.ComboBox();
            this.TableNameLabel = new System.Windows.Forms.Label();
            this.MemberDatasourceSettingsPanel = new Ascend.Windows.Forms.GradientCaption();
            this.MemberDescription = new System.Windows.Forms.RichTextBox();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.MemberDetailsPanel.SuspendLayout();
            this.MemberFilterIdentifierPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(645, 36);
            this.HeaderPanel.TabIndex = 0;
            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MemberSettings_22;
            this.HeaderImage.Location = new System.Drawing.Point(614, 3);
            this.HeaderImage.Name = "HeaderImage";
            this.HeaderImage.Size = new System.Drawing.Size(27, 27);
            this.HeaderImage.TabIndex = 1;
            this.HeaderImage.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 7);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(209, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Manage Member settings for:";
            // 
            // ToolTips
            // 
            this.ToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ToolTips.ToolTipTitle = "Cubed Assistance";
            // 
            // MemberDetailsPanel
            // 
            this.MemberDetailsPanel.Controls.Add(this.MemberDescription);
            this.MemberDetailsPanel.Controls.Add(this.MemberSettingsLabel);
            this.MemberDetailsPanel.Controls.Add(this.MemberConsolidationType);
            this.MemberDetailsPanel.Controls.Add(this.ConsolidationTypeLabel);
            this.MemberDetailsPanel.Controls.Add(this.MemberAggregationType);
            this.MemberDetailsPanel.Controls.Add(this.AggregationTypeLabel);
            this.MemberDetailsPanel.Controls.Add(this.MemberSignage);
            this.MemberDetailsPanel.Controls.Add(this.SignageLabel);
            this.MemberDetailsPanel.Controls.Add(this.MemberRollupHint);
            this.MemberDetailsPanel.Controls.Add(this.MemberRollup);
            this.MemberDetailsPanel.Controls.Add(this.MemberDescriptionLabel);
            this.MemberDetailsPanel.Controls.Add(this.MemberName);
            this.MemberDetailsPanel.Controls.Add(this.MemberNameLabel);
            this.MemberDetailsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MemberDetailsPanel.Location = new System.Drawing.Point(0, 36);
            this.MemberDetailsPanel.Name = "MemberDetailsPanel";
            this.MemberDetailsPanel.Size = new System.Drawing.Size(645, 296);
            this.MemberDetailsPanel.TabIndex = 1;
            // 
            // MemberSettingsLabel
            // 
            this.MemberSettingsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MemberSettingsLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberSettingsLabel.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MemberSettings_22;
            this.MemberSettingsLabel.Location = new System.Drawing.Point(0, 0);
            this.MemberSettingsLabel.Name = "MemberSettingsLabel";
            this.MemberSettingsLabel.Size = new System.Drawing.Size(645, 25);
            this.MemberSettingsLabel.TabIndex = 42;
            this.MemberSettingsLabel.Text = "Member General Settings";
            // 
            // MemberConsolidationType
            // 
            this.MemberConsolidationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberConsolidationType.FormattingEnabled = true;
            this.MemberConsolidationType.Location = new System.Drawing.Point(8, 267);
            this.MemberConsolidationType.Name = "MemberConsolidationType";
            this.MemberConsolidationType.Size = new System.Drawing.Size(207, 23);
            this.MemberConsolidationType.TabIndex = 41;
            // 
            // ConsolidationTypeLabel
            // 
            this.ConsolidationTypeLabel.AutoSize = true;
            this.ConsolidationTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ConsolidationTypeLabel.Location = new System.Drawing.Point(5, 247);
            this.ConsolidationTypeLabel.Name = "ConsolidationTypeLabel";
            this.ConsolidationTypeLabel.Size = new System.Drawing.Size(175, 17);
            this.ConsolidationTypeLabel.TabIndex = 40;
            this.ConsolidationTypeLabel.Text = "Member Consolidation Type";
            // 
            // MemberAggregationType
            // 
            this.MemberAggregationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberAggregationType.FormattingEnabled = true;
            this.MemberAggregationType.Location = new System.Drawing.Point(268, 221);
            this.MemberAggregationType.Name = "MemberAggregationType";
            this.MemberAggregationType.Size = new System.Drawing.Size(207, 23);
            this.MemberAggregationType.TabIndex = 39;
            // 
            // AggregationTypeLabel
            // 
            this.AggregationTypeLabel.AutoSize = true;
            this.AggregationTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.AggregationTypeLabel.Location = new System.Drawing.Point(265, 201);
            this.AggregationTypeLabel.Name = "AggregationTypeLabel";
            this.AggregationTypeLabel.Size = new System.Drawing.Size(165, 17);
            this.AggregationTypeLabel.TabIndex = 38;
            this.AggregationTypeLabel.Text = "Member Aggregation Type";
            // 
            // MemberSignage
            // 
            this.MemberSignage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberSignage.FormattingEnabled = true;
            this.MemberSignage.Location = new System.Drawing.Point(8, 221);
            this.MemberSignage.Name = "MemberSignage";
            this.MemberSignage.Size = new System.Drawing.Size(207, 23);
            this.MemberSignage.TabIndex = 37;
            // 
            // SignageLabel
            // 
            this.SignageLabel.AutoSize = true;
            this.SignageLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.SignageLabel.Location = new System.Drawing.Point(5, 201);
            this.SignageLabel.Name = "SignageLabel";
            this.SignageLabel.Size = new System.Drawing.Size(154, 17);
            this.SignageLabel.TabIndex = 36;
            this.SignageLabel.Text = "Member Natural Signage";
            // 
            // MemberRollupHint
            // 
            this.MemberRollupHint.AutoSize = true;
            this.MemberRollupHint.Font = new System.Drawing.Font("Calibri", 10F);
            this.MemberRollupHint.Location = new System.Drawing.Point(24, 180);
            this.MemberRollupHint.Name = "MemberRollupHint";
            this.MemberRollupHint.Size = new System.Drawing.Size(338, 17);
            this.MemberRollupHint.TabIndex = 35;
            this.MemberRollupHint.Text = "Members which do not roll up are ignored in consolidations";
            // 
            // MemberRollup
            // 
            this.MemberRollup.AutoSize = true;
            this.MemberRollup.Checked = true;
            this.MemberRollup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MemberRollup.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberRollup.Location = new System.Drawing.Point(8, 161);
            this.MemberRollup.Name = "MemberRollup";
            this.MemberRollup.Size = new System.Drawing.Size(399, 21);
            this.MemberRollup.TabIndex = 34;
            this.MemberRollup.Text = "Does this member roll up to its parent (contribute to its value?)";
            this.MemberRollup.UseVisualStyleBackColor = true;
            // 
            // MemberDescriptionLabel
            // 
            this.MemberDescriptionLabel.AutoSize = true;
            this.MemberDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberDescriptionLabel.Location = new System.Drawing.Point(6, 82);
            this.MemberDescriptionLabel.Name = "MemberDescriptionLabel";
            this.MemberDescriptionLabel.Size = new System.Drawing.Size(76, 17);
            this.MemberDescriptionLabel.TabIndex = 32;
            this.MemberDescriptionLabel.Text = "Description";
            // 
            // MemberName
            // 
            this.MemberName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MemberName.Font = new System.Drawing.Font("Calibri", 10F);
            this.MemberName.Location = new System.Drawing.Point(8, 51);
            this.MemberName.Name = "MemberName";
            this.MemberName.Size = new System.Drawing.Size(633, 24);
            this.MemberName.TabIndex = 31;
            this.MemberName.Text = "New Member";
            // 
            // MemberNameLabel
            // 
            this.MemberNameLabel.AutoSize = true;
            this.MemberNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberNameLabel.Location = new System.Drawing.Point(4, 28);
            this.MemberNameLabel.Name = "MemberNameLabel";
            this.MemberNameLabel.Size = new System.Drawing.Size(95, 17);
            this.MemberNameLabel.TabIndex = 30;
            this.MemberNameLabel.Text = "Member Name";
            // 
            // MemberFilterIdentifierPanel
            // 
            this.MemberFilterIdentifierPanel.Controls.Add(this.RemoveValueButton);
            this.MemberFilterIdentifierPanel.Controls.Add(this.AddNewValue);
            this.MemberFilterIdentifierPanel.Controls.Add(this.AddFilterValueButton);
            this.MemberFilterIdentifierPanel.Controls.Add(this.UpperLimit);
            this.MemberFilterIdentifierPanel.Controls.Add(this.LowerLimit);
            this.MemberFilterIdentifierPanel.Controls.Add(this.UpperLimitLabel);
            this.MemberFilterIdentifierPanel.Controls.Add(this.LowerLimitLabel);
            this.MemberFilterIdentifierPanel.Controls.Add(this.FilterValuesList);
            this.MemberFilterIdentifierPanel.Controls.Add(this.FilterRangeCheckBox);
            this.MemberFilterIdentifierPanel.Controls.Add(this.FilterListCheckBox);
            this.MemberFilterIdentifierPanel.Controls.Add(this.MemberUniqueKey);
            this.MemberFilterIdentifierPanel.Controls.Add(this.PrimaryKeyLabel);
            this.MemberFilterIdentifierPanel.Controls.Add(this.MemberFilterField);
            this.MemberFilterIdentifierPanel.Controls.Add(this.FilterFieldLabel);
            this.MemberFilterIdentifierPanel.Controls.Add(this.MemberTable);
            this.MemberFilterIdentifierPanel.Controls.Add(this.TableNameLabel);
            this.MemberFilterIdentifierPanel.Controls.Add(this.MemberDatasourceSettingsPanel);
            this.MemberFilterIdentifierPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MemberFilterIdentifierPanel.Location = new System.Drawing.Point(0, 332);
            this.MemberFilterIdentifierPanel.Name = "MemberFilterIdentifierPanel";
            this.MemberFilterIdentifierPanel.Size = new System.Drawing.Size(645, 263);
            this.MemberFilterIdentifierPanel.TabIndex = 2;
            // 
            // RemoveValueButton
            // 
            this.RemoveValueButton.AutoSize = true;
            this.RemoveValueButton.Location = new System.Drawing.Point(268, 152);
            this.RemoveValueButton.Name = "RemoveValueButton";
            this.RemoveValueButton.Size = new System.Drawing.Size(66, 17);
            this.RemoveValueButton.TabIndex = 59;
            this.RemoveValueButton.TabStop = true;
            this.RemoveValueButton.Text = "Remove...";
            this.RemoveValueButton.VisitedLinkColor = System.Drawing.Color.Blue;
            this.RemoveValueButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveValueButton_LinkClicked);
            // 
            // AddNewValue
            // 
            this.AddNewValue.Enabled = false;
            this.AddNewValue.Location = new System.Drawing.Point(9, 144);
            this.AddNewValue.Name = "AddNewValue";
            this.AddNewValue.Size = new System.Drawing.Size(206, 24);
            this.AddNewValue.TabIndex = 58;
            // 
            // AddFilterValueButton
            // 
            this.AddFilterValueButton.AutoSize = true;
            this.AddFilterValueButton.Location = new System.Drawing.Point(221, 152);
            this.AddFilterValueButton.Name = "AddFilterValueButton";
            this.AddFilterValueButton.Size = new System.Drawing.Size(42, 17);
            this.AddFilterValueButton.TabIndex = 57;
            this.AddFilterValueButton.TabStop = true;
            this.AddFilterValueButton.Text = "Add...";
            this.AddFilterValueButton.VisitedLinkColor = System.Drawing.Color.Blue;
            this.AddFilterValueButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddFilterValueButton_LinkClicked);
            // 
            // UpperLimit
            // 
            this.UpperLimit.Enabled = false;
            this.UpperLimit.Location = new System.Drawing.Point(343, 207);
            this.UpperLimit.Name = "UpperLimit";
            this.UpperLimit.Size = new System.Drawing.Size(298, 24);
            this.UpperLimit.TabIndex = 56;
            // 
            // LowerLimit
            // 
            this.LowerLimit.Enabled = false;
            this.LowerLimit.Location = new System.Drawing.Point(343, 162);
            this.LowerLimit.Name = "LowerLimit";
            this.LowerLimit.Size = new System.Drawing.Size(298, 24);
            this.LowerLimit.TabIndex = 55;
            // 
            // UpperLimitLabel
            // 
            this.UpperLimitLabel.AutoSize = true;
            this.UpperLimitLabel.Enabled = false;
            this.UpperLimitLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.UpperLimitLabel.Location = new System.Drawing.Point(340, 187);
            this.UpperLimitLabel.Name = "UpperLimitLabel";
            this.UpperLimitLabel.Size = new System.Drawing.Size(76, 17);
            this.UpperLimitLabel.TabIndex = 54;
            this.UpperLimitLabel.Text = "Upper Limit";
            // 
            // LowerLimitLabel
            // 
            this.LowerLimitLabel.AutoSize = true;
            this.LowerLimitLabel.Enabled = false;
            this.LowerLimitLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.LowerLimitLabel.Location = new System.Drawing.Point(340, 144);
            this.LowerLimitLabel.Name = "LowerLimitLabel";
            this.LowerLimitLabel.Size = new System.Drawing.Size(75, 17);
            this.LowerLimitLabel.TabIndex = 53;
            this.LowerLimitLabel.Text = "Lower Limit";
            // 
            // FilterValuesList
            // 
            this.FilterValuesList.ColumnWidth = 120;
            this.FilterValuesList.Enabled = false;
            this.FilterValuesList.FormattingEnabled = true;
            this.FilterValuesList.ItemHeight = 15;
            this.FilterValuesList.Location = new System.Drawing.Point(9, 169);
            this.FilterValuesList.MultiColumn = true;
            this.FilterValuesList.Name = "FilterValuesList";
            this.FilterValuesList.Size = new System.Drawing.Size(325, 79);
            this.FilterValuesList.TabIndex = 52;
            // 
            // FilterRangeCheckBox
            // 
            this.FilterRangeCheckBox.AutoSize = true;
            this.FilterRangeCheckBox.Enabled = false;
            this.FilterRangeCheckBox.Location = new System.Drawing.Point(340, 120);
            this.FilterRangeCheckBox.Name = "FilterRangeCheckBox";
            this.FilterRangeCheckBox.Size = new System.Drawing.Size(294, 21);
            this.FilterRangeCheckBox.TabIndex = 51;
            this.FilterRangeCheckBox.Text = "Use a range defined by an upper and lower limit";
            this.FilterRangeCheckBox.UseVisualStyleBackColor = true;
            this.FilterRangeCheckBox.CheckedChanged += new System.EventHandler(this.FilterRangeCheckBox_CheckedChanged);
            // 
            // FilterListCheckBox
            // 
            this.FilterListCheckBox.AutoSize = true;
            this.FilterListCheckBox.Checked = true;
            this.FilterListCheckBox.Enabled = false;
            this.FilterListCheckBox.Location = new System.Drawing.Point(9, 120);
            this.FilterListCheckBox.Name = "FilterListCheckBox";
            this.FilterListCheckBox.Size = new System.Drawing.Size(238, 21);
            this.FilterListCheckBox.TabIndex = 50;
            this.FilterListCheckBox.TabStop = true;
            this.FilterListCheckBox.Text = "Use a list of acceptable values to filter";
            this.FilterListCheckBox.UseVisualStyleBackColor = true;
            this.FilterListCheckBox.CheckedChanged += new System.EventHandler(this.FilterListCheckBox_CheckedChanged);
            // 
            // MemberUniqueKey
            // 
            this.MemberUniqueKey.Location = new System.Drawing.Point(9, 90);
            this.MemberUniqueKey.Name = "MemberUniqueKey";
            this.MemberUniqueKey.Size = new System.Drawing.Size(325, 24);
            this.MemberUniqueKey.TabIndex = 49;
            // 
            // PrimaryKeyLabel
            // 
            this.PrimaryKeyLabel.AutoSize = true;
            this.PrimaryKeyLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.PrimaryKeyLabel.Location = new System.Drawing.Point(6, 72);
            this.PrimaryKeyLabel.Name = "PrimaryKeyLabel";
            this.PrimaryKeyLabel.Size = new System.Drawing.Size(129, 17);
            this.PrimaryKeyLabel.TabIndex = 48;
            this.PrimaryKeyLabel.Text = "Member Unique Key";
            // 
            // MemberFilterField
            // 
            this.MemberFilterField.Font = new System.Drawing.Font("Calibri", 9F);
            this.MemberFilterField.FormattingEnabled = true;
            this.MemberFilterField.Location = new System.Drawing.Point(340, 90);
            this.MemberFilterField.Name = "MemberFilterField";
            this.MemberFilterField.Size = new System.Drawing.Size(301, 22);
            this.MemberFilterField.TabIndex = 47;
            // 
            // FilterFieldLabel
            // 
            this.FilterFieldLabel.AutoSize = true;
            this.FilterFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.FilterFieldLabel.Location = new System.Drawing.Point(337, 72);
            this.FilterFieldLabel.Name = "FilterFieldLabel";
            this.FilterFieldLabel.Size = new System.Drawing.Size(120, 17);
            this.FilterFieldLabel.TabIndex = 46;
            this.FilterFieldLabel.Text = "Member Filter Field";
            // 
            // MemberTable
            // 
            this.MemberTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemberTable.Font = new System.Drawing.Font("Calibri", 9F);
            this.MemberTable.FormattingEnabled = true;
            this.MemberTable.Location = new System.Drawing.Point(8, 48);
            this.MemberTable.Name = "MemberTable";
            this.MemberTable.Size = new System.Drawing.Size(326, 22);
            this.MemberTable.TabIndex = 45;
            this.MemberTable.SelectedIndexChanged += new System.EventHandler(this.MemberTable_SelectedIndexChanged);
            // 
            // TableNameLabel
            // 
            this.TableNameLabel.AutoSize = true;
            this.TableNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.TableNameLabel.Location = new System.Drawing.Point(5, 28);
            this.TableNameLabel.Name = "TableNameLabel";
            this.TableNameLabel.Size = new System.Drawing.Size(129, 17);
            this.TableNameLabel.TabIndex = 44;
            this.TableNameLabel.Text = "Member Table Name";
            // 
            // MemberDatasourceSettingsPanel
            // 
            this.MemberDatasourceSettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MemberDatasourceSettingsPanel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberDatasourceSettingsPanel.Image = global::Obdetec.Cubed.Designer.Properties.Resources.DatasourceSettings_22;
            this.MemberDatasourceSettingsPanel.Location = new System.Drawing.Point(0, 0);
            this.MemberDatasourceSettingsPanel.Name = "MemberDatasourceSettingsPanel";
            this.MemberDatasourceSettingsPanel.Size = new System.Drawing.Size(645, 25);
            this.MemberDatasourceSettingsPanel.TabIndex = 43;
            this.MemberDatasourceSettingsPanel.Text = "Member Datasource Settings";
            // 
            // MemberDescription
            // 
            this.MemberDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MemberDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MemberDescription.Location = new System.Drawing.Point(7, 102);
            this.MemberDescription.Name = "MemberDescription";
            this.MemberDescription.Size = new System.Drawing.Size(634, 53);
            this.MemberDescription.TabIndex = 43;
            this.MemberDescription.Text = "Enter a brief description";
            // 
            // ManageMemberSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MemberFilterIdentifierPanel);
            this.Controls.Add(this.MemberDetailsPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Name = "ManageMemberSettings";
            this.Size = new System.Drawing.Size(645, 595);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.MemberDetailsPanel.ResumeLayout(false);
            this.MemberDetailsPanel.PerformLayout();
            this.MemberFilterIdentifierPanel.ResumeLayout(false);
            this.MemberFilterIdentifierPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.Panel MemberDetailsPanel;
        private System.Windows.Forms.ComboBox MemberConsolidationType;
        private System.Windows.Forms.Label ConsolidationTypeLabel;
        private System.Windows.Forms.ComboBox MemberAggregationType;
        private System.Windows.Forms.Label AggregationTypeLabel;
        private System.Windows.Forms.ComboBox MemberSignage;
        private System.Windows.Forms.Label SignageLabel;
        private System.Windows.Forms.Label MemberRollupHint;
        private System.Windows.Forms.CheckBox MemberRollup;
        private System.Windows.Forms.Label MemberDescriptionLabel;
        private System.Windows.Forms.TextBox MemberName;
        private System.Windows.Forms.Label MemberNameLabel;
        private Ascend.Windows.Forms.GradientCaption MemberSettingsLabel;
        private System.Windows.Forms.Panel MemberFilterIdentifierPanel;
        private Ascend.Windows.Forms.GradientCaption MemberDatasourceSettingsPanel;
        private System.Windows.Forms.ComboBox MemberTable;
        private System.Windows.Forms.Label TableNameLabel;
        private System.Windows.Forms.TextBox MemberUniqueKey;
        private System.Windows.Forms.Label PrimaryKeyLabel;
        private System.Windows.Forms.ComboBox MemberFilterField;
        private System.Windows.Forms.Label FilterFieldLabel;
        private System.Windows.Forms.LinkLabel RemoveValueButton;
        private System.Windows.Forms.TextBox AddNewValue;
        private System.Windows.Forms.LinkLabel AddFilterValueButton;
        private System.Windows.Forms.TextBox UpperLimit;
        private System.Windows.Forms.TextBox LowerLimit;
        private System.Windows.Forms.Label UpperLimitLabel;
        private System.Windows.Forms.Label LowerLimitLabel;
        private System.Windows.Forms.ListBox FilterValuesList;
        private System.Windows.Forms.RadioButton FilterRangeCheckBox;
        private System.Windows.Forms.RadioButton FilterListCheckBox;
        private System.Windows.Forms.RichTextBox MemberDescription;
    }
}
