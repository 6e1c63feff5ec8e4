namespace Obdetec.Cubed.Designer
{
    partial class ManageRoles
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageRoles));
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.MainPanel = new System.Windows.Forms.Panel();
            this.RolesPanel = new System.Windows.Forms.Panel();
            this.RoleEditingPanel = new System.Windows.Forms.Panel();
            this.ReadWriteSplit = new System.Windows.Forms.SplitContainer();
            this.ReadSplitContainer = new System.Windows.Forms.SplitContainer();
            this.ReadRolesGrid = new System.Windows.Forms.DataGridView();
            this.ReadRoleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadRoleID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadRoleEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ReadRoleUsersGrid = new System.Windows.Forms.DataGridView();
            this.ReadSplitHeader = new Ascend.Windows.Forms.GradientPanel();
            this.ReadRemoveUserButton = new System.Windows.Forms.Button();
            this.ReadAddUserButton = new System.Windows.Forms.Button();
            this.ReadRemoveRoleButton = new System.Windows.Forms.Button();
            this.ReadAddRoleButton = new System.Windows.Forms.Button();
            this.ReadHeaderLabel = new System.Windows.Forms.Label();
            this.ReadHeaderImage = new System.Windows.Forms.PictureBox();
            this.WriteSplitContainer = new System.Windows.Forms.SplitContainer();
            this.WriteRolesGrid = new System.Windows.Forms.DataGridView();
            this.WriteRoleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteRoleID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteRoleEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.WriteRoleUsersGrid = new System.Windows.Forms.DataGridView();
            this.WriteSplitHeader = new Ascend.Windows.Forms.GradientPanel();
            this.WriteRemoveUserButton = new System.Windows.Forms.Button();
            this.WriteAddUserButton = new System.Windows.Forms.Button();
            this.WriteRemoveRoleButton = new System.Windows.Forms.Button();
            this.WriteAddRoleButton = new System.Windows.Forms.Button();
            this.WriteHeaderLabel = new System.Windows.Forms.Label();
            this.WriteHeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderImage = new System.Windows.Forms.PictureBox();
            this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
            this.ReadRoleUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadUserRoleID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteRoleUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WriteUserRoleID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MainPanel.SuspendLayout();
            this.RolesPanel.SuspendLayout();
            this.RoleEditingPanel.SuspendLayout();
            this.ReadWriteSplit.Panel1.SuspendLayout();
            this.ReadWriteSplit.Panel2.SuspendLayout();
            this.ReadWriteSplit.SuspendLayout();
            this.ReadSplitContainer.Panel1.SuspendLayout();
            this.ReadSplitContainer.Panel2.SuspendLayout();
            this.ReadSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReadRolesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReadRoleUsersGrid)).BeginInit();
            this.ReadSplitHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReadHeaderImage)).BeginInit();
            this.WriteSplitContainer.Panel1.SuspendLayout();
            this.WriteSplitContainer.Panel2.SuspendLayout();
            this.WriteSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WriteRolesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteRoleUsersGrid)).BeginInit();
            this.WriteSplitHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WriteHeaderImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
            this.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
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
            this.Images.Images.SetKeyName(0, "GrantRead-22.png");
            this.Images.Images.SetKeyName(1, "GrantWrite-22.png");
            this.Images.Images.SetKeyName(2, "DenyRead-22.png");
            this.Images.Images.SetKeyName(3, "DenyWrite-22.png");
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.RolesPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 31);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(717, 457);
            this.MainPanel.TabIndex = 1;
            // 
            // RolesPanel
            // 
            this.RolesPanel.Controls.Add(this.RoleEditingPanel);
            this.RolesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RolesPanel.Font = new System.Drawing.Font("Calibri", 10F);
            this.RolesPanel.Location = new System.Drawing.Point(0, 0);
            this.RolesPanel.Name = "RolesPanel";
            this.RolesPanel.Size = new System.Drawing.Size(717, 457);
            this.RolesPanel.TabIndex = 1;
            // 
            // RoleEditingPanel
            // 
            this.RoleEditingPanel.Controls.Add(this.ReadWriteSplit);
            this.RoleEditingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RoleEditingPanel.Location = new System.Drawing.Point(0, 0);
            this.RoleEditingPanel.Name = "RoleEditingPanel";
            this.RoleEditingPanel.Size = new System.Drawing.Size(717, 457);
            this.RoleEditingPanel.TabIndex = 5;
            // 
            // ReadWriteSplit
            // 
            this.ReadWriteSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReadWriteSplit.Location = new System.Drawing.Point(0, 0);
            this.ReadWriteSplit.Name = "ReadWriteSplit";
            this.ReadWriteSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ReadWriteSplit.Panel1
            // 
            this.ReadWriteSplit.Panel1.Controls.Add(this.ReadSplitContainer);
            this.ReadWriteSplit.Panel1.Controls.Add(this.ReadSplitHeader);
            // 
            // ReadWriteSplit.Panel2
            // 
            this.ReadWriteSplit.Panel2.Controls.Add(this.WriteSplitContainer);
            this.ReadWriteSplit.Panel2.Controls.Add(this.WriteSplitHeader);
            this.ReadWriteSplit.Size = new System.Drawing.Size(717, 457);
            this.ReadWriteSplit.SplitterDistance = 208;
            this.ReadWriteSplit.TabIndex = 0;
            // 
            // ReadSplitContainer
            // 
            this.ReadSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReadSplitContainer.Location = new System.Drawing.Point(0, 29);
            this.ReadSplitContainer.Name = "ReadSplitContainer";
            // 
            // ReadSplitContainer.Panel1
            // 
            this.ReadSplitContainer.Panel1.Controls.Add(this.ReadRolesGrid);
            // 
            // ReadSplitContainer.Panel2
            // 
            this.ReadSplitContainer.Panel2.Controls.Add(this.ReadRoleUsersGrid);
            this.ReadSplitContainer.Size = new System.Drawing.Size(717, 179);
            this.ReadSplitContainer.SplitterDistance = 358;
            this.ReadSplitContainer.TabIndex = 2;
            // 
            // ReadRolesGrid
            // 
            this.ReadRolesGrid.AllowUserToAddRows = false;
            this.ReadRolesGrid.AllowUserToDeleteRows = false;
            this.ReadRolesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReadRolesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ReadRoleName,
            this.ReadRoleID,
            this.ReadRoleEnabled});
            this.ReadRolesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReadRolesGrid.Location = new System.Drawing.Point(0, 0);
            this.ReadRolesGrid.Name = "ReadRolesGrid";
            this.ReadRolesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ReadRolesGrid.Size = new System.Drawing.Size(358, 179);
            this.ReadRolesGrid.TabIndex = 4;
            this.ReadRolesGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ReadRolesGrid_CellEndEdit);
            this.ReadRolesGrid.SelectionChanged += new System.EventHandler(this.ReadRolesGrid_SelectionChanged);
            // 
            // ReadRoleName
            // 
            this.ReadRoleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ReadRoleName.DataPropertyName = "ReadRoleName";
            this.ReadRoleName.FillWeight = 70F;
            this.ReadRoleName.HeaderText = "Role Name";
            this.ReadRoleName.Name = "ReadRoleName";
            // 
            // ReadRoleID
            // 
            this.ReadRoleID.DataPropertyName = "ReadRoleID";
            this.ReadRoleID.HeaderText = "Role ID";
            this.ReadRoleID.Name = "ReadRoleID";
            this.ReadRoleID.ReadOnly = true;
            this.ReadRoleID.Visible = false;
            // 
            // ReadRoleEnabled
            // 
            this.ReadRoleEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ReadRoleEnabled.DataPropertyName = "ReadRoleEnabled";
            this.ReadRoleEnabled.FalseValue = "false";
            this.ReadRoleEnabled.FillWeight = 30F;
            this.ReadRoleEnabled.HeaderText = "Enabled";
            this.ReadRoleEnabled.Name = "ReadRoleEnabled";
            this.ReadRoleEnabled.TrueValue = "true";
            // 
            // ReadRoleUsersGrid
            // 
            this.ReadRoleUsersGrid.AllowUserToAddRows = false;
            this.ReadRoleUsersGrid.AllowUserToDeleteRows = false;
            this.ReadRoleUsersGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ReadRoleUsersGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ReadRoleUserName,
            this.ReadUserRoleID});
            this.ReadRoleUsersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReadRoleUsersGrid.Location = new System.Drawing.Point(0, 0);
            this.ReadRoleUsersGrid.Name = "ReadRoleUsersGrid";
            this.ReadRoleUsersGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ReadRoleUsersGrid.Size = new System.Drawing.Size(355, 179);
            this.ReadRoleUsersGrid.TabIndex = 5;
            this.ReadRoleUsersGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ReadRoleUsersGrid_CellBeginEdit);
            this.ReadRoleUsersGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ReadRoleUsersGrid_CellEndEdit);
            this.ReadRoleUsersGrid.SelectionChanged += new System.EventHandler(this.ReadRoleUsersGrid_SelectionChanged);
            // 
            // ReadSplitHeader
            // 
            this.ReadSplitHeader.Controls.Add(this.ReadRemoveUserButton);
            this.ReadSplitHeader.Controls.Add(this.ReadAddUserButton);
            this.ReadSplitHeader.Controls.Add(this.ReadRemoveRoleButton);
            this.ReadSplitHeader.Controls.Add(this.ReadAddRoleButton);
            this.ReadSplitHeader.Controls.Add(this.ReadHeaderLabel);
            this.ReadSplitHeader.Controls.Add(this.ReadHeaderImage);
            this.ReadSplitHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.ReadSplitHeader.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.ReadSplitHeader.GradientHighColor = System.Drawing.Color.LimeGreen;
            this.ReadSplitHeader.GradientLowColor = System.Drawing.Color.LightGreen;
            this.ReadSplitHeader.Location = new System.Drawing.Point(0, 0);
            this.ReadSplitHeader.Name = "ReadSplitHeader";
            this.ReadSplitHeader.Size = new System.Drawing.Size(717, 29);
            this.ReadSplitHeader.TabIndex = 1;
            // 
            // ReadRemoveUserButton
            // 
            this.ReadRemoveUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReadRemoveUserButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveUser_16;
            this.ReadRemoveUserButton.Location = new System.Drawing.Point(687, 1);
            this.ReadRemoveUserButton.Name = "ReadRemoveUserButton";
            this.ReadRemoveUserButton.Size = new System.Drawing.Size(25, 25);
            this.ReadRemoveUserButton.TabIndex = 5;
            this.ToolTips.SetToolTip(this.ReadRemoveUserButton, "Click here to remove the selected user from the current read role group");
            this.ReadRemoveUserButton.UseVisualStyleBackColor = true;
            this.ReadRemoveUserButton.Click += new System.EventHandler(this.ReadRemoveUserButton_Click);
            // 
            // ReadAddUserButton
            // 
            this.ReadAddUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReadAddUserButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddUser_16;
            this.ReadAddUserButton.Location = new System.Drawing.Point(661, 1);
            this.ReadAddUserButton.Name = "ReadAddUserButton";
            this.ReadAddUserButton.Size = new System.Drawing.Size(25, 25);
            this.ReadAddUserButton.TabIndex = 4;
            this.ToolTips.SetToolTip(this.ReadAddUserButton, "Click here to add a new member to the current read role group");
            this.ReadAddUserButton.UseVisualStyleBackColor = true;
            this.ReadAddUserButton.Click += new System.EventHandler(this.ReadAddUserButton_Click);
            // 
            // ReadRemoveRoleButton
            // 
            this.ReadRemoveRoleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReadRemoveRoleButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveRole_16;
            this.ReadRemoveRoleButton.Location = new System.Drawing.Point(635, 1);
            this.ReadRemoveRoleButton.Name = "ReadRemoveRoleButton";
            this.ReadRemoveRoleButton.Size = new System.Drawing.Size(25, 25);
            this.ReadRemoveRoleButton.TabIndex = 3;
            this.ToolTips.SetToolTip(this.ReadRemoveRoleButton, "Click here to remove the current read role");
            this.ReadRemoveRoleButton.UseVisualStyleBackColor = true;
            this.ReadRemoveRoleButton.Click += new System.EventHandler(this.ReadRemoveRoleButton_Click);
            // 
            // ReadAddRoleButton
            // 
            this.ReadAddRoleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ReadAddRoleButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddRole_16;
            this.ReadAddRoleButton.Location = new System.Drawing.Point(609, 1);
            this.ReadAddRoleButton.Name = "ReadAddRoleButton";
            this.ReadAddRoleButton.Size = new System.Drawing.Size(25, 25);
            this.ReadAddRoleButton.TabIndex = 2;
            this.ToolTips.SetToolTip(this.ReadAddRoleButton, "Click here to add a new read role");
            this.ReadAddRoleButton.UseVisualStyleBackColor = true;
            this.ReadAddRoleButton.Click += new System.EventHandler(this.ReadAddRoleButton_Click);
            // 
            // ReadHeaderLabel
            // 
            this.ReadHeaderLabel.AutoSize = true;
            this.ReadHeaderLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.ReadHeaderLabel.Location = new System.Drawing.Point(32, 5);
            this.ReadHeaderLabel.Name = "ReadHeaderLabel";
            this.ReadHeaderLabel.Size = new System.Drawing.Size(205, 19);
            this.ReadHeaderLabel.TabIndex = 1;
            this.ReadHeaderLabel.Text = "Roles to grant read access to";
            // 
            // ReadHeaderImage
            // 
            this.ReadHeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.GrantRead_22;
            this.ReadHeaderImage.Location = new System.Drawing.Point(3, 3);
            this.ReadHeaderImage.Name = "ReadHeaderImage";
            this.ReadHeaderImage.Size = new System.Drawing.Size(23, 23);
            this.ReadHeaderImage.TabIndex = 0;
            this.ReadHeaderImage.TabStop = false;
            // 
            // WriteSplitContainer
            // 
            this.WriteSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WriteSplitContainer.Location = new System.Drawing.Point(0, 29);
            this.WriteSplitContainer.Name = "WriteSplitContainer";
            // 
            // WriteSplitContainer.Panel1
            // 
            this.WriteSplitContainer.Panel1.Controls.Add(this.WriteRolesGrid);
            // 
            // WriteSplitContainer.Panel2
            // 
            this.WriteSplitContainer.Panel2.Controls.Add(this.WriteRoleUsersGrid);
            this.WriteSplitContainer.Size = new System.Drawing.Size(717, 216);
            this.WriteSplitContainer.SplitterDistance = 358;
            this.WriteSplitContainer.TabIndex = 4;
            // 
            // WriteRolesGrid
            // 
            this.WriteRolesGrid.AllowUserToAddRows = false;
            this.WriteRolesGrid.AllowUserToDeleteRows = false;
            this.WriteRolesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.WriteRolesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.WriteRoleName,
            this.WriteRoleID,
            this.WriteRoleEnabled});
            this.WriteRolesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WriteRolesGrid.Location = new System.Drawing.Point(0, 0);
            this.WriteRolesGrid.Name = "WriteRolesGrid";
            this.WriteRolesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.WriteRolesGrid.Size = new System.Drawing.Size(358, 216);
            this.WriteRolesGrid.TabIndex = 4;
            this.WriteRolesGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.WriteRolesGrid_CellEndEdit);
            this.WriteRolesGrid.SelectionChanged += new System.EventHandler(this.WriteRolesGrid_SelectionChanged);
            // 
            // WriteRoleName
            // 
            this.WriteRoleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.WriteRoleName.DataPropertyName = "WriteRoleName";
            this.WriteRoleName.FillWeight = 70F;
            this.WriteRoleName.HeaderText = "Role Name";
            this.WriteRoleName.Name = "WriteRoleName";
            // 
            // WriteRoleID
            // 
            this.WriteRoleID.DataPropertyName = "WriteRoleID";
            this.WriteRoleID.HeaderText = "Write Role ID";
            this.WriteRoleID.Name = "WriteRoleID";
            this.WriteRoleID.ReadOnly = true;
            this.WriteRoleID.Visible = false;
            // 
            // WriteRoleEnabled
            // 
            this.WriteRoleEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.WriteRoleEnabled.DataPropertyName = "WriteRoleEnabled";
            this.WriteRoleEnabled.FalseValue = "false";
            this.WriteRoleEnabled.FillWeight = 30F;
            this.WriteRoleEnabled.HeaderText = "Enabled";
            this.WriteRoleEnabled.Name = "WriteRoleEnabled";
            this.WriteRoleEnabled.ReadOnly = false;
            this.WriteRoleEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.WriteRoleEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.WriteRoleEnabled.TrueValue = "true";
            // 
            // WriteRoleUsersGrid
            // 
            this.WriteRoleUsersGrid.AllowUserToAddRows = false;
            this.WriteRoleUsersGrid.AllowUserToDeleteRows = false;
            this.WriteRoleUsersGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.WriteRoleUsersGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.WriteRoleUserName,
            this.WriteUserRoleID});
            this.WriteRoleUsersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WriteRoleUsersGrid.Location = new System.Drawing.Point(0, 0);
            this.WriteRoleUsersGrid.Name = "WriteRoleUsersGrid";
            this.WriteRoleUsersGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.WriteRoleUsersGrid.Size = new System.Drawing.Size(355, 216);
            this.WriteRoleUsersGrid.TabIndex = 5;
            this.WriteRoleUsersGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.WriteRoleUsersGrid_CellBeginEdit);
            this.WriteRoleUsersGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.WriteRoleUsersGrid_CellEndEdit);
            this.WriteRoleUsersGrid.SelectionChanged += new System.EventHandler(this.WriteRoleUsersGrid_SelectionChanged);
            // 
            // WriteSplitHeader
            // 
            this.WriteSplitHeader.Controls.Add(this.WriteRemoveUserButton);
            this.WriteSplitHeader.Controls.Add(this.WriteAddUserButton);
            this.WriteSplitHeader.Controls.Add(this.WriteRemoveRoleButton);
            this.WriteSplitHeader.Controls.Add(this.WriteAddRoleButton);
            this.WriteSplitHeader.Controls.Add(this.WriteHeaderLabel);
            this.WriteSplitHeader.Controls.Add(this.WriteHeaderImage);
            this.WriteSplitHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.WriteSplitHeader.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.WriteSplitHeader.GradientHighColor = System.Drawing.Color.IndianRed;
            this.WriteSplitHeader.GradientLowColor = System.Drawing.Color.Firebrick;
            this.WriteSplitHeader.Location = new System.Drawing.Point(0, 0);
            this.WriteSplitHeader.Name = "WriteSplitHeader";
            this.WriteSplitHeader.Size = new System.Drawing.Size(717, 29);
            this.WriteSplitHeader.TabIndex = 2;
            // 
            // WriteRemoveUserButton
            // 
            this.WriteRemoveUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WriteRemoveUserButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveUser_16;
            this.WriteRemoveUserButton.Location = new System.Drawing.Point(687, 1);
            this.WriteRemoveUserButton.Name = "WriteRemoveUserButton";
            this.WriteRemoveUserButton.Size = new System.Drawing.Size(25, 25);
            this.WriteRemoveUserButton.TabIndex = 5;
            this.ToolTips.SetToolTip(this.WriteRemoveUserButton, "Click here to remove the selected user from the current write role group");
            this.WriteRemoveUserButton.UseVisualStyleBackColor = true;
            this.WriteRemoveUserButton.Click += new System.EventHandler(this.WriteRemoveUserButton_Click);
            // 
            // WriteAddUserButton
            // 
            this.WriteAddUserButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WriteAddUserButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddUser_16;
            this.WriteAddUserButton.Location = new System.Drawing.Point(661, 1);
            this.WriteAddUserButton.Name = "WriteAddUserButton";
            this.WriteAddUserButton.Size = new System.Drawing.Size(25, 25);
            this.WriteAddUserButton.TabIndex = 4;
            this.ToolTips.SetToolTip(this.WriteAddUserButton, "Click here to add a new member to the current write role group");
            this.WriteAddUserButton.UseVisualStyleBackColor = true;
            this.WriteAddUserButton.Click += new System.EventHandler(this.WriteAddUserButton_Click);
            // 
            // WriteRemoveRoleButton
            // 
            this.WriteRemoveRoleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WriteRemoveRoleButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.RemoveRole_16;
            this.WriteRemoveRoleButton.Location = new System.Drawing.Point(635, 1);
            this.WriteRemoveRoleButton.Name = "WriteRemoveRoleButton";
            this.WriteRemoveRoleButton.Size = new System.Drawing.Size(25, 25);
            this.WriteRemoveRoleButton.TabIndex = 3;
            this.ToolTips.SetToolTip(this.WriteRemoveRoleButton, "Click here to remove the current write role");
            this.WriteRemoveRoleButton.UseVisualStyleBackColor = true;
            this.WriteRemoveRoleButton.Click += new System.EventHandler(this.WriteRemoveRoleButton_Click);
            // 
            // WriteAddRoleButton
            // 
            this.WriteAddRoleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WriteAddRoleButton.Image = global::Obdetec.Cubed.Designer.Properties.Resources.AddRole_16;
            this.WriteAddRoleButton.Location = new System.Drawing.Point(609, 1);
            this.WriteAddRoleButton.Name = "WriteAddRoleButton";
            this.WriteAddRoleButton.Size = new System.Drawing.Size(25, 25);
            this.WriteAddRoleButton.TabIndex = 2;
            this.ToolTips.SetToolTip(this.WriteAddRoleButton, "Click here to add a new write role");
            this.WriteAddRoleButton.UseVisualStyleBackColor = true;
            this.WriteAddRoleButton.Click += new System.EventHandler(this.WriteAddRoleButton_Click);
            // 
            // WriteHeaderLabel
            // 
            this.WriteHeaderLabel.AutoSize = true;
            this.WriteHeaderLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.WriteHeaderLabel.Location = new System.Drawing.Point(32, 5);
            this.WriteHeaderLabel.Name = "WriteHeaderLabel";
            this.WriteHeaderLabel.Size = new System.Drawing.Size(210, 19);
            this.WriteHeaderLabel.TabIndex = 1;
            this.WriteHeaderLabel.Text = "Roles to grant write access to";
            // 
            // WriteHeaderImage
            // 
            this.WriteHeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.GrantWrite_22;
            this.WriteHeaderImage.Location = new System.Drawing.Point(3, 3);
            this.WriteHeaderImage.Name = "WriteHeaderImage";
            this.WriteHeaderImage.Size = new System.Drawing.Size(23, 23);
            this.WriteHeaderImage.TabIndex = 0;
            this.WriteHeaderImage.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(3, 6);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(182, 19);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Managing Roles for cube:";
            // 
            // HeaderImage
            // 
            this.HeaderImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Roles_22;
            this.HeaderImage.Location = new System.Drawing.Point(691, 4);
            this.HeaderImage.Name = "HeaderImage";
            this.HeaderImage.Size = new System.Drawing.Size(23, 23);
            this.HeaderImage.TabIndex = 1;
            this.HeaderImage.TabStop = false;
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
            // ReadRoleUserName
            // 
            this.ReadRoleUserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ReadRoleUserName.DataPropertyName = "ReadRoleUserName";
            this.ReadRoleUserName.HeaderText = "User Name";
            this.ReadRoleUserName.Name = "ReadRoleUserName";
            // 
            // ReadUserRoleID
            // 
            this.ReadUserRoleID.DataPropertyName = "ReadUserRoleID";
            this.ReadUserRoleID.HeaderText = "ReadUserRoleID";
            this.ReadUserRoleID.Name = "ReadUserRoleID";
            this.ReadUserRoleID.ReadOnly = true;
            this.ReadUserRoleID.Visible = false;
            // 
            // WriteRoleUserName
            // 
            this.WriteRoleUserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.WriteRoleUserName.DataPropertyName = "WriteRoleUserName";
            this.WriteRoleUserName.HeaderText = "User Name";
            this.WriteRoleUserName.Name = "WriteRoleUserName";
            // 
            // WriteUserRoleID
            // 
            this.WriteUserRoleID.DataPropertyName = "WriteUserRoleID";
            this.WriteUserRoleID.HeaderText = "WriteUserRoleID";
            this.WriteUserRoleID.Name = "WriteUserRoleID";
            this.WriteUserRoleID.ReadOnly = true;
            this.WriteUserRoleID.Visible = false;
            // 
            // ManageRoles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ManageRoles";
            this.Size = new System.Drawing.Size(717, 488);
            this.MainPanel.ResumeLayout(false);
            this.RolesPanel.ResumeLayout(false);
            this.RoleEditingPanel.ResumeLayout(false);
            this.ReadWriteSplit.Panel1.ResumeLayout(false);
            this.ReadWriteSplit.Panel2.ResumeLayout(false);
            this.ReadWriteSplit.ResumeLayout(false);
            this.ReadSplitContainer.Panel1.ResumeLayout(false);
            this.ReadSplitContainer.Panel2.ResumeLayout(false);
            this.ReadSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ReadRolesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReadRoleUsersGrid)).EndInit();
            this.ReadSplitHeader.ResumeLayout(false);
            this.ReadSplitHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReadHeaderImage)).EndInit();
            this.WriteSplitContainer.Panel1.ResumeLayout(false);
            this.WriteSplitContainer.Panel2.ResumeLayout(false);
            this.WriteSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WriteRolesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WriteRoleUsersGrid)).EndInit();
            this.WriteSplitHeader.ResumeLayout(false);
            this.WriteSplitHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WriteHeaderImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.ImageList Images;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel RolesPanel;
        private System.Windows.Forms.Panel RoleEditingPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.PictureBox HeaderImage;
        private Ascend.Windows.Forms.GradientPanel HeaderPanel;
        private System.Windows.Forms.SplitContainer ReadWriteSplit;
        private Ascend.Windows.Forms.GradientPanel ReadSplitHeader;
        private System.Windows.Forms.SplitContainer ReadSplitContainer;
        public System.Windows.Forms.DataGridView ReadRolesGrid;
        private System.Windows.Forms.Label ReadHeaderLabel;
        private System.Windows.Forms.PictureBox ReadHeaderImage;
        private System.Windows.Forms.Button ReadAddRoleButton;
        private System.Windows.Forms.Button ReadRemoveRoleButton;
        private System.Windows.Forms.Button ReadRemoveUserButton;
        private System.Windows.Forms.Button ReadAddUserButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadRoleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadRoleID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ReadRoleEnabled;
        public System.Windows.Forms.DataGridView ReadRoleUsersGrid;
        private Ascend.Windows.Forms.GradientPanel WriteSplitHeader;
        private System.Windows.Forms.Button WriteRemoveUserButton;
        private System.Windows.Forms.Button WriteAddUserButton;
        private System.Windows.Forms.Button WriteRemoveRoleButton;
        private System.Windows.Forms.Button WriteAddRoleButton;
        private System.Windows.Forms.Label WriteHeaderLabel;
        private System.Windows.Forms.PictureBox WriteHeaderImage;
        private System.Windows.Forms.SplitContainer WriteSplitContainer;
        public System.Windows.Forms.DataGridView WriteRolesGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteRoleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteRoleID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn WriteRoleEnabled;
        public System.Windows.Forms.DataGridView WriteRoleUsersGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadRoleUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadUserRoleID;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteRoleUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn WriteUserRoleID;
    }
}
