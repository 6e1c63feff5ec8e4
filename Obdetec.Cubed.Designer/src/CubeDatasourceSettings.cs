/*
 * Lets the user view, add, rename, remove and reconfigure the datasources of one cube, each backed
 * by a connector add-in from AddInManager.Connectors. The constructor fills a provider drop-down
 * and a grid from the cube's Datasources collection, and the grid is rebuilt from that collection
 * after each change. AddCurrentDatasource (adding) and a click on a row's Configure button
 * (editing) both load the connector's configuration control into DatasourceConfigurationPanel and
 * hide the list and top panels. Save or Cancel then restores them. The field editingid tells
 * SaveButton_Click which of the two began the edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obdetec.Cubed;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;

namespace Obdetec.Cubed.Designer {
    public partial class CubeDatasourceSettings : UserControl {
        /// <summary>
        /// True only while the constructor binds the drop-down, so that
        /// NewDatasourceProvider_SelectedIndexChanged ignores the selection changes that binding
        /// and setting SelectedIndex raise.
        /// </summary>
        private bool loading;
        /// <summary>
        /// Guid.Empty means the configuration panel is adding a new datasource; any other value is
        /// the ID of the existing datasource being reconfigured.
        /// </summary>
        private Guid editingid = Guid.Empty;
        private Cube _editingcube;
        /// <summary>
        /// Unsaved datasource for the connector chosen in the drop-down; it gets a name and ID in
        /// AddCurrentDatasource and enters the cube only on Save.
        /// </summary>
        private Datasource _currentnewdatasource;
        /// <summary>
        /// Configuration control currently shown, read back by GetConfiguration on Save.
        /// </summary>
        private CubedDatabaseConnectorConfiguration _configurationcontrol;

        public CubeDatasourceSettings(Cube editingcube) {
            InitializeComponent();
            loading = true;
            _editingcube = editingcube;
            HeaderLabel.Text = "Cube Datasources for: " + editingcube.Name;
            NewDatasourceProvider.Items.Clear();
            // The drop-down binds to a DataTable whose ID column holds each connector ID as a
            // string, which is why SelectedValue is turned back into a Guid below.
            NewDatasourceProvider.DataSource = AvailableDatasourceProviderAddIns();
            NewDatasourceProvider.DisplayMember = "Name";
            NewDatasourceProvider.ValueMember = "ID";
            if (AddInManager.Connectors.Count > 0) {
                NewDatasourceProvider.SelectedIndex = 0;
            }
            // SelectedValue stays null when there are no connectors, leaving _currentnewdatasource
            // null; AddCurrentDatasource then does nothing.
            if (NewDatasourceProvider.SelectedValue != null) {
                _currentnewdatasource = new Datasource(string.Empty, new DatabaseConnector(AddInManager.Connectors[new Guid(NewDatasourceProvider.SelectedValue.ToString())].ID, string.Empty, AddInManager.Connectors[new Guid(NewDatasourceProvider.SelectedValue.ToString())].CurrentVersion));
            }
            CurrentDatasourcesGrid.AutoGenerateColumns = false;
            CurrentDatasourcesGrid.DataSource = null;
            // Clearing DataSource first forces the grid to rebind to the fresh table; the same
            // null-then-assign step is used after every change to the cube.
            CurrentDatasourcesGrid.DataSource = CurrentDatasources();
            CurrentDatasourcesListPanel.Dock = DockStyle.Fill;
            UpdateScreen();
            loading = false;
        }

        /// <summary>
        /// Shows the description of the connector behind the pending new datasource.
        /// </summary>
        private void UpdateScreen() {
            if (_currentnewdatasource != null) {
                NewDescriptionLabel.Text = AddInManager.Connectors[_currentnewdatasource.Provider.ConnectorID].Description;
            }
        }

        public Cube EditingCube {
            get { return _editingcube; }
            set { _editingcube = value; }
        }

        private void NewDatasourceProvider_SelectedIndexChanged(object sender, EventArgs e) {
            if (!loading) {
                // Starts a fresh unnamed datasource with an empty configuration and the
                // connector's current version each time the user picks another connector.
                _currentnewdatasource = new Datasource(string.Empty, new DatabaseConnector(AddInManager.Connectors[new Guid(NewDatasourceProvider.SelectedValue.ToString())].ID, string.Empty, AddInManager.Connectors[new Guid(NewDatasourceProvider.SelectedValue.ToString())].CurrentVersion));
                UpdateScreen();
            }
        }

        /// <summary>
        /// Builds the drop-down rows (Name, Description, ID) from every registered connector.
        /// </summary>
        private DataTable AvailableDatasourceProviderAddIns() {
            DataTable explicitdatasources = new DataTable();
            explicitdatasources.Columns.Add("Name");
            explicitdatasources.Columns.Add("Description");
            explicitdatasources.Columns.Add("ID");

            foreach (var description in AddInManager.Connectors) {
                DataRow newdatasource = explicitdatasources.NewRow();
                newdatasource["Name"] = description.Name;
                newdatasource["Description"] = description.Description;
                newdatasource["ID"] = description.ID;
                explicitdatasources.Rows.Add(newdatasource);
            }

            return explicitdatasources;
        }

        /// <summary>
        /// Builds one grid row per datasource in the cube, with column names matching the grid
        /// columns' DataPropertyName. Add-in name and ID are looked up from the connector registry
        /// by the datasource's ConnectorID, while the version comes from the datasource itself.
        /// </summary>
        private DataTable CurrentDatasources() {
            DataTable datasources = new DataTable();
            datasources.Columns.Add("DatasourceName");
            datasources.Columns.Add("DatasourceDescription");
            datasources.Columns.Add("DatasourceID");
            datasources.Columns.Add("AddInName");
            datasources.Columns.Add("AddInID");
            datasources.Columns.Add("AddInVersion");
            datasources.Columns.Add("Configure");
            
            foreach (Datasource source in _editingcube.Datasources) {
                DataRow ds = datasources.NewRow();
                ds["DatasourceName"] = source.Name;
                ds["DatasourceDescription"] = source.Description;
                ds["DatasourceID"] = source.ID;
                ds["AddInName"] = AddInManager.Connectors[source.Provider.ConnectorID].Name;
                ds["AddInID"] = AddInManager.Connectors[source.Provider.ConnectorID].ID;
                ds["AddInVersion"] = source.Provider.ConnectorVersion;
                ds["Configure"] = "Configure...";

                datasources.Rows.Add(ds);
            }

            return datasources;
        }

        public void AddCurrentDatasource() {
            if (_currentnewdatasource != null) {
                if (AddInManager.Connectors.Contains(_currentnewdatasource.Provider.ConnectorID)) {
                    // Marks this as an add, so SaveButton_Click takes the
                    // AddNewConfiguredDatasource branch.
                    editingid = Guid.Empty;
                    //get a name for the datasource
                    bool needchange = true;
                    int counter = 0;
                    string generatedname = AddInManager.Connectors[_currentnewdatasource.Provider.ConnectorID].Name;
                    string basename = generatedname;
                    // Finds a name not already used, ignoring case, by appending a growing counter
                    // to the connector name. Example: connector "Sql" with existing "sql" and
                    // "Sql1": "Sql" matches, counter 1 gives "Sql1", which matches, counter 2
                    // gives "Sql2", which is free. Each pass rescans all datasources.
                    while (needchange) {
                        needchange = false;
                        foreach (Datasource src in _editingcube.Datasources) {
                            if (src.Name.ToUpper().Equals(generatedname.ToUpper())) {
                                needchange = true;
                            }
                        }
                        if (needchange) {
                            counter++;
                            generatedname = basename + counter.ToString();
                        }
                    }
                    _currentnewdatasource.Name = generatedname;
                    // A new ID is drawn on every call, so a cancelled add followed by another add
                    // gets a fresh name and ID.
                    _currentnewdatasource.ID = Guid.NewGuid();
                    AddInConfigurationPanel.Visible = true;
                    DatasourceConfigurationPanel.Controls.Clear();
                    // The connector supplies its own configuration control, seeded with the
                    // pending datasource's configuration before it is placed in the panel.
                    _configurationcontrol = AddInManager.Connectors[_currentnewdatasource.Provider.ConnectorID].ConfigurationInstance;
                    _configurationcontrol.SetConfiguration(_currentnewdatasource.Provider.ConnectorConfiguration);
                    DatasourceConfigurationPanel.Controls.Add(_configurationcontrol);
                    CurrentDatasourcesListPanel.Visible = false;
                    NewDatasourceTopPanel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Removes the first selected grid row's datasource by the ID in its hidden DatasourceID
        /// column. It returns true only if a row is still selected after the grid is rebuilt and
        /// sorted, and false when nothing was selected.
        /// </summary>
        public bool RemoveSelectedDatasource() {
            if (CurrentDatasourcesGrid.SelectedRows.Count > 0) {
                Guid removeid = new Guid(CurrentDatasourcesGrid.SelectedRows[0].Cells["DatasourceID"].Value.ToString());
                _editingcube.Datasources.Remove(removeid);
                CurrentDatasourcesGrid.DataSource = null;
                CurrentDatasourcesGrid.DataSource = CurrentDatasources();
                CurrentDatasourcesGrid.Sort(CurrentDatasourcesGrid.Columns[0], ListSortDirection.Ascending);
                if (CurrentDatasourcesGrid.SelectedRows.Count > 0) {
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        public bool DatasourceSelected() {
            if (CurrentDatasourcesGrid.SelectedRows.Count > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Copies the configuration from the control into the pending datasource and adds it to the
        /// cube. It then replaces the field with a fresh datasource for the same connector, so the
        /// added object is not reused by the next add. The grid is then rebuilt and sorted by its
        /// first column, the datasource name.
        /// </summary>
        private void AddNewConfiguredDatasource() {
            if (_currentnewdatasource != null && _configurationcontrol != null) {
                _currentnewdatasource.Provider.ConnectorConfiguration = _configurationcontrol.GetConfiguration();
                _editingcube.Datasources.Add(_currentnewdatasource);
                _currentnewdatasource = new Datasource(string.Empty, new DatabaseConnector(_currentnewdatasource.Provider.ConnectorID, string.Empty, AddInManager.Connectors[_currentnewdatasource.Provider.ConnectorID].CurrentVersion));
                CurrentDatasourcesGrid.DataSource = null;
                CurrentDatasourcesGrid.DataSource = CurrentDatasources();
                CurrentDatasourcesGrid.Sort(CurrentDatasourcesGrid.Columns[0], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// Discards the configuration control without writing anything back and returns to the list
        /// view.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e) {
            AddInConfigurationPanel.Visible = false;
            DatasourceConfigurationPanel.Controls.Clear();
            CurrentDatasourcesListPanel.Visible = true;
            NewDatasourceTopPanel.Visible = true;
        }

        private void SaveButton_Click(object sender, EventArgs e) {
            if (editingid == Guid.Empty) {
                AddNewConfiguredDatasource();
            } else {
                // Editing path: writes the control's configuration into the existing datasource
                // found by editingid.
                _editingcube.Datasources[editingid].Provider.ConnectorConfiguration = _configurationcontrol.GetConfiguration();
                CurrentDatasourcesGrid.DataSource = null;
                CurrentDatasourcesGrid.DataSource = CurrentDatasources();
                CurrentDatasourcesGrid.Sort(CurrentDatasourcesGrid.Columns[0], ListSortDirection.Ascending);
            }
            AddInConfigurationPanel.Visible = false;
            DatasourceConfigurationPanel.Controls.Clear();
            CurrentDatasourcesListPanel.Visible = true;
            NewDatasourceTopPanel.Visible = true;
        }

        /// <summary>
        /// Only the name and description columns are editable, since the others are read-only or
        /// hidden. The edited text is written back to the cube's datasource found through the row's
        /// hidden ID.
        /// </summary>
        private void CurrentDatasourcesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if(CurrentDatasourcesGrid.Columns[e.ColumnIndex].Name == "DatasourceName"){
                _editingcube.Datasources[new Guid(CurrentDatasourcesGrid.Rows[e.RowIndex].Cells["DatasourceID"].Value.ToString())].Name = CurrentDatasourcesGrid.Rows[e.RowIndex].Cells["DatasourceName"].Value.ToString();
            }
            if (CurrentDatasourcesGrid.Columns[e.ColumnIndex].Name == "DatasourceDescription") {
                _editingcube.Datasources[new Guid(CurrentDatasourcesGrid.Rows[e.RowIndex].Cells["DatasourceID"].Value.ToString())].Description = CurrentDatasourcesGrid.Rows[e.RowIndex].Cells["DatasourceDescription"].Value.ToString();
            }
        }

        private void CurrentDatasourcesGrid_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Index -1 is a header cell, so only clicks on a real row's Configure button open the
            // configuration panel.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentDatasourcesGrid.Columns[e.ColumnIndex].Name == "Configure") {
                // Setting editingid makes the next Save update this datasource instead of adding
                // one.
                editingid = new Guid(CurrentDatasourcesGrid.Rows[e.RowIndex].Cells["DatasourceID"].Value.ToString());
                AddInConfigurationPanel.Visible = true;
                DatasourceConfigurationPanel.Controls.Clear();
                _configurationcontrol = AddInManager.Connectors[_editingcube.Datasources[editingid].Provider.ConnectorID].ConfigurationInstance;
                _configurationcontrol.SetConfiguration(_editingcube.Datasources[editingid].Provider.ConnectorConfiguration);
                DatasourceConfigurationPanel.Controls.Add(_configurationcontrol);
                CurrentDatasourcesListPanel.Visible = false;
                NewDatasourceTopPanel.Visible = false;
            }
        }

    }
}
