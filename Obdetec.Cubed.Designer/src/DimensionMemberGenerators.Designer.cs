namespace Obdetec.Cubed.Designer
{
    partial class DimensionMemberGenerators
    {
        #region Variable Declarations
        private System.ComponentModel.IContainer components;
        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.ImageList Images;
        private System.Windows.Forms.Panel MainPanel;
	      private System.Windows.Forms.Panel CurrentMemberGeneratorsPanel;
        private System.Windows.Forms.Panel DatasourceAddInsPanel;
        private System.Windows.Forms.Panel MemberGeneratorConfigurationPanel;
        private System.Windows.Forms.Panel RangesTablesPanel;
        private System.Windows.Forms.Panel RangesPanel;
        private System.Windows.Forms.Panel TablesPanel;
        private Ascend.Windows.Forms.GradientCaption TablesHeaderLabel;
        private Ascend.Windows.Forms.GradientCaption RangesHeaderLabel;
        public System.Windows.Forms.DataGridView CurrentGeneratorsGrid;
        private System.Windows.Forms.ComboBox RangeType;
        private System.Windows.Forms.Label RangeTypeLabel;
        private System.Windows.Forms.ComboBox MemberNameField;
        private System.Windows.Forms.Label MemberNameFieldLabel;
        private System.Windows.Forms.DateTimePicker DateRangeLowerLimit;
        private System.Windows.Forms.ComboBox MemberDescriptionField;
        private System.Windows.Forms.Label MemberDescriptionFieldLabel;
        private System.Windows.Forms.Label DateRangeLabel;
        private System.Windows.Forms.Label DateRangeUpperLabel;
        private System.Windows.Forms.DateTimePicker DateRangeUpperLimit;
        private System.Windows.Forms.Label DateRangeLowerLabel;
        private System.Windows.Forms.Label YearStartMonthLabel;
        private System.Windows.Forms.NumericUpDown YearStartMonth;
        private System.Windows.Forms.TextBox DateFormatString;
        private System.Windows.Forms.Label DateFormatLabel;
        private System.Windows.Forms.TextBox NumberFormatString;
        private System.Windows.Forms.Label NumberFormatLabel;
        private System.Windows.Forms.NumericUpDown NumberSeed;
        private System.Windows.Forms.Label NumberSeedLabel;
        private System.Windows.Forms.Label NumberUpperLabel;
        private System.Windows.Forms.Label NumberLowerLabel;
        private System.Windows.Forms.Label NumberRangeLabel;
        private System.Windows.Forms.NumericUpDown NumberUpperRange;
        private System.Windows.Forms.NumericUpDown NumberLowerRange;
        private System.Windows.Forms.ComboBox MemberTable;
        private System.Windows.Forms.Label MemberTableLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn GeneratorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn GeneratorID;
        private System.Windows.Forms.DataGridViewComboBoxColumn GeneratorSignage;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GeneratorOverwrite;
        private System.Windows.Forms.DataGridViewComboBoxColumn GeneratorAggregation;
        private System.Windows.Forms.DataGridViewButtonColumn GeneratorConfiguration;
        private System.Windows.Forms.Panel CurrentTablesPanel;
        private System.Windows.Forms.Panel AddNewTablePanel;
        private System.Windows.Forms.DataGridView CurrentTablesGrid;
        private System.Windows.Forms.ToolStrip CurrentTablesTools;
        private System.Windows.Forms.ComboBox NewRelatedKeyField;
        private System.Windows.Forms.Label NewRelatedKeyLabel;
        private System.Windows.Forms.ComboBox NewRelatedTable;
        private System.Windows.Forms.Label NewRelatedTableLabel;
        private System.Windows.Forms.ComboBox NewDescriptionField;
        private System.Windows.Forms.Label NewDescriptionFieldLabel;
        private System.Windows.Forms.ComboBox NewNameField;
        private System.Windows.Forms.Label NewNameFieldLabel;
        private System.Windows.Forms.ComboBox NewPrimaryKeyField;
        private System.Windows.Forms.Label NewPrimaryKeyFieldLabel;
        private System.Windows.Forms.ComboBox NewTable;
        private System.Windows.Forms.Label NewTableLabel;
        private System.Windows.Forms.ToolStripButton AddNewTableButton;
        private System.Windows.Forms.ToolStripButton RemoveSelectedTableButton;
        private System.Windows.Forms.ToolStripButton SaveNewTableButton;
        private System.Windows.Forms.ToolStripButton CancelNewTableButton;
	      private System.Windows.Forms.Panel AttributeGeneratorsPanel;
        private System.Windows.Forms.DataGridView CurrentAttributeGenerators;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AttributeValueFieldID;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttributeValueField;
        private System.Windows.Forms.Button SaveRangeGeneratorButton;
        private System.Windows.Forms.Button CancelRangeGeneratorButton;
        private System.Windows.Forms.Panel MemberTableFilterPanel;
        private System.Windows.Forms.Panel MemberParentTablePanel;
        private System.Windows.Forms.ComboBox ParentTableParentID;
        private System.Windows.Forms.Label ParentTableParentIDLabel;
        private System.Windows.Forms.ComboBox ParentTableMemberID;
        private System.Windows.Forms.Label ParentTableMemberIDLabel;
        private System.Windows.Forms.ComboBox ParentTableName;
        private System.Windows.Forms.Label ParentTableNameLabel;
        private Ascend.Windows.Forms.GradientCaption ParentTablesCaption;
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
        private System.Windows.Forms.ComboBox MemberFilterField;
        private System.Windows.Forms.Label FilterFieldLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TableID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrimaryKeyField;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameField;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescriptionField;
        private System.Windows.Forms.DataGridViewTextBoxColumn RelatedTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn RelatedKeyField;
        private System.Windows.Forms.DataGridViewButtonColumn AttributesGenerator;
        private System.Windows.Forms.DataGridViewButtonColumn MemberParentTable;
        private System.Windows.Forms.DataGridViewButtonColumn MemberFilters;
        private Ascend.Windows.Forms.GradientCaption MemberTableFilterCaption;
        #endregion

        #region Dispose

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimensionMemberGenerators));
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.MainPanel = new System.Windows.Forms.Panel();
            this.DatasourceAddInsPanel = new System.Windows.Forms.Panel();
            this.MemberGeneratorConfigurationPanel = new System.Windows.Forms.Panel();
            this.RangesTablesPanel = new System.Windows.Forms.Panel();
            this.TablesPanel = new System.Windows.Forms.Panel();
            this.AttributeGeneratorsPanel = new System.Windows.Forms.Panel();
            this.CurrentAttributeGenerators = new System.Windows.Forms.DataGridView();
            this.AttributeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeValueFieldID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributeValueField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CurrentTablesPanel = new System.Windows.Forms.Panel();
            this.CurrentTablesGrid = new System.Windows.Forms.DataGridView();
            this.TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TableID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrimaryKeyField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelatedTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RelatedKeyField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AttributesGenerator = new System.Windows.Forms.DataGridViewButtonColumn();
            this.MemberParentTable = new System.Windows.Forms.DataGridViewButtonColumn();
            this.MemberFilters = new System.Windows.Forms.DataGridViewButtonColumn();
            this.CurrentTablesTools = new System.Windows.Forms.ToolStrip();
            this.AddNewTableButton = new System.Windows.Forms.ToolStripButton();
            this.RemoveSelectedTableButton = new System.Windows.Forms.ToolStripButton();
            this.SaveNewTableButton = new System.Windows.Forms.ToolStripButton();
            this.CancelNewTableButton = new System.Windows.Forms.ToolStripButton();
            this.AddNewTablePanel = new System.Windows.Forms.Panel();
            this.NewRelatedKeyField = new System.Windows.Forms.ComboBox();
            this.NewRelatedKeyLabel = new System.Windows.Forms.Label();
            this.NewRelatedTable = new System.Windows.Forms.ComboBox();
            this.NewRelatedTableLabel = new System.Windows.Forms.Label();
            this.NewDescriptionField = new System.Windows.Forms.ComboBox();
            this.NewDescriptionFieldLabel = new System.Windows.Forms.Label();
            this.NewNameField = new System.Windows.Forms.ComboBox();
            this.NewNameFieldLabel = new System.Windows.Forms.Label();
            this.NewPrimaryKeyField = new System.Windows.Forms.ComboBox();
            this.NewPrimaryKeyFieldLabel = new System.Windows.Forms.Label();
            this.NewTable = new System.Windows.Forms.ComboBox();
            this.NewTableLabel = new System.Windows.Forms.Label();
            this.TablesHeaderLabel = new Ascend.Windows.Forms.GradientCaption();
            this.RangesPanel = new System.Windows.Forms.Panel();
            this.CancelRangeGeneratorButton = new System.Windows.Forms.Button();
            this.SaveRangeGeneratorButton = new System.Windows.Forms.Button();
            this.MemberTable = new System.Windows.Forms.ComboBox();
            this.MemberTableLabel = new System.Windows.Forms.Label();
            this.NumberUpperRange = new System.Windows.Forms.NumericUpDown();
            this.NumberLowerRange = new System.Windows.Forms.NumericUpDown();
            this.NumberFormatString = new System.Windows.Forms.TextBox();
            this.NumberFormatLabel = new System.Windows.Forms.Label();
            this.NumberSeed = new System.Windows.Forms.NumericUpDown();
            this.NumberSeedLabel = new System.Windows.Forms.Label();
            this.NumberUpperLabel = new System.Windows.Forms.Label();
            this.NumberLowerLabel = new System.Windows.Forms.Label();
            this.NumberRangeLabel = new System.Windows.Forms.Label();
            this.DateFormatString = new System.Windows.Forms.TextBox();
            this.DateFormatLabel = new System.Windows.Forms.Label();
            this.YearStartMonth = new System.Windows.Forms.NumericUpDown();
            this.YearStartMonthLabel = new System.Windows.Forms.Label();
            this.DateRangeUpperLabel = new System.Windows.Forms.Label();
            this.DateRangeUpperLimit = new System.Windows.Forms.DateTimePicker();
            this.DateRangeLowerLabel = new System.Windows.Forms.Label();
            this.DateRangeLabel = new System.Windows.Forms.Label();
            this.DateRangeLowerLimit = new System.Windows.Forms.DateTimePicker();
            this.MemberDescriptionField = new System.Windows.Forms.ComboBox();
            this.MemberDescriptionFieldLabel = new System.Windows.Forms.Label();
            this.MemberNameField = new System.Windows.Forms.ComboBox();
            this.MemberNameFieldLabel = new System.Windows.Forms.Label();
            this.RangeType = new System.Windows.Forms.ComboBox();
            this.RangeTypeLabel = new System.Windows.Forms.Label();
            this.RangesHeaderLabel = new Ascend.Windows.Forms.GradientCaption();
            this.CurrentMemberGeneratorsPanel = new System.Windows.Forms.Panel();
            this.CurrentGeneratorsGrid = new System.Windows.Forms.DataGridView();
            this.GeneratorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GeneratorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GeneratorSignage = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.GeneratorOverwrite = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GeneratorAggregation = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.GeneratorConfiguration = new System.Windows.Forms.DataGridViewButtonColumn();
            this.MemberParentTablePanel = new System.Windows.Forms.Panel();
            this.MemberTableFilterPanel = new System.Windows.Forms.Panel();
            this.ParentTablesCaption = new Ascend.Windows.Forms.GradientCaption();
            this.ParentTableParentID = new System.Windows.Forms.ComboBox();
            this.ParentTableParentIDLabel = new System.Windows.Forms.Label();
            this.ParentTableMemberID = new System.Windows.Forms.ComboBox();
            this.ParentTableMemberIDLabel = new System.Windows.Forms.Label();
            this.ParentTableName = new System.Windows.Forms.ComboBox();
            this.ParentTableNameLabel = new System.Windows.Forms.Label();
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
            this.MemberFilterField = new System.Windows.Forms.ComboBox();
            this.FilterFieldLabel = new System.Windows.Forms.Label();
            this.MemberTableFilterCaption = new Ascend.Windows.Forms.GradientCaption();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.DatasourceAddInsPanel.SuspendLayout();
            this.MemberGeneratorConfigurationPanel.SuspendLayout();
            this.RangesTablesPanel.SuspendLayout();
            this.TablesPanel.SuspendLayout();
            this.AttributeGeneratorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentAttributeGenerators)).BeginInit();
            this.CurrentTablesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentTablesGrid)).BeginInit();
            this.CurrentTablesTools.SuspendLayout();
            this.AddNewTablePanel.SuspendLayout();
            this.RangesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumberUpperRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberLowerRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberSeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YearStartMonth)).BeginInit();
            this.CurrentMemberGeneratorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentGeneratorsGrid)).BeginInit();
            this.MemberParentTablePanel.SuspendLayout();
            this.MemberTableFilterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.HeaderImage);
            this.HeaderPanel.Controls.Add(this.HeaderLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(845, 31);
            this.HeaderPanel.TabIndex = 0;

            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MemberGenerators_22;
            this.HeaderImage.Location = new System.Drawing.Point(819, 4);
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
            this.HeaderLabel.Size = new System.Drawing.Size(255, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Dimension Member Generators for: ";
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
            this.MainPanel.Controls.Add(this.DatasourceAddInsPanel);
            this.MainPanel.Controls.Add(this.CurrentMemberGeneratorsPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 31);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(845, 910);
            this.MainPanel.TabIndex = 1;
            // 
            // DatasourceAddInsPanel
            // 
            this.DatasourceAddInsPanel.Controls.Add(this.MemberGeneratorConfigurationPanel);
            this.DatasourceAddInsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatasourceAddInsPanel.Location = new System.Drawing.Point(0, 106);
            this.DatasourceAddInsPanel.Name = "DatasourceAddInsPanel";
            this.DatasourceAddInsPanel.Size = new System.Drawing.Size(845, 804);
            this.DatasourceAddInsPanel.TabIndex = 1;
            // 
            // MemberGeneratorConfigurationPanel
            // 
            this.MemberGeneratorConfigurationPanel.Controls.Add(this.RangesTablesPanel);
            this.MemberGeneratorConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MemberGeneratorConfigurationPanel.Location = new System.Drawing.Point(0, 0);
            this.MemberGeneratorConfigurationPanel.Name = "MemberGeneratorConfigurationPanel";
            this.MemberGeneratorConfigurationPanel.Size = new System.Drawing.Size(845, 804);
            this.MemberGeneratorConfigurationPanel.TabIndex = 5;
            // 
            // RangesTablesPanel
            // 
            this.RangesTablesPanel.Controls.Add(this.TablesPanel);
            this.RangesTablesPanel.Controls.Add(this.RangesPanel);
            this.RangesTablesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RangesTablesPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.RangesTablesPanel.Location = new System.Drawing.Point(0, 0);
            this.RangesTablesPanel.Name = "RangesTablesPanel";
            this.RangesTablesPanel.Size = new System.Drawing.Size(845, 804);
            this.RangesTablesPanel.TabIndex = 3;
            // 
            // TablesPanel
            // 
            this.TablesPanel.Controls.Add(this.MemberTableFilterPanel);
            this.TablesPanel.Controls.Add(this.MemberParentTablePanel);
            this.TablesPanel.Controls.Add(this.AttributeGeneratorsPanel);
            this.TablesPanel.Controls.Add(this.CurrentTablesPanel);
            this.TablesPanel.Controls.Add(this.AddNewTablePanel);
            this.TablesPanel.Controls.Add(this.TablesHeaderLabel);
            this.TablesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TablesPanel.Location = new System.Drawing.Point(0, 207);
            this.TablesPanel.Name = "TablesPanel";
            this.TablesPanel.Size = new System.Drawing.Size(845, 597);
            this.TablesPanel.TabIndex = 1;
            this.TablesPanel.Visible = false;
            // 
            // AttributeGeneratorsPanel
            // 
            this.AttributeGeneratorsPanel.Controls.Add(this.CurrentAttributeGenerators);
            this.AttributeGeneratorsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AttributeGeneratorsPanel.Location = new System.Drawing.Point(0, 223);
            this.AttributeGeneratorsPanel.Name = "AttributeGeneratorsPanel";
            this.AttributeGeneratorsPanel.Size = new System.Drawing.Size(845, 83);
            this.AttributeGeneratorsPanel.TabIndex = 5;
            // 
            // CurrentAttributeGenerators
            // 
            this.CurrentAttributeGenerators.AllowUserToAddRows = false;
            this.CurrentAttributeGenerators.AllowUserToDeleteRows = false;
            this.CurrentAttributeGenerators.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CurrentAttributeGenerators.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AttributeName,
            this.AttributeValueFieldID,
            this.AttributeValueField});
            this.CurrentAttributeGenerators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentAttributeGenerators.Location = new System.Drawing.Point(0, 0);
            this.CurrentAttributeGenerators.Name = "CurrentAttributeGenerators";
            this.CurrentAttributeGenerators.Size = new System.Drawing.Size(845, 83);
            this.CurrentAttributeGenerators.TabIndex = 7;
            // 
            // AttributeName
            // 
            this.AttributeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttributeName.DataPropertyName = "AttributeName";
            this.AttributeName.FillWeight = 50F;
            this.AttributeName.HeaderText = "Attribute Name";
            this.AttributeName.Name = "AttributeName";
            this.AttributeName.ReadOnly = true;
            // 
            // AttributeValueFieldID
            // 
            this.AttributeValueFieldID.HeaderText = "Attribute Value Field ID";
            this.AttributeValueFieldID.Name = "AttributeValueFieldID";
            this.AttributeValueFieldID.ReadOnly = true;
            this.AttributeValueFieldID.Visible = false;
            // 
            // AttributeValueField
            // 
            this.AttributeValueField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttributeValueField.DataPropertyName = "AttributeValueField";
            this.AttributeValueField.FillWeight = 50F;
            this.AttributeValueField.HeaderText = "Attribute Value Field";
            this.AttributeValueField.Name = "AttributeValueField";
            // 
            // CurrentTablesPanel
            // 
            this.CurrentTablesPanel.Controls.Add(this.CurrentTablesGrid);
            this.CurrentTablesPanel.Controls.Add(this.CurrentTablesTools);
            this.CurrentTablesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CurrentTablesPanel.Location = new System.Drawing.Point(0, 123);
            this.CurrentTablesPanel.Name = "CurrentTablesPanel";
            this.CurrentTablesPanel.Size = new System.Drawing.Size(845, 100);
            this.CurrentTablesPanel.TabIndex = 4;
            // 
            // CurrentTablesGrid
            // 
            this.CurrentTablesGrid.AllowUserToAddRows = false;
            this.CurrentTablesGrid.AllowUserToDeleteRows = false;
            this.CurrentTablesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CurrentTablesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TableName,
            this.TableID,
            this.PrimaryKeyField,
            this.NameField,
            this.DescriptionField,
            this.RelatedTable,
            this.RelatedKeyField,
            this.AttributesGenerator,
            this.MemberParentTable,
            this.MemberFilters});
            this.CurrentTablesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentTablesGrid.Location = new System.Drawing.Point(0, 25);
            this.CurrentTablesGrid.Name = "CurrentTablesGrid";
            this.CurrentTablesGrid.ReadOnly = true;
            this.CurrentTablesGrid.Size = new System.Drawing.Size(845, 75);
            this.CurrentTablesGrid.TabIndex = 6;
            this.CurrentTablesGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentTablesGrid_CellContentClick);
            // 
            // TableName
            // 
            this.TableName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TableName.DataPropertyName = "TableName";
            this.TableName.FillWeight = 13F;
            this.TableName.HeaderText = "Table Name";
            this.TableName.Name = "TableName";
            this.TableName.ReadOnly = true;
            this.TableName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TableName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TableID
            // 
            this.TableID.DataPropertyName = "TableID";
            this.TableID.HeaderText = "Table ID";
            this.TableID.Name = "TableID";
            this.TableID.ReadOnly = true;
            this.TableID.Visible = false;
            // 
            // PrimaryKeyField
            // 
            this.PrimaryKeyField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PrimaryKeyField.DataPropertyName = "PrimaryKeyField";
            this.PrimaryKeyField.FillWeight = 17F;
            this.PrimaryKeyField.HeaderText = "Primary Key Field";
            this.PrimaryKeyField.Name = "PrimaryKeyField";
            this.PrimaryKeyField.ReadOnly = true;
            this.PrimaryKeyField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PrimaryKeyField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NameField
            // 
            this.NameField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NameField.DataPropertyName = "NameField";
            this.NameField.FillWeight = 14F;
            this.NameField.HeaderText = "Name Field";
            this.NameField.Name = "NameField";
            this.NameField.ReadOnly = true;
            this.NameField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NameField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DescriptionField
            // 
            this.DescriptionField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DescriptionField.DataPropertyName = "DescriptionField";
            this.DescriptionField.FillWeight = 15F;
            this.DescriptionField.HeaderText = "Description Field";
            this.DescriptionField.Name = "DescriptionField";
            this.DescriptionField.ReadOnly = true;
            this.DescriptionField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DescriptionField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RelatedTable
            // 
            this.RelatedTable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RelatedTable.DataPropertyName = "RelatedTable";
            this.RelatedTable.FillWeight = 12F;
            this.RelatedTable.HeaderText = "Related Table";
            this.RelatedTable.Name = "RelatedTable";
            this.RelatedTable.ReadOnly = true;
            this.RelatedTable.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.RelatedTable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RelatedKeyField
            // 
            this.RelatedKeyField.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RelatedKeyField.DataPropertyName = "RelatedKeyField";
            this.RelatedKeyField.FillWeight = 16F;
            this.RelatedKeyField.HeaderText = "Related Key Field";
            this.RelatedKeyField.Name = "RelatedKeyField";
            this.RelatedKeyField.ReadOnly = true;
            this.RelatedKeyField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.RelatedKeyField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AttributesGenerator
            // 
            this.AttributesGenerator.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AttributesGenerator.DataPropertyName = "AttributesGenerator";
            this.AttributesGenerator.FillWeight = 10F;
            this.AttributesGenerator.HeaderText = "";
            this.AttributesGenerator.Name = "AttributesGenerator";
            this.AttributesGenerator.ReadOnly = true;
            this.AttributesGenerator.Text = "Attributes...";
            this.AttributesGenerator.UseColumnTextForButtonValue = true;
            // 
            // MemberParentTable
            // 
            this.MemberParentTable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MemberParentTable.DataPropertyName = "MemberParentTable";
            this.MemberParentTable.FillWeight = 15F;
            this.MemberParentTable.HeaderText = "";
            this.MemberParentTable.Name = "MemberParentTable";
            this.MemberParentTable.ReadOnly = true;
            this.MemberParentTable.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MemberParentTable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.MemberParentTable.Text = "Parent Links...";
            this.MemberParentTable.UseColumnTextForButtonValue = true;
            // 
            // MemberFilters
            // 
            this.MemberFilters.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MemberFilters.DataPropertyName = "MemberFilters";
            this.MemberFilters.FillWeight = 10F;
            this.MemberFilters.HeaderText = "";
            this.MemberFilters.Name = "MemberFilters";
            this.MemberFilters.ReadOnly = true;
            this.MemberFilters.Text = "Filters...";
            this.MemberFilters.UseColumnTextForButtonValue = true;
            // 
            // CurrentTablesTools
            // 
            this.CurrentTablesTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewTableButton,
            this.RemoveSelectedTableButton,
            this.SaveNewTableButton,
            this.CancelNewTableButton});
            this.CurrentTablesTools.Location = new System.Drawing.Point(0, 0);
            this.CurrentTablesTools.Name = "CurrentTablesTools";
            this.CurrentTablesTools.Size = new System.Drawing.Size(845, 25);
            this.CurrentTablesTools.TabIndex = 0;
            this.CurrentTablesTools.Text = "toolStrip1";
            // 
            // AddNewTableButton
            // 
            this.AddNewTableButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddNewTableButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Add_16;
            this.AddNewTableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddNewTableButton.Name = "AddNewTableButton";
            this.AddNewTableButton.Size = new System.Drawing.Size(23, 22);
            this.AddNewTableButton.Text = "Add";
            this.AddNewTableButton.Click += new System.EventHandler(this.AddNewTableButton_Click);
            // 
            // RemoveSelectedTableButton
            // 
            this.RemoveSelectedTableButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveSelectedTableButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Remove_16;
            this.RemoveSelectedTableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveSelectedTableButton.Name = "RemoveSelectedTableButton";
            this.RemoveSelectedTableButton.Size = new System.Drawing.Size(23, 22);
            this.RemoveSelectedTableButton.Text = "Remove Selected";
            this.RemoveSelectedTableButton.Click += new System.EventHandler(this.RemoveSelectedTableButton_Click);
            // 
            // SaveNewTableButton
            // 
            this.SaveNewTableButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveNewTableButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
            this.SaveNewTableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveNewTableButton.Name = "SaveNewTableButton";
            this.SaveNewTableButton.Size = new System.Drawing.Size(23, 22);
            this.SaveNewTableButton.Text = "Save Changes";
            this.SaveNewTableButton.Click += new System.EventHandler(this.SaveNewTableButton_Click);
            // 
            // CancelNewTableButton
            // 
            this.CancelNewTableButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CancelNewTableButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
            this.CancelNewTableButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CancelNewTableButton.Name = "CancelNewTableButton";
            this.CancelNewTableButton.Size = new System.Drawing.Size(23, 22);
            this.CancelNewTableButton.Text = "Cancel Changes";
            this.CancelNewTableButton.Click += new System.EventHandler(this.CancelNewTableButton_Click);
            // 
            // AddNewTablePanel
            // 
            this.AddNewTablePanel.Controls.Add(this.NewRelatedKeyField);
            this.AddNewTablePanel.Controls.Add(this.NewRelatedKeyLabel);
            this.AddNewTablePanel.Controls.Add(this.NewRelatedTable);
            this.AddNewTablePanel.Controls.Add(this.NewRelatedTableLabel);
            this.AddNewTablePanel.Controls.Add(this.NewDescriptionField);
            this.AddNewTablePanel.Controls.Add(this.NewDescriptionFieldLabel);
            this.AddNewTablePanel.Controls.Add(this.NewNameField);
            this.AddNewTablePanel.Controls.Add(this.NewNameFieldLabel);
            this.AddNewTablePanel.Controls.Add(this.NewPrimaryKeyField);
            this.AddNewTablePanel.Controls.Add(this.NewPrimaryKeyFieldLabel);
            this.AddNewTablePanel.Controls.Add(this.NewTable);
            this.AddNewTablePanel.Controls.Add(this.NewTableLabel);
            this.AddNewTablePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AddNewTablePanel.Location = new System.Drawing.Point(0, 25);
            this.AddNewTablePanel.Name = "AddNewTablePanel";
            this.AddNewTablePanel.Size = new System.Drawing.Size(845, 98);
            this.AddNewTablePanel.TabIndex = 3;
            // 
            // NewRelatedKeyField
            // 
            this.NewRelatedKeyField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewRelatedKeyField.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewRelatedKeyField.FormattingEnabled = true;
            this.NewRelatedKeyField.Location = new System.Drawing.Point(557, 68);
            this.NewRelatedKeyField.Name = "NewRelatedKeyField";
            this.NewRelatedKeyField.Size = new System.Drawing.Size(261, 22);
            this.NewRelatedKeyField.TabIndex = 31;
            // 
            // NewRelatedKeyLabel
            // 
            this.NewRelatedKeyLabel.AutoSize = true;
            this.NewRelatedKeyLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewRelatedKeyLabel.Location = new System.Drawing.Point(554, 48);
            this.NewRelatedKeyLabel.Name = "NewRelatedKeyLabel";
            this.NewRelatedKeyLabel.Size = new System.Drawing.Size(108, 17);
            this.NewRelatedKeyLabel.TabIndex = 30;
            this.NewRelatedKeyLabel.Text = "Related Key Field";
            // 
            // NewRelatedTable
            // 
            this.NewRelatedTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewRelatedTable.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewRelatedTable.FormattingEnabled = true;
            this.NewRelatedTable.Location = new System.Drawing.Point(274, 68);
            this.NewRelatedTable.Name = "NewRelatedTable";
            this.NewRelatedTable.Size = new System.Drawing.Size(277, 22);
            this.NewRelatedTable.TabIndex = 29;
            this.NewRelatedTable.SelectedIndexChanged += new System.EventHandler(this.NewRelatedTable_SelectedIndexChanged);
            // 
            // NewRelatedTableLabel
            // 
            this.NewRelatedTableLabel.AutoSize = true;
            this.NewRelatedTableLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewRelatedTableLabel.Location = new System.Drawing.Point(271, 48);
            this.NewRelatedTableLabel.Name = "NewRelatedTableLabel";
            this.NewRelatedTableLabel.Size = new System.Drawing.Size(87, 17);
            this.NewRelatedTableLabel.TabIndex = 28;
            this.NewRelatedTableLabel.Text = "Related Table";
            // 
            // NewDescriptionField
            // 
            this.NewDescriptionField.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewDescriptionField.FormattingEnabled = true;
            this.NewDescriptionField.Location = new System.Drawing.Point(7, 68);
            this.NewDescriptionField.Name = "NewDescriptionField";
            this.NewDescriptionField.Size = new System.Drawing.Size(261, 22);
            this.NewDescriptionField.TabIndex = 27;
            // 
            // NewDescriptionFieldLabel
            // 
            this.NewDescriptionFieldLabel.AutoSize = true;
            this.NewDescriptionFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewDescriptionFieldLabel.Location = new System.Drawing.Point(4, 48);
            this.NewDescriptionFieldLabel.Name = "NewDescriptionFieldLabel";
            this.NewDescriptionFieldLabel.Size = new System.Drawing.Size(106, 17);
            this.NewDescriptionFieldLabel.TabIndex = 26;
            this.NewDescriptionFieldLabel.Text = "Description Field";
            // 
            // NewNameField
            // 
            this.NewNameField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewNameField.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewNameField.FormattingEnabled = true;
            this.NewNameField.Location = new System.Drawing.Point(557, 23);
            this.NewNameField.Name = "NewNameField";
            this.NewNameField.Size = new System.Drawing.Size(261, 22);
            this.NewNameField.TabIndex = 25;
            // 
            // NewNameFieldLabel
            // 
            this.NewNameFieldLabel.AutoSize = true;
            this.NewNameFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewNameFieldLabel.Location = new System.Drawing.Point(554, 3);
            this.NewNameFieldLabel.Name = "NewNameFieldLabel";
            this.NewNameFieldLabel.Size = new System.Drawing.Size(72, 17);
            this.NewNameFieldLabel.TabIndex = 24;
            this.NewNameFieldLabel.Text = "Name Field";
            // 
            // NewPrimaryKeyField
            // 
            this.NewPrimaryKeyField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewPrimaryKeyField.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewPrimaryKeyField.FormattingEnabled = true;
            this.NewPrimaryKeyField.Location = new System.Drawing.Point(274, 23);
            this.NewPrimaryKeyField.Name = "NewPrimaryKeyField";
            this.NewPrimaryKeyField.Size = new System.Drawing.Size(277, 22);
            this.NewPrimaryKeyField.TabIndex = 23;
            // 
            // NewPrimaryKeyFieldLabel
            // 
            this.NewPrimaryKeyFieldLabel.AutoSize = true;
            this.NewPrimaryKeyFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewPrimaryKeyFieldLabel.Location = new System.Drawing.Point(271, 3);
            this.NewPrimaryKeyFieldLabel.Name = "NewPrimaryKeyFieldLabel";
            this.NewPrimaryKeyFieldLabel.Size = new System.Drawing.Size(108, 17);
            this.NewPrimaryKeyFieldLabel.TabIndex = 22;
            this.NewPrimaryKeyFieldLabel.Text = "Primary Key Field";
            // 
            // NewTable
            // 
            this.NewTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewTable.Font = new System.Drawing.Font("Calibri", 9F);
            this.NewTable.FormattingEnabled = true;
            this.NewTable.Location = new System.Drawing.Point(7, 23);
            this.NewTable.Name = "NewTable";
            this.NewTable.Size = new System.Drawing.Size(261, 22);
            this.NewTable.TabIndex = 21;
            this.NewTable.SelectedIndexChanged += new System.EventHandler(this.NewTable_SelectedIndexChanged);
            // 
            // NewTableLabel
            // 
            this.NewTableLabel.AutoSize = true;
            this.NewTableLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NewTableLabel.Location = new System.Drawing.Point(4, 3);
            this.NewTableLabel.Name = "NewTableLabel";
            this.NewTableLabel.Size = new System.Drawing.Size(76, 17);
            this.NewTableLabel.TabIndex = 20;
            this.NewTableLabel.Text = "Table Name";
            // 
            // TablesHeaderLabel
            // 
            this.TablesHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TablesHeaderLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.TablesHeaderLabel.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Table_22;
            this.TablesHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.TablesHeaderLabel.Name = "TablesHeaderLabel";
            this.TablesHeaderLabel.Size = new System.Drawing.Size(845, 25);
            this.TablesHeaderLabel.TabIndex = 2;
            this.TablesHeaderLabel.Text = "Member Generator Tables";
            // 
            // RangesPanel
            // 
            this.RangesPanel.Controls.Add(this.CancelRangeGeneratorButton);
            this.RangesPanel.Controls.Add(this.SaveRangeGeneratorButton);
            this.RangesPanel.Controls.Add(this.MemberTable);
            this.RangesPanel.Controls.Add(this.MemberTableLabel);
            this.RangesPanel.Controls.Add(this.NumberUpperRange);
            this.RangesPanel.Controls.Add(this.NumberLowerRange);
            this.RangesPanel.Controls.Add(this.NumberFormatString);
            this.RangesPanel.Controls.Add(this.NumberFormatLabel);
            this.RangesPanel.Controls.Add(this.NumberSeed);
            this.RangesPanel.Controls.Add(this.NumberSeedLabel);
            this.RangesPanel.Controls.Add(this.NumberUpperLabel);
            this.RangesPanel.Controls.Add(this.NumberLowerLabel);
            this.RangesPanel.Controls.Add(this.NumberRangeLabel);
            this.RangesPanel.Controls.Add(this.DateFormatString);
            this.RangesPanel.Controls.Add(this.DateFormatLabel);
            this.RangesPanel.Controls.Add(this.YearStartMonth);
            this.RangesPanel.Controls.Add(this.YearStartMonthLabel);
            this.RangesPanel.Controls.Add(this.DateRangeUpperLabel);
            this.RangesPanel.Controls.Add(this.DateRangeUpperLimit);
            this.RangesPanel.Controls.Add(this.DateRangeLowerLabel);
            this.RangesPanel.Controls.Add(this.DateRangeLabel);
            this.RangesPanel.Controls.Add(this.DateRangeLowerLimit);
            this.RangesPanel.Controls.Add(this.MemberDescriptionField);
            this.RangesPanel.Controls.Add(this.MemberDescriptionFieldLabel);
            this.RangesPanel.Controls.Add(this.MemberNameField);
            this.RangesPanel.Controls.Add(this.MemberNameFieldLabel);
            this.RangesPanel.Controls.Add(this.RangeType);
            this.RangesPanel.Controls.Add(this.RangeTypeLabel);
            this.RangesPanel.Controls.Add(this.RangesHeaderLabel);
            this.RangesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.RangesPanel.Location = new System.Drawing.Point(0, 0);
            this.RangesPanel.Name = "RangesPanel";
            this.RangesPanel.Size = new System.Drawing.Size(845, 207);
            this.RangesPanel.TabIndex = 0;
            this.RangesPanel.Visible = false;
            // 
            // CancelRangeGeneratorButton
            // 
            this.CancelRangeGeneratorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelRangeGeneratorButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cancel_16;
            this.CancelRangeGeneratorButton.Location = new System.Drawing.Point(818, 28);
            this.CancelRangeGeneratorButton.Name = "CancelRangeGeneratorButton";
            this.CancelRangeGeneratorButton.Size = new System.Drawing.Size(24, 24);
            this.CancelRangeGeneratorButton.TabIndex = 46;
            this.CancelRangeGeneratorButton.UseVisualStyleBackColor = true;
            this.CancelRangeGeneratorButton.Click += new System.EventHandler(this.CancelRangeGeneratorButton_Click);
            // 
            // SaveRangeGeneratorButton
            // 
            this.SaveRangeGeneratorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveRangeGeneratorButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Save_16;
            this.SaveRangeGeneratorButton.Location = new System.Drawing.Point(793, 28);
            this.SaveRangeGeneratorButton.Name = "SaveRangeGeneratorButton";
            this.SaveRangeGeneratorButton.Size = new System.Drawing.Size(24, 24);
            this.SaveRangeGeneratorButton.TabIndex = 45;
            this.SaveRangeGeneratorButton.UseVisualStyleBackColor = true;
            this.SaveRangeGeneratorButton.Click += new System.EventHandler(this.SaveRangeGeneratorButton_Click);
            // 
            // MemberTable
            // 
            this.MemberTable.Font = new System.Drawing.Font("Calibri", 9F);
            this.MemberTable.FormattingEnabled = true;
            this.MemberTable.Location = new System.Drawing.Point(7, 95);
            this.MemberTable.Name = "MemberTable";
            this.MemberTable.Size = new System.Drawing.Size(261, 22);
            this.MemberTable.TabIndex = 44;
            this.MemberTable.SelectedIndexChanged += new System.EventHandler(this.MemberTable_SelectedIndexChanged);
            // 
            // MemberTableLabel
            // 
            this.MemberTableLabel.AutoSize = true;
            this.MemberTableLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberTableLabel.Location = new System.Drawing.Point(4, 75);
            this.MemberTableLabel.Name = "MemberTableLabel";
            this.MemberTableLabel.Size = new System.Drawing.Size(92, 17);
            this.MemberTableLabel.TabIndex = 43;
            this.MemberTableLabel.Text = "Member Table";
            // 
            // NumberUpperRange
            // 
            this.NumberUpperRange.Location = new System.Drawing.Point(173, 176);
            this.NumberUpperRange.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.NumberUpperRange.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.NumberUpperRange.Name = "NumberUpperRange";
            this.NumberUpperRange.Size = new System.Drawing.Size(97, 22);
            this.NumberUpperRange.TabIndex = 42;
            this.NumberUpperRange.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // NumberLowerRange
            // 
            this.NumberLowerRange.Location = new System.Drawing.Point(43, 176);
            this.NumberLowerRange.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.NumberLowerRange.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.NumberLowerRange.Name = "NumberLowerRange";
            this.NumberLowerRange.Size = new System.Drawing.Size(97, 22);
            this.NumberLowerRange.TabIndex = 41;
            this.NumberLowerRange.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // NumberFormatString
            // 
            this.NumberFormatString.Location = new System.Drawing.Point(557, 176);
            this.NumberFormatString.Name = "NumberFormatString";
            this.NumberFormatString.Size = new System.Drawing.Size(279, 22);
            this.NumberFormatString.TabIndex = 40;
            // 
            // NumberFormatLabel
            // 
            this.NumberFormatLabel.AutoSize = true;
            this.NumberFormatLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NumberFormatLabel.Location = new System.Drawing.Point(554, 159);
            this.NumberFormatLabel.Name = "NumberFormatLabel";
            this.NumberFormatLabel.Size = new System.Drawing.Size(139, 17);
            this.NumberFormatLabel.TabIndex = 39;
            this.NumberFormatLabel.Text = "Number Format String";
            // 
            // NumberSeed
            // 
            this.NumberSeed.Location = new System.Drawing.Point(274, 176);
            this.NumberSeed.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.NumberSeed.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.NumberSeed.Name = "NumberSeed";
            this.NumberSeed.Size = new System.Drawing.Size(120, 22);
            this.NumberSeed.TabIndex = 38;
            this.NumberSeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // NumberSeedLabel
            // 
            this.NumberSeedLabel.AutoSize = true;
            this.NumberSeedLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NumberSeedLabel.Location = new System.Drawing.Point(271, 159);
            this.NumberSeedLabel.Name = "NumberSeedLabel";
            this.NumberSeedLabel.Size = new System.Drawing.Size(160, 17);
            this.NumberSeedLabel.TabIndex = 37;
            this.NumberSeedLabel.Text = "Number Seed (Increment)";
            // 
            // NumberUpperLabel
            // 
            this.NumberUpperLabel.AutoSize = true;
            this.NumberUpperLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.NumberUpperLabel.Location = new System.Drawing.Point(146, 178);
            this.NumberUpperLabel.Name = "NumberUpperLabel";
            this.NumberUpperLabel.Size = new System.Drawing.Size(25, 17);
            this.NumberUpperLabel.TabIndex = 36;
            this.NumberUpperLabel.Text = "To:";
            // 
            // NumberLowerLabel
            // 
            this.NumberLowerLabel.AutoSize = true;
            this.NumberLowerLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.NumberLowerLabel.Location = new System.Drawing.Point(4, 178);
            this.NumberLowerLabel.Name = "NumberLowerLabel";
            this.NumberLowerLabel.Size = new System.Drawing.Size(41, 17);
            this.NumberLowerLabel.TabIndex = 35;
            this.NumberLowerLabel.Text = "From:";
            // 
            // NumberRangeLabel
            // 
            this.NumberRangeLabel.AutoSize = true;
            this.NumberRangeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NumberRangeLabel.Location = new System.Drawing.Point(4, 159);
            this.NumberRangeLabel.Name = "NumberRangeLabel";
            this.NumberRangeLabel.Size = new System.Drawing.Size(229, 17);
            this.NumberRangeLabel.TabIndex = 34;
            this.NumberRangeLabel.Text = "Number Range to Generate Members";
            // 
            // DateFormatString
            // 
            this.DateFormatString.Location = new System.Drawing.Point(557, 137);
            this.DateFormatString.Name = "DateFormatString";
            this.DateFormatString.Size = new System.Drawing.Size(279, 22);
            this.DateFormatString.TabIndex = 33;
            // 
            // DateFormatLabel
            // 
            this.DateFormatLabel.AutoSize = true;
            this.DateFormatLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.DateFormatLabel.Location = new System.Drawing.Point(554, 120);
            this.DateFormatLabel.Name = "DateFormatLabel";
            this.DateFormatLabel.Size = new System.Drawing.Size(119, 17);
            this.DateFormatLabel.TabIndex = 32;
            this.DateFormatLabel.Text = "Date Format String";
            // 
            // YearStartMonth
            // 
            this.YearStartMonth.Location = new System.Drawing.Point(274, 137);
            this.YearStartMonth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.YearStartMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.YearStartMonth.Name = "YearStartMonth";
            this.YearStartMonth.Size = new System.Drawing.Size(120, 22);
            this.YearStartMonth.TabIndex = 31;
            this.YearStartMonth.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // YearStartMonthLabel
            // 
            this.YearStartMonthLabel.AutoSize = true;
            this.YearStartMonthLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.YearStartMonthLabel.Location = new System.Drawing.Point(271, 120);
            this.YearStartMonthLabel.Name = "YearStartMonthLabel";
            this.YearStartMonthLabel.Size = new System.Drawing.Size(109, 17);
            this.YearStartMonthLabel.TabIndex = 29;
            this.YearStartMonthLabel.Text = "Year Start Month";
            // 
            // DateRangeUpperLabel
            // 
            this.DateRangeUpperLabel.AutoSize = true;
            this.DateRangeUpperLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.DateRangeUpperLabel.Location = new System.Drawing.Point(146, 139);
            this.DateRangeUpperLabel.Name = "DateRangeUpperLabel";
            this.DateRangeUpperLabel.Size = new System.Drawing.Size(25, 17);
            this.DateRangeUpperLabel.TabIndex = 28;
            this.DateRangeUpperLabel.Text = "To:";
            // 
            // DateRangeUpperLimit
            // 
            this.DateRangeUpperLimit.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateRangeUpperLimit.Location = new System.Drawing.Point(173, 137);
            this.DateRangeUpperLimit.Name = "DateRangeUpperLimit";
            this.DateRangeUpperLimit.Size = new System.Drawing.Size(95, 22);
            this.DateRangeUpperLimit.TabIndex = 27;
            // 
            // DateRangeLowerLabel
            // 
            this.DateRangeLowerLabel.AutoSize = true;
            this.DateRangeLowerLabel.Font = new System.Drawing.Font("Calibri", 10F);
            this.DateRangeLowerLabel.Location = new System.Drawing.Point(4, 139);
            this.DateRangeLowerLabel.Name = "DateRangeLowerLabel";
            this.DateRangeLowerLabel.Size = new System.Drawing.Size(41, 17);
            this.DateRangeLowerLabel.TabIndex = 26;
            this.DateRangeLowerLabel.Text = "From:";
            // 
            // DateRangeLabel
            // 
            this.DateRangeLabel.AutoSize = true;
            this.DateRangeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.DateRangeLabel.Location = new System.Drawing.Point(4, 120);
            this.DateRangeLabel.Name = "DateRangeLabel";
            this.DateRangeLabel.Size = new System.Drawing.Size(209, 17);
            this.DateRangeLabel.TabIndex = 25;
            this.DateRangeLabel.Text = "Date Range to Generate Members";
            // 
            // DateRangeLowerLimit
            // 
            this.DateRangeLowerLimit.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateRangeLowerLimit.Location = new System.Drawing.Point(43, 137);
            this.DateRangeLowerLimit.Name = "DateRangeLowerLimit";
            this.DateRangeLowerLimit.Size = new System.Drawing.Size(107, 22);
            this.DateRangeLowerLimit.TabIndex = 24;
            // 
            // MemberDescriptionField
            // 
            this.MemberDescriptionField.Font = new System.Drawing.Font("Calibri", 9F);
            this.MemberDescriptionField.FormattingEnabled = true;
            this.MemberDescriptionField.Location = new System.Drawing.Point(557, 95);
            this.MemberDescriptionField.Name = "MemberDescriptionField";
            this.MemberDescriptionField.Size = new System.Drawing.Size(279, 22);
            this.MemberDescriptionField.TabIndex = 23;
            // 
            // MemberDescriptionFieldLabel
            // 
            this.MemberDescriptionFieldLabel.AutoSize = true;
            this.MemberDescriptionFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberDescriptionFieldLabel.Location = new System.Drawing.Point(554, 75);
            this.MemberDescriptionFieldLabel.Name = "MemberDescriptionFieldLabel";
            this.MemberDescriptionFieldLabel.Size = new System.Drawing.Size(159, 17);
            this.MemberDescriptionFieldLabel.TabIndex = 22;
            this.MemberDescriptionFieldLabel.Text = "Member Description Field";
            // 
            // MemberNameField
            // 
            this.MemberNameField.Font = new System.Drawing.Font("Calibri", 9F);
            this.MemberNameField.FormattingEnabled = true;
            this.MemberNameField.Location = new System.Drawing.Point(274, 95);
            this.MemberNameField.Name = "MemberNameField";
            this.MemberNameField.Size = new System.Drawing.Size(277, 22);
            this.MemberNameField.TabIndex = 21;
            // 
            // MemberNameFieldLabel
            // 
            this.MemberNameFieldLabel.AutoSize = true;
            this.MemberNameFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberNameFieldLabel.Location = new System.Drawing.Point(271, 75);
            this.MemberNameFieldLabel.Name = "MemberNameFieldLabel";
            this.MemberNameFieldLabel.Size = new System.Drawing.Size(125, 17);
            this.MemberNameFieldLabel.TabIndex = 20;
            this.MemberNameFieldLabel.Text = "Member Name Field";
            // 
            // RangeType
            // 
            this.RangeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeType.Font = new System.Drawing.Font("Calibri", 9F);
            this.RangeType.FormattingEnabled = true;
            this.RangeType.Location = new System.Drawing.Point(7, 48);
            this.RangeType.Name = "RangeType";
            this.RangeType.Size = new System.Drawing.Size(261, 22);
            this.RangeType.TabIndex = 19;
            this.RangeType.SelectedIndexChanged += new System.EventHandler(this.RangeType_SelectedIndexChanged);
            // 
            // RangeTypeLabel
            // 
            this.RangeTypeLabel.AutoSize = true;
            this.RangeTypeLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.RangeTypeLabel.Location = new System.Drawing.Point(4, 28);
            this.RangeTypeLabel.Name = "RangeTypeLabel";
            this.RangeTypeLabel.Size = new System.Drawing.Size(92, 17);
            this.RangeTypeLabel.TabIndex = 18;
            this.RangeTypeLabel.Text = "Type of Range";
            // 
            // RangesHeaderLabel
            // 
            this.RangesHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.RangesHeaderLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.RangesHeaderLabel.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Ranges_22;
            this.RangesHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.RangesHeaderLabel.Name = "RangesHeaderLabel";
            this.RangesHeaderLabel.Size = new System.Drawing.Size(845, 25);
            this.RangesHeaderLabel.TabIndex = 1;
            this.RangesHeaderLabel.Text = "Member Generator Ranges";
            // 
            // CurrentMemberGeneratorsPanel
            // 
            this.CurrentMemberGeneratorsPanel.Controls.Add(this.CurrentGeneratorsGrid);
            this.CurrentMemberGeneratorsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CurrentMemberGeneratorsPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.CurrentMemberGeneratorsPanel.Location = new System.Drawing.Point(0, 0);
            this.CurrentMemberGeneratorsPanel.Name = "CurrentMemberGeneratorsPanel";
            this.CurrentMemberGeneratorsPanel.Size = new System.Drawing.Size(845, 106);
            this.CurrentMemberGeneratorsPanel.TabIndex = 0;
            // 
            // CurrentGeneratorsGrid
            // 
            this.CurrentGeneratorsGrid.AllowUserToAddRows = false;
            this.CurrentGeneratorsGrid.AllowUserToDeleteRows = false;
            this.CurrentGeneratorsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CurrentGeneratorsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GeneratorName,
            this.GeneratorID,
            this.GeneratorSignage,
            this.GeneratorOverwrite,
            this.GeneratorAggregation,
            this.GeneratorConfiguration});
            this.CurrentGeneratorsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrentGeneratorsGrid.Location = new System.Drawing.Point(0, 0);
            this.CurrentGeneratorsGrid.Name = "CurrentGeneratorsGrid";
            this.CurrentGeneratorsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CurrentGeneratorsGrid.Size = new System.Drawing.Size(845, 106);
            this.CurrentGeneratorsGrid.TabIndex = 1;
            this.CurrentGeneratorsGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentGeneratorsGrid_CellEndEdit);
            this.CurrentGeneratorsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentGeneratorsGrid_CellContentClick);
            // 
            // GeneratorName
            // 
            this.GeneratorName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GeneratorName.DataPropertyName = "GeneratorName";
            this.GeneratorName.FillWeight = 20F;
            this.GeneratorName.HeaderText = "Generator Name";
            this.GeneratorName.Name = "GeneratorName";
            // 
            // GeneratorID
            // 
            this.GeneratorID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GeneratorID.DataPropertyName = "GeneratorID";
            this.GeneratorID.FillWeight = 30F;
            this.GeneratorID.HeaderText = "Generator ID";
            this.GeneratorID.Name = "GeneratorID";
            this.GeneratorID.ReadOnly = true;
            this.GeneratorID.Visible = false;
            // 
            // GeneratorSignage
            // 
            this.GeneratorSignage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GeneratorSignage.DataPropertyName = "GeneratorSignage";
            this.GeneratorSignage.FillWeight = 15F;
            this.GeneratorSignage.HeaderText = "Signage";
            this.GeneratorSignage.Name = "GeneratorSignage";
            this.GeneratorSignage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.GeneratorSignage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // GeneratorOverwrite
            // 
            this.GeneratorOverwrite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GeneratorOverwrite.DataPropertyName = "GeneratorOverwrite";
            this.GeneratorOverwrite.FalseValue = "false";
            this.GeneratorOverwrite.FillWeight = 15F;
            this.GeneratorOverwrite.HeaderText = "Overwrite";
            this.GeneratorOverwrite.Name = "GeneratorOverwrite";
            this.GeneratorOverwrite.TrueValue = "true";
            // 
            // GeneratorAggregation
            // 
            this.GeneratorAggregation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GeneratorAggregation.DataPropertyName = "GeneratorAggregation";
            this.GeneratorAggregation.FillWeight = 25F;
            this.GeneratorAggregation.HeaderText = "Aggregation";
            this.GeneratorAggregation.Name = "GeneratorAggregation";
            // 
            // GeneratorConfiguration
            // 
            this.GeneratorConfiguration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GeneratorConfiguration.DataPropertyName = "GeneratorConfiguration";
            this.GeneratorConfiguration.FillWeight = 25F;
            this.GeneratorConfiguration.HeaderText = "";
            this.GeneratorConfiguration.Name = "GeneratorConfiguration";
            this.GeneratorConfiguration.Text = "Configure...";
            this.GeneratorConfiguration.UseColumnTextForButtonValue = true;
            // 
            // MemberParentTablePanel
            // 
            this.MemberParentTablePanel.Controls.Add(this.ParentTableParentID);
            this.MemberParentTablePanel.Controls.Add(this.ParentTableParentIDLabel);
            this.MemberParentTablePanel.Controls.Add(this.ParentTableMemberID);
            this.MemberParentTablePanel.Controls.Add(this.ParentTableMemberIDLabel);
            this.MemberParentTablePanel.Controls.Add(this.ParentTableName);
            this.MemberParentTablePanel.Controls.Add(this.ParentTableNameLabel);
            this.MemberParentTablePanel.Controls.Add(this.ParentTablesCaption);
            this.MemberParentTablePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MemberParentTablePanel.Location = new System.Drawing.Point(0, 306);
            this.MemberParentTablePanel.Name = "MemberParentTablePanel";
            this.MemberParentTablePanel.Size = new System.Drawing.Size(845, 72);
            this.MemberParentTablePanel.TabIndex = 6;
            this.MemberParentTablePanel.Visible = false;
            // 
            // MemberTableFilterPanel
            // 
            this.MemberTableFilterPanel.Controls.Add(this.MemberTableFilterCaption);
            this.MemberTableFilterPanel.Controls.Add(this.RemoveValueButton);
            this.MemberTableFilterPanel.Controls.Add(this.AddNewValue);
            this.MemberTableFilterPanel.Controls.Add(this.AddFilterValueButton);
            this.MemberTableFilterPanel.Controls.Add(this.UpperLimit);
            this.MemberTableFilterPanel.Controls.Add(this.LowerLimit);
            this.MemberTableFilterPanel.Controls.Add(this.UpperLimitLabel);
            this.MemberTableFilterPanel.Controls.Add(this.LowerLimitLabel);
            this.MemberTableFilterPanel.Controls.Add(this.FilterValuesList);
            this.MemberTableFilterPanel.Controls.Add(this.FilterRangeCheckBox);
            this.MemberTableFilterPanel.Controls.Add(this.FilterListCheckBox);
            this.MemberTableFilterPanel.Controls.Add(this.MemberFilterField);
            this.MemberTableFilterPanel.Controls.Add(this.FilterFieldLabel);
            this.MemberTableFilterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MemberTableFilterPanel.Location = new System.Drawing.Point(0, 378);
            this.MemberTableFilterPanel.Name = "MemberTableFilterPanel";
            this.MemberTableFilterPanel.Size = new System.Drawing.Size(845, 216);
            this.MemberTableFilterPanel.TabIndex = 7;
            this.MemberTableFilterPanel.Visible = false;
            // 
            // ParentTablesCaption
            // 
            this.ParentTablesCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.ParentTablesCaption.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ParentTablesCaption.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MemberSettings_22;
            this.ParentTablesCaption.Location = new System.Drawing.Point(0, 0);
            this.ParentTablesCaption.Name = "ParentTablesCaption";
            this.ParentTablesCaption.Size = new System.Drawing.Size(845, 25);
            this.ParentTablesCaption.TabIndex = 2;
            this.ParentTablesCaption.Text = "Members Parent Table Details";
            // 
            // ParentTableParentID
            // 
            this.ParentTableParentID.Font = new System.Drawing.Font("Calibri", 9F);
            this.ParentTableParentID.FormattingEnabled = true;
            this.ParentTableParentID.Location = new System.Drawing.Point(557, 48);
            this.ParentTableParentID.Name = "ParentTableParentID";
            this.ParentTableParentID.Size = new System.Drawing.Size(261, 22);
            this.ParentTableParentID.TabIndex = 31;
            // 
            // ParentTableParentIDLabel
            // 
            this.ParentTableParentIDLabel.AutoSize = true;
            this.ParentTableParentIDLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ParentTableParentIDLabel.Location = new System.Drawing.Point(554, 28);
            this.ParentTableParentIDLabel.Name = "ParentTableParentIDLabel";
            this.ParentTableParentIDLabel.Size = new System.Drawing.Size(203, 17);
            this.ParentTableParentIDLabel.TabIndex = 30;
            this.ParentTableParentIDLabel.Text = "Member Parent Primary Key Field";
            // 
            // ParentTableMemberID
            // 
            this.ParentTableMemberID.Font = new System.Drawing.Font("Calibri", 9F);
            this.ParentTableMemberID.FormattingEnabled = true;
            this.ParentTableMemberID.Location = new System.Drawing.Point(274, 48);
            this.ParentTableMemberID.Name = "ParentTableMemberID";
            this.ParentTableMemberID.Size = new System.Drawing.Size(277, 22);
            this.ParentTableMemberID.TabIndex = 29;
            // 
            // ParentTableMemberIDLabel
            // 
            this.ParentTableMemberIDLabel.AutoSize = true;
            this.ParentTableMemberIDLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ParentTableMemberIDLabel.Location = new System.Drawing.Point(271, 28);
            this.ParentTableMemberIDLabel.Name = "ParentTableMemberIDLabel";
            this.ParentTableMemberIDLabel.Size = new System.Drawing.Size(161, 17);
            this.ParentTableMemberIDLabel.TabIndex = 28;
            this.ParentTableMemberIDLabel.Text = "Member Primary Key Field";
            // 
            // ParentTableName
            // 
            this.ParentTableName.Font = new System.Drawing.Font("Calibri", 9F);
            this.ParentTableName.FormattingEnabled = true;
            this.ParentTableName.Location = new System.Drawing.Point(7, 48);
            this.ParentTableName.Name = "ParentTableName";
            this.ParentTableName.Size = new System.Drawing.Size(261, 22);
            this.ParentTableName.TabIndex = 27;
            this.ParentTableName.SelectedIndexChanged += new System.EventHandler(this.ParentTableName_SelectedIndexChanged);
            // 
            // ParentTableNameLabel
            // 
            this.ParentTableNameLabel.AutoSize = true;
            this.ParentTableNameLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ParentTableNameLabel.Location = new System.Drawing.Point(4, 28);
            this.ParentTableNameLabel.Name = "ParentTableNameLabel";
            this.ParentTableNameLabel.Size = new System.Drawing.Size(76, 17);
            this.ParentTableNameLabel.TabIndex = 26;
            this.ParentTableNameLabel.Text = "Table Name";
            // 
            // RemoveValueButton
            // 
            this.RemoveValueButton.AutoSize = true;
            this.RemoveValueButton.Location = new System.Drawing.Point(266, 115);
            this.RemoveValueButton.Name = "RemoveValueButton";
            this.RemoveValueButton.Size = new System.Drawing.Size(59, 14);
            this.RemoveValueButton.TabIndex = 71;
            this.RemoveValueButton.TabStop = true;
            this.RemoveValueButton.Text = "Remove...";
            this.RemoveValueButton.VisitedLinkColor = System.Drawing.Color.Blue;
            this.RemoveValueButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveValueButton_LinkClicked);
            // 
            // AddNewValue
            // 
            this.AddNewValue.Enabled = false;
            this.AddNewValue.Location = new System.Drawing.Point(7, 107);
            this.AddNewValue.Name = "AddNewValue";
            this.AddNewValue.Size = new System.Drawing.Size(206, 22);
            this.AddNewValue.TabIndex = 70;
            // 
            // AddFilterValueButton
            // 
            this.AddFilterValueButton.AutoSize = true;
            this.AddFilterValueButton.Location = new System.Drawing.Point(219, 115);
            this.AddFilterValueButton.Name = "AddFilterValueButton";
            this.AddFilterValueButton.Size = new System.Drawing.Size(37, 14);
            this.AddFilterValueButton.TabIndex = 69;
            this.AddFilterValueButton.TabStop = true;
            this.AddFilterValueButton.Text = "Add...";
            this.AddFilterValueButton.VisitedLinkColor = System.Drawing.Color.Blue;
            this.AddFilterValueButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddFilterValueButton_LinkClicked);
            // 
            // UpperLimit
            // 
            this.UpperLimit.Enabled = false;
            this.UpperLimit.Location = new System.Drawing.Point(341, 170);
            this.UpperLimit.Name = "UpperLimit";
            this.UpperLimit.Size = new System.Drawing.Size(298, 22);
            this.UpperLimit.TabIndex = 68;
            // 
            // LowerLimit
            // 
            this.LowerLimit.Enabled = false;
            this.LowerLimit.Location = new System.Drawing.Point(341, 125);
            this.LowerLimit.Name = "LowerLimit";
            this.LowerLimit.Size = new System.Drawing.Size(298, 22);
            this.LowerLimit.TabIndex = 67;
            // 
            // UpperLimitLabel
            // 
            this.UpperLimitLabel.AutoSize = true;
            this.UpperLimitLabel.Enabled = false;
            this.UpperLimitLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.UpperLimitLabel.Location = new System.Drawing.Point(338, 150);
            this.UpperLimitLabel.Name = "UpperLimitLabel";
            this.UpperLimitLabel.Size = new System.Drawing.Size(76, 17);
            this.UpperLimitLabel.TabIndex = 66;
            this.UpperLimitLabel.Text = "Upper Limit";
            // 
            // LowerLimitLabel
            // 
            this.LowerLimitLabel.AutoSize = true;
            this.LowerLimitLabel.Enabled = false;
            this.LowerLimitLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.LowerLimitLabel.Location = new System.Drawing.Point(338, 107);
            this.LowerLimitLabel.Name = "LowerLimitLabel";
            this.LowerLimitLabel.Size = new System.Drawing.Size(75, 17);
            this.LowerLimitLabel.TabIndex = 65;
            this.LowerLimitLabel.Text = "Lower Limit";
            // 
            // FilterValuesList
            // 
            this.FilterValuesList.ColumnWidth = 120;
            this.FilterValuesList.Enabled = false;
            this.FilterValuesList.FormattingEnabled = true;
            this.FilterValuesList.ItemHeight = 14;
            this.FilterValuesList.Location = new System.Drawing.Point(7, 132);
            this.FilterValuesList.MultiColumn = true;
            this.FilterValuesList.Name = "FilterValuesList";
            this.FilterValuesList.Size = new System.Drawing.Size(325, 74);
            this.FilterValuesList.TabIndex = 64;
            // 
            // FilterRangeCheckBox
            // 
            this.FilterRangeCheckBox.AutoSize = true;
            this.FilterRangeCheckBox.Location = new System.Drawing.Point(338, 83);
            this.FilterRangeCheckBox.Name = "FilterRangeCheckBox";
            this.FilterRangeCheckBox.Size = new System.Drawing.Size(288, 18);
            this.FilterRangeCheckBox.TabIndex = 63;
            this.FilterRangeCheckBox.Text = "Use a range defined by an upper and lower limit";
            this.FilterRangeCheckBox.UseVisualStyleBackColor = true;
            this.FilterRangeCheckBox.CheckedChanged += new System.EventHandler(this.FilterRangeCheckBox_CheckedChanged);
            // 
            // FilterListCheckBox
            // 
            this.FilterListCheckBox.AutoSize = true;
            this.FilterListCheckBox.Checked = true;
            this.FilterListCheckBox.Location = new System.Drawing.Point(7, 83);
            this.FilterListCheckBox.Name = "FilterListCheckBox";
            this.FilterListCheckBox.Size = new System.Drawing.Size(235, 18);
            this.FilterListCheckBox.TabIndex = 62;
            this.FilterListCheckBox.TabStop = true;
            this.FilterListCheckBox.Text = "Use a list of acceptable values to filter";
            this.FilterListCheckBox.UseVisualStyleBackColor = true;
            this.FilterListCheckBox.CheckedChanged += new System.EventHandler(this.FilterListCheckBox_CheckedChanged);
            // 
            // MemberFilterField
            // 
            this.MemberFilterField.Font = new System.Drawing.Font("Calibri", 9F);
            this.MemberFilterField.FormattingEnabled = true;
            this.MemberFilterField.Location = new System.Drawing.Point(7, 55);
            this.MemberFilterField.Name = "MemberFilterField";
            this.MemberFilterField.Size = new System.Drawing.Size(301, 22);
            this.MemberFilterField.TabIndex = 61;
            // 
            // FilterFieldLabel
            // 
            this.FilterFieldLabel.AutoSize = true;
            this.FilterFieldLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.FilterFieldLabel.Location = new System.Drawing.Point(4, 37);
            this.FilterFieldLabel.Name = "FilterFieldLabel";
            this.FilterFieldLabel.Size = new System.Drawing.Size(120, 17);
            this.FilterFieldLabel.TabIndex = 60;
            this.FilterFieldLabel.Text = "Member Filter Field";
            // 
            // MemberTableFilterCaption
            // 
            this.MemberTableFilterCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.MemberTableFilterCaption.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MemberTableFilterCaption.Image = global::Obdetec.Cubed.Designer.Properties.Resources.QueryParser_22;
            this.MemberTableFilterCaption.Location = new System.Drawing.Point(0, 0);
            this.MemberTableFilterCaption.Name = "MemberTableFilterCaption";
            this.MemberTableFilterCaption.Size = new System.Drawing.Size(845, 25);
            this.MemberTableFilterCaption.TabIndex = 72;
            this.MemberTableFilterCaption.Text = "Members Filter Details";
            // 
            // DimensionMemberGenerators
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DimensionMemberGenerators";
            this.Size = new System.Drawing.Size(845, 941);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.DatasourceAddInsPanel.ResumeLayout(false);
            this.MemberGeneratorConfigurationPanel.ResumeLayout(false);
            this.RangesTablesPanel.ResumeLayout(false);
            this.TablesPanel.ResumeLayout(false);
            this.AttributeGeneratorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentAttributeGenerators)).EndInit();
            this.CurrentTablesPanel.ResumeLayout(false);
            this.CurrentTablesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrentTablesGrid)).EndInit();
            this.CurrentTablesTools.ResumeLayout(false);
            this.CurrentTablesTools.PerformLayout();
            this.AddNewTablePanel.ResumeLayout(false);
            this.AddNewTablePanel.PerformLayout();
            this.RangesPanel.ResumeLayout(false);
            this.RangesPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumberUpperRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberLowerRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumberSeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YearStartMonth)).EndInit();
            this.CurrentMemberGeneratorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CurrentGeneratorsGrid)).EndInit();
            this.MemberParentTablePanel.ResumeLayout(false);
            this.MemberParentTablePanel.PerformLayout();
            this.MemberTableFilterPanel.ResumeLayout(false);
            this.MemberTableFilterPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
