/*
 * A Windows Forms user control that manages a collection of configured functions keyed by alias,
 * each tied to a provider from AddInManager.Functions. A drop-down lists the providers, and
 * picking one prepares a pending Function at that provider's current version. AddCurrentFunction
 * gives the pending function a unique alias and a new ID, then swaps the grid and drop-down for
 * the provider's configuration control. The save button either appends the pending function or
 * writes a new configuration into an existing one opened through the grid's Configure button; the
 * editingalias field decides which. After each add, removal or save, the grid is rebuilt from the
 * collection as a fresh DataTable sorted by alias.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Ascend.Windows.Forms;

using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
	/// <summary>
	/// Lists the function providers and the functions already added, and hosts each add-in's
	/// configuration control in the same area.
	/// </summary>
	public class FunctionSettings : UserControl
	{
		/// <summary>
		/// Owns the tooltip and image list, so that Dispose releases them with the control.
		/// </summary>
		private IContainer components;
		private GradientPanel HeaderPanel;
		private Label HeaderLabel;
		private PictureBox HeaderImage;
		private ToolTip ToolTips;
		private ImageList Images;
        private Panel MainPanel;
        private Panel NewFunctionTopPanel;
        private Label NewFunctionProviderLabel;
        private ComboBox NewFunctionProvider;
        private Panel FunctionAddInsPanel;
        private Label NewDescriptionLabel;
        private Panel AddInConfigurationPanel;
        private Panel CurrentFunctionListPanel;
        public DataGridView CurrentFunctionsGrid;
        private Panel FunctionAddInPanel;
        private Panel ConfigurationButtonPanel;
        private Panel FunctionConfigurationPanel;
        private Button CancelButton;
        private Button AddNewButton;
        private DataGridViewTextBoxColumn Alias;
        private DataGridViewTextBoxColumn AddInName;
        private DataGridViewTextBoxColumn AddInID;
        private DataGridViewTextBoxColumn Version;
        private DataGridViewButtonColumn Configure;
        /// <summary>
        /// The add-in control now hosted in FunctionConfigurationPanel. Both save paths read the
        /// result from it through GetConfiguration.
        /// </summary>
        private CubedFunctionConfiguration _configurationcontrol = null;
        /// <summary>
        /// Guards NewFunctionProvider_SelectedIndexChanged and is true only while the constructor
        /// runs.
        /// </summary>
        private bool loading = false;
        /// <summary>
        /// Keyed by alias, as the indexer and Remove(alias) calls show. The caller's collection is
        /// edited in place.
        /// </summary>
        private GenericKeyCollection<string, Function> _currentfunctions;
		/// <summary>
		/// The function waiting to be configured and added. It is null when no provider exists.
		/// </summary>
		private Function _currentnewfunction = null;

        protected override void Dispose( bool disposing )
		{
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

		/// <summary>
		/// Builds the layout: the header on top and MainPanel filling the rest, which holds the
		/// provider drop-down above a panel with the function grid and the configuration area. The
		/// configuration area starts hidden. Grid columns bind through DataPropertyName to the
		/// column names that CurrentFunctionAddIns creates, so the two must match. Alias is the
		/// only editable text column, and AddInID is hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionSettings));
			this.HeaderPanel = new Ascend.Windows.Forms.GradientPanel();
			this.HeaderImage = new System.Windows.Forms.PictureBox();
			this.HeaderLabel = new System.Windows.Forms.Label();
			this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.CancelButton = new System.Windows.Forms.Button();
			this.AddNewButton = new System.Windows.Forms.Button();
			this.Images = new System.Windows.Forms.ImageList(this.components);
			this.MainPanel = new System.Windows.Forms.Panel();
			this.FunctionAddInsPanel = new System.Windows.Forms.Panel();
			this.AddInConfigurationPanel = new System.Windows.Forms.Panel();
			this.FunctionAddInPanel = new System.Windows.Forms.Panel();
			this.FunctionConfigurationPanel = new System.Windows.Forms.Panel();
			this.ConfigurationButtonPanel = new System.Windows.Forms.Panel();
			this.CurrentFunctionListPanel = new System.Windows.Forms.Panel();
			this.CurrentFunctionsGrid = new System.Windows.Forms.DataGridView();
			this.NewFunctionTopPanel = new System.Windows.Forms.Panel();
			this.NewDescriptionLabel = new System.Windows.Forms.Label();
			this.NewFunctionProvider = new System.Windows.Forms.ComboBox();
			this.NewFunctionProviderLabel = new System.Windows.Forms.Label();
			this.Alias = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AddInName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AddInID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Configure = new System.Windows.Forms.DataGridViewButtonColumn();
			this.HeaderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).BeginInit();
			this.MainPanel.SuspendLayout();
			this.FunctionAddInsPanel.SuspendLayout();
			this.AddInConfigurationPanel.SuspendLayout();
			this.FunctionAddInPanel.SuspendLayout();
			this.ConfigurationButtonPanel.SuspendLayout();
			this.CurrentFunctionListPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CurrentFunctionsGrid)).BeginInit();
			this.NewFunctionTopPanel.SuspendLayout();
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
			this.HeaderImage.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Functions_22;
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
			this.HeaderLabel.Size = new System.Drawing.Size(251, 19);
			this.HeaderLabel.TabIndex = 0;
			this.HeaderLabel.Text = "Cubed Available Function Providers";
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
			this.MainPanel.Controls.Add(this.FunctionAddInsPanel);
			this.MainPanel.Controls.Add(this.NewFunctionTopPanel);
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 31);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(717, 457);
			this.MainPanel.TabIndex = 1;
			// 
			// FunctionAddInsPanel
			// 
			this.FunctionAddInsPanel.Controls.Add(this.AddInConfigurationPanel);
			this.FunctionAddInsPanel.Controls.Add(this.CurrentFunctionListPanel);
			this.FunctionAddInsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FunctionAddInsPanel.Location = new System.Drawing.Point(0, 70);
			this.FunctionAddInsPanel.Name = "FunctionAddInsPanel";
			this.FunctionAddInsPanel.Size = new System.Drawing.Size(717, 387);
			this.FunctionAddInsPanel.TabIndex = 1;
			// 
			// AddInConfigurationPanel
			// 
			this.AddInConfigurationPanel.Controls.Add(this.FunctionAddInPanel);
			this.AddInConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AddInConfigurationPanel.Location = new System.Drawing.Point(0, 130);
			this.AddInConfigurationPanel.Name = "AddInConfigurationPanel";
			this.AddInConfigurationPanel.Size = new System.Drawing.Size(717, 257);
			this.AddInConfigurationPanel.TabIndex = 5;
			this.AddInConfigurationPanel.Visible = false;
			// 
			// FunctionAddInPanel
			// 
			this.FunctionAddInPanel.Controls.Add(this.FunctionConfigurationPanel);
			this.FunctionAddInPanel.Controls.Add(this.ConfigurationButtonPanel);
			this.FunctionAddInPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FunctionAddInPanel.Font = new System.Drawing.Font("Calibri", 9F);
			this.FunctionAddInPanel.Location = new System.Drawing.Point(0, 0);
			this.FunctionAddInPanel.Name = "FunctionAddInPanel";
			this.FunctionAddInPanel.Size = new System.Drawing.Size(717, 257);
			this.FunctionAddInPanel.TabIndex = 3;
			// 
			// FunctionConfigurationPanel
			// 
			this.FunctionConfigurationPanel.AutoScroll = true;
			this.FunctionConfigurationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FunctionConfigurationPanel.Location = new System.Drawing.Point(0, 0);
			this.FunctionConfigurationPanel.Name = "FunctionConfigurationPanel";
			this.FunctionConfigurationPanel.Size = new System.Drawing.Size(717, 208);
			this.FunctionConfigurationPanel.TabIndex = 4;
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
			// CurrentFunctionListPanel
			// 
			this.CurrentFunctionListPanel.Controls.Add(this.CurrentFunctionsGrid);
			this.CurrentFunctionListPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.CurrentFunctionListPanel.Font = new System.Drawing.Font("Calibri", 9F);
			this.CurrentFunctionListPanel.Location = new System.Drawing.Point(0, 0);
			this.CurrentFunctionListPanel.Name = "CurrentFunctionListPanel";
			this.CurrentFunctionListPanel.Size = new System.Drawing.Size(717, 130);
			this.CurrentFunctionListPanel.TabIndex = 4;
			// 
			// CurrentFunctionsGrid
			// 
			this.CurrentFunctionsGrid.AllowUserToAddRows = false;
			this.CurrentFunctionsGrid.AllowUserToDeleteRows = false;
			this.CurrentFunctionsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.CurrentFunctionsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Alias,
            this.AddInName,
            this.AddInID,
            this.Version,
            this.Configure});
			this.CurrentFunctionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CurrentFunctionsGrid.Location = new System.Drawing.Point(0, 0);
			this.CurrentFunctionsGrid.Name = "CurrentFunctionsGrid";
			this.CurrentFunctionsGrid.Size = new System.Drawing.Size(717, 130);
			this.CurrentFunctionsGrid.TabIndex = 0;
			this.CurrentFunctionsGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.CurrentFunctionsGrid_CellBeginEdit);
			this.CurrentFunctionsGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentFunctionsGrid_CellEndEdit);
			this.CurrentFunctionsGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CurrentFunctionsGrid_CellClick);
			// 
			// NewFunctionTopPanel
			// 
			this.NewFunctionTopPanel.Controls.Add(this.NewDescriptionLabel);
			this.NewFunctionTopPanel.Controls.Add(this.NewFunctionProvider);
			this.NewFunctionTopPanel.Controls.Add(this.NewFunctionProviderLabel);
			this.NewFunctionTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.NewFunctionTopPanel.Location = new System.Drawing.Point(0, 0);
			this.NewFunctionTopPanel.Name = "NewFunctionTopPanel";
			this.NewFunctionTopPanel.Size = new System.Drawing.Size(717, 70);
			this.NewFunctionTopPanel.TabIndex = 0;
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
			// NewFunctionProvider
			// 
			this.NewFunctionProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.NewFunctionProvider.Font = new System.Drawing.Font("Calibri", 9F);
			this.NewFunctionProvider.FormattingEnabled = true;
			this.NewFunctionProvider.Location = new System.Drawing.Point(11, 27);
			this.NewFunctionProvider.Name = "NewFunctionProvider";
			this.NewFunctionProvider.Size = new System.Drawing.Size(349, 22);
			this.NewFunctionProvider.TabIndex = 14;
			this.NewFunctionProvider.SelectedIndexChanged += new System.EventHandler(this.NewFunctionProvider_SelectedIndexChanged);
			// 
			// NewFunctionProviderLabel
			// 
			this.NewFunctionProviderLabel.AutoSize = true;
			this.NewFunctionProviderLabel.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
			this.NewFunctionProviderLabel.Location = new System.Drawing.Point(8, 7);
			this.NewFunctionProviderLabel.Name = "NewFunctionProviderLabel";
			this.NewFunctionProviderLabel.Size = new System.Drawing.Size(229, 17);
			this.NewFunctionProviderLabel.TabIndex = 13;
			this.NewFunctionProviderLabel.Text = "Add New Function Evaluator Provider";
			// 
			// Alias
			// 
			this.Alias.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Alias.DataPropertyName = "Alias";
			this.Alias.FillWeight = 30F;
			this.Alias.HeaderText = "Function Query Alias";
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
			// FunctionSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.HeaderPanel);
			this.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FunctionSettings";
			this.Size = new System.Drawing.Size(717, 488);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeaderImage)).EndInit();
			this.MainPanel.ResumeLayout(false);
			this.FunctionAddInsPanel.ResumeLayout(false);
			this.AddInConfigurationPanel.ResumeLayout(false);
			this.FunctionAddInPanel.ResumeLayout(false);
			this.ConfigurationButtonPanel.ResumeLayout(false);
			this.CurrentFunctionListPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CurrentFunctionsGrid)).EndInit();
			this.NewFunctionTopPanel.ResumeLayout(false);
			this.NewFunctionTopPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#region Constructors and Methods

		/// <summary>
		/// Keeps a reference to the given collection, not a copy, so saves and renames made here
		/// show up in the caller's collection.
		/// </summary>
		public FunctionSettings(GenericKeyCollection<string, Function> currentfunctions)
		{
			this.InitializeComponent();
            // Stays true until the constructor ends. Binding the DataSource and setting
            // SelectedIndex raise SelectedIndexChanged, and the handler must not act on that. The
            // constructor builds _currentnewfunction itself.
            loading = true;
			_currentfunctions = currentfunctions;

            NewFunctionProvider.Items.Clear();
            // DisplayMember and ValueMember are set after binding, so SelectedValue returns the ID
            // column's text, which is parsed into a Guid below.
            NewFunctionProvider.DataSource = this.AvailableFunctionAddins();
            NewFunctionProvider.DisplayMember = "Name";
            NewFunctionProvider.ValueMember = "ID";
            
            // With no providers, _currentnewfunction stays null, and UpdateScreen and
            // AddCurrentFunction do nothing.
            if (AddInManager.Functions.Count > 0)
            {
                // This raises SelectedIndexChanged, which loading makes the handler ignore.
                NewFunctionProvider.SelectedIndex = 0;

                // Columns in the bound DataTable are added without a type, so they hold strings,
                // and the ID is parsed back into a Guid. A new function starts with the provider's
                // CurrentVersion and no alias yet.
                _currentnewfunction = new Function(string.Empty, new Guid(NewFunctionProvider.SelectedValue.ToString()), string.Empty,
                    AddInManager.Functions[new Guid(NewFunctionProvider.SelectedValue.ToString())].CurrentVersion);
            }
 
            CurrentFunctionsGrid.AutoGenerateColumns = false;
            // Clearing DataSource first makes the grid rebind to the new table rather than keep
            // its old rows.
            CurrentFunctionsGrid.DataSource = null;
            CurrentFunctionsGrid.DataSource = this.CurrentFunctionAddIns();

            // The list fills the area while the configuration panel is hidden, and it is hidden
            // while that panel is shown.
            CurrentFunctionListPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            // Runs while loading is still true, so the first description shows before any user
            // event is handled.
            UpdateScreen();
            loading = false;
		}

        /// <summary>
        /// Only sets the description label. With no pending function, the label keeps its designer
        /// text.
        /// </summary>
        private void UpdateScreen()
        {
            if ( _currentnewfunction != null )
            {
                // Shows the description of the provider chosen for the next function to be added.
                NewDescriptionLabel.Text = AddInManager.Functions[_currentnewfunction.FunctionID].Description;
            }
        }

        #endregion Constructors and Methods

		#region Properties

		/// <summary>
		/// The setter replaces the collection but does not rebind the grid, so the grid shows the
		/// old rows until the next rebuild.
		/// </summary>
		public GenericKeyCollection<string, Function> CurrentFunctions
		{
			get
			{
				return _currentfunctions;
			}
			set
			{
				_currentfunctions = value;
			}
		}

		#endregion Properties

        #region Control Procedures

		/// <summary>
		/// Each provider change discards the previous pending function and starts a fresh one at
		/// that provider's CurrentVersion.
		/// </summary>
		private void NewFunctionProvider_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (!loading)
            {
                _currentnewfunction = new Function(string.Empty, new Guid(NewFunctionProvider.SelectedValue.ToString()), string.Empty,
                    AddInManager.Functions[new Guid(NewFunctionProvider.SelectedValue.ToString())].CurrentVersion);
                this.UpdateScreen();
            }
		}

        /// <summary>
        /// Adds one row per provider, in the order AddInManager.Functions enumerates them. The
        /// drop-down shows Name and yields ID as its value.
        /// </summary>
        private System.Data.DataTable AvailableFunctionAddins()
		{
			System.Data.DataTable result = new System.Data.DataTable();   

            result.Columns.Add("Name");
			result.Columns.Add("Description");
            result.Columns.Add("ID");

            foreach( CubedFunctionDescription evaluatordescription in AddInManager.Functions )
			{
                System.Data.DataRow functionrow = result.NewRow();
                functionrow["Name"] = evaluatordescription.Name;
                functionrow["Description"] = evaluatordescription.Description;
                functionrow["ID"] = evaluatordescription.ID;
                result.Rows.Add(functionrow);
			}
			return result;
		}

        /// <summary>
        /// Adds one row per stored function. Name and ID are looked up from the provider through
        /// the function's FunctionID.
        /// </summary>
        private System.Data.DataTable CurrentFunctionAddIns()
		{
			System.Data.DataTable result = new System.Data.DataTable();   

            result.Columns.Add("Alias");
			result.Columns.Add("Name");
            result.Columns.Add("ID");
            result.Columns.Add("Version");
            result.Columns.Add("Configure");
            
            foreach (Function function in _currentfunctions)
			{
                System.Data.DataRow functionrow = result.NewRow();
                functionrow["Alias"] = function.Alias;
                functionrow["Name"] = AddInManager.Functions[function.FunctionID].Name;
                functionrow["ID"] = AddInManager.Functions[function.FunctionID].ID;
                // Version comes from the stored function, so it can differ from the provider's
                // CurrentVersion.
                functionrow["Version"] = function.FunctionVersion;
                // The Configure column shows its own column text, so this cell value is not
                // displayed.
                functionrow["Configure"] = "Configure...";
                result.Rows.Add(functionrow);
			}
			return result;
		}

        /// <summary>
        /// Public entry for adding. It does nothing when there is no pending function or its
        /// provider is not in AddInManager.Functions.
        /// </summary>
        public void AddCurrentFunction()
        {
            if (_currentnewfunction != null && AddInManager.Functions.Contains(_currentnewfunction.FunctionID))
            {
                // An empty editingalias tells AddNewButton_Click to add this function as new
                // instead of updating an existing one.
                editingalias = string.Empty;

                bool exists = true;
                int l = 0;

                string name = AddInManager.Functions[_currentnewfunction.FunctionID].Name;
                string basename = name;
                // Builds a unique alias from the provider name, compared without regard to case.
                // With "Sum", "sum" and "Sum1" present, the result is "Sum2". The suffix is added
                // to basename, so the name goes Sum1, Sum2 rather than Sum12.
                while ( exists )
                {
                    exists = false;
                    foreach (Function function in this.CurrentFunctions )
                    {
                        if (function.Alias.ToUpper().Equals(name.ToUpper()))
                            exists = true;
                    }
                    if (exists)
                    {
                        l++;
                        name = basename + l.ToString();
                    }
                }

                _currentnewfunction.Alias = name;
                // Every added function gets a new ID, even when it uses the same provider as an
                // existing one.
                _currentnewfunction.ID = Guid.NewGuid();

                AddInConfigurationPanel.Visible = true;
                // Clearing first means the panel hosts only one add-in configuration control at a
                // time.
                FunctionConfigurationPanel.Controls.Clear();
                // The provider supplies the control, which is seeded with the pending function's
                // current configuration.
                _configurationcontrol = AddInManager.Functions[_currentnewfunction.FunctionID].ConfigurationInstance;
                _configurationcontrol.SetConfiguration(_currentnewfunction.FunctionConfiguration);
                FunctionConfigurationPanel.Controls.Add(_configurationcontrol);
                // Hiding the list and drop-down leaves the configuration area filling the control
                // until the user saves or cancels.
                CurrentFunctionListPanel.Visible = false;
                NewFunctionTopPanel.Visible = false;
            }
        }

        /// <summary>
        /// Removes the function named by the first selected row's alias. It returns false when no
        /// row is selected.
        /// </summary>
        public bool RemoveSelectedFunction()
        {
            if (CurrentFunctionsGrid.SelectedRows.Count > 0)
            {
                string alias = CurrentFunctionsGrid.SelectedRows[0].Cells["Alias"].Value.ToString ();
                CurrentFunctions.Remove(alias);
                CurrentFunctionsGrid.DataSource = null;
                CurrentFunctionsGrid.DataSource = CurrentFunctionAddIns();
                // Column 0 is Alias, so the rebuilt grid is ordered by alias.
                CurrentFunctionsGrid.Sort(CurrentFunctionsGrid.Columns[0], ListSortDirection.Ascending);
                // Tells the caller whether a row is still selected after the grid is rebound and
                // sorted by alias.
                if (CurrentFunctionsGrid.SelectedRows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Reports whether any grid row is selected.
        /// </summary>
        public bool FunctionSelected()
        {
            if (CurrentFunctionsGrid.SelectedRows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The configuration is read before the function is stored. The pending function is then
        /// replaced with a fresh one for the same provider, so the object now in the collection is
        /// not reused. The fresh one has an empty alias and ID until AddCurrentFunction runs again.
        /// </summary>
        private void AddNewConfiguredFunction()
        {
            if (_currentnewfunction != null && _configurationcontrol != null)
            {
                _currentnewfunction.FunctionConfiguration = _configurationcontrol.GetConfiguration();
                _currentfunctions.Add(_currentnewfunction);
                _currentnewfunction = new Function(string.Empty, _currentnewfunction.FunctionID, string.Empty,
                    AddInManager.Functions[_currentnewfunction.FunctionID].CurrentVersion);
                CurrentFunctionsGrid.DataSource = null;
                CurrentFunctionsGrid.DataSource = CurrentFunctionAddIns();
                CurrentFunctionsGrid.Sort(CurrentFunctionsGrid.Columns[0], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// Returns to the list view without storing anything. The pending function keeps its alias
        /// and ID, and the next AddCurrentFunction overwrites both.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            AddInConfigurationPanel.Visible = false;
            FunctionConfigurationPanel.Controls.Clear();
            CurrentFunctionListPanel.Visible = true;
            NewFunctionTopPanel.Visible = true;
        }

        private void AddNewButton_Click(object sender, EventArgs e)
        {
            // editingalias is set only by the Configure button in the grid. Otherwise it names the
            // existing function whose configuration is being replaced.
            if (editingalias == String.Empty)
            {
                this.AddNewConfiguredFunction();
            }
            else
            {
                // Edit path: the existing entry is looked up by alias and only its configuration
                // changes. Its alias, ID and version stay as they were.
                _currentfunctions[editingalias].FunctionConfiguration = _configurationcontrol.GetConfiguration();
                CurrentFunctionsGrid.DataSource = null;
                CurrentFunctionsGrid.DataSource = CurrentFunctionAddIns();
                CurrentFunctionsGrid.Sort(CurrentFunctionsGrid.Columns[0], ListSortDirection.Ascending);
            }
            // Both paths return to the list view and drop the hosted configuration control.
            AddInConfigurationPanel.Visible = false;
            FunctionConfigurationPanel.Controls.Clear();
            CurrentFunctionListPanel.Visible = true;
            NewFunctionTopPanel.Visible = true;
        }

        /// <summary>
        /// Runs after any cell edit, but acts only on the Alias column when CellBeginEdit recorded
        /// an old alias.
        /// </summary>
        private void CurrentFunctionsGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.CurrentFunctionsGrid.Columns[e.ColumnIndex].Name == "Alias" &&
                currentalias != string.Empty)
                {
                    // The collection is keyed by alias, so a rename removes the entry and adds it
                    // again under the new key. The old alias comes from CellBeginEdit, because by
                    // the time of this event the cell already holds the new text.
                    Function itemmodified = _currentfunctions[currentalias];
                    string newalias = this.CurrentFunctionsGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
                    bool taken = false;
                    foreach (Function function in _currentfunctions)
                    {
                        // The edited item is skipped, so changing only the case of its own alias
                        // passes. Renaming "Sum" to "SUM" is allowed unless another function
                        // already has "sum".
                        if (function != itemmodified && function.Alias.ToUpper().Equals(newalias.ToUpper()))
                            taken = true;
                    }
                    if (taken)
                        this.CurrentFunctionsGrid.Rows[e.RowIndex].Cells[0].Value = currentalias;
                    else
                    {
                        _currentfunctions.Remove(currentalias);
                        itemmodified.Alias = newalias;
                        _currentfunctions.Add(itemmodified);
                    }
                    // Reset so the alias from this edit is not used by a later end-edit.
                    currentalias = string.Empty;
                }
        }

        /// <summary>
        /// Opens the configuration control for an existing function instead of a new one.
        /// </summary>
        private void CurrentFunctionsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives an index of -1, so it must not be used to read a row or column.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentFunctionsGrid.Columns[e.ColumnIndex].Name == "Configure")
            {
                // A non-empty editingalias switches AddNewButton_Click to the update path for this
                // entry.
                editingalias = CurrentFunctionsGrid.Rows[e.RowIndex].Cells["Alias"].Value.ToString();
                AddInConfigurationPanel.Visible = true;
                FunctionConfigurationPanel.Controls.Clear();
                // The control comes from the stored function's own provider, not from the one
                // picked in the drop-down.
                _configurationcontrol = AddInManager.Functions[_currentfunctions[editingalias].FunctionID].ConfigurationInstance;
                _configurationcontrol.SetConfiguration(_currentfunctions[editingalias].FunctionConfiguration);
                FunctionConfigurationPanel.Controls.Add(_configurationcontrol);
                CurrentFunctionListPanel.Visible = false;
                NewFunctionTopPanel.Visible = false;
            }
        }

        /// <summary>
        /// Empty means the save button adds a new function. Otherwise it holds the alias of the
        /// function being reconfigured.
        /// </summary>
        string editingalias = string.Empty;
        /// <summary>
        /// Holds the alias that the cell had when an edit began. It is empty when no alias edit is
        /// in progress.
        /// </summary>
        string currentalias = string.Empty;
        private void CurrentFunctionsGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (this.CurrentFunctionsGrid.Columns[e.ColumnIndex].Name == "Alias")
            {
                // Records the alias before the edit starts, so CellEndEdit can still find the
                // entry under its old key.
                currentalias = this.CurrentFunctionsGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
            }
        }

        #endregion Control Procedures
	}	
}
