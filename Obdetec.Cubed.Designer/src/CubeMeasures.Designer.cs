namespace Obdetec.Cubed.Designer {
    partial class CubeMeasures {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubeMeasures));
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.CancelFormulaButton = new System.Windows.Forms.Button();
            this.SaveFormulaButton = new System.Windows.Forms.Button();
            this.TrashFormulaButton = new System.Windows.Forms.Button();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.MainPanel = new System.Windows.Forms.Panel();
            this.MeasuresPanel = new System.Windows.Forms.Panel();
            this.AddInConfigurationPanel = new System.Windows.Forms.Panel();
            this.MeasureExtendedDetailsPanel = new System.Windows.Forms.Panel();
            this.MeasureDatasourcePanel = new System.Windows.Forms.Panel();
            this.PointConsolidationField = new System.Windows.Forms.ComboBox();
            this.PointConsolidationFieldLabel = new System.Windows.Forms.Label();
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
            this.FilterField = new System.Windows.Forms.ComboBox();
            this.FilterFieldLabel = new System.Windows.Forms.Label();
            this.DatasourceCancelButton = new System.Windows.Forms.Button();
            this.DatasourceSaveButton = new System.Windows.Forms.Button();
            this.DatasourceMeasureValueField = new System.Windows.Forms.ComboBox();
            this.MeasureValueFieldLabel = new System.Windows.Forms.Label();
            this.DatasourceTable = new System.Windows.Forms.ComboBox();
            this.TableNameLabel = new System.Windows.Forms.Label();
            this.DatasourceDescriptionLabel = new System.Windows.Forms.Label();
            this.UsedDatasource = new System.Windows.Forms.ComboBox();
            this.SelectDatasourceLabel = new System.Windows.Forms.Label();
            this.MeasureDataSourceLabel = new Ascend.Windows.Forms.GradientCaption();
            this.MeasureSettingsPanel = new System.Windows.Forms.Panel();
            this.MeasureFormulaPanel = new System.Windows.Forms.Panel();
            this.MeasureFormulaAddInPanel = new System.Windows.Forms.Panel();
            this.MeasureFormulaAddInConfigurationPanel = new System.Windows.Forms.Panel();
            this.MeasureFormulaSelectorPanel = new System.Windows.Forms.Panel();
            this.FormulaProviderDescriptionLabel = new System.Windows.Forms.Label();
            this.FormulaProvider = new System.Windows.Forms.ComboBox();
            this.SelectFormulaProviderLabel = new System.Windows.Forms.Label();
            this.MeasureFormulaHeaderPanel = new Ascend.Windows.Forms.GradientCaption();
            this.MeasureFormulaButtonPanel = new System.Windows.Forms.Panel();
            this.CurrentMeasureListPanel = new System.Windows.Forms.Panel();
            this.CurrentMeasuresGrid = new System.Windows.Forms.DataGridView();
            this.MeasureName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeasureID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeasureType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MeasureConsolidationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MeasureAggregationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MeasureDatasources = new System.Windows.Forms.DataGridViewButtonColumn();
            this.MeasureFormula = new System.Windows.Forms.DataGridViewButtonColumn();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.MeasuresPanel.SuspendLayout();
            this.AddInConfigurationPanel.SuspendLayout();
            this.MeasureExtendedDetailsPanel.SuspendLayout();
            this.MeasureDatasourcePanel.SuspendLayout();
            this.MeasureSettingsPanel.SuspendLayout();
            this.MeasureFormulaPanel.SuspendLayout();
            this.MeasureFormulaAddInPanel.SuspendLayout();
            this.MeasureFormulaSelectorPanel.SuspendLayout();
            this.MeasureFormulaButtonPanel.SuspendLayout();
            this.CurrentMeasureListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentMeasuresGrid)).BeginInit();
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
            this.HeaderImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Measures_22;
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
            this.HeaderLabel.Size = new System.Drawing.Size(137, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Measures on cube:";
            this.ToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ToolTips.ToolTipTitle = "Cubed Assistance";
            // 
            // CancelFormulaButton
            // 
            this.CancelFormulaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelFormulaButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
            this.CancelFormulaButton.Location = new System.Drawing.Point(689, 3);
            this.CancelFormulaButton.Name = "CancelFormulaButton";
            this.CancelFormulaButton.Size = new System.Drawing.Size(24, 24);
            this.CancelFormulaButton.TabIndex = 18;
            this.ToolTips.SetToolTip(this.CancelFormulaButton, "Click here to cancel adding the new function");
            this.CancelFormulaButton.UseVisualStyleBackColor = true;
            this.CancelFormulaButton.Click += new System.EventHandler(this.CancelFormulaButton_Click);
            // 
            // SaveFormulaButton
            // 
            this.SaveFormulaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveFormulaButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
            this.SaveFormulaButton.Location = new System.Drawing.Point(637, 3);
            this.SaveFormulaButton.Name = "SaveFormulaButton";
            this.SaveFormulaButton.Size = new System.Drawing.Size(24, 24);
            this.SaveFormulaButton.TabIndex = 17;
            this.ToolTips.SetToolTip(this.SaveFormulaButton, "Click here to save the configuration for this new function and add it to the coll" +
                    "ection");
            this.SaveFormulaButton.UseVisualStyleBackColor = true;
            this.SaveFormulaButton.Click += new System.EventHandler(this.SaveFormulaButton_Click);
            // 
            // TrashFormulaButton
            // 
            this.TrashFormulaButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TrashFormulaButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Remove_161;
            this.TrashFormulaButton.Location = new System.Drawing.Point(663, 3);
            this.TrashFormulaButton.Name = "TrashFormulaButton";
            this.TrashFormulaButton.Size = new System.Drawing.Size(24, 24);
            this.TrashFormulaButton.TabIndex = 19;
            this.ToolTips.SetToolTip(this.TrashFormulaButton, "Click here to remove the current formula off the measure");
            this.TrashFormulaButton.UseVisualStyleBackColor = true;
            this.TrashFormulaButton.Click += new System.EventHandler(this.TrashFormulaButton_Click);
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "RootUsers-16.png");
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.MeasuresPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 31);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(717, 616);
            this.MainPanel.TabIndex = 1;
            // 
            // MeasuresPanel
            // 
            this.MeasuresPanel.Controls.Add(this.AddInConfigurationPanel);
            this.MeasuresPanel.Controls.Add(this.CurrentMeasureListPanel);
            this.MeasuresPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeasuresPanel.Location = new System.Drawing.Point(0, 0);
            this.MeasuresPanel.Name = "MeasuresPanel";
            this.MeasuresPanel.Size = new System.Drawing.Size(717, 616);
            this.MeasuresPanel.TabIndex = 1;
            // 
            // AddInConfigurationPanel
            // 
            this.AddInConfigurationPanel.Controls.Add(this.MeasureExtendedDetailsPanel);
            this.AddInConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddInConfigurationPanel.Location = new System.Drawing.Point(0, 130);
            this.AddInConfigurationPanel.Name = "AddInConfigurationPanel";
            this.AddInConfigurationPanel.Size = new System.Drawing.Size(717, 486);
            this.AddInConfigurationPanel.TabIndex = 5;
            this.AddInConfigurationPanel.Visible = false;
            // 
            // MeasureExtendedDetailsPanel
            // 
            this.MeasureExtendedDetailsPanel.Controls.Add(this.MeasureDatasourcePanel);
            this.MeasureExtendedDetailsPanel.Controls.Add(this.MeasureSettingsPanel);
            this.MeasureExtendedDetailsPanel.Controls.Add(this.MeasureFormulaButtonPanel);
            this.MeasureExtendedDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeasureExtendedDetailsPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.MeasureExtendedDetailsPanel.Location = new System.Drawing.Point(0, 0);
            this.MeasureExtendedDetailsPanel.Name = "MeasureExtendedDetailsPanel";
            this.MeasureExtendedDetailsPanel.Size = new System.Drawing.Size(717, 486);
            this.MeasureExtendedDetailsPanel.TabIndex = 3;
            // 
            // MeasureDatasourcePanel
            // 
            this.MeasureDatasourcePanel.Controls.Add(this.PointConsolidationField);
            this.MeasureDatasourcePanel.Controls.Add(this.PointConsolidationFieldLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.RemoveValueButton);
            this.MeasureDatasourcePanel.Controls.Add(this.AddNewValue);
            this.MeasureDatasourcePanel.Controls.Add(this.AddFilterValueButton);
            this.MeasureDatasourcePanel.Controls.Add(this.UpperLimit);
            this.MeasureDatasourcePanel.Controls.Add(this.LowerLimit);
            this.MeasureDatasourcePanel.Controls.Add(this.UpperLimitLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.LowerLimitLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.FilterValuesList);
            this.MeasureDatasourcePanel.Controls.Add(this.FilterRangeCheckBox);
            this.MeasureDatasourcePanel.Controls.Add(this.FilterListCheckBox);
            this.MeasureDatasourcePanel.Controls.Add(this.FilterField);
            this.MeasureDatasourcePanel.Controls.Add(this.FilterFieldLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.DatasourceCancelButton);
            this.MeasureDatasourcePanel.Controls.Add(this.DatasourceSaveButton);
            this.MeasureDatasourcePanel.Controls.Add(this.DatasourceMeasureValueField);
            this.MeasureDatasourcePanel.Controls.Add(this.MeasureValueFieldLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.DatasourceTable);
            this.MeasureDatasourcePanel.Controls.Add(this.TableNameLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.DatasourceDescriptionLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.UsedDatasource);
            this.MeasureDatasourcePanel.Controls.Add(this.SelectDatasourceLabel);
            this.MeasureDatasourcePanel.Controls.Add(this.MeasureDataSourceLabel);
            this.MeasureDatasourcePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MeasureDatasourcePanel.Location = new System.Drawing.Point(0, 0);
            this.MeasureDatasourcePanel.Name = "MeasureDatasourcePanel";
            this.MeasureDatasourcePanel.Size = new System.Drawing.Size(717, 302);
            this.MeasureDatasourcePanel.TabIndex = 5;
            this.MeasureDatasourcePanel.Visible = false;
            // 
            // PointConsolidationField
            // 
            this.PointConsolidationField.Font = new System.Drawing.Font("Calibri", 9F);
            this.PointConsolidationField.FormattingEnabled = true;
            this.PointConsolidationField.Location = new System.Drawing.Point(367, 149);
            this.PointConsolidationField.Name = "PointConsolidationField";
            this.PointConsolidationField.Size = new System.Drawing.Size(338, 22);
            this.PointConsolidationField.TabIndex = 45;
            // 
            // PointConsolidationFieldLabel
            // 
            this.PointConsolidationFieldLabel.AutoSize = true;
            this.PointConsolidationFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.PointConsolidationFieldLabel.Location = new System.Drawing.Point(364, 129);
            this.PointConsolidationFieldLabel.Name = "PointConsolidationFieldLabel";
            this.PointConsolidationFieldLabel.Size = new System.Drawing.Size(261, 17);
            this.PointConsolidationFieldLabel.TabIndex = 44;
            this.PointConsolidationFieldLabel.Text = "Field used for Point Consolidation Intervals";
            // 
            // RemoveValueButton
            // 
            this.RemoveValueButton.AutoSize = true;
            this.RemoveValueButton.Location = new System.Drawing.Point(291, 167);
            this.RemoveValueButton.Name = "RemoveValueButton";
            this.RemoveValueButton.Size = new System.Drawing.Size(59, 14);
            this.RemoveValueButton.TabIndex = 43;
            this.RemoveValueButton.TabStop = true;
            this.RemoveValueButton.Text = "Remove...";
            this.RemoveValueButton.VisitedLinkColor = System.Drawing.Color.Blue;
            this.RemoveValueButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveValueButton_LinkClicked);
            // 
            // AddNewValue
            // 
            this.AddNewValue.Enabled = false;
            this.AddNewValue.Location = new System.Drawing.Point(7, 159);
            this.AddNewValue.Name = "AddNewValue";
            this.AddNewValue.Size = new System.Drawing.Size(235, 22);
            this.AddNewValue.TabIndex = 42;
            // 
            // AddFilterValueButton
            // 
            this.AddFilterValueButton.AutoSize = true;
            this.AddFilterValueButton.Location = new System.Drawing.Point(248, 167);
            this.AddFilterValueButton.Name = "AddFilterValueButton";
            this.AddFilterValueButton.Size = new System.Drawing.Size(37, 14);
            this.AddFilterValueButton.TabIndex = 41;
            this.AddFilterValueButton.TabStop = true;
            this.AddFilterValueButton.Text = "Add...";
            this.AddFilterValueButton.VisitedLinkColor = System.Drawing.Color.Blue;
            this.AddFilterValueButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddFilterValueButton_LinkClicked);
            // 
            // UpperLimit
            // 
            this.UpperLimit.Enabled = false;
            this.UpperLimit.Location = new System.Drawing.Point(367, 261);
            this.UpperLimit.Name = "UpperLimit";
            this.UpperLimit.Size = new System.Drawing.Size(277, 22);
            this.UpperLimit.TabIndex = 40;
            // 
            // LowerLimit
            // 
            this.LowerLimit.Enabled = false;
            this.LowerLimit.Location = new System.Drawing.Point(367, 215);
            this.LowerLimit.Name = "LowerLimit";
            this.LowerLimit.Size = new System.Drawing.Size(277, 22);
            this.LowerLimit.TabIndex = 39;
            // 
            // UpperLimitLabel
            // 
            this.UpperLimitLabel.AutoSize = true;
            this.UpperLimitLabel.Enabled = false;
            this.UpperLimitLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.UpperLimitLabel.Location = new System.Drawing.Point(364, 241);
            this.UpperLimitLabel.Name = "UpperLimitLabel";
            this.UpperLimitLabel.Size = new System.Drawing.Size(76, 17);
            this.UpperLimitLabel.TabIndex = 38;
            this.UpperLimitLabel.Text = "Upper Limit";
            // 
            // LowerLimitLabel
            // 
            this.LowerLimitLabel.AutoSize = true;
            this.LowerLimitLabel.Enabled = false;
            this.LowerLimitLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.LowerLimitLabel.Location = new System.Drawing.Point(364, 198);
            this.LowerLimitLabel.Name = "LowerLimitLabel";
            this.LowerLimitLabel.Size = new System.Drawing.Size(75, 17);
            this.LowerLimitLabel.TabIndex = 37;
            this.LowerLimitLabel.Text = "Lower Limit";
            // 
            // FilterValuesList
            // 
            this.FilterValuesList.ColumnWidth = 120;
            this.FilterValuesList.Enabled = false;
            this.FilterValuesList.FormattingEnabled = true;
            this.FilterValuesList.ItemHeight = 14;
            this.FilterValuesList.Location = new System.Drawing.Point(7, 184);
            this.FilterValuesList.MultiColumn = true;
            this.FilterValuesList.Name = "FilterValuesList";
            this.FilterValuesList.Size = new System.Drawing.Size(349, 102);
            this.FilterValuesList.TabIndex = 36;
            // 
            // FilterRangeCheckBox
            // 
            this.FilterRangeCheckBox.AutoSize = true;
            this.FilterRangeCheckBox.Enabled = false;
            this.FilterRangeCheckBox.Location = new System.Drawing.Point(367, 177);
            this.FilterRangeCheckBox.Name = "FilterRangeCheckBox";
            this.FilterRangeCheckBox.Size = new System.Drawing.Size(288, 18);
            this.FilterRangeCheckBox.TabIndex = 35;
            this.FilterRangeCheckBox.Text = "Use a range defined by an upper and lower limit";
            this.FilterRangeCheckBox.UseVisualStyleBackColor = true;
            this.FilterRangeCheckBox.CheckedChanged += new System.EventHandler(this.FilterRangeCheckBox_CheckedChanged);
            // 
            // FilterListCheckBox
            // 
            this.FilterListCheckBox.AutoSize = true;
            this.FilterListCheckBox.Checked = true;
            this.FilterListCheckBox.Enabled = false;
            this.FilterListCheckBox.Location = new System.Drawing.Point(7, 135);
            this.FilterListCheckBox.Name = "FilterListCheckBox";
            this.FilterListCheckBox.Size = new System.Drawing.Size(235, 18);
            this.FilterListCheckBox.TabIndex = 34;
            this.FilterListCheckBox.TabStop = true;
            this.FilterListCheckBox.Text = "Use a list of acceptable values to filter";
            this.FilterListCheckBox.UseVisualStyleBackColor = true;
            this.FilterListCheckBox.CheckedChanged += new System.EventHandler(this.FilterListCheckBox_CheckedChanged);
            // 
            // FilterField
            // 
            this.FilterField.Font = new System.Drawing.Font("Calibri", 9F);
            this.FilterField.FormattingEnabled = true;
            this.FilterField.Location = new System.Drawing.Point(367, 104);
            this.FilterField.Name = "FilterField";
            this.FilterField.Size = new System.Drawing.Size(338, 22);
            this.FilterField.TabIndex = 33;
            this.FilterField.SelectedIndexChanged += new System.EventHandler(this.FilterField_SelectedIndexChanged);
            this.FilterField.TextChanged += new System.EventHandler(this.FilterField_SelectedIndexChanged);
            // 
            // FilterFieldLabel
            // 
            this.FilterFieldLabel.AutoSize = true;
            this.FilterFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.FilterFieldLabel.Location = new System.Drawing.Point(364, 84);
            this.FilterFieldLabel.Name = "FilterFieldLabel";
            this.FilterFieldLabel.Size = new System.Drawing.Size(67, 17);
            this.FilterFieldLabel.TabIndex = 32;
            this.FilterFieldLabel.Text = "Filter Field";
            // 
            // DatasourceCancelButton
            // 
            this.DatasourceCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DatasourceCancelButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
            this.DatasourceCancelButton.Location = new System.Drawing.Point(680, 275);
            this.DatasourceCancelButton.Name = "DatasourceCancelButton";
            this.DatasourceCancelButton.Size = new System.Drawing.Size(25, 25);
            this.DatasourceCancelButton.TabIndex = 31;
            this.DatasourceCancelButton.UseVisualStyleBackColor = true;
            this.DatasourceCancelButton.Click += new System.EventHandler(this.DatasourceCancelButton_Click);
            // 
            // DatasourceSaveButton
            // 
            this.DatasourceSaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DatasourceSaveButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
            this.DatasourceSaveButton.Location = new System.Drawing.Point(653, 275);
            this.DatasourceSaveButton.Name = "DatasourceSaveButton";
            this.DatasourceSaveButton.Size = new System.Drawing.Size(25, 25);
            this.DatasourceSaveButton.TabIndex = 30;
            this.DatasourceSaveButton.UseVisualStyleBackColor = true;
            this.DatasourceSaveButton.Click += new System.EventHandler(this.DatasourceSaveButton_Click);
            // 
            // DatasourceMeasureValueField
            // 
            this.DatasourceMeasureValueField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatasourceMeasureValueField.Font = new System.Drawing.Font("Calibri", 9F);
            this.DatasourceMeasureValueField.FormattingEnabled = true;
            this.DatasourceMeasureValueField.Location = new System.Drawing.Point(7, 104);
            this.DatasourceMeasureValueField.Name = "DatasourceMeasureValueField";
            this.DatasourceMeasureValueField.Size = new System.Drawing.Size(349, 22);
            this.DatasourceMeasureValueField.TabIndex = 27;
            // 
            // MeasureValueFieldLabel
            // 
            this.MeasureValueFieldLabel.AutoSize = true;
            this.MeasureValueFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MeasureValueFieldLabel.Location = new System.Drawing.Point(4, 84);
            this.MeasureValueFieldLabel.Name = "MeasureValueFieldLabel";
            this.MeasureValueFieldLabel.Size = new System.Drawing.Size(196, 17);
            this.MeasureValueFieldLabel.TabIndex = 26;
            this.MeasureValueFieldLabel.Text = "Datasource Measure Value Field";
            // 
            // DatasourceTable
            // 
            this.DatasourceTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DatasourceTable.Font = new System.Drawing.Font("Calibri", 9F);
            this.DatasourceTable.FormattingEnabled = true;
            this.DatasourceTable.Location = new System.Drawing.Point(367, 47);
            this.DatasourceTable.Name = "DatasourceTable";
            this.DatasourceTable.Size = new System.Drawing.Size(338, 22);
            this.DatasourceTable.TabIndex = 21;
            this.DatasourceTable.SelectedIndexChanged += new System.EventHandler(this.DatasourceTable_SelectedIndexChanged);
            // 
            // TableNameLabel
            // 
            this.TableNameLabel.AutoSize = true;
            this.TableNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.TableNameLabel.Location = new System.Drawing.Point(364, 27);
            this.TableNameLabel.Name = "TableNameLabel";
            this.TableNameLabel.Size = new System.Drawing.Size(147, 17);
            this.TableNameLabel.TabIndex = 20;
            this.TableNameLabel.Text = "Datasource Table Name";
            // 
            // DatasourceDescriptionLabel
            // 
            this.DatasourceDescriptionLabel.AutoSize = true;
            this.DatasourceDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.DatasourceDescriptionLabel.Location = new System.Drawing.Point(4, 69);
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
            this.UsedDatasource.Location = new System.Drawing.Point(7, 47);
            this.UsedDatasource.Name = "UsedDatasource";
            this.UsedDatasource.Size = new System.Drawing.Size(349, 22);
            this.UsedDatasource.TabIndex = 17;
            this.UsedDatasource.SelectedIndexChanged += new System.EventHandler(this.UsedDatasource_SelectedIndexChanged);
            // 
            // SelectDatasourceLabel
            // 
            this.SelectDatasourceLabel.AutoSize = true;
            this.SelectDatasourceLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.SelectDatasourceLabel.Location = new System.Drawing.Point(4, 27);
            this.SelectDatasourceLabel.Name = "SelectDatasourceLabel";
            this.SelectDatasourceLabel.Size = new System.Drawing.Size(219, 17);
            this.SelectDatasourceLabel.TabIndex = 16;
            this.SelectDatasourceLabel.Text = "Select Datasource used by Measure";
            // 
            // MeasureDataSourceLabel
            // 
            this.MeasureDataSourceLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MeasureDataSourceLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MeasureDataSourceLabel.Image = global::Obdetec.Cubed.Designer.Properties.Resources.DatasourceSettings_22;
            this.MeasureDataSourceLabel.Location = new System.Drawing.Point(0, 0);
            this.MeasureDataSourceLabel.Name = "MeasureDataSourceLabel";
            this.MeasureDataSourceLabel.Size = new System.Drawing.Size(717, 25);
            this.MeasureDataSourceLabel.TabIndex = 0;
            this.MeasureDataSourceLabel.Text = "Measure Datasource Settings";
            // 
            // MeasureSettingsPanel
            // 
            this.MeasureSettingsPanel.AutoScroll = true;
            this.MeasureSettingsPanel.Controls.Add(this.MeasureFormulaPanel);
            this.MeasureSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeasureSettingsPanel.Location = new System.Drawing.Point(0, 0);
            this.MeasureSettingsPanel.Name = "MeasureSettingsPanel";
            this.MeasureSettingsPanel.Size = new System.Drawing.Size(717, 457);
            this.MeasureSettingsPanel.TabIndex = 4;
            // 
            // MeasureFormulaPanel
            // 
            this.MeasureFormulaPanel.Controls.Add(this.MeasureFormulaAddInPanel);
            this.MeasureFormulaPanel.Controls.Add(this.MeasureFormulaHeaderPanel);
            this.MeasureFormulaPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.MeasureFormulaPanel.Location = new System.Drawing.Point(0, 303);
            this.MeasureFormulaPanel.Name = "MeasureFormulaPanel";
            this.MeasureFormulaPanel.Size = new System.Drawing.Size(717, 154);
            this.MeasureFormulaPanel.TabIndex = 0;
            this.MeasureFormulaPanel.Visible = false;
            // 
            // MeasureFormulaAddInPanel
            // 
            this.MeasureFormulaAddInPanel.Controls.Add(this.MeasureFormulaAddInConfigurationPanel);
            this.MeasureFormulaAddInPanel.Controls.Add(this.MeasureFormulaSelectorPanel);
            this.MeasureFormulaAddInPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeasureFormulaAddInPanel.Location = new System.Drawing.Point(0, 25);
            this.MeasureFormulaAddInPanel.Name = "MeasureFormulaAddInPanel";
            this.MeasureFormulaAddInPanel.Size = new System.Drawing.Size(717, 129);
            this.MeasureFormulaAddInPanel.TabIndex = 2;
            // 
            // MeasureFormulaAddInConfigurationPanel
            // 
            this.MeasureFormulaAddInConfigurationPanel.AutoScroll = true;
            this.MeasureFormulaAddInConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeasureFormulaAddInConfigurationPanel.Location = new System.Drawing.Point(0, 70);
            this.MeasureFormulaAddInConfigurationPanel.Name = "MeasureFormulaAddInConfigurationPanel";
            this.MeasureFormulaAddInConfigurationPanel.Size = new System.Drawing.Size(717, 59);
            this.MeasureFormulaAddInConfigurationPanel.TabIndex = 1;
            // 
            // MeasureFormulaSelectorPanel
            // 
            this.MeasureFormulaSelectorPanel.Controls.Add(this.FormulaProviderDescriptionLabel);
            this.MeasureFormulaSelectorPanel.Controls.Add(this.FormulaProvider);
            this.MeasureFormulaSelectorPanel.Controls.Add(this.SelectFormulaProviderLabel);
            this.MeasureFormulaSelectorPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MeasureFormulaSelectorPanel.Location = new System.Drawing.Point(0, 0);
            this.MeasureFormulaSelectorPanel.Name = "MeasureFormulaSelectorPanel";
            this.MeasureFormulaSelectorPanel.Size = new System.Drawing.Size(717, 70);
            this.MeasureFormulaSelectorPanel.TabIndex = 0;
            // 
            // FormulaProviderDescriptionLabel
            // 
            this.FormulaProviderDescriptionLabel.AutoSize = true;
            this.FormulaProviderDescriptionLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.FormulaProviderDescriptionLabel.Location = new System.Drawing.Point(4, 46);
            this.FormulaProviderDescriptionLabel.Name = "FormulaProviderDescriptionLabel";
            this.FormulaProviderDescriptionLabel.Size = new System.Drawing.Size(89, 17);
            this.FormulaProviderDescriptionLabel.TabIndex = 18;
            this.FormulaProviderDescriptionLabel.Text = "None Selected";
            // 
            // FormulaProvider
            // 
            this.FormulaProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormulaProvider.Font = new System.Drawing.Font("Calibri", 9F);
            this.FormulaProvider.FormattingEnabled = true;
            this.FormulaProvider.Location = new System.Drawing.Point(7, 23);
            this.FormulaProvider.Name = "FormulaProvider";
            this.FormulaProvider.Size = new System.Drawing.Size(349, 22);
            this.FormulaProvider.TabIndex = 17;
            this.FormulaProvider.SelectedIndexChanged += new System.EventHandler(this.FormulaProvider_SelectedIndexChanged);
            // 
            // SelectFormulaProviderLabel
            // 
            this.SelectFormulaProviderLabel.AutoSize = true;
            this.SelectFormulaProviderLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.SelectFormulaProviderLabel.Location = new System.Drawing.Point(4, 3);
            this.SelectFormulaProviderLabel.Name = "SelectFormulaProviderLabel";
            this.SelectFormulaProviderLabel.Size = new System.Drawing.Size(212, 17);
            this.SelectFormulaProviderLabel.TabIndex = 16;
            this.SelectFormulaProviderLabel.Text = "Select the Formula Provider Add In";
            // 
            // MeasureFormulaHeaderPanel
            // 
            this.MeasureFormulaHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MeasureFormulaHeaderPanel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MeasureFormulaHeaderPanel.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Formulas_22;
            this.MeasureFormulaHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.MeasureFormulaHeaderPanel.Name = "MeasureFormulaHeaderPanel";
            this.MeasureFormulaHeaderPanel.Size = new System.Drawing.Size(717, 25);
            this.MeasureFormulaHeaderPanel.TabIndex = 1;
            this.MeasureFormulaHeaderPanel.Text = "Measure Formula Settings";
            // 
            // MeasureFormulaButtonPanel
            // 
            this.MeasureFormulaButtonPanel.Controls.Add(this.TrashFormulaButton);
            this.MeasureFormulaButtonPanel.Controls.Add(this.CancelFormulaButton);
            this.MeasureFormulaButtonPanel.Controls.Add(this.SaveFormulaButton);
            this.MeasureFormulaButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.MeasureFormulaButtonPanel.Location = new System.Drawing.Point(0, 457);
            this.MeasureFormulaButtonPanel.Name = "MeasureFormulaButtonPanel";
            this.MeasureFormulaButtonPanel.Size = new System.Drawing.Size(717, 29);
            this.MeasureFormulaButtonPanel.TabIndex = 3;
            this.MeasureFormulaButtonPanel.Visible = false;
            // 
            // CurrentMeasureListPanel
            // 
            this.CurrentMeasureListPanel.Controls.Add(this.CurrentMeasuresGrid);
            this.CurrentMeasureListPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CurrentMeasureListPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.CurrentMeasureListPanel.Location = new System.Drawing.Point(0, 0);
            this.CurrentMeasureListPanel.Name = "CurrentMeasureListPanel";
            this.CurrentMeasureListPanel.Size = new System.Drawing.Size(717, 130);
            this.CurrentMeasureListPanel.TabIndex = 4;
            // 
            // CurrentMeasuresGrid
            // 
            this.CurrentMeasuresGrid.AllowUserToAddRows = false;
            this.CurrentMeasuresGrid.AllowUserToDeleteRows = false;
            this.CurrentMeasuresGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CurrentMeasuresGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MeasureName,
            this.MeasureID,
            this.MeasureType,
            this.MeasureConsolidationType,
            this.MeasureAggregationType,
            this.MeasureDatasources,
            this.MeasureFormula});
            this.CurrentMeasuresGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentMeasuresGrid.Location = new System.Drawing.Point(0, 0);
            this.CurrentMeasuresGrid.Name = "CurrentMeasuresGrid";
            this.CurrentMeasuresGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CurrentMeasuresGrid.Size = new System.Drawing.Size(717, 130);
            this.CurrentMeasuresGrid.TabIndex = 0;
            this.CurrentMeasuresGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentMeasuresGrid_CellEndEdit);
            this.CurrentMeasuresGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentMeasuresGrid_CellContentClick);
            // 
            // MeasureName
            // 
            this.MeasureName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MeasureName.DataPropertyName = "MeasureName";
            this.MeasureName.FillWeight = 20F;
            this.MeasureName.HeaderText = "Measure Name";
            this.MeasureName.Name = "MeasureName";
            // 
            // MeasureID
            // 
            this.MeasureID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MeasureID.DataPropertyName = "MeasureID";
            this.MeasureID.FillWeight = 30F;
            this.MeasureID.HeaderText = "Measure ID";
            this.MeasureID.Name = "MeasureID";
            this.MeasureID.ReadOnly = true;
            this.MeasureID.Visible = false;
            // 
            // MeasureType
            // 
            this.MeasureType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MeasureType.DataPropertyName = "MeasureType";
            this.MeasureType.FillWeight = 20F;
            this.MeasureType.HeaderText = "Type";
            this.MeasureType.Name = "MeasureType";
            this.MeasureType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MeasureType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MeasureConsolidationType
            // 
            this.MeasureConsolidationType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MeasureConsolidationType.DataPropertyName = "MeasureConsolidationType";
            this.MeasureConsolidationType.FillWeight = 18F;
            this.MeasureConsolidationType.HeaderText = "Consolidation";
            this.MeasureConsolidationType.Name = "MeasureConsolidationType";
            this.MeasureConsolidationType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MeasureConsolidationType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MeasureAggregationType
            // 
            this.MeasureAggregationType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MeasureAggregationType.DataPropertyName = "MeasureAggregationType";
            this.MeasureAggregationType.FillWeight = 18F;
            this.MeasureAggregationType.HeaderText = "Aggregation";
            this.MeasureAggregationType.Name = "MeasureAggregationType";
            // 
            // MeasureDatasources
            // 
            this.MeasureDatasources.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MeasureDatasources.DataPropertyName = "MeasureDatasources";
            this.MeasureDatasources.FillWeight = 14F;
            this.MeasureDatasources.HeaderText = "";
            this.MeasureDatasources.Name = "MeasureDatasources";
            this.MeasureDatasources.Text = "Datasources...";
            this.MeasureDatasources.UseColumnTextForButtonValue = true;
            // 
            // MeasureFormula
            // 
            this.MeasureFormula.DataPropertyName = "MeasureFormula";
            this.MeasureFormula.FillWeight = 10F;
            this.MeasureFormula.HeaderText = "";
            this.MeasureFormula.Name = "MeasureFormula";
            this.MeasureFormula.Text = "Formula...";
            // 
            // CubeMeasures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CubeMeasures";
            this.Size = new System.Drawing.Size(717, 647);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.MeasuresPanel.ResumeLayout(false);
            this.AddInConfigurationPanel.ResumeLayout(false);
            this.MeasureExtendedDetailsPanel.ResumeLayout(false);
            this.MeasureDatasourcePanel.ResumeLayout(false);
            this.MeasureDatasourcePanel.PerformLayout();
            this.MeasureSettingsPanel.ResumeLayout(false);
            this.MeasureFormulaPanel.ResumeLayout(false);
            this.MeasureFormulaAddInPanel.ResumeLayout(false);
            this.MeasureFormulaSelectorPanel.ResumeLayout(false);
            this.MeasureFormulaSelectorPanel.PerformLayout();
            this.MeasureFormulaButtonPanel.ResumeLayout(false);
            this.CurrentMeasureListPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentMeasuresGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

 

        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.ImageList Images;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel MeasuresPanel;
        private System.Windows.Forms.Panel AddInConfigurationPanel;
        private System.Windows.Forms.Panel CurrentMeasureListPanel;
        public System.Windows.Forms.DataGridView CurrentMeasuresGrid;
        private System.Windows.Forms.Panel MeasureExtendedDetailsPanel;
        private System.Windows.Forms.Panel MeasureFormulaButtonPanel;
        private System.Windows.Forms.Panel MeasureSettingsPanel;
        private System.Windows.Forms.Button CancelFormulaButton;
        private System.Windows.Forms.Button SaveFormulaButton;
        private System.Windows.Forms.Panel MeasureDatasourcePanel;
        private System.Windows.Forms.Label DatasourceDescriptionLabel;
        private System.Windows.Forms.ComboBox UsedDatasource;
        private System.Windows.Forms.Label SelectDatasourceLabel;
        private Ascend.Windows.Forms.GradientCaption MeasureDataSourceLabel;
        private System.Windows.Forms.ComboBox DatasourceTable;
        private System.Windows.Forms.Label TableNameLabel;
        private System.Windows.Forms.ComboBox DatasourceMeasureValueField;
        private System.Windows.Forms.Label MeasureValueFieldLabel;
        private System.Windows.Forms.Button DatasourceCancelButton;
        private System.Windows.Forms.Button DatasourceSaveButton;
        private System.Windows.Forms.Panel MeasureFormulaPanel;
        private Ascend.Windows.Forms.GradientCaption MeasureFormulaHeaderPanel;
        private System.Windows.Forms.Panel MeasureFormulaAddInPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeasureName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeasureID;
        private System.Windows.Forms.DataGridViewComboBoxColumn MeasureType;
        private System.Windows.Forms.DataGridViewComboBoxColumn MeasureConsolidationType;
        private System.Windows.Forms.DataGridViewComboBoxColumn MeasureAggregationType;
        private System.Windows.Forms.DataGridViewButtonColumn MeasureDatasources;
        private System.Windows.Forms.DataGridViewButtonColumn MeasureFormula;
        private System.Windows.Forms.Button TrashFormulaButton;
        private System.Windows.Forms.Panel MeasureFormulaAddInConfigurationPanel;
        private System.Windows.Forms.Panel MeasureFormulaSelectorPanel;
        private System.Windows.Forms.Label FormulaProviderDescriptionLabel;
        private System.Windows.Forms.ComboBox FormulaProvider;
        private System.Windows.Forms.Label SelectFormulaProviderLabel;
        private System.Windows.Forms.ComboBox FilterField;
        private System.Windows.Forms.Label FilterFieldLabel;
        private System.Windows.Forms.ListBox FilterValuesList;
        private System.Windows.Forms.RadioButton FilterRangeCheckBox;
        private System.Windows.Forms.RadioButton FilterListCheckBox;
        private System.Windows.Forms.Label LowerLimitLabel;
        private System.Windows.Forms.TextBox UpperLimit;
        private System.Windows.Forms.TextBox LowerLimit;
        private System.Windows.Forms.Label UpperLimitLabel;
        private System.Windows.Forms.TextBox AddNewValue;
        private System.Windows.Forms.LinkLabel AddFilterValueButton;
        private System.Windows.Forms.LinkLabel RemoveValueButton;
        private System.Windows.Forms.ComboBox PointConsolidationField;
        private System.Windows.Forms.Label PointConsolidationFieldLabel; 
    }
}
