namespace Obdetec.Cubed.Designer
{
    partial class CubedDesigner
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubedDesigner));
            this.CubedRibbon = new Elegant.Ui.Ribbon();
            this.CubedRibbonMenu = new Elegant.Ui.ApplicationMenu();
            this.RibbonSaveButton = new Elegant.Ui.Button();
            this.RibbonOpenButton = new Elegant.Ui.Button();
            this.RibbonCancelButton = new Elegant.Ui.Button();
            this.RibbonAddButton = new Elegant.Ui.Button();
            this.RibbonRemoveButton = new Elegant.Ui.Button();
            this.RibbonRefreshButton = new Elegant.Ui.Button();
            this.RibbonSeparator = new Elegant.Ui.Separator();
            this.RibbonExitButton = new Elegant.Ui.Button();
            this.AnalysisTabPage = new Elegant.Ui.RibbonTabPage();
            this.QueryGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonAddQueryButton = new Elegant.Ui.Button();
            this.RibbonRemoveQueryButton = new Elegant.Ui.Button();
            this.ServerTabPage = new Elegant.Ui.RibbonTabPage();
            this.ServersGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonAddServerButton = new Elegant.Ui.Button();
            this.RibbonRemoveServerButton = new Elegant.Ui.Button();
            this.RibbonServerSettingsButton = new Elegant.Ui.Button();
            this.RibbonRootUsersButton = new Elegant.Ui.Button();
            this.RibbonConsolidationsButton = new Elegant.Ui.Button();
            this.ServerAddInsGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonStorageSettingsButton = new Elegant.Ui.Button();
            this.RibbonFunctionsButton = new Elegant.Ui.Button();
            this.RibbonQueryParsersButton = new Elegant.Ui.Button();
            this.CubesTabPage = new Elegant.Ui.RibbonTabPage();
            this.CubesGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonNewCubeButton = new Elegant.Ui.Button();
            this.RibbonRemoveCubeButton = new Elegant.Ui.Button();
            this.RibbonCubeSettingsButton = new Elegant.Ui.Button();
            this.RibbonCubeRolesButton = new Elegant.Ui.Button();
            this.MeasuresDatasourcesGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonDatasourcesButton = new Elegant.Ui.Button();
            this.RibbonCubeMeasuresButton = new Elegant.Ui.Button();
            this.CubeActionsGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonExportCubeButton = new Elegant.Ui.Button();
            this.RibbonImportCubeButton = new Elegant.Ui.Button();
            this.RibbonConsolidateCubeButton = new Elegant.Ui.Button();
            this.DimensionsTabPage = new Elegant.Ui.RibbonTabPage();
            this.DimensionsGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonAddDimensionButton = new Elegant.Ui.Button();
            this.RibbonRemoveDimensionButton = new Elegant.Ui.Button();
            this.RibbonDimensionSettingsButton = new Elegant.Ui.Button();
            this.RibbonDimensionRolesButton = new Elegant.Ui.Button();
            this.DimensionElementsGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonMemberGeneratorsButton = new Elegant.Ui.Button();
            this.RibbonMeasureLinksButton = new Elegant.Ui.Button();
            this.RibbonLevelsButton = new Elegant.Ui.Button();
            this.RibbonAttributesButton = new Elegant.Ui.Button();
            this.RibbonKPIsButton = new Elegant.Ui.Button();
            this.MembersTabPage = new Elegant.Ui.RibbonTabPage();
            this.MembersGroup = new Elegant.Ui.RibbonGroup();
            this.RibbonAddMemberButton = new Elegant.Ui.Button();
            this.RibbonRemoveMemberButton = new Elegant.Ui.Button();
            this.RibbonMemberSettingsButton = new Elegant.Ui.Button();
            this.RibbonMemberRolesButton = new Elegant.Ui.Button();
            this.MemberElementsButton = new Elegant.Ui.RibbonGroup();
            this.RibbonMemberAttributeValuesButton = new Elegant.Ui.Button();
            this.RibbonMemberFormulasButton = new Elegant.Ui.Button();
            this.formFrameSkinner = new Elegant.Ui.FormFrameSkinner();
            this.MainSkinnedPanel = new Elegant.Ui.Panel();
            this.MainSplit = new System.Windows.Forms.SplitContainer();
            this.NavigationPanel = new Ascend.Windows.Forms.NavigationPane();
            this.ServersPanel = new Ascend.Windows.Forms.NavigationPanePage();
            this.ServerList = new System.Windows.Forms.ListView();
            this.MyImages = new System.Windows.Forms.ImageList(this.components);
            this.ServerActionsStrip = new System.Windows.Forms.ToolStrip();
            this.AddNewServerButton = new System.Windows.Forms.ToolStripButton();
            this.RemoveServerButton = new System.Windows.Forms.ToolStripButton();
            this.GeneralServerSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.RootUsersButton = new System.Windows.Forms.ToolStripButton();
            this.StorageProviderButton = new System.Windows.Forms.ToolStripButton();
            this.FunctionsButton = new System.Windows.Forms.ToolStripButton();
            this.ParsersButton = new System.Windows.Forms.ToolStripButton();
            this.ConsolidationsButton = new System.Windows.Forms.ToolStripButton();
            this.AnalysisPanel = new Ascend.Windows.Forms.NavigationPanePage();
            this.OpenAnalysis = new System.Windows.Forms.ListView();
            this.AnalysisActionStrip = new System.Windows.Forms.ToolStrip();
            this.AddNewQueryButton = new System.Windows.Forms.ToolStripButton();
            this.RemoveCurrentQueryButton = new System.Windows.Forms.ToolStripButton();
            this.MembersPanel = new Ascend.Windows.Forms.NavigationPanePage();
            this.MembersList = new System.Windows.Forms.TreeView();
            this.MembersActionsStrip = new System.Windows.Forms.ToolStrip();
            this.AddMemberButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteMemberButton = new System.Windows.Forms.ToolStripButton();
            this.MemberSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.MemberRolesButton = new System.Windows.Forms.ToolStripButton();
            this.MemberAttributeValuesButton = new System.Windows.Forms.ToolStripButton();
            this.MemberFormulaButton = new System.Windows.Forms.ToolStripButton();
            this.DimensionsPanel = new Ascend.Windows.Forms.NavigationPanePage();
            this.DimensionsList = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.DimensionActionsStrip = new System.Windows.Forms.ToolStrip();
            this.AddDimensionButton = new System.Windows.Forms.ToolStripButton();
            this.RemoveDimensionsButton = new System.Windows.Forms.ToolStripButton();
            this.DimensionSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.MemberGeneratorsButton = new System.Windows.Forms.ToolStripButton();
            this.DimensionRolesButton = new System.Windows.Forms.ToolStripButton();
            this.MeasureLinksButton = new System.Windows.Forms.ToolStripButton();
            this.LevelsButton = new System.Windows.Forms.ToolStripButton();
            this.AttributesButton = new System.Windows.Forms.ToolStripButton();
            this.KPIsButton = new System.Windows.Forms.ToolStripButton();
            this.CubesPanel = new Ascend.Windows.Forms.NavigationPanePage();
            this.CubesList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.CubeActionsStrip = new System.Windows.Forms.ToolStrip();
            this.NewCubeButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteCubeButton = new System.Windows.Forms.ToolStripButton();
            this.ImportCubeButton = new System.Windows.Forms.ToolStripButton();
            this.ExportCubeButton = new System.Windows.Forms.ToolStripButton();
            this.CubeSettings = new System.Windows.Forms.ToolStripButton();
            this.DatasourcesButton = new System.Windows.Forms.ToolStripButton();
            this.RolesButton = new System.Windows.Forms.ToolStripButton();
            this.MeasuresButton = new System.Windows.Forms.ToolStripButton();
            this.BeginConsolidationButton = new System.Windows.Forms.ToolStripButton();
            this.GeneralPanel = new System.Windows.Forms.Panel();
            this.ActionPanel = new Ascend.Windows.Forms.GradientPanel();
            this.ActionStatus = new System.Windows.Forms.StatusStrip();
            this.ActionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ActionStatusProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.ActionToolStrip = new System.Windows.Forms.ToolStrip();
            this.SaveButton = new System.Windows.Forms.ToolStripButton();
            this.OpenButton = new System.Windows.Forms.ToolStripButton();
            this.CancelButton = new System.Windows.Forms.ToolStripButton();
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.RemoveButton = new System.Windows.Forms.ToolStripButton();
            this.RefreshButton = new System.Windows.Forms.ToolStripButton();
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.VersionDetails = new Ascend.Windows.Forms.GradientCaption();
            this.VersionHeader = new Ascend.Windows.Forms.GradientCaption();
            this.CubedHeader = new Ascend.Windows.Forms.GradientCaption();
            this.ImportCubeLocation = new System.Windows.Forms.OpenFileDialog();
            this.ExportCubeLocation = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.CubedRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CubedRibbonMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalysisTabPage)).BeginInit();
            this.AnalysisTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryGroup)).BeginInit();
            this.QueryGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerTabPage)).BeginInit();
            this.ServerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServersGroup)).BeginInit();
            this.ServersGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerAddInsGroup)).BeginInit();
            this.ServerAddInsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CubesTabPage)).BeginInit();
            this.CubesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CubesGroup)).BeginInit();
            this.CubesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuresDatasourcesGroup)).BeginInit();
            this.MeasuresDatasourcesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CubeActionsGroup)).BeginInit();
            this.CubeActionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DimensionsTabPage)).BeginInit();
            this.DimensionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DimensionsGroup)).BeginInit();
            this.DimensionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DimensionElementsGroup)).BeginInit();
            this.DimensionElementsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MembersTabPage)).BeginInit();
            this.MembersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MembersGroup)).BeginInit();
            this.MembersGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MemberElementsButton)).BeginInit();
            this.MemberElementsButton.SuspendLayout();
            this.MainSkinnedPanel.SuspendLayout();
            this.MainSplit.Panel1.SuspendLayout();
            this.MainSplit.Panel2.SuspendLayout();
            this.MainSplit.SuspendLayout();
            this.NavigationPanel.SuspendLayout();
            this.ServersPanel.SuspendLayout();
            this.ServerActionsStrip.SuspendLayout();
            this.AnalysisPanel.SuspendLayout();
            this.AnalysisActionStrip.SuspendLayout();
            this.MembersPanel.SuspendLayout();
            this.MembersActionsStrip.SuspendLayout();
            this.DimensionsPanel.SuspendLayout();
            this.DimensionActionsStrip.SuspendLayout();
            this.CubesPanel.SuspendLayout();
            this.CubeActionsStrip.SuspendLayout();
            this.GeneralPanel.SuspendLayout();
            this.ActionStatus.SuspendLayout();
            this.ActionToolStrip.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CubedRibbon
            // 
            this.CubedRibbon.ApplicationButtonAccessibleDescription = null;
            this.CubedRibbon.ApplicationButtonAccessibleName = null;
            this.CubedRibbon.ApplicationButtonImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.CubedDesigner_22)});
            this.CubedRibbon.ApplicationButtonPopup = this.CubedRibbonMenu;
            this.CubedRibbon.CurrentTabPage = this.AnalysisTabPage;
            this.CubedRibbon.Dock = System.Windows.Forms.DockStyle.Top;
            this.CubedRibbon.HelpButtonAccessibleDescription = null;
            this.CubedRibbon.HelpButtonAccessibleName = null;
            this.CubedRibbon.HelpButtonCommandName = null;
            this.CubedRibbon.Id = "e340bc59-a37b-4d3d-b0ea-4b7132870fef";
            this.CubedRibbon.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.CubedDesigner_32)});
            this.CubedRibbon.LargeImageSize = new System.Drawing.Size(22, 22);
            this.CubedRibbon.Location = new System.Drawing.Point(0, 0);
            this.CubedRibbon.Name = "CubedRibbon";
            this.CubedRibbon.Size = new System.Drawing.Size(1072, 145);
            this.CubedRibbon.TabIndex = 0;
            this.CubedRibbon.TabPages.AddRange(new Elegant.Ui.RibbonTabPage[] {
            this.ServerTabPage,
            this.CubesTabPage,
            this.DimensionsTabPage,
            this.MembersTabPage,
            this.AnalysisTabPage});
            this.CubedRibbon.Text = "CubedRibbon";
            this.CubedRibbon.CurrentTabPageChanged += new System.EventHandler(this.CubedRibbon_CurrentTabPageChanged);
            // 
            // CubedRibbonMenu
            // 
            this.CubedRibbonMenu.ExitButtonAccessibleDescription = null;
            this.CubedRibbonMenu.ExitButtonAccessibleName = null;
            this.CubedRibbonMenu.ExitButtonCommandName = null;
            this.CubedRibbonMenu.ExitButtonImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Default", Obdetec.Cubed.Designer.Properties.Resources.Close_22),
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Close_22)});
            this.CubedRibbonMenu.ExitButtonVisible = false;
            this.CubedRibbonMenu.Items.AddRange(new System.Windows.Forms.Control[] {
            this.RibbonSaveButton,
            this.RibbonOpenButton,
            this.RibbonCancelButton,
            this.RibbonAddButton,
            this.RibbonRemoveButton,
            this.RibbonRefreshButton,
            this.RibbonSeparator,
            this.RibbonExitButton});
            this.CubedRibbonMenu.OptionsButtonAccessibleDescription = null;
            this.CubedRibbonMenu.OptionsButtonAccessibleName = null;
            this.CubedRibbonMenu.OptionsButtonCommandName = null;
            this.CubedRibbonMenu.OptionsButtonVisible = false;
            this.CubedRibbonMenu.PlacementMode = Elegant.Ui.PopupPlacementMode.RightDown;
            this.CubedRibbonMenu.Size = new System.Drawing.Size(100, 100);
            // 
            // RibbonSaveButton
            // 
            this.RibbonSaveButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.RibbonSaveButton.Id = "28911350-d589-43cf-afc0-29318a619082";
            this.RibbonSaveButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Save_22)});
            this.RibbonSaveButton.Location = new System.Drawing.Point(0, 0);
            this.RibbonSaveButton.Name = "RibbonSaveButton";
            this.RibbonSaveButton.Size = new System.Drawing.Size(139, 28);
            this.RibbonSaveButton.TabIndex = 3;
            this.RibbonSaveButton.Text = "Save";
            this.RibbonSaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // RibbonOpenButton
            // 
            this.RibbonOpenButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.RibbonOpenButton.Id = "cdd57d61-5030-4c71-9f78-232d846a586c";
            this.RibbonOpenButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Folder_22)});
            this.RibbonOpenButton.Location = new System.Drawing.Point(0, 28);
            this.RibbonOpenButton.Name = "RibbonOpenButton";
            this.RibbonOpenButton.Size = new System.Drawing.Size(139, 28);
            this.RibbonOpenButton.TabIndex = 4;
            this.RibbonOpenButton.Text = "Open";
            this.RibbonOpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // RibbonCancelButton
            // 
            this.RibbonCancelButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.RibbonCancelButton.Id = "facc9c7a-d4b4-437f-97b0-bc4df24adf44";
            this.RibbonCancelButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Cancel_22)});
            this.RibbonCancelButton.Location = new System.Drawing.Point(0, 56);
            this.RibbonCancelButton.Name = "RibbonCancelButton";
            this.RibbonCancelButton.Size = new System.Drawing.Size(139, 28);
            this.RibbonCancelButton.TabIndex = 6;
            this.RibbonCancelButton.Text = "Cancel";
            this.RibbonCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // RibbonAddButton
            // 
            this.RibbonAddButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.RibbonAddButton.Id = "f05408e8-bd0f-453c-bfb5-b7ff5bd8fdbd";
            this.RibbonAddButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Add_22)});
            this.RibbonAddButton.Location = new System.Drawing.Point(0, 84);
            this.RibbonAddButton.Name = "RibbonAddButton";
            this.RibbonAddButton.Size = new System.Drawing.Size(139, 28);
            this.RibbonAddButton.TabIndex = 7;
            this.RibbonAddButton.Text = "Add";
            this.RibbonAddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RibbonRemoveButton
            // 
            this.RibbonRemoveButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.RibbonRemoveButton.Id = "e09e86da-a31f-4f47-8171-e98268c8e9f7";
            this.RibbonRemoveButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Remove_22)});
            this.RibbonRemoveButton.Location = new System.Drawing.Point(0, 112);
            this.RibbonRemoveButton.Name = "RibbonRemoveButton";
            this.RibbonRemoveButton.Size = new System.Drawing.Size(139, 28);
            this.RibbonRemoveButton.TabIndex = 8;
            this.RibbonRemoveButton.Text = "Remove";
            this.RibbonRemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // RibbonRefreshButton
            // 
            this.RibbonRefreshButton.Id = "ad0e7edc-6a62-4ce4-ad63-1e439efa15a5";
            this.RibbonRefreshButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Refresh_22)});
            this.RibbonRefreshButton.Location = new System.Drawing.Point(0, 140);
            this.RibbonRefreshButton.Name = "RibbonRefreshButton";
            this.RibbonRefreshButton.Size = new System.Drawing.Size(139, 28);
            this.RibbonRefreshButton.TabIndex = 9;
            this.RibbonRefreshButton.Text = "Refresh";
            this.RibbonRefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // RibbonSeparator
            // 
            this.RibbonSeparator.Id = "41fcec2a-6aaf-4d0f-92e7-5efec55b3ffe";
            this.RibbonSeparator.Location = new System.Drawing.Point(0, 168);
            this.RibbonSeparator.Name = "RibbonSeparator";
            this.RibbonSeparator.Orientation = Elegant.Ui.SeparatorOrientation.Horizontal;
            this.RibbonSeparator.Size = new System.Drawing.Size(139, 5);
            this.RibbonSeparator.TabIndex = 11;
            this.RibbonSeparator.Text = "separator1";
            // 
            // RibbonExitButton
            // 
            this.RibbonExitButton.Font = new System.Drawing.Font("Calibri", 10F);
            this.RibbonExitButton.Id = "ffc9f3e5-6349-4e36-b1bb-acffd432d976";
            this.RibbonExitButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Close_22)});
            this.RibbonExitButton.Location = new System.Drawing.Point(0, 173);
            this.RibbonExitButton.Name = "RibbonExitButton";
            this.RibbonExitButton.Size = new System.Drawing.Size(139, 28);
            this.RibbonExitButton.TabIndex = 12;
            this.RibbonExitButton.Text = "Exit";
            this.RibbonExitButton.Click += new System.EventHandler(this.RibbonExitButton_Click);
            // 
            // AnalysisTabPage
            // 
            this.AnalysisTabPage.Controls.Add(this.QueryGroup);
            this.AnalysisTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AnalysisTabPage.Id = "ff36ddb0-3027-488c-967e-8d575b1e56cd";
            this.AnalysisTabPage.Location = new System.Drawing.Point(0, 0);
            this.AnalysisTabPage.Name = "AnalysisTabPage";
            this.AnalysisTabPage.Size = new System.Drawing.Size(1072, 95);
            this.AnalysisTabPage.TabIndex = 0;
            this.AnalysisTabPage.Text = "Analysis";
            // 
            // QueryGroup
            // 
            this.QueryGroup.Controls.Add(this.RibbonAddQueryButton);
            this.QueryGroup.Controls.Add(this.RibbonRemoveQueryButton);
            this.QueryGroup.Id = "ebdd1885-5296-439b-acbc-f8044352ed7c";
            this.QueryGroup.Location = new System.Drawing.Point(4, 3);
            this.QueryGroup.Name = "QueryGroup";
            this.QueryGroup.Size = new System.Drawing.Size(147, 88);
            this.QueryGroup.TabIndex = 5;
            this.QueryGroup.Text = "Queries";
            // 
            // RibbonAddQueryButton
            // 
            this.RibbonAddQueryButton.Id = "d8c96723-cad4-4c18-81ea-2d2bccc34181";
            this.RibbonAddQueryButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.AddQuery_22)});
            this.RibbonAddQueryButton.Location = new System.Drawing.Point(4, 2);
            this.RibbonAddQueryButton.Name = "RibbonAddQueryButton";
            this.RibbonAddQueryButton.Size = new System.Drawing.Size(51, 66);
            this.RibbonAddQueryButton.TabIndex = 0;
            this.RibbonAddQueryButton.Text = "Add New Query";
            this.RibbonAddQueryButton.Click += new System.EventHandler(this.AddNewQueryButton_Click);
            // 
            // RibbonRemoveQueryButton
            // 
            this.RibbonRemoveQueryButton.Id = "a71106c0-2da2-4fdb-8abb-5a2a48cf531a";
            this.RibbonRemoveQueryButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.RemoveQuery_22)});
            this.RibbonRemoveQueryButton.Location = new System.Drawing.Point(57, 2);
            this.RibbonRemoveQueryButton.Name = "RibbonRemoveQueryButton";
            this.RibbonRemoveQueryButton.Size = new System.Drawing.Size(85, 66);
            this.RibbonRemoveQueryButton.TabIndex = 1;
            this.RibbonRemoveQueryButton.Text = "Remove Selected Query";
            this.RibbonRemoveQueryButton.Click += new System.EventHandler(this.RemoveCurrentQueryButton_Click);
            // 
            // ServerTabPage
            // 
            this.ServerTabPage.Controls.Add(this.ServersGroup);
            this.ServerTabPage.Controls.Add(this.ServerAddInsGroup);
            this.ServerTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ServerTabPage.Id = "315c277d-9d8d-4ec7-9b1e-5671ac30c8fe";
            this.ServerTabPage.Location = new System.Drawing.Point(0, 0);
            this.ServerTabPage.Name = "ServerTabPage";
            this.ServerTabPage.Size = new System.Drawing.Size(1072, 95);
            this.ServerTabPage.TabIndex = 0;
            this.ServerTabPage.Text = "Servers";
            // 
            // ServersGroup
            // 
            this.ServersGroup.Controls.Add(this.RibbonAddServerButton);
            this.ServersGroup.Controls.Add(this.RibbonRemoveServerButton);
            this.ServersGroup.Controls.Add(this.RibbonServerSettingsButton);
            this.ServersGroup.Controls.Add(this.RibbonRootUsersButton);
            this.ServersGroup.Controls.Add(this.RibbonConsolidationsButton);
            this.ServersGroup.Id = "4ee500e5-80f6-4343-910d-0722e478eef1";
            this.ServersGroup.Location = new System.Drawing.Point(4, 3);
            this.ServersGroup.Name = "ServersGroup";
            this.ServersGroup.Size = new System.Drawing.Size(264, 88);
            this.ServersGroup.TabIndex = 0;
            this.ServersGroup.Text = "Servers";
            // 
            // RibbonAddServerButton
            // 
            this.RibbonAddServerButton.Id = "b3746ca6-6485-45dc-89f7-fc258873b8c6";
            this.RibbonAddServerButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Connect_22)});
            this.RibbonAddServerButton.Location = new System.Drawing.Point(76, 2);
            this.RibbonAddServerButton.Name = "RibbonAddServerButton";
            this.RibbonAddServerButton.Size = new System.Drawing.Size(95, 0);
            this.RibbonAddServerButton.TabIndex = 0;
            this.RibbonAddServerButton.Text = "Connect to Server";
            this.RibbonAddServerButton.Click += new System.EventHandler(this.AddNewServerButton_Click);
            // 
            // RibbonRemoveServerButton
            // 
            this.RibbonRemoveServerButton.Id = "8835aa98-79a4-45be-beeb-45811e2e7474";
            this.RibbonRemoveServerButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Disconnect_22)});
            this.RibbonRemoveServerButton.Location = new System.Drawing.Point(76, 2);
            this.RibbonRemoveServerButton.Name = "RibbonRemoveServerButton";
            this.RibbonRemoveServerButton.Size = new System.Drawing.Size(83, 0);
            this.RibbonRemoveServerButton.TabIndex = 1;
            this.RibbonRemoveServerButton.Text = "Remove Server";
            this.RibbonRemoveServerButton.Click += new System.EventHandler(this.RemoveServerButton_Click);
            // 
            // RibbonServerSettingsButton
            // 
            this.RibbonServerSettingsButton.Id = "f855376a-58c2-46d9-840e-9b6ff509f49c";
            this.RibbonServerSettingsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Settings_22)});
            this.RibbonServerSettingsButton.Location = new System.Drawing.Point(76, 2);
            this.RibbonServerSettingsButton.Name = "RibbonServerSettingsButton";
            this.RibbonServerSettingsButton.Size = new System.Drawing.Size(81, 0);
            this.RibbonServerSettingsButton.TabIndex = 2;
            this.RibbonServerSettingsButton.Text = "Server Settings";
            this.RibbonServerSettingsButton.Click += new System.EventHandler(this.GeneralServerSettingsButton_Click);
            // 
            // RibbonRootUsersButton
            // 
            this.RibbonRootUsersButton.Id = "97ba0a80-a606-4c64-8378-99c8e67056a7";
            this.RibbonRootUsersButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.RootUsers_22)});
            this.RibbonRootUsersButton.Location = new System.Drawing.Point(76, 2);
            this.RibbonRootUsersButton.Name = "RibbonRootUsersButton";
            this.RibbonRootUsersButton.Size = new System.Drawing.Size(62, 0);
            this.RibbonRootUsersButton.TabIndex = 0;
            this.RibbonRootUsersButton.Text = "Root Users";
            this.RibbonRootUsersButton.Click += new System.EventHandler(this.RootUsersButton_Click);
            // 
            // RibbonConsolidationsButton
            // 
            this.RibbonConsolidationsButton.Id = "8605d3f2-900e-4c15-9c12-c3ee65b92bf2";
            this.RibbonConsolidationsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Consolidations_22)});
            this.RibbonConsolidationsButton.Location = new System.Drawing.Point(76, 2);
            this.RibbonConsolidationsButton.Name = "RibbonConsolidationsButton";
            this.RibbonConsolidationsButton.Size = new System.Drawing.Size(110, 0);
            this.RibbonConsolidationsButton.TabIndex = 4;
            this.RibbonConsolidationsButton.Text = "Active Consolidations";
            this.RibbonConsolidationsButton.Click += new System.EventHandler(this.ConsolidationsButton_Click);
            // 
            // ServerAddInsGroup
            // 
            this.ServerAddInsGroup.Controls.Add(this.RibbonStorageSettingsButton);
            this.ServerAddInsGroup.Controls.Add(this.RibbonFunctionsButton);
            this.ServerAddInsGroup.Controls.Add(this.RibbonQueryParsersButton);
            this.ServerAddInsGroup.Id = "7a5249a4-d750-43de-ae9d-ce3ad884473a";
            this.ServerAddInsGroup.Location = new System.Drawing.Point(270, 3);
            this.ServerAddInsGroup.Name = "ServerAddInsGroup";
            this.ServerAddInsGroup.Size = new System.Drawing.Size(152, 88);
            this.ServerAddInsGroup.TabIndex = 1;
            this.ServerAddInsGroup.Text = "Server Add Ins";
            // 
            // RibbonStorageSettingsButton
            // 
            this.RibbonStorageSettingsButton.Id = "f9bfdd49-0cba-4482-833c-270b3c811f10";
            this.RibbonStorageSettingsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Database_22)});
            this.RibbonStorageSettingsButton.Location = new System.Drawing.Point(24, 2);
            this.RibbonStorageSettingsButton.Name = "RibbonStorageSettingsButton";
            this.RibbonStorageSettingsButton.Size = new System.Drawing.Size(88, 0);
            this.RibbonStorageSettingsButton.TabIndex = 1;
            this.RibbonStorageSettingsButton.Text = "Storage Provider";
            this.RibbonStorageSettingsButton.Click += new System.EventHandler(this.StorageProviderButton_Click);
            // 
            // RibbonFunctionsButton
            // 
            this.RibbonFunctionsButton.Id = "a6cc89ac-ed49-40e7-b36b-dc3a541e17cf";
            this.RibbonFunctionsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Functions_22)});
            this.RibbonFunctionsButton.Location = new System.Drawing.Point(24, 2);
            this.RibbonFunctionsButton.Name = "RibbonFunctionsButton";
            this.RibbonFunctionsButton.Size = new System.Drawing.Size(103, 0);
            this.RibbonFunctionsButton.TabIndex = 2;
            this.RibbonFunctionsButton.Text = "Function Evaluators";
            this.RibbonFunctionsButton.Click += new System.EventHandler(this.FunctionsButton_Click);
            // 
            // RibbonQueryParsersButton
            // 
            this.RibbonQueryParsersButton.Id = "3f88f6c8-586c-455b-bcd5-060ac7e95fb8";
            this.RibbonQueryParsersButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.QueryParser_22)});
            this.RibbonQueryParsersButton.Location = new System.Drawing.Point(24, 2);
            this.RibbonQueryParsersButton.Name = "RibbonQueryParsersButton";
            this.RibbonQueryParsersButton.Size = new System.Drawing.Size(75, 0);
            this.RibbonQueryParsersButton.TabIndex = 3;
            this.RibbonQueryParsersButton.Text = "Query Parsers";
            this.RibbonQueryParsersButton.Click += new System.EventHandler(this.ParsersButton_Click);
            // 
            // CubesTabPage
            // 
            this.CubesTabPage.Controls.Add(this.CubesGroup);
            this.CubesTabPage.Controls.Add(this.MeasuresDatasourcesGroup);
            this.CubesTabPage.Controls.Add(this.CubeActionsGroup);
            this.CubesTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CubesTabPage.Id = "9c2d4b98-c08b-4f5c-a957-b5eb2683e118";
            this.CubesTabPage.Location = new System.Drawing.Point(0, 0);
            this.CubesTabPage.Name = "CubesTabPage";
            this.CubesTabPage.Size = new System.Drawing.Size(1072, 95);
            this.CubesTabPage.TabIndex = 0;
            this.CubesTabPage.Text = "Cubes";
            // 
            // CubesGroup
            // 
            this.CubesGroup.Controls.Add(this.RibbonNewCubeButton);
            this.CubesGroup.Controls.Add(this.RibbonRemoveCubeButton);
            this.CubesGroup.Controls.Add(this.RibbonCubeSettingsButton);
            this.CubesGroup.Controls.Add(this.RibbonCubeRolesButton);
            this.CubesGroup.Id = "f8efb3b4-5cc2-47af-b5ea-e86c7534a88e";
            this.CubesGroup.Location = new System.Drawing.Point(4, 3);
            this.CubesGroup.Name = "CubesGroup";
            this.CubesGroup.Size = new System.Drawing.Size(249, 88);
            this.CubesGroup.TabIndex = 1;
            this.CubesGroup.Text = "Cubes";
            // 
            // RibbonNewCubeButton
            // 
            this.RibbonNewCubeButton.Id = "9a7414af-05da-406d-a6d8-68817e4c4aa2";
            this.RibbonNewCubeButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.AddCube_22)});
            this.RibbonNewCubeButton.Location = new System.Drawing.Point(63, 2);
            this.RibbonNewCubeButton.Name = "RibbonNewCubeButton";
            this.RibbonNewCubeButton.Size = new System.Drawing.Size(81, 0);
            this.RibbonNewCubeButton.TabIndex = 0;
            this.RibbonNewCubeButton.Text = "Add New Cube";
            this.RibbonNewCubeButton.Click += new System.EventHandler(this.NewCubeButton_Click);
            // 
            // RibbonRemoveCubeButton
            // 
            this.RibbonRemoveCubeButton.Id = "6de47f55-b5e7-4e8a-8e26-a15b844eb0bb";
            this.RibbonRemoveCubeButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.RemoveCube_22)});
            this.RibbonRemoveCubeButton.Location = new System.Drawing.Point(63, 2);
            this.RibbonRemoveCubeButton.Name = "RibbonRemoveCubeButton";
            this.RibbonRemoveCubeButton.Size = new System.Drawing.Size(122, 0);
            this.RibbonRemoveCubeButton.TabIndex = 1;
            this.RibbonRemoveCubeButton.Text = "Remove Selected Cube";
            this.RibbonRemoveCubeButton.Click += new System.EventHandler(this.DeleteCubeButton_Click);
            // 
            // RibbonCubeSettingsButton
            // 
            this.RibbonCubeSettingsButton.Id = "b929152a-1f35-4cba-bd6c-a7758729c78e";
            this.RibbonCubeSettingsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.CubeSettings_22)});
            this.RibbonCubeSettingsButton.Location = new System.Drawing.Point(63, 2);
            this.RibbonCubeSettingsButton.Name = "RibbonCubeSettingsButton";
            this.RibbonCubeSettingsButton.Size = new System.Drawing.Size(75, 0);
            this.RibbonCubeSettingsButton.TabIndex = 2;
            this.RibbonCubeSettingsButton.Text = "Cube Settings";
            this.RibbonCubeSettingsButton.Click += new System.EventHandler(this.CubeSettings_Click);
            // 
            // RibbonCubeRolesButton
            // 
            this.RibbonCubeRolesButton.Id = "e9653ece-d75a-4a80-96c0-6babfc159f9b";
            this.RibbonCubeRolesButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Roles_22)});
            this.RibbonCubeRolesButton.Location = new System.Drawing.Point(63, 2);
            this.RibbonCubeRolesButton.Name = "RibbonCubeRolesButton";
            this.RibbonCubeRolesButton.Size = new System.Drawing.Size(105, 0);
            this.RibbonCubeRolesButton.TabIndex = 0;
            this.RibbonCubeRolesButton.Text = "Cube Security Roles";
            this.RibbonCubeRolesButton.Click += new System.EventHandler(this.RolesButton_Click);
            // 
            // MeasuresDatasourcesGroup
            // 
            this.MeasuresDatasourcesGroup.Controls.Add(this.RibbonDatasourcesButton);
            this.MeasuresDatasourcesGroup.Controls.Add(this.RibbonCubeMeasuresButton);
            this.MeasuresDatasourcesGroup.Id = "3e1bb62d-1360-40b1-8721-d2226f784f71";
            this.MeasuresDatasourcesGroup.Location = new System.Drawing.Point(255, 3);
            this.MeasuresDatasourcesGroup.Name = "MeasuresDatasourcesGroup";
            this.MeasuresDatasourcesGroup.Size = new System.Drawing.Size(125, 88);
            this.MeasuresDatasourcesGroup.TabIndex = 2;
            this.MeasuresDatasourcesGroup.Text = "Cube Elements";
            // 
            // RibbonDatasourcesButton
            // 
            this.RibbonDatasourcesButton.Id = "abc9d3a0-1d95-4d80-850b-a13012060fbc";
            this.RibbonDatasourcesButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Datasources_22)});
            this.RibbonDatasourcesButton.Location = new System.Drawing.Point(13, 2);
            this.RibbonDatasourcesButton.Name = "RibbonDatasourcesButton";
            this.RibbonDatasourcesButton.Size = new System.Drawing.Size(97, 0);
            this.RibbonDatasourcesButton.TabIndex = 0;
            this.RibbonDatasourcesButton.Text = "Cube Datasources";
            this.RibbonDatasourcesButton.Click += new System.EventHandler(this.DatasourcesButton_Click);
            // 
            // RibbonCubeMeasuresButton
            // 
            this.RibbonCubeMeasuresButton.Id = "c4e2b41a-fbbb-4bdc-8a52-53f8d0397963";
            this.RibbonCubeMeasuresButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Measures_22)});
            this.RibbonCubeMeasuresButton.Location = new System.Drawing.Point(13, 2);
            this.RibbonCubeMeasuresButton.Name = "RibbonCubeMeasuresButton";
            this.RibbonCubeMeasuresButton.Size = new System.Drawing.Size(83, 0);
            this.RibbonCubeMeasuresButton.TabIndex = 1;
            this.RibbonCubeMeasuresButton.Text = "Cube Measures";
            this.RibbonCubeMeasuresButton.Click += new System.EventHandler(this.MeasuresButton_Click);
            // 
            // CubeActionsGroup
            // 
            this.CubeActionsGroup.Controls.Add(this.RibbonExportCubeButton);
            this.CubeActionsGroup.Controls.Add(this.RibbonImportCubeButton);
            this.CubeActionsGroup.Controls.Add(this.RibbonConsolidateCubeButton);
            this.CubeActionsGroup.Id = "1aae6f80-58b6-474d-98de-3fc4afc40b03";
            this.CubeActionsGroup.Location = new System.Drawing.Point(382, 3);
            this.CubeActionsGroup.Name = "CubeActionsGroup";
            this.CubeActionsGroup.Size = new System.Drawing.Size(156, 88);
            this.CubeActionsGroup.TabIndex = 3;
            this.CubeActionsGroup.Text = "Cube Actions";
            // 
            // RibbonExportCubeButton
            // 
            this.RibbonExportCubeButton.Id = "fe2d4431-6453-4f5a-958d-91d67f3b887d";
            this.RibbonExportCubeButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Export_22)});
            this.RibbonExportCubeButton.Location = new System.Drawing.Point(31, 2);
            this.RibbonExportCubeButton.Name = "RibbonExportCubeButton";
            this.RibbonExportCubeButton.Size = new System.Drawing.Size(67, 0);
            this.RibbonExportCubeButton.TabIndex = 0;
            this.RibbonExportCubeButton.Text = "Export Cube";
            this.RibbonExportCubeButton.Click += new System.EventHandler(this.ExportCubeButton_Click);
            // 
            // RibbonImportCubeButton
            // 
            this.RibbonImportCubeButton.Id = "08951ca8-6b85-4afc-a2b8-f29eeae16e5b";
            this.RibbonImportCubeButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Import_22)});
            this.RibbonImportCubeButton.Location = new System.Drawing.Point(31, 2);
            this.RibbonImportCubeButton.Name = "RibbonImportCubeButton";
            this.RibbonImportCubeButton.Size = new System.Drawing.Size(66, 0);
            this.RibbonImportCubeButton.TabIndex = 1;
            this.RibbonImportCubeButton.Text = "Import Cube";
            this.RibbonImportCubeButton.Click += new System.EventHandler(this.ImportCubeButton_Click);
            // 
            // RibbonConsolidateCubeButton
            // 
            this.RibbonConsolidateCubeButton.Id = "5cf08440-cde0-4fc7-9bc9-ec198c7d2e34";
            this.RibbonConsolidateCubeButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Consolidate_22)});
            this.RibbonConsolidateCubeButton.Location = new System.Drawing.Point(31, 2);
            this.RibbonConsolidateCubeButton.Name = "RibbonConsolidateCubeButton";
            this.RibbonConsolidateCubeButton.Size = new System.Drawing.Size(92, 0);
            this.RibbonConsolidateCubeButton.TabIndex = 2;
            this.RibbonConsolidateCubeButton.Text = "Consolidate Cube";
            this.RibbonConsolidateCubeButton.Click += new System.EventHandler(this.BeginConsolidationButton_Click);
            // 
            // DimensionsTabPage
            // 
            this.DimensionsTabPage.Controls.Add(this.DimensionsGroup);
            this.DimensionsTabPage.Controls.Add(this.DimensionElementsGroup);
            this.DimensionsTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DimensionsTabPage.Id = "3a93e8f8-bf40-43b5-ab59-4730cdfe88dd";
            this.DimensionsTabPage.Location = new System.Drawing.Point(0, 0);
            this.DimensionsTabPage.Name = "DimensionsTabPage";
            this.DimensionsTabPage.Size = new System.Drawing.Size(1072, 95);
            this.DimensionsTabPage.TabIndex = 0;
            this.DimensionsTabPage.Text = "Dimensions";
            // 
            // DimensionsGroup
            // 
            this.DimensionsGroup.Controls.Add(this.RibbonAddDimensionButton);
            this.DimensionsGroup.Controls.Add(this.RibbonRemoveDimensionButton);
            this.DimensionsGroup.Controls.Add(this.RibbonDimensionSettingsButton);
            this.DimensionsGroup.Controls.Add(this.RibbonDimensionRolesButton);
            this.DimensionsGroup.Id = "2dc6150a-48ad-44b0-90e6-e73efdc0b424";
            this.DimensionsGroup.Location = new System.Drawing.Point(4, 3);
            this.DimensionsGroup.Name = "DimensionsGroup";
            this.DimensionsGroup.Size = new System.Drawing.Size(282, 0);
            this.DimensionsGroup.TabIndex = 2;
            this.DimensionsGroup.Text = "Dimensions";
            // 
            // RibbonAddDimensionButton
            // 
            this.RibbonAddDimensionButton.Id = "26204832-ace6-4e1c-9d0f-6312a7e08c1f";
            this.RibbonAddDimensionButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.AddDimension_22)});
            this.RibbonAddDimensionButton.Location = new System.Drawing.Point(4, 2);
            this.RibbonAddDimensionButton.Name = "RibbonAddDimensionButton";
            this.RibbonAddDimensionButton.Size = new System.Drawing.Size(105, 0);
            this.RibbonAddDimensionButton.TabIndex = 0;
            this.RibbonAddDimensionButton.Text = "Add New Dimension";
            this.RibbonAddDimensionButton.Click += new System.EventHandler(this.AddDimensionButton_Click);
            // 
            // RibbonRemoveDimensionButton
            // 
            this.RibbonRemoveDimensionButton.Id = "9cb501dc-4115-46e7-914b-c6b6fc0af2d9";
            this.RibbonRemoveDimensionButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.RemoveDimension_22)});
            this.RibbonRemoveDimensionButton.Location = new System.Drawing.Point(111, 2);
            this.RibbonRemoveDimensionButton.Name = "RibbonRemoveDimensionButton";
            this.RibbonRemoveDimensionButton.Size = new System.Drawing.Size(146, 0);
            this.RibbonRemoveDimensionButton.TabIndex = 1;
            this.RibbonRemoveDimensionButton.Text = "Remove Selected Dimension";
            this.RibbonRemoveDimensionButton.Click += new System.EventHandler(this.RemoveDimensionsButton_Click);
            // 
            // RibbonDimensionSettingsButton
            // 
            this.RibbonDimensionSettingsButton.Id = "f060d9ed-bc71-46fb-b525-8dc135a06feb";
            this.RibbonDimensionSettingsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.DimensionSettings_22)});
            this.RibbonDimensionSettingsButton.Location = new System.Drawing.Point(259, 2);
            this.RibbonDimensionSettingsButton.Name = "RibbonDimensionSettingsButton";
            this.RibbonDimensionSettingsButton.Size = new System.Drawing.Size(99, 0);
            this.RibbonDimensionSettingsButton.TabIndex = 2;
            this.RibbonDimensionSettingsButton.Text = "Dimension Settings";
            this.RibbonDimensionSettingsButton.Click += new System.EventHandler(this.DimensionSettingsButton_Click);
            // 
            // RibbonDimensionRolesButton
            // 
            this.RibbonDimensionRolesButton.Id = "4339efa7-4c6f-4830-9ef9-c2ac242abd12";
            this.RibbonDimensionRolesButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Roles_22)});
            this.RibbonDimensionRolesButton.Location = new System.Drawing.Point(360, 2);
            this.RibbonDimensionRolesButton.Name = "RibbonDimensionRolesButton";
            this.RibbonDimensionRolesButton.Size = new System.Drawing.Size(129, 0);
            this.RibbonDimensionRolesButton.TabIndex = 0;
            this.RibbonDimensionRolesButton.Text = "Dimension Security Roles";
            this.RibbonDimensionRolesButton.Click += new System.EventHandler(this.DimensionRolesButton_Click);
            // 
            // DimensionElementsGroup
            // 
            this.DimensionElementsGroup.Controls.Add(this.RibbonMemberGeneratorsButton);
            this.DimensionElementsGroup.Controls.Add(this.RibbonMeasureLinksButton);
            this.DimensionElementsGroup.Controls.Add(this.RibbonLevelsButton);
            this.DimensionElementsGroup.Controls.Add(this.RibbonAttributesButton);
            this.DimensionElementsGroup.Controls.Add(this.RibbonKPIsButton);
            this.DimensionElementsGroup.Id = "edc5a68b-3852-49ad-a2d9-06ac8887fac1";
            this.DimensionElementsGroup.Location = new System.Drawing.Point(288, 3);
            this.DimensionElementsGroup.Name = "DimensionElementsGroup";
            this.DimensionElementsGroup.Size = new System.Drawing.Size(277, 0);
            this.DimensionElementsGroup.TabIndex = 3;
            this.DimensionElementsGroup.Text = "Dimension Elements";
            // 
            // RibbonMemberGeneratorsButton
            // 
            this.RibbonMemberGeneratorsButton.Id = "2396e25b-956e-4b6f-81f5-60b9ea390076";
            this.RibbonMemberGeneratorsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.MemberGenerators_22)});
            this.RibbonMemberGeneratorsButton.Location = new System.Drawing.Point(4, 2);
            this.RibbonMemberGeneratorsButton.Name = "RibbonMemberGeneratorsButton";
            this.RibbonMemberGeneratorsButton.Size = new System.Drawing.Size(102, 0);
            this.RibbonMemberGeneratorsButton.TabIndex = 0;
            this.RibbonMemberGeneratorsButton.Text = "Member Generators";
            this.RibbonMemberGeneratorsButton.Click += new System.EventHandler(this.MemberGeneratorsButton_Click);
            // 
            // RibbonMeasureLinksButton
            // 
            this.RibbonMeasureLinksButton.Id = "0f0cbea5-b00b-47de-a393-44591185e1db";
            this.RibbonMeasureLinksButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.MeasureLinks_22)});
            this.RibbonMeasureLinksButton.Location = new System.Drawing.Point(108, 2);
            this.RibbonMeasureLinksButton.Name = "RibbonMeasureLinksButton";
            this.RibbonMeasureLinksButton.Size = new System.Drawing.Size(78, 0);
            this.RibbonMeasureLinksButton.TabIndex = 1;
            this.RibbonMeasureLinksButton.Text = "Measure Links";
            this.RibbonMeasureLinksButton.Click += new System.EventHandler(this.MeasureLinksButton_Click);
            // 
            // RibbonLevelsButton
            // 
            this.RibbonLevelsButton.Id = "b69f5ca1-f9fa-4a57-9e7f-c281fe5070e4";
            this.RibbonLevelsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Levels_22)});
            this.RibbonLevelsButton.Location = new System.Drawing.Point(188, 2);
            this.RibbonLevelsButton.Name = "RibbonLevelsButton";
            this.RibbonLevelsButton.Size = new System.Drawing.Size(92, 0);
            this.RibbonLevelsButton.TabIndex = 2;
            this.RibbonLevelsButton.Text = "Dimension Levels";
            this.RibbonLevelsButton.Click += new System.EventHandler(this.LevelsButton_Click);
            // 
            // RibbonAttributesButton
            // 
            this.RibbonAttributesButton.Id = "de191d4a-dabf-4cdf-b766-484bbcecdaee";
            this.RibbonAttributesButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Attributes_22)});
            this.RibbonAttributesButton.Location = new System.Drawing.Point(282, 2);
            this.RibbonAttributesButton.Name = "RibbonAttributesButton";
            this.RibbonAttributesButton.Size = new System.Drawing.Size(105, 0);
            this.RibbonAttributesButton.TabIndex = 0;
            this.RibbonAttributesButton.Text = "Dimension Attributes";
            this.RibbonAttributesButton.Click += new System.EventHandler(this.AttributesButton_Click);
            // 
            // RibbonKPIsButton
            // 
            this.RibbonKPIsButton.Id = "497e48b8-0cfe-4584-a2e2-0c1e021f102b";
            this.RibbonKPIsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.KPIs_22)});
            this.RibbonKPIsButton.Location = new System.Drawing.Point(389, 2);
            this.RibbonKPIsButton.Name = "RibbonKPIsButton";
            this.RibbonKPIsButton.Size = new System.Drawing.Size(83, 0);
            this.RibbonKPIsButton.TabIndex = 4;
            this.RibbonKPIsButton.Text = "Dimension KPIs";
            // 
            // MembersTabPage
            // 
            this.MembersTabPage.Controls.Add(this.MembersGroup);
            this.MembersTabPage.Controls.Add(this.MemberElementsButton);
            this.MembersTabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MembersTabPage.Id = "40eff822-6ec4-4fa5-aa8d-bbe05fdf09a1";
            this.MembersTabPage.Location = new System.Drawing.Point(0, 0);
            this.MembersTabPage.Name = "MembersTabPage";
            this.MembersTabPage.Size = new System.Drawing.Size(1072, 95);
            this.MembersTabPage.TabIndex = 0;
            this.MembersTabPage.Text = "Members";
            // 
            // MembersGroup
            // 
            this.MembersGroup.Controls.Add(this.RibbonAddMemberButton);
            this.MembersGroup.Controls.Add(this.RibbonRemoveMemberButton);
            this.MembersGroup.Controls.Add(this.RibbonMemberSettingsButton);
            this.MembersGroup.Controls.Add(this.RibbonMemberRolesButton);
            this.MembersGroup.Id = "b0835428-c6bf-4deb-9b23-312f0c956772";
            this.MembersGroup.Location = new System.Drawing.Point(4, 3);
            this.MembersGroup.Name = "MembersGroup";
            this.MembersGroup.Size = new System.Drawing.Size(264, 0);
            this.MembersGroup.TabIndex = 3;
            this.MembersGroup.Text = "Members";
            // 
            // RibbonAddMemberButton
            // 
            this.RibbonAddMemberButton.Id = "d51f02b3-aef0-463f-b024-c65ce9ff1444";
            this.RibbonAddMemberButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.AddMember_22)});
            this.RibbonAddMemberButton.Location = new System.Drawing.Point(4, 2);
            this.RibbonAddMemberButton.Name = "RibbonAddMemberButton";
            this.RibbonAddMemberButton.Size = new System.Drawing.Size(94, 0);
            this.RibbonAddMemberButton.TabIndex = 0;
            this.RibbonAddMemberButton.Text = "Add New Member";
            this.RibbonAddMemberButton.Click += new System.EventHandler(this.AddMemberButton_Click);
            // 
            // RibbonRemoveMemberButton
            // 
            this.RibbonRemoveMemberButton.Id = "33ffb8e8-8401-4a28-837e-80ab87851e91";
            this.RibbonRemoveMemberButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.RemoveMembers_22)});
            this.RibbonRemoveMemberButton.Location = new System.Drawing.Point(100, 2);
            this.RibbonRemoveMemberButton.Name = "RibbonRemoveMemberButton";
            this.RibbonRemoveMemberButton.Size = new System.Drawing.Size(135, 0);
            this.RibbonRemoveMemberButton.TabIndex = 1;
            this.RibbonRemoveMemberButton.Text = "Remove Selected Member";
            this.RibbonRemoveMemberButton.Click += new System.EventHandler(this.DeleteMemberButton_Click);
            // 
            // RibbonMemberSettingsButton
            // 
            this.RibbonMemberSettingsButton.Id = "a011cf82-a48c-472e-ac0d-b2b07327e550";
            this.RibbonMemberSettingsButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.MemberSettings_22)});
            this.RibbonMemberSettingsButton.Location = new System.Drawing.Point(237, 2);
            this.RibbonMemberSettingsButton.Name = "RibbonMemberSettingsButton";
            this.RibbonMemberSettingsButton.Size = new System.Drawing.Size(88, 0);
            this.RibbonMemberSettingsButton.TabIndex = 2;
            this.RibbonMemberSettingsButton.Text = "Member Settings";
            this.RibbonMemberSettingsButton.Click += new System.EventHandler(this.MemberSettingsButton_Click);
            // 
            // RibbonMemberRolesButton
            // 
            this.RibbonMemberRolesButton.Id = "e8a809b6-cbf8-46c4-bf85-98947db745be";
            this.RibbonMemberRolesButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Roles_22)});
            this.RibbonMemberRolesButton.Location = new System.Drawing.Point(327, 2);
            this.RibbonMemberRolesButton.Name = "RibbonMemberRolesButton";
            this.RibbonMemberRolesButton.Size = new System.Drawing.Size(118, 0);
            this.RibbonMemberRolesButton.TabIndex = 0;
            this.RibbonMemberRolesButton.Text = "Member Security Roles";
            this.RibbonMemberRolesButton.Click += new System.EventHandler(this.MemberRolesButton_Click);
            // 
            // MemberElementsButton
            // 
            this.MemberElementsButton.Controls.Add(this.RibbonMemberAttributeValuesButton);
            this.MemberElementsButton.Controls.Add(this.RibbonMemberFormulasButton);
            this.MemberElementsButton.Id = "ed3edb62-22d7-4be3-a57b-e13bf35685e2";
            this.MemberElementsButton.Location = new System.Drawing.Point(270, 3);
            this.MemberElementsButton.Name = "MemberElementsButton";
            this.MemberElementsButton.Size = new System.Drawing.Size(135, 0);
            this.MemberElementsButton.TabIndex = 4;
            this.MemberElementsButton.Text = "Member Elements";
            // 
            // RibbonMemberAttributeValuesButton
            // 
            this.RibbonMemberAttributeValuesButton.Id = "d4aad609-76b1-4a67-9daf-60c31115cf0e";
            this.RibbonMemberAttributeValuesButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Attributes_22)});
            this.RibbonMemberAttributeValuesButton.Location = new System.Drawing.Point(4, 2);
            this.RibbonMemberAttributeValuesButton.Name = "RibbonMemberAttributeValuesButton";
            this.RibbonMemberAttributeValuesButton.Size = new System.Drawing.Size(124, 0);
            this.RibbonMemberAttributeValuesButton.TabIndex = 0;
            this.RibbonMemberAttributeValuesButton.Text = "Member Attribute Values";
            this.RibbonMemberAttributeValuesButton.Click += new System.EventHandler(this.MemberAttributeValuesButton_Click);
            // 
            // RibbonMemberFormulasButton
            // 
            this.RibbonMemberFormulasButton.Id = "3ef1ef86-bb42-492e-a0c5-199382bf6215";
            this.RibbonMemberFormulasButton.LargeImages.Images.AddRange(new Elegant.Ui.ControlImage[] {
            new Elegant.Ui.ControlImage("Normal", Obdetec.Cubed.Designer.Properties.Resources.Formulas_22)});
            this.RibbonMemberFormulasButton.Location = new System.Drawing.Point(130, 2);
            this.RibbonMemberFormulasButton.Name = "RibbonMemberFormulasButton";
            this.RibbonMemberFormulasButton.Size = new System.Drawing.Size(92, 0);
            this.RibbonMemberFormulasButton.TabIndex = 1;
            this.RibbonMemberFormulasButton.Text = "Member Formulas";
            this.RibbonMemberFormulasButton.Click += new System.EventHandler(this.MemberFormulaButton_Click);
            // 
            // formFrameSkinner
            // 
            this.formFrameSkinner.Form = this;
            // 
            // MainSkinnedPanel
            // 
            this.MainSkinnedPanel.Controls.Add(this.MainSplit);
            this.MainSkinnedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSkinnedPanel.Id = "4d5d8b5f-7d75-4a51-9ce3-5f3f2301dccf";
            this.MainSkinnedPanel.Location = new System.Drawing.Point(0, 145);
            this.MainSkinnedPanel.Name = "MainSkinnedPanel";
            this.MainSkinnedPanel.Size = new System.Drawing.Size(1072, 457);
            this.MainSkinnedPanel.TabIndex = 2;
            this.MainSkinnedPanel.Text = "panel1";
            // 
            // MainSplit
            // 
            this.MainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplit.Location = new System.Drawing.Point(0, 0);
            this.MainSplit.Name = "MainSplit";
            // 
            // MainSplit.Panel1
            // 
            this.MainSplit.Panel1.Controls.Add(this.NavigationPanel);
            // 
            // MainSplit.Panel2
            // 
            this.MainSplit.Panel2.Controls.Add(this.GeneralPanel);
            this.MainSplit.Panel2.Controls.Add(this.HeaderPanel);
            this.MainSplit.Size = new System.Drawing.Size(1072, 457);
            this.MainSplit.SplitterDistance = 268;
            this.MainSplit.SplitterWidth = 5;
            this.MainSplit.TabIndex = 2;
            // 
            // NavigationPanel
            // 
            this.NavigationPanel.AntiAlias = true;
            this.NavigationPanel.ButtonActiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            this.NavigationPanel.ButtonActiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.NavigationPanel.ButtonBorderColor = System.Drawing.SystemColors.MenuHighlight;
            this.NavigationPanel.ButtonFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.NavigationPanel.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.NavigationPanel.ButtonGradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.NavigationPanel.ButtonGradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.NavigationPanel.ButtonHighlightGradientHighColor = System.Drawing.Color.White;
            this.NavigationPanel.ButtonHighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.NavigationPanel.CaptionBorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.NavigationPanel.CaptionFont = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold);
            this.NavigationPanel.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.NavigationPanel.CaptionGradientHighColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.NavigationPanel.CaptionGradientLowColor = System.Drawing.SystemColors.ActiveCaption;
            this.NavigationPanel.Controls.Add(this.ServersPanel);
            this.NavigationPanel.Controls.Add(this.AnalysisPanel);
            this.NavigationPanel.Controls.Add(this.MembersPanel);
            this.NavigationPanel.Controls.Add(this.DimensionsPanel);
            this.NavigationPanel.Controls.Add(this.CubesPanel);
            this.NavigationPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.NavigationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NavigationPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.NavigationPanel.FooterGradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.NavigationPanel.FooterGradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.NavigationPanel.FooterHeight = 30;
            this.NavigationPanel.FooterHighlightGradientHighColor = System.Drawing.Color.White;
            this.NavigationPanel.FooterHighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.NavigationPanel.ImageInCaption = true;
            this.NavigationPanel.ImageList = this.MyImages;
            this.NavigationPanel.Location = new System.Drawing.Point(0, 0);
            this.NavigationPanel.Name = "NavigationPanel";
            this.NavigationPanel.NavigationPages.AddRange(new Ascend.Windows.Forms.NavigationPanePage[] {
            this.ServersPanel,
            this.CubesPanel,
            this.DimensionsPanel,
            this.MembersPanel,
            this.AnalysisPanel});
            this.NavigationPanel.Size = new System.Drawing.Size(268, 457);
            this.NavigationPanel.TabIndex = 1;
            this.NavigationPanel.VisibleButtonCount = 5;
            this.NavigationPanel.Selected += new System.EventHandler<Ascend.Windows.Forms.NavigationPaneEventArgs>(this.NavigationPanel_Selected);
            // 
            // ServersPanel
            // 
            this.ServersPanel.ActiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            this.ServersPanel.ActiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.ServersPanel.AutoScroll = true;
            this.ServersPanel.ButtonFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.ServersPanel.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.ServersPanel.Controls.Add(this.ServerList);
            this.ServersPanel.Controls.Add(this.ServerActionsStrip);
            this.ServersPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.ServersPanel.GradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ServersPanel.GradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ServersPanel.HighlightGradientHighColor = System.Drawing.Color.White;
            this.ServersPanel.HighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.ServersPanel.Image = ((System.Drawing.Image)(resources.GetObject("ServersPanel.Image")));
            this.ServersPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ServersPanel.ImageFooter = null;
            this.ServersPanel.ImageIndex = 3;
            this.ServersPanel.ImageIndexFooter = -1;
            this.ServersPanel.ImageKey = "";
            this.ServersPanel.ImageKeyFooter = "";
            this.ServersPanel.ImageList = this.MyImages;
            this.ServersPanel.ImageListFooter = null;
            this.ServersPanel.Key = "ServersPanel";
            this.ServersPanel.Location = new System.Drawing.Point(1, 27);
            this.ServersPanel.Name = "ServersPanel";
            this.ServersPanel.Size = new System.Drawing.Size(266, 232);
            this.ServersPanel.TabIndex = 0;
            this.ServersPanel.Text = "Servers";
            this.ServersPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ServersPanel.ToolTipText = null;
            // 
            // ServerList
            // 
            this.ServerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ServerList.Font = new System.Drawing.Font("Calibri", 9F);
            this.ServerList.Location = new System.Drawing.Point(0, 25);
            this.ServerList.Name = "ServerList";
            this.ServerList.Size = new System.Drawing.Size(266, 207);
            this.ServerList.SmallImageList = this.MyImages;
            this.ServerList.TabIndex = 1;
            this.ServerList.UseCompatibleStateImageBehavior = false;
            this.ServerList.View = System.Windows.Forms.View.SmallIcon;
            this.ServerList.SelectedIndexChanged += new System.EventHandler(this.ServerList_SelectedIndexChanged);
            // 
            // MyImages
            // 
            this.MyImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MyImages.ImageStream")));
            this.MyImages.TransparentColor = System.Drawing.Color.Transparent;
            this.MyImages.Images.SetKeyName(0, "Cubed-16.png");
            this.MyImages.Images.SetKeyName(1, "CubedConnect-16.png");
            this.MyImages.Images.SetKeyName(2, "CubedDesigner-16.png");
            this.MyImages.Images.SetKeyName(3, "CubedServer-16.png");
            this.MyImages.Images.SetKeyName(4, "CubedSetup-16.png");
            this.MyImages.Images.SetKeyName(5, "Server-16.png");
            this.MyImages.Images.SetKeyName(6, "Dimensions-16.png");
            this.MyImages.Images.SetKeyName(7, "Members-16.png");
            // 
            // ServerActionsStrip
            // 
            this.ServerActionsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewServerButton,
            this.RemoveServerButton,
            this.GeneralServerSettingsButton,
            this.RootUsersButton,
            this.StorageProviderButton,
            this.FunctionsButton,
            this.ParsersButton,
            this.ConsolidationsButton});
            this.ServerActionsStrip.Location = new System.Drawing.Point(0, 0);
            this.ServerActionsStrip.Name = "ServerActionsStrip";
            this.ServerActionsStrip.Size = new System.Drawing.Size(266, 25);
            this.ServerActionsStrip.TabIndex = 0;
            this.ServerActionsStrip.Text = "toolStrip1";
            // 
            // AddNewServerButton
            // 
            this.AddNewServerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddNewServerButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Connect_16;
            this.AddNewServerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddNewServerButton.Name = "AddNewServerButton";
            this.AddNewServerButton.Size = new System.Drawing.Size(23, 22);
            this.AddNewServerButton.Text = "toolStripButton1";
            this.AddNewServerButton.ToolTipText = "Click here to connect to a new server";
            this.AddNewServerButton.EnabledChanged += new System.EventHandler(this.AddNewServerButton_EnabledChanged);
            this.AddNewServerButton.Click += new System.EventHandler(this.AddNewServerButton_Click);
            // 
            // RemoveServerButton
            // 
            this.RemoveServerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveServerButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Disconnect_16;
            this.RemoveServerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveServerButton.Name = "RemoveServerButton";
            this.RemoveServerButton.Size = new System.Drawing.Size(23, 22);
            this.RemoveServerButton.Text = "toolStripButton1";
            this.RemoveServerButton.ToolTipText = "Click here to disconnect from the selected server";
            this.RemoveServerButton.EnabledChanged += new System.EventHandler(this.RemoveServerButton_EnabledChanged);
            this.RemoveServerButton.Click += new System.EventHandler(this.RemoveServerButton_Click);
            // 
            // GeneralServerSettingsButton
            // 
            this.GeneralServerSettingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GeneralServerSettingsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Settings_16;
            this.GeneralServerSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.GeneralServerSettingsButton.Name = "GeneralServerSettingsButton";
            this.GeneralServerSettingsButton.Size = new System.Drawing.Size(23, 22);
            this.GeneralServerSettingsButton.Text = "toolStripButton1";
            this.GeneralServerSettingsButton.ToolTipText = "Click here to configure general settings for the selected server";
            this.GeneralServerSettingsButton.EnabledChanged += new System.EventHandler(this.GeneralServerSettingsButton_EnabledChanged);
            this.GeneralServerSettingsButton.Click += new System.EventHandler(this.GeneralServerSettingsButton_Click);
            // 
            // RootUsersButton
            // 
            this.RootUsersButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RootUsersButton.Image = ((System.Drawing.Image)(resources.GetObject("RootUsersButton.Image")));
            this.RootUsersButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RootUsersButton.Name = "RootUsersButton";
            this.RootUsersButton.Size = new System.Drawing.Size(23, 22);
            this.RootUsersButton.Text = "toolStripButton1";
            this.RootUsersButton.ToolTipText = "Click here to manage the root users for the selected server";
            this.RootUsersButton.EnabledChanged += new System.EventHandler(this.RootUsersButton_EnabledChanged);
            this.RootUsersButton.Click += new System.EventHandler(this.RootUsersButton_Click);
            // 
            // StorageProviderButton
            // 
            this.StorageProviderButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StorageProviderButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Database_16;
            this.StorageProviderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StorageProviderButton.Name = "StorageProviderButton";
            this.StorageProviderButton.Size = new System.Drawing.Size(23, 22);
            this.StorageProviderButton.Text = "toolStripButton1";
            this.StorageProviderButton.ToolTipText = "Click here to edit the storage provider for the selected server";
            this.StorageProviderButton.EnabledChanged += new System.EventHandler(this.StorageProviderButton_EnabledChanged);
            this.StorageProviderButton.Click += new System.EventHandler(this.StorageProviderButton_Click);
            // 
            // FunctionsButton
            // 
            this.FunctionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FunctionsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Functions_16;
            this.FunctionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FunctionsButton.Name = "FunctionsButton";
            this.FunctionsButton.Size = new System.Drawing.Size(23, 22);
            this.FunctionsButton.Text = "toolStripButton1";
            this.FunctionsButton.ToolTipText = "Click here to configure the functions available for the server";
            this.FunctionsButton.EnabledChanged += new System.EventHandler(this.FunctionsButton_EnabledChanged);
            this.FunctionsButton.Click += new System.EventHandler(this.FunctionsButton_Click);
            // 
            // ParsersButton
            // 
            this.ParsersButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ParsersButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.QueryParser_16;
            this.ParsersButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ParsersButton.Name = "ParsersButton";
            this.ParsersButton.Size = new System.Drawing.Size(23, 22);
            this.ParsersButton.Text = "toolStripButton1";
            this.ParsersButton.ToolTipText = "Click here to configure the parsers available to the server";
            this.ParsersButton.EnabledChanged += new System.EventHandler(this.ParsersButton_EnabledChanged);
            this.ParsersButton.Click += new System.EventHandler(this.ParsersButton_Click);
            // 
            // ConsolidationsButton
            // 
            this.ConsolidationsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConsolidationsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Consolidations_16;
            this.ConsolidationsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ConsolidationsButton.Name = "ConsolidationsButton";
            this.ConsolidationsButton.Size = new System.Drawing.Size(23, 22);
            this.ConsolidationsButton.Text = "toolStripButton1";
            this.ConsolidationsButton.ToolTipText = "Click here to view current consolidations for a server";
            this.ConsolidationsButton.EnabledChanged += new System.EventHandler(this.ConsolidationsButton_EnabledChanged);
            this.ConsolidationsButton.Click += new System.EventHandler(this.ConsolidationsButton_Click);
            // 
            // AnalysisPanel
            // 
            this.AnalysisPanel.ActiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            this.AnalysisPanel.ActiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.AnalysisPanel.AutoScroll = true;
            this.AnalysisPanel.ButtonFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.AnalysisPanel.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.AnalysisPanel.Controls.Add(this.OpenAnalysis);
            this.AnalysisPanel.Controls.Add(this.AnalysisActionStrip);
            this.AnalysisPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.AnalysisPanel.GradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.AnalysisPanel.GradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.AnalysisPanel.HighlightGradientHighColor = System.Drawing.Color.White;
            this.AnalysisPanel.HighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.AnalysisPanel.Image = ((System.Drawing.Image)(resources.GetObject("AnalysisPanel.Image")));
            this.AnalysisPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AnalysisPanel.ImageFooter = null;
            this.AnalysisPanel.ImageIndex = 2;
            this.AnalysisPanel.ImageIndexFooter = -1;
            this.AnalysisPanel.ImageKey = "";
            this.AnalysisPanel.ImageKeyFooter = "";
            this.AnalysisPanel.ImageList = this.MyImages;
            this.AnalysisPanel.ImageListFooter = null;
            this.AnalysisPanel.Key = "AnalysisPanel";
            this.AnalysisPanel.Location = new System.Drawing.Point(1, 27);
            this.AnalysisPanel.Name = "AnalysisPanel";
            this.AnalysisPanel.Size = new System.Drawing.Size(266, 232);
            this.AnalysisPanel.TabIndex = 2;
            this.AnalysisPanel.Text = "Analysis";
            this.AnalysisPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AnalysisPanel.ToolTipText = null;
            // 
            // OpenAnalysis
            // 
            this.OpenAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OpenAnalysis.GridLines = true;
            this.OpenAnalysis.Location = new System.Drawing.Point(0, 25);
            this.OpenAnalysis.Name = "OpenAnalysis";
            this.OpenAnalysis.Size = new System.Drawing.Size(266, 207);
            this.OpenAnalysis.SmallImageList = this.MyImages;
            this.OpenAnalysis.TabIndex = 3;
            this.OpenAnalysis.UseCompatibleStateImageBehavior = false;
            this.OpenAnalysis.View = System.Windows.Forms.View.List;
            // 
            // AnalysisActionStrip
            // 
            this.AnalysisActionStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewQueryButton,
            this.RemoveCurrentQueryButton});
            this.AnalysisActionStrip.Location = new System.Drawing.Point(0, 0);
            this.AnalysisActionStrip.Name = "AnalysisActionStrip";
            this.AnalysisActionStrip.Size = new System.Drawing.Size(266, 25);
            this.AnalysisActionStrip.TabIndex = 2;
            this.AnalysisActionStrip.Text = "toolStrip1";
            // 
            // AddNewQueryButton
            // 
            this.AddNewQueryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddNewQueryButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddQuery_16;
            this.AddNewQueryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddNewQueryButton.Name = "AddNewQueryButton";
            this.AddNewQueryButton.Size = new System.Drawing.Size(23, 22);
            this.AddNewQueryButton.Text = "toolStripButton1";
            this.AddNewQueryButton.ToolTipText = "Click here to add a new query";
            this.AddNewQueryButton.EnabledChanged += new System.EventHandler(this.AddNewQueryButton_EnabledChanged);
            this.AddNewQueryButton.Click += new System.EventHandler(this.AddNewQueryButton_Click);
            // 
            // RemoveCurrentQueryButton
            // 
            this.RemoveCurrentQueryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveCurrentQueryButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveQuery_16;
            this.RemoveCurrentQueryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveCurrentQueryButton.Name = "RemoveCurrentQueryButton";
            this.RemoveCurrentQueryButton.Size = new System.Drawing.Size(23, 22);
            this.RemoveCurrentQueryButton.Text = "toolStripButton2";
            this.RemoveCurrentQueryButton.ToolTipText = "Click here to remove the selected analysis";
            this.RemoveCurrentQueryButton.EnabledChanged += new System.EventHandler(this.RemoveCurrentQueryButton_EnabledChanged);
            this.RemoveCurrentQueryButton.Click += new System.EventHandler(this.RemoveCurrentQueryButton_Click);
            // 
            // MembersPanel
            // 
            this.MembersPanel.ActiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            this.MembersPanel.ActiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.MembersPanel.AutoScroll = true;
            this.MembersPanel.ButtonFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.MembersPanel.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.MembersPanel.Controls.Add(this.MembersList);
            this.MembersPanel.Controls.Add(this.MembersActionsStrip);
            this.MembersPanel.GradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.MembersPanel.GradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.MembersPanel.HighlightGradientHighColor = System.Drawing.Color.White;
            this.MembersPanel.HighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.MembersPanel.Image = ((System.Drawing.Image)(resources.GetObject("MembersPanel.Image")));
            this.MembersPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.MembersPanel.ImageFooter = null;
            this.MembersPanel.ImageIndex = 7;
            this.MembersPanel.ImageIndexFooter = -1;
            this.MembersPanel.ImageKey = "";
            this.MembersPanel.ImageKeyFooter = "";
            this.MembersPanel.ImageList = this.MyImages;
            this.MembersPanel.ImageListFooter = null;
            this.MembersPanel.Key = "MembersPanel";
            this.MembersPanel.Location = new System.Drawing.Point(1, 27);
            this.MembersPanel.Name = "MembersPanel";
            this.MembersPanel.Size = new System.Drawing.Size(266, 232);
            this.MembersPanel.TabIndex = 4;
            this.MembersPanel.Text = "Members";
            this.MembersPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.MembersPanel.ToolTipText = null;
            // 
            // MembersList
            // 
            this.MembersList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MembersList.ImageIndex = 0;
            this.MembersList.ImageList = this.MyImages;
            this.MembersList.Location = new System.Drawing.Point(0, 25);
            this.MembersList.Name = "MembersList";
            this.MembersList.SelectedImageIndex = 0;
            this.MembersList.Size = new System.Drawing.Size(266, 207);
            this.MembersList.TabIndex = 6;
            this.MembersList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MembersList_AfterSelect);
            // 
            // MembersActionsStrip
            // 
            this.MembersActionsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddMemberButton,
            this.DeleteMemberButton,
            this.MemberSettingsButton,
            this.MemberRolesButton,
            this.MemberAttributeValuesButton,
            this.MemberFormulaButton});
            this.MembersActionsStrip.Location = new System.Drawing.Point(0, 0);
            this.MembersActionsStrip.Name = "MembersActionsStrip";
            this.MembersActionsStrip.Size = new System.Drawing.Size(266, 25);
            this.MembersActionsStrip.TabIndex = 5;
            this.MembersActionsStrip.Text = "toolStrip1";
            // 
            // AddMemberButton
            // 
            this.AddMemberButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddMemberButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddMember_16;
            this.AddMemberButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddMemberButton.Name = "AddMemberButton";
            this.AddMemberButton.Size = new System.Drawing.Size(23, 22);
            this.AddMemberButton.Text = "toolStripButton1";
            this.AddMemberButton.ToolTipText = "Click here to add a new member";
            this.AddMemberButton.EnabledChanged += new System.EventHandler(this.AddMemberButton_EnabledChanged);
            this.AddMemberButton.Click += new System.EventHandler(this.AddMemberButton_Click);
            // 
            // DeleteMemberButton
            // 
            this.DeleteMemberButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteMemberButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveMembers_16;
            this.DeleteMemberButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteMemberButton.Name = "DeleteMemberButton";
            this.DeleteMemberButton.Size = new System.Drawing.Size(23, 22);
            this.DeleteMemberButton.Text = "toolStripButton2";
            this.DeleteMemberButton.ToolTipText = "Click here to delete the selected member";
            this.DeleteMemberButton.EnabledChanged += new System.EventHandler(this.DeleteMemberButton_EnabledChanged);
            this.DeleteMemberButton.Click += new System.EventHandler(this.DeleteMemberButton_Click);
            // 
            // MemberSettingsButton
            // 
            this.MemberSettingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MemberSettingsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MemberSettings_16;
            this.MemberSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MemberSettingsButton.Name = "MemberSettingsButton";
            this.MemberSettingsButton.Size = new System.Drawing.Size(23, 22);
            this.MemberSettingsButton.Text = "toolStripButton1";
            this.MemberSettingsButton.ToolTipText = "Click here to setup general settings for the member";
            this.MemberSettingsButton.EnabledChanged += new System.EventHandler(this.MemberSettingsButton_EnabledChanged);
            this.MemberSettingsButton.Click += new System.EventHandler(this.MemberSettingsButton_Click);
            // 
            // MemberRolesButton
            // 
            this.MemberRolesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MemberRolesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Roles_16;
            this.MemberRolesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MemberRolesButton.Name = "MemberRolesButton";
            this.MemberRolesButton.Size = new System.Drawing.Size(23, 22);
            this.MemberRolesButton.Text = "toolStripButton3";
            this.MemberRolesButton.ToolTipText = "Click here to manage reading and write-back roles for this member";
            this.MemberRolesButton.EnabledChanged += new System.EventHandler(this.MemberRolesButton_EnabledChanged);
            this.MemberRolesButton.Click += new System.EventHandler(this.MemberRolesButton_Click);
            // 
            // MemberAttributeValuesButton
            // 
            this.MemberAttributeValuesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MemberAttributeValuesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Attributes_16;
            this.MemberAttributeValuesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MemberAttributeValuesButton.Name = "MemberAttributeValuesButton";
            this.MemberAttributeValuesButton.Size = new System.Drawing.Size(23, 22);
            this.MemberAttributeValuesButton.Text = "toolStripButton1";
            this.MemberAttributeValuesButton.ToolTipText = "Click here to define the values of dimension attributes for this member";
            this.MemberAttributeValuesButton.EnabledChanged += new System.EventHandler(this.MemberAttributeValuesButton_EnabledChanged);
            this.MemberAttributeValuesButton.Click += new System.EventHandler(this.MemberAttributeValuesButton_Click);
            // 
            // MemberFormulaButton
            // 
            this.MemberFormulaButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MemberFormulaButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Formulas_16;
            this.MemberFormulaButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MemberFormulaButton.Name = "MemberFormulaButton";
            this.MemberFormulaButton.Size = new System.Drawing.Size(23, 22);
            this.MemberFormulaButton.Text = "toolStripButton2";
            this.MemberFormulaButton.ToolTipText = "Click here to define a calculation for this member";
            this.MemberFormulaButton.EnabledChanged += new System.EventHandler(this.MemberFormulaButton_EnabledChanged);
            this.MemberFormulaButton.Click += new System.EventHandler(this.MemberFormulaButton_Click);
            // 
            // DimensionsPanel
            // 
            this.DimensionsPanel.ActiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            this.DimensionsPanel.ActiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.DimensionsPanel.AutoScroll = true;
            this.DimensionsPanel.ButtonFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.DimensionsPanel.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.DimensionsPanel.Controls.Add(this.DimensionsList);
            this.DimensionsPanel.Controls.Add(this.DimensionActionsStrip);
            this.DimensionsPanel.GradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DimensionsPanel.GradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.DimensionsPanel.HighlightGradientHighColor = System.Drawing.Color.White;
            this.DimensionsPanel.HighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.DimensionsPanel.Image = ((System.Drawing.Image)(resources.GetObject("DimensionsPanel.Image")));
            this.DimensionsPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DimensionsPanel.ImageFooter = null;
            this.DimensionsPanel.ImageIndex = 6;
            this.DimensionsPanel.ImageIndexFooter = -1;
            this.DimensionsPanel.ImageKey = "";
            this.DimensionsPanel.ImageKeyFooter = "";
            this.DimensionsPanel.ImageList = this.MyImages;
            this.DimensionsPanel.ImageListFooter = null;
            this.DimensionsPanel.Key = "DimensionsPanel";
            this.DimensionsPanel.Location = new System.Drawing.Point(1, 27);
            this.DimensionsPanel.Name = "DimensionsPanel";
            this.DimensionsPanel.Size = new System.Drawing.Size(266, 232);
            this.DimensionsPanel.TabIndex = 3;
            this.DimensionsPanel.Text = "Dimensions";
            this.DimensionsPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DimensionsPanel.ToolTipText = null;
            // 
            // DimensionsList
            // 
            this.DimensionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.DimensionsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DimensionsList.Font = new System.Drawing.Font("Calibri", 9F);
            this.DimensionsList.Location = new System.Drawing.Point(0, 25);
            this.DimensionsList.Name = "DimensionsList";
            this.DimensionsList.Size = new System.Drawing.Size(266, 207);
            this.DimensionsList.SmallImageList = this.MyImages;
            this.DimensionsList.TabIndex = 4;
            this.DimensionsList.UseCompatibleStateImageBehavior = false;
            this.DimensionsList.View = System.Windows.Forms.View.SmallIcon;
            this.DimensionsList.SelectedIndexChanged += new System.EventHandler(this.DimensionsList_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 200;
            // 
            // DimensionActionsStrip
            // 
            this.DimensionActionsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddDimensionButton,
            this.RemoveDimensionsButton,
            this.DimensionSettingsButton,
            this.MemberGeneratorsButton,
            this.DimensionRolesButton,
            this.MeasureLinksButton,
            this.LevelsButton,
            this.AttributesButton,
            this.KPIsButton});
            this.DimensionActionsStrip.Location = new System.Drawing.Point(0, 0);
            this.DimensionActionsStrip.Name = "DimensionActionsStrip";
            this.DimensionActionsStrip.Size = new System.Drawing.Size(266, 25);
            this.DimensionActionsStrip.TabIndex = 3;
            this.DimensionActionsStrip.Text = "toolStrip1";
            // 
            // AddDimensionButton
            // 
            this.AddDimensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddDimensionButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddDimension_16;
            this.AddDimensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddDimensionButton.Name = "AddDimensionButton";
            this.AddDimensionButton.Size = new System.Drawing.Size(23, 22);
            this.AddDimensionButton.Text = "toolStripButton1";
            this.AddDimensionButton.ToolTipText = "Click here to add a new dimension";
            this.AddDimensionButton.EnabledChanged += new System.EventHandler(this.AddDimensionButton_EnabledChanged);
            this.AddDimensionButton.Click += new System.EventHandler(this.AddDimensionButton_Click);
            // 
            // RemoveDimensionsButton
            // 
            this.RemoveDimensionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveDimensionsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveDimension_16;
            this.RemoveDimensionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveDimensionsButton.Name = "RemoveDimensionsButton";
            this.RemoveDimensionsButton.Size = new System.Drawing.Size(23, 22);
            this.RemoveDimensionsButton.Text = "toolStripButton2";
            this.RemoveDimensionsButton.ToolTipText = "Click here to delete the selected dimension";
            this.RemoveDimensionsButton.EnabledChanged += new System.EventHandler(this.RemoveDimensionsButton_EnabledChanged);
            this.RemoveDimensionsButton.Click += new System.EventHandler(this.RemoveDimensionsButton_Click);
            // 
            // DimensionSettingsButton
            // 
            this.DimensionSettingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DimensionSettingsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.DimensionSettings_16;
            this.DimensionSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DimensionSettingsButton.Name = "DimensionSettingsButton";
            this.DimensionSettingsButton.Size = new System.Drawing.Size(23, 22);
            this.DimensionSettingsButton.Text = "toolStripButton1";
            this.DimensionSettingsButton.ToolTipText = "Click here to setup general settings for the dimension";
            this.DimensionSettingsButton.EnabledChanged += new System.EventHandler(this.DimensionSettingsButton_EnabledChanged);
            this.DimensionSettingsButton.Click += new System.EventHandler(this.DimensionSettingsButton_Click);
            // 
            // MemberGeneratorsButton
            // 
            this.MemberGeneratorsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MemberGeneratorsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MemberGenerators_16;
            this.MemberGeneratorsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MemberGeneratorsButton.Name = "MemberGeneratorsButton";
            this.MemberGeneratorsButton.Size = new System.Drawing.Size(23, 22);
            this.MemberGeneratorsButton.Text = "toolStripButton1";
            this.MemberGeneratorsButton.ToolTipText = "Click here to define Member Generators to dynamically generate members at consoli" +
                "dation time";
            this.MemberGeneratorsButton.EnabledChanged += new System.EventHandler(this.MemberGeneratorsButton_EnabledChanged);
            this.MemberGeneratorsButton.Click += new System.EventHandler(this.MemberGeneratorsButton_Click);
            // 
            // DimensionRolesButton
            // 
            this.DimensionRolesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DimensionRolesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Roles_16;
            this.DimensionRolesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DimensionRolesButton.Name = "DimensionRolesButton";
            this.DimensionRolesButton.Size = new System.Drawing.Size(23, 22);
            this.DimensionRolesButton.Text = "toolStripButton3";
            this.DimensionRolesButton.ToolTipText = "Click here to manage reading and write-back roles for this dimension";
            this.DimensionRolesButton.EnabledChanged += new System.EventHandler(this.DimensionRolesButton_EnabledChanged);
            this.DimensionRolesButton.Click += new System.EventHandler(this.DimensionRolesButton_Click);
            // 
            // MeasureLinksButton
            // 
            this.MeasureLinksButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MeasureLinksButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.MeasureLinks_16;
            this.MeasureLinksButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MeasureLinksButton.Name = "MeasureLinksButton";
            this.MeasureLinksButton.Size = new System.Drawing.Size(23, 22);
            this.MeasureLinksButton.Text = "toolStripButton2";
            this.MeasureLinksButton.ToolTipText = "Click here to define links between your dimensions and measures";
            this.MeasureLinksButton.EnabledChanged += new System.EventHandler(this.MeasureLinksButton_EnabledChanged);
            this.MeasureLinksButton.Click += new System.EventHandler(this.MeasureLinksButton_Click);
            // 
            // LevelsButton
            // 
            this.LevelsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LevelsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Levels_16;
            this.LevelsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LevelsButton.Name = "LevelsButton";
            this.LevelsButton.Size = new System.Drawing.Size(23, 22);
            this.LevelsButton.Text = "toolStripButton4";
            this.LevelsButton.ToolTipText = "Click here to define levels for this dimension";
            this.LevelsButton.EnabledChanged += new System.EventHandler(this.LevelsButton_EnabledChanged);
            this.LevelsButton.Click += new System.EventHandler(this.LevelsButton_Click);
            // 
            // AttributesButton
            // 
            this.AttributesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AttributesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Attributes_16;
            this.AttributesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AttributesButton.Name = "AttributesButton";
            this.AttributesButton.Size = new System.Drawing.Size(23, 22);
            this.AttributesButton.Text = "toolStripButton1";
            this.AttributesButton.ToolTipText = "Click here to define the attributes on the dimension";
            this.AttributesButton.EnabledChanged += new System.EventHandler(this.AttributesButton_EnabledChanged);
            this.AttributesButton.Click += new System.EventHandler(this.AttributesButton_Click);
            // 
            // KPIsButton
            // 
            this.KPIsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.KPIsButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.KPIs_16;
            this.KPIsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.KPIsButton.Name = "KPIsButton";
            this.KPIsButton.Size = new System.Drawing.Size(23, 22);
            this.KPIsButton.Text = "toolStripButton2";
            this.KPIsButton.ToolTipText = "Click here to specify the KPIs on the dimension";
            this.KPIsButton.EnabledChanged += new System.EventHandler(this.KPIsButton_EnabledChanged);
            // 
            // CubesPanel
            // 
            this.CubesPanel.ActiveGradientHighColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(155)))));
            this.CubesPanel.ActiveGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.CubesPanel.AutoScroll = true;
            this.CubesPanel.ButtonFont = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CubesPanel.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.CubesPanel.Controls.Add(this.CubesList);
            this.CubesPanel.Controls.Add(this.CubeActionsStrip);
            this.CubesPanel.Font = new System.Drawing.Font("Calibri", 9F);
            this.CubesPanel.GradientHighColor = System.Drawing.SystemColors.ButtonHighlight;
            this.CubesPanel.GradientLowColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.CubesPanel.HighlightGradientHighColor = System.Drawing.Color.White;
            this.CubesPanel.HighlightGradientLowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(78)))));
            this.CubesPanel.Image = ((System.Drawing.Image)(resources.GetObject("CubesPanel.Image")));
            this.CubesPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CubesPanel.ImageFooter = null;
            this.CubesPanel.ImageIndex = 0;
            this.CubesPanel.ImageIndexFooter = -1;
            this.CubesPanel.ImageKey = "";
            this.CubesPanel.ImageKeyFooter = "";
            this.CubesPanel.ImageList = this.MyImages;
            this.CubesPanel.ImageListFooter = null;
            this.CubesPanel.Key = "CubesPanel";
            this.CubesPanel.Location = new System.Drawing.Point(1, 27);
            this.CubesPanel.Name = "CubesPanel";
            this.CubesPanel.Size = new System.Drawing.Size(266, 232);
            this.CubesPanel.TabIndex = 1;
            this.CubesPanel.Text = "Cubes";
            this.CubesPanel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CubesPanel.ToolTipText = null;
            // 
            // CubesList
            // 
            this.CubesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.CubesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CubesList.Font = new System.Drawing.Font("Calibri", 9F);
            this.CubesList.Location = new System.Drawing.Point(0, 25);
            this.CubesList.Name = "CubesList";
            this.CubesList.Size = new System.Drawing.Size(266, 207);
            this.CubesList.SmallImageList = this.MyImages;
            this.CubesList.TabIndex = 2;
            this.CubesList.UseCompatibleStateImageBehavior = false;
            this.CubesList.View = System.Windows.Forms.View.SmallIcon;
            this.CubesList.SelectedIndexChanged += new System.EventHandler(this.CubesList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 200;
            // 
            // CubeActionsStrip
            // 
            this.CubeActionsStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewCubeButton,
            this.DeleteCubeButton,
            this.ImportCubeButton,
            this.ExportCubeButton,
            this.CubeSettings,
            this.DatasourcesButton,
            this.RolesButton,
            this.MeasuresButton,
            this.BeginConsolidationButton});
            this.CubeActionsStrip.Location = new System.Drawing.Point(0, 0);
            this.CubeActionsStrip.Name = "CubeActionsStrip";
            this.CubeActionsStrip.Size = new System.Drawing.Size(266, 25);
            this.CubeActionsStrip.TabIndex = 1;
            this.CubeActionsStrip.Text = "toolStrip1";
            // 
            // NewCubeButton
            // 
            this.NewCubeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewCubeButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddCube_16;
            this.NewCubeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewCubeButton.Name = "NewCubeButton";
            this.NewCubeButton.Size = new System.Drawing.Size(23, 22);
            this.NewCubeButton.Text = "toolStripButton1";
            this.NewCubeButton.ToolTipText = "Click here to add a new cube";
            this.NewCubeButton.EnabledChanged += new System.EventHandler(this.NewCubeButton_EnabledChanged);
            this.NewCubeButton.Click += new System.EventHandler(this.NewCubeButton_Click);
            // 
            // DeleteCubeButton
            // 
            this.DeleteCubeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteCubeButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveCube_16;
            this.DeleteCubeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteCubeButton.Name = "DeleteCubeButton";
            this.DeleteCubeButton.Size = new System.Drawing.Size(23, 22);
            this.DeleteCubeButton.Text = "toolStripButton2";
            this.DeleteCubeButton.ToolTipText = "Click here to delete the selected cube";
            this.DeleteCubeButton.EnabledChanged += new System.EventHandler(this.DeleteCubeButton_EnabledChanged);
            this.DeleteCubeButton.Click += new System.EventHandler(this.DeleteCubeButton_Click);
            // 
            // ImportCubeButton
            // 
            this.ImportCubeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ImportCubeButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Import_16;
            this.ImportCubeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ImportCubeButton.Name = "ImportCubeButton";
            this.ImportCubeButton.Size = new System.Drawing.Size(23, 22);
            this.ImportCubeButton.Text = "toolStripButton1";
            this.ImportCubeButton.ToolTipText = "Click here to import a cube which has previously been exported";
            this.ImportCubeButton.EnabledChanged += new System.EventHandler(this.ImportCubeButton_EnabledChanged);
            this.ImportCubeButton.Click += new System.EventHandler(this.ImportCubeButton_Click);
            // 
            // ExportCubeButton
            // 
            this.ExportCubeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExportCubeButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Export_16;
            this.ExportCubeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExportCubeButton.Name = "ExportCubeButton";
            this.ExportCubeButton.Size = new System.Drawing.Size(23, 22);
            this.ExportCubeButton.Text = "toolStripButton1";
            this.ExportCubeButton.ToolTipText = "Click here to export the selected cube";
            this.ExportCubeButton.EnabledChanged += new System.EventHandler(this.ExportCubeButton_EnabledChanged);
            this.ExportCubeButton.Click += new System.EventHandler(this.ExportCubeButton_Click);
            // 
            // CubeSettings
            // 
            this.CubeSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CubeSettings.Image = global::Obdetec.Cubed.Designer.Properties.Resources.CubeSettings_16;
            this.CubeSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CubeSettings.Name = "CubeSettings";
            this.CubeSettings.Size = new System.Drawing.Size(23, 22);
            this.CubeSettings.Text = "toolStripButton1";
            this.CubeSettings.ToolTipText = "Click here to setup general settings for the cube";
            this.CubeSettings.EnabledChanged += new System.EventHandler(this.CubeSettings_EnabledChanged);
            this.CubeSettings.Click += new System.EventHandler(this.CubeSettings_Click);
            // 
            // DatasourcesButton
            // 
            this.DatasourcesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DatasourcesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Datasources_16;
            this.DatasourcesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DatasourcesButton.Name = "DatasourcesButton";
            this.DatasourcesButton.Size = new System.Drawing.Size(23, 22);
            this.DatasourcesButton.Text = "toolStripButton1";
            this.DatasourcesButton.ToolTipText = "Click here to manage the data sources for your cubes data";
            this.DatasourcesButton.EnabledChanged += new System.EventHandler(this.DatasourcesButton_EnabledChanged);
            this.DatasourcesButton.Click += new System.EventHandler(this.DatasourcesButton_Click);
            // 
            // RolesButton
            // 
            this.RolesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RolesButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Roles_16;
            this.RolesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RolesButton.Name = "RolesButton";
            this.RolesButton.Size = new System.Drawing.Size(23, 22);
            this.RolesButton.Text = "toolStripButton3";
            this.RolesButton.ToolTipText = "Click here to assign access roles for your cube";
            this.RolesButton.EnabledChanged += new System.EventHandler(this.RolesButton_EnabledChanged);
            this.RolesButton.Click += new System.EventHandler(this.RolesButton_Click);
            // 
            // MeasuresButton
            // 
            this.MeasuresButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MeasuresButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Measures_16;
            this.MeasuresButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MeasuresButton.Name = "MeasuresButton";
            this.MeasuresButton.Size = new System.Drawing.Size(23, 22);
            this.MeasuresButton.Text = "toolStripButton2";
            this.MeasuresButton.ToolTipText = "Click here to manage the measures for your cube";
            this.MeasuresButton.EnabledChanged += new System.EventHandler(this.MeasuresButton_EnabledChanged);
            this.MeasuresButton.Click += new System.EventHandler(this.MeasuresButton_Click);
            // 
            // BeginConsolidationButton
            // 
            this.BeginConsolidationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BeginConsolidationButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Consolidate_16;
            this.BeginConsolidationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BeginConsolidationButton.Name = "BeginConsolidationButton";
            this.BeginConsolidationButton.Size = new System.Drawing.Size(23, 22);
            this.BeginConsolidationButton.Text = "toolStripButton2";
            this.BeginConsolidationButton.ToolTipText = "Click here to begin a consolidation of this cube in real time";
            this.BeginConsolidationButton.EnabledChanged += new System.EventHandler(this.BeginConsolidationButton_EnabledChanged);
            this.BeginConsolidationButton.Click += new System.EventHandler(this.BeginConsolidationButton_Click);
            // 
            // GeneralPanel
            // 
            this.GeneralPanel.Controls.Add(this.ActionPanel);
            this.GeneralPanel.Controls.Add(this.ActionStatus);
            this.GeneralPanel.Controls.Add(this.ActionToolStrip);
            this.GeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralPanel.Location = new System.Drawing.Point(0, 89);
            this.GeneralPanel.Name = "GeneralPanel";
            this.GeneralPanel.Size = new System.Drawing.Size(799, 368);
            this.GeneralPanel.TabIndex = 4;
            // 
            // ActionPanel
            // 
            this.ActionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ActionPanel.GradientHighColor = System.Drawing.SystemColors.Menu;
            this.ActionPanel.Location = new System.Drawing.Point(0, 25);
            this.ActionPanel.Name = "ActionPanel";
            this.ActionPanel.Size = new System.Drawing.Size(799, 319);
            this.ActionPanel.TabIndex = 4;
            // 
            // ActionStatus
            // 
            this.ActionStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ActionStatusLabel,
            this.ActionStatusProgress});
            this.ActionStatus.Location = new System.Drawing.Point(0, 344);
            this.ActionStatus.Name = "ActionStatus";
            this.ActionStatus.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.ActionStatus.Size = new System.Drawing.Size(799, 24);
            this.ActionStatus.TabIndex = 1;
            this.ActionStatus.Text = "statusStrip1";
            // 
            // ActionStatusLabel
            // 
            this.ActionStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ActionStatusLabel.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActionStatusLabel.Name = "ActionStatusLabel";
            this.ActionStatusLabel.Size = new System.Drawing.Size(109, 19);
            this.ActionStatusLabel.Text = "Welcome to Cubed";
            this.ActionStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ActionStatusProgress
            // 
            this.ActionStatusProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ActionStatusProgress.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActionStatusProgress.MarqueeAnimationSpeed = 250;
            this.ActionStatusProgress.Name = "ActionStatusProgress";
            this.ActionStatusProgress.Size = new System.Drawing.Size(117, 18);
            // 
            // ActionToolStrip
            // 
            this.ActionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveButton,
            this.OpenButton,
            this.CancelButton,
            this.AddButton,
            this.RemoveButton,
            this.RefreshButton});
            this.ActionToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ActionToolStrip.Name = "ActionToolStrip";
            this.ActionToolStrip.Size = new System.Drawing.Size(799, 25);
            this.ActionToolStrip.TabIndex = 0;
            this.ActionToolStrip.Text = "toolStrip1";
            // 
            // SaveButton
            // 
            this.SaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveButton.Image")));
            this.SaveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(23, 22);
            this.SaveButton.Text = "toolStripButton1";
            this.SaveButton.VisibleChanged += new System.EventHandler(this.SaveButton_VisibleChanged);
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // OpenButton
            // 
            this.OpenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Folder_16;
            this.OpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(23, 22);
            this.OpenButton.Text = "toolStripButton1";
            this.OpenButton.VisibleChanged += new System.EventHandler(this.OpenButton_VisibleChanged);
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CancelButton.Image = ((System.Drawing.Image)(resources.GetObject("CancelButton.Image")));
            this.CancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(23, 22);
            this.CancelButton.Text = "toolStripButton1";
            this.CancelButton.VisibleChanged += new System.EventHandler(this.CancelButton_VisibleChanged);
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Add_16;
            this.AddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(23, 22);
            this.AddButton.Text = "toolStripButton1";
            this.AddButton.VisibleChanged += new System.EventHandler(this.AddButton_VisibleChanged);
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RemoveButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Remove_16;
            this.RemoveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(23, 22);
            this.RemoveButton.Text = "toolStripButton1";
            this.RemoveButton.VisibleChanged += new System.EventHandler(this.RemoveButton_VisibleChanged);
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // RefreshButton
            // 
            this.RefreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.RefreshButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Refresh_16;
            this.RefreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(23, 22);
            this.RefreshButton.Text = "toolStripButton1";
            this.RefreshButton.VisibleChanged += new System.EventHandler(this.RefreshButton_VisibleChanged);
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.ActiveCaptionText);
            this.HeaderPanel.Controls.Add(this.VersionDetails);
            this.HeaderPanel.Controls.Add(this.VersionHeader);
            this.HeaderPanel.Controls.Add(this.CubedHeader);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(799, 89);
            this.HeaderPanel.TabIndex = 2;
            // 
            // VersionDetails
            // 
            this.VersionDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.VersionDetails.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionDetails.Location = new System.Drawing.Point(0, 67);
            this.VersionDetails.Name = "VersionDetails";
            this.VersionDetails.Size = new System.Drawing.Size(799, 24);
            this.VersionDetails.TabIndex = 8;
            this.VersionDetails.Text = "[ReleaseDetails]";
            // 
            // VersionHeader
            // 
            this.VersionHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.VersionHeader.Font = new System.Drawing.Font("Calibri", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionHeader.Location = new System.Drawing.Point(0, 43);
            this.VersionHeader.Name = "VersionHeader";
            this.VersionHeader.Size = new System.Drawing.Size(799, 24);
            this.VersionHeader.TabIndex = 6;
            this.VersionHeader.Text = "[ReleaseHeader]";
            // 
            // CubedHeader
            // 
            this.CubedHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.CubedHeader.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CubedHeader.Location = new System.Drawing.Point(0, 0);
            this.CubedHeader.Name = "CubedHeader";
            this.CubedHeader.Size = new System.Drawing.Size(799, 43);
            this.CubedHeader.TabIndex = 4;
            this.CubedHeader.Text = "Cubed Designer";
            // 
            // ImportCubeLocation
            // 
            this.ImportCubeLocation.DefaultExt = "*.cz";
            this.ImportCubeLocation.FileName = "ExportedCube.cz";
            this.ImportCubeLocation.Filter = "Compressed Cubed Export | *.cz";
            this.ImportCubeLocation.InitialDirectory = "Desktop";
            this.ImportCubeLocation.Title = "Please select the location of your exported Cube file";
            // 
            // ExportCubeLocation
            // 
            this.ExportCubeLocation.DefaultExt = "cz";
            this.ExportCubeLocation.FileName = "ExportedCube.cz";
            this.ExportCubeLocation.Filter = "Compressed Cubed Export | *.cz";
            this.ExportCubeLocation.Title = "Please select a location to save your exported cube to";
            // 
            // CubedDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 602);
            this.Controls.Add(this.MainSkinnedPanel);
            this.Controls.Add(this.CubedRibbon);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Calibri", 10F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "CubedDesigner";
            this.Text = "Cubed Designer";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.CubedDesigner_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CubedDesigner_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.CubedRibbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CubedRibbonMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnalysisTabPage)).EndInit();
            this.AnalysisTabPage.ResumeLayout(false);
            this.AnalysisTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryGroup)).EndInit();
            this.QueryGroup.ResumeLayout(false);
            this.QueryGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerTabPage)).EndInit();
            this.ServerTabPage.ResumeLayout(false);
            this.ServerTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServersGroup)).EndInit();
            this.ServersGroup.ResumeLayout(false);
            this.ServersGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerAddInsGroup)).EndInit();
            this.ServerAddInsGroup.ResumeLayout(false);
            this.ServerAddInsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CubesTabPage)).EndInit();
            this.CubesTabPage.ResumeLayout(false);
            this.CubesTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CubesGroup)).EndInit();
            this.CubesGroup.ResumeLayout(false);
            this.CubesGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeasuresDatasourcesGroup)).EndInit();
            this.MeasuresDatasourcesGroup.ResumeLayout(false);
            this.MeasuresDatasourcesGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CubeActionsGroup)).EndInit();
            this.CubeActionsGroup.ResumeLayout(false);
            this.CubeActionsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DimensionsTabPage)).EndInit();
            this.DimensionsTabPage.ResumeLayout(false);
            this.DimensionsTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DimensionsGroup)).EndInit();
            this.DimensionsGroup.ResumeLayout(false);
            this.DimensionsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DimensionElementsGroup)).EndInit();
            this.DimensionElementsGroup.ResumeLayout(false);
            this.DimensionElementsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MembersTabPage)).EndInit();
            this.MembersTabPage.ResumeLayout(false);
            this.MembersTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MembersGroup)).EndInit();
            this.MembersGroup.ResumeLayout(false);
            this.MembersGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MemberElementsButton)).EndInit();
            this.MemberElementsButton.ResumeLayout(false);
            this.MemberElementsButton.PerformLayout();
            this.MainSkinnedPanel.ResumeLayout(false);
            this.MainSplit.Panel1.ResumeLayout(false);
            this.MainSplit.Panel2.ResumeLayout(false);
            this.MainSplit.ResumeLayout(false);
            this.NavigationPanel.ResumeLayout(false);
            this.ServersPanel.ResumeLayout(false);
            this.ServersPanel.PerformLayout();
            this.ServerActionsStrip.ResumeLayout(false);
            this.ServerActionsStrip.PerformLayout();
            this.AnalysisPanel.ResumeLayout(false);
            this.AnalysisPanel.PerformLayout();
            this.AnalysisActionStrip.ResumeLayout(false);
            this.AnalysisActionStrip.PerformLayout();
            this.MembersPanel.ResumeLayout(false);
            this.MembersPanel.PerformLayout();
            this.MembersActionsStrip.ResumeLayout(false);
            this.MembersActionsStrip.PerformLayout();
            this.DimensionsPanel.ResumeLayout(false);
            this.DimensionsPanel.PerformLayout();
            this.DimensionActionsStrip.ResumeLayout(false);
            this.DimensionActionsStrip.PerformLayout();
            this.CubesPanel.ResumeLayout(false);
            this.CubesPanel.PerformLayout();
            this.CubeActionsStrip.ResumeLayout(false);
            this.CubeActionsStrip.PerformLayout();
            this.GeneralPanel.ResumeLayout(false);
            this.GeneralPanel.PerformLayout();
            this.ActionStatus.ResumeLayout(false);
            this.ActionStatus.PerformLayout();
            this.ActionToolStrip.ResumeLayout(false);
            this.ActionToolStrip.PerformLayout();
            this.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
