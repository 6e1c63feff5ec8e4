using System;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;

namespace Obdetec.Cubed.Designer {
    /// <summary>
    /// Represents a settings section for the list of query parsers available for a particular Cubed Package
    /// </summary>
    public partial class ParserSettings : UserControl {
        /// <summary>
        /// Holds the configuration control currently shown, whether for a new parser or an existing
        /// one.
        /// </summary>
        private CubedQueryParserConfiguration _configurationcontrol;
        private bool loading;
        /// <summary>
        /// Alias of the existing parser being configured. Empty while adding a new one.
        /// </summary>
        private string editingalias = String.Empty;
        private string currentalias = String.Empty;
        private GenericKeyCollection<string, QueryParser> _currentparsers;
        private QueryParser _currentnewparser;

        public ParserSettings(GenericKeyCollection<string, QueryParser> currentparsers) {
            InitializeComponent();

            // Binding the combo box raises SelectedIndexChanged. While loading is set, the handler
            // ignores it, and the constructor builds the new parser itself below.
            loading = true;

            // Initialize the form variables
            _currentparsers = currentparsers;

            // Setup the datasource for the user to create and configure new query parsers
            NewQueryParser.Items.Clear();
            NewQueryParser.DataSource = AvailableParserAddins();
            NewQueryParser.DisplayMember = "Name";
            NewQueryParser.ValueMember = "ID";
            if (AddInManager.Parsers.Count > 0) {
                NewQueryParser.SelectedIndex = 0;
            }

            // Initialize the new parser structure in memory
            if (NewQueryParser.SelectedValue != null) {
                _currentnewparser = new QueryParser(String.Empty, new Guid(NewQueryParser.SelectedValue.ToString()), String.Empty, AddInManager.Parsers[new Guid(NewQueryParser.SelectedValue.ToString())].CurrentVersion);
            }

            // Setup the datasource for the list of current parsers
            CurrentParsersGrid.AutoGenerateColumns = false;
            // Clearing the source first forces the grid to rebind. With AutoGenerateColumns off,
            // cells fill only through column DataPropertyName values.
            CurrentParsersGrid.DataSource = null;
            CurrentParsersGrid.DataSource = CurrentParserAddIns();
            CurrentParserListPanel.Dock = DockStyle.Fill;

            // Update the screen
            UpdateScreen();

            loading = false;
        }

        /// <summary>
        /// Updates the display with the appropriate options for this screen
        /// </summary>
        private void UpdateScreen() {
            if (_currentnewparser != null) {
                // Shows the description of the add-in chosen for the new parser.
                NewDescriptionLabel.Text = AddInManager.Parsers[_currentnewparser.ParserID].Description;
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets the generic keyed collection of query parsers that this form will edit
        /// </summary>
        public GenericKeyCollection<string, QueryParser> CurrentParsers {
            // Add, Remove and rename act on this collection directly.
            get { return _currentparsers; }
            set { _currentparsers = value; }
        }

        #endregion

        private void NewQueryParser_SelectedIndexChanged(object sender, EventArgs e) {
            if (!loading) {
                // Reinitialize the new parser structure in memory
                _currentnewparser = new QueryParser(String.Empty, new Guid(NewQueryParser.SelectedValue.ToString()), String.Empty, AddInManager.Parsers[new Guid(NewQueryParser.SelectedValue.ToString())].CurrentVersion);

                // Update the screen contents
                UpdateScreen();
            }
        }

        private System.Data.DataTable AvailableParserAddins() {
            System.Data.DataTable tempdatatable = new System.Data.DataTable();

            // Create the table structure for the data table
            tempdatatable.Columns.Add("Name");
            tempdatatable.Columns.Add("Description");
            tempdatatable.Columns.Add("ID");

            foreach (CubedQueryParserDescription addin in AddInManager.Parsers) {
                System.Data.DataRow newrow = tempdatatable.NewRow();
                newrow["Name"] = addin.Name;
                newrow["Description"] = addin.Description;
                newrow["ID"] = addin.ID;
                tempdatatable.Rows.Add(newrow);
            }

            return tempdatatable;
        }

        private System.Data.DataTable CurrentParserAddIns() {
            System.Data.DataTable tempdatatable = new System.Data.DataTable();

            // Create the table structure for the data table
            tempdatatable.Columns.Add("Alias");
            tempdatatable.Columns.Add("Name");
            tempdatatable.Columns.Add("ID");
            tempdatatable.Columns.Add("Version");
            tempdatatable.Columns.Add("Configure");

            foreach (QueryParser parser in _currentparsers) {
                System.Data.DataRow newrow = tempdatatable.NewRow();
                newrow["Alias"] = parser.TypeAlias;
                newrow["Name"] = AddInManager.Parsers[parser.ParserID].Name;
                newrow["ID"] = AddInManager.Parsers[parser.ParserID].ID;
                newrow["Version"] = parser.ParserVersion;
                newrow["Configure"] = "Configure...";
                tempdatatable.Rows.Add(newrow);
            }

            return tempdatatable;
        }

        /// <summary>
        /// This method adds the ability to configure the new addin before submitting it to the developer
        /// </summary>
        public void AddCurrentParser() {
            if (_currentnewparser != null && AddInManager.Parsers.Contains(_currentnewparser.ParserID)) {
                // Clearing this marks the panel as adding a new parser, not editing one.
                editingalias = String.Empty;

                // Add the object as configurable and unselected
                bool test = true;
                int i = 0;
                string newname = AddInManager.Parsers[_currentnewparser.ParserID].Name;
                string basename = newname;
                // Repeats until no existing alias matches, ignoring case. The suffix counts up
                // from the add-in name: with "Sql" and "SQL1" present, the result is "Sql2". The
                // suffix is appended to the base name, never to the previous attempt.
                while (test) {
                    test = false;
                    foreach (QueryParser parser in CurrentParsers) {
                        if (parser.TypeAlias.ToUpper().Equals(newname.ToUpper())) {
                            test = true;
                        }
                    }
                    if (test) {
                        i += 1;
                        newname = basename + i;
                    }
                }

                // Assigne new alias
                _currentnewparser.TypeAlias = newname;

                // Assign new ID
                _currentnewparser.ID = Guid.NewGuid();

                // Shows the configuration panel and hides the list and the add-in chooser. Cancel
                // and save reverse this.
                AddInConfigurationPanel.Visible = true;
                ParserConfigurationPanel.Controls.Clear();
                _configurationcontrol = AddInManager.Parsers[_currentnewparser.ParserID].ConfigurationInstance;
                _configurationcontrol.SetConfiguration(_currentnewparser.ParserConfiguration);
                ParserConfigurationPanel.Controls.Add(_configurationcontrol);
                CurrentParserListPanel.Visible = false;
                NewParserTopPanel.Visible = false;
            }
        }

        /// <summary>
        /// This method removes the currently selected addin from the collection
        /// </summary>
        public bool RemoveSelectedParser() {
            if (CurrentParsersGrid.SelectedRows.Count > 0) {
                // The Alias cell holds the collection key that Remove uses.
                string itemtoremove = CurrentParsersGrid.SelectedRows[0].Cells["Alias"].Value.ToString();

                // Remove from the collection
                CurrentParsers.Remove(itemtoremove);

                // Refresh the listing
                CurrentParsersGrid.DataSource = null;
                CurrentParsersGrid.DataSource = CurrentParserAddIns();
                CurrentParsersGrid.Sort(CurrentParsersGrid.Columns[0], System.ComponentModel.ListSortDirection.Ascending);

                // Report whether any items remain selected
                if (CurrentParsersGrid.SelectedRows.Count > 0) {
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// This method determines whether or not a system parser is currently selected
        /// </summary>
        public bool ParserSelected() {
            if (CurrentParsersGrid.SelectedRows.Count > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// This method adds the new configured query parser to the collection.
        /// </summary>
        private void AddNewConfiguredParser() {
            if (_currentnewparser != null && _configurationcontrol != null) {
                // Settings are read back from the control before the parser is added. The grid is
                // then rebuilt from the collection and sorted by alias.
                _currentnewparser.ParserConfiguration = _configurationcontrol.GetConfiguration();
                _currentparsers.Add(_currentnewparser);
                _currentnewparser = new QueryParser(String.Empty, _currentnewparser.ParserID, String.Empty, AddInManager.Parsers[_currentnewparser.ParserID].CurrentVersion);
                CurrentParsersGrid.DataSource = null;
                CurrentParsersGrid.DataSource = CurrentParserAddIns();
                CurrentParsersGrid.Sort(CurrentParsersGrid.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }
        }

        private void CancelButton_Click(object sender, EventArgs e) {
            // Hide the configuration panel
            AddInConfigurationPanel.Visible = false;
            ParserConfigurationPanel.Controls.Clear();
            CurrentParserListPanel.Visible = true;
            NewParserTopPanel.Visible = true;
        }

        private void AddNewButton_Click(object sender, EventArgs e) {
            // An empty editingalias marks a new parser from AddCurrentParser. Otherwise the
            // configuration is written back to the existing parser with that alias.
            if (editingalias == String.Empty) {
                // Add the new parser to the collection
                AddNewConfiguredParser();
            } else {
                // Update the existing parser
                _currentparsers[editingalias].ParserConfiguration = _configurationcontrol.GetConfiguration();
                CurrentParsersGrid.DataSource = null;
                CurrentParsersGrid.DataSource = CurrentParserAddIns();
                CurrentParsersGrid.Sort(CurrentParsersGrid.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }

            // Hide the configuration panel
            AddInConfigurationPanel.Visible = false;
            ParserConfigurationPanel.Controls.Clear();
            CurrentParserListPanel.Visible = true;
            NewParserTopPanel.Visible = true;
        }

        private void CurrentParsersGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            if (CurrentParsersGrid.Columns[e.ColumnIndex].Name == "Alias") {
                // The alias is the collection key, so a rename removes the parser under the key
                // captured in CellBeginEdit and re-adds it under the new cell text. An empty
                // currentalias means no rename is pending.
                if (currentalias != String.Empty) {
                    // Editing the value
                    QueryParser parser = _currentparsers[currentalias];
                    string newalias = CurrentParsersGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
                    foreach (QueryParser other in _currentparsers) {
                        if (other != parser && other.TypeAlias.ToUpper().Equals(newalias.ToUpper())) {
                            // Alias already in use, so keep the old one
                            newalias = currentalias;
                            CurrentParsersGrid.Rows[e.RowIndex].Cells[0].Value = currentalias;
                            break;
                        }
                    }

                    // Remove it
                    _currentparsers.Remove(currentalias);

                    // Reinitialize alias
                    parser.TypeAlias = newalias;

                    // Add it
                    _currentparsers.Add(parser);

                    // Reset current alias
                    currentalias = String.Empty;
                }
            }
        }

        private void CurrentParsersGrid_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Clicks on headers report an index of -1, so they are ignored before the column name
            // is read.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentParsersGrid.Columns[e.ColumnIndex].Name == "Configure") {
                // A non-empty editingalias makes the save button update this parser instead of
                // adding a new one.
                editingalias = CurrentParsersGrid.Rows[e.RowIndex].Cells["Alias"].Value.ToString();

                // Add the configurationg control to the panel
                AddInConfigurationPanel.Visible = true;
                ParserConfigurationPanel.Controls.Clear();
                // The configuration control comes from the parser's own add-in and is loaded with
                // the parser's stored settings.
                _configurationcontrol = AddInManager.Parsers[_currentparsers[editingalias].ParserID].ConfigurationInstance;
                _configurationcontrol.SetConfiguration(_currentparsers[editingalias].ParserConfiguration);
                ParserConfigurationPanel.Controls.Add(_configurationcontrol);
                CurrentParserListPanel.Visible = false;
                NewParserTopPanel.Visible = false;
            }
        }

        /// <summary>
        /// The Alias cell still holds the old key here. It must be captured before editing, because
        /// by CellEndEdit the cell shows the new text and the old key can no longer be read from
        /// the grid.
        /// </summary>
        private void CurrentParsersGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            if (CurrentParsersGrid.Columns[e.ColumnIndex].Name == "Alias") {
                // This is the current key, so hang onto it...
                currentalias = CurrentParsersGrid.Rows[e.RowIndex].Cells[0].Value.ToString();
            }
        }
    }
}
