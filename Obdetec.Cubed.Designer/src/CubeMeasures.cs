/*
 * Edits the measures of one cube in place through a grid and two detail panels that replace the
 * grid while they are open. The grid is rebuilt from the cube after every change, and its hidden
 * MeasureID column maps each row back to a measure. The Datasources... button opens the datasource
 * panel: it opens the chosen datasource's connector to list tables and fields, and Save copies the
 * choices, filter included, into the measure. The Formula... button opens the formula panel, where
 * a formula add-in's configuration control is shown and read back on Save. _editingmeasureid holds
 * the measure being edited, reset to the empty Guid when a panel closes, and _isloading keeps the
 * selection handlers quiet while lists are filled in code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Connect;
namespace Obdetec.Cubed.Designer {

    /// <summary>
    /// Cube Measures Panel
    /// </summary>
    public partial class CubeMeasures : UserControl {

        /// <summary>
        /// The cube being edited. Every change made here is written straight into its Measures
        /// collection.
        /// </summary>
        Cube _editingcube;
        /// <summary>
        /// ID of the measure open in a detail panel. The empty Guid means no measure is open, and
        /// FormulaProvider_SelectedIndexChanged checks for it.
        /// </summary>
        Guid _editingmeasureid;
        /// <summary>
        /// The formula add-in's configuration control that is shown in the formula panel;
        /// SaveFormulaButton_Click reads the configuration back from it.
        /// </summary>
        CubedFormulaConfiguration _configurationcontrol;
        /// <summary>
        /// While true, UsedDatasource_SelectedIndexChanged and DatasourceTable_SelectedIndexChanged
        /// do nothing, so filling the lists in code raises no reloads.
        /// </summary>
        bool _isloading;
        /// <summary>
        /// Table name the measure had when the datasource panel opened.
        /// DatasourceTable_SelectedIndexChanged writes table picks straight into the measure, so
        /// Cancel needs this value to restore it.
        /// </summary>
        string _savedtablename;

        /// <summary>
        /// Create the control
        /// </summary>
        /// <param name="editingcube">Reference to a cube opened by the designer to edit</param>
        public CubeMeasures( Cube editingcube ) {
            // The designer controls must exist before the header, grid and combo lists below are
            // set.
            InitializeComponent();
            _editingcube = editingcube;
            // Binding the grid and the combo columns raises change events, which _isloading holds
            // back until the form is filled.
            _isloading = true;
            HeaderLabel.Text = "Managing Measures on cube: " + editingcube.Name;
            // The combo columns need their value lists before BindGrid, or the grid cannot match
            // its type strings to a list entry.
            PrepareComboColumns();
            BindGrid();
            // Both detail panels are given Fill here; only one of them is visible at a time, so
            // each takes the whole area below the grid.
            MeasureFormulaPanel.Dock = DockStyle.Fill;
            MeasureDatasourcePanel.Dock = DockStyle.Fill;
            // The empty Guid marks that no measure is open for editing yet.
            _editingmeasureid = new Guid();
            _isloading = false;
        }

        /// <summary>
        /// Reference to the current cube, to set back in change
        /// </summary>
        public Cube EditingCube {
            // Setting this swaps the cube reference only; the grid keeps showing the old cube
            // until it is bound again.
            get { return _editingcube; }
            set { _editingcube = value; }
        }

        /// <summary>
        /// Rebuilds the grid from the cube's measures and sorts by the first column, Measure Name,
        /// ascending. Any exception is swallowed, so a failed bind leaves the grid as it was.
        /// </summary>
        private void BindGrid() {
            try {
                CurrentMeasuresGrid.AutoGenerateColumns = false;
                // Clearing DataSource first makes the grid drop its old columns' data and bind the
                // new table from scratch.
                CurrentMeasuresGrid.DataSource = null;
                CurrentMeasuresGrid.DataSource = CurrentMeasures();
                CurrentMeasuresGrid.Sort(CurrentMeasuresGrid.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            } catch {
                // something has happened during a round trip edit from our last use...
                // probably fine this time
            } 
        }

        /// <summary>
        /// Fills the three combo columns from the DataTypes, AggregationTypes and
        /// ConsolidationTypes enum names, and the formula provider list from the loaded add-ins. ID
        /// and Value are both the enum name, matching the ToString text CurrentMeasures writes and
        /// the Enum.Parse in CurrentMeasuresGrid_CellEndEdit.
        /// </summary>
        private void PrepareComboColumns() {
            // available data types
            DataTable types = new DataTable();
            types.Columns.Add("ID");
            types.Columns.Add("Value");
            // populate from enum
            foreach (string val in Enum.GetNames(typeof(DataTypes))) {
                DataRow row = types.NewRow();
                row["ID"] = val;
                row["Value"] = val;
                types.Rows.Add(row);
            }
            MeasureType.DataSource = types;
            MeasureType.ValueMember = "ID";
            MeasureType.DisplayMember = "Value";
            // available aggregation types
            DataTable aggtypes = new DataTable();
            aggtypes.Columns.Add("ID");
            aggtypes.Columns.Add("Value");
            // populate from enum
            foreach (string val in Enum.GetNames(typeof(AggregationTypes))) {
                DataRow row = aggtypes.NewRow();
                row["ID"] = val;
                row["Value"] = val;
                aggtypes.Rows.Add(row);
            }
            MeasureAggregationType.DataSource = aggtypes;
            MeasureAggregationType.ValueMember = "ID";
            MeasureAggregationType.DisplayMember = "Value";
            // available consolidation types
            DataTable constypes = new DataTable();
            constypes.Columns.Add("ID");
            constypes.Columns.Add("Value");
            // populate from enum
            foreach ( string val in Enum.GetNames( typeof( ConsolidationTypes ) ) ) {
                DataRow row = constypes.NewRow();
                row["ID"] = val;
                row["Value"] = val;
                constypes.Rows.Add(row);
            }
            MeasureConsolidationType.DataSource = constypes;
            MeasureConsolidationType.ValueMember = "ID";
            MeasureConsolidationType.DisplayMember = "Value";
            // DataSource is cleared before DisplayMember and ValueMember are set so the new
            // binding uses them; assigning it raises FormulaProvider_SelectedIndexChanged, which
            // only shows "None Selected" while no measure is open.
            FormulaProvider.DataSource = null;
            FormulaProvider.DisplayMember = "Name";
            FormulaProvider.ValueMember = "ID";
            FormulaProvider.DataSource = AvailableFormulaAddins();

        }

        /// <summary>
        /// Fills the datasource panel for the open measure: picks a datasource, opens its connector
        /// to list tables, selects the measure's table or the first one, and loads the field lists
        /// through UpdateTableFields. If the connector fails, every table and field list is cleared
        /// and the panel stays open.
        /// </summary>
        private void UpdateDataSourcePanel() {
            // Rebinding UsedDatasource and DatasourceTable raises their SelectedIndexChanged
            // events. The flag stops those handlers from calling back into this method or opening
            // a second connection while the panel is being filled.
            // A choice the user has just made in the list is kept across the rebind below.
            object chosen = _isloading ? null : UsedDatasource.SelectedValue;
            // Raised again here even when the caller already set it, because this method is also
            // reached from UsedDatasource_SelectedIndexChanged with the flag false.
            _isloading = true;
            UsedDatasource.DataSource = null;
            // The ID column is an untyped DataTable column, so SelectedValue comes back as a
            // string, which is why it is turned into a Guid below.
            UsedDatasource.DataSource = AvailableDatasources();
            UsedDatasource.DisplayMember = "Name";
            UsedDatasource.ValueMember = "ID";
            // A datasource the user has just picked stays selected. Otherwise the measure's stored
            // datasource is reselected only while the cube still has it.
            // Otherwise the first datasource is selected, or, with none configured, the user is
            // warned and the panel stays hidden.
            if ( chosen != null ) {
                UsedDatasource.SelectedValue = chosen;
            } else if ( _editingcube.Datasources.Contains( _editingcube.Measures[_editingmeasureid].Datasource ) ) {
                // existing
                UsedDatasource.SelectedValue = _editingcube.Measures[_editingmeasureid].Datasource;
            } else {
                if ( _editingcube.Datasources.Count > 0 ) {
                    // new
                    UsedDatasource.SelectedIndex = 0;
                } else {
                    MessageBox.Show( "No datasources have been configured for this cube. Before setting a measures datasource, please configure available datasources under the cube.", "No datasources available.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    MeasureDatasourcePanel.Visible = false;
                }
            }
            // SelectedIndex is still -1 when no datasource exists or the stored or chosen value
            // matched no row.
            if ( UsedDatasource.SelectedIndex > -1 ) {
                DatasourceDescriptionLabel.Text = _editingcube.Datasources[new Guid( UsedDatasource.SelectedValue.ToString() )].Description;
                MeasureDatasourcePanel.Visible = true;
                try {
                    // A new connector instance is set up from the datasource's stored
                    // configuration each time the panel is filled.
                    CubedDatabaseConnectorDescription connectdesc = AddInManager.Connectors[_editingcube.Datasources[new Guid( UsedDatasource.SelectedValue.ToString() )].Provider.ConnectorID];
                    CubedDatabaseConnector dbprovider = connectdesc.ConnectorInstance;
                    dbprovider.SetConfiguration( _editingcube.Datasources[new Guid( UsedDatasource.SelectedValue.ToString() )].Provider.ConnectorConfiguration );
                    dbprovider.Open();
                    DatasourceTable.DataSource = dbprovider.DatabaseTables();
                    // The stored table is reselected only when the database still lists it;
                    // otherwise the first table is chosen, or none when the database has no
                    // tables.
                    if ( _editingcube.Measures[_editingmeasureid].TableName != string.Empty && DatasourceTable.Items.Contains( _editingcube.Measures[_editingmeasureid].TableName ) ) {
                        // existing measure
                        DatasourceTable.Text = _editingcube.Measures[_editingmeasureid].TableName;
                    } else {
                        if ( DatasourceTable.Items.Count > 0 ) {
                            // new measure
                            DatasourceTable.SelectedIndex = 0;
                        } else {
                            DatasourceTable.SelectedIndex = -1;
                        }
                    }
                    // Field lists are loaded while the connection is open; Rollback is called
                    // afterwards whether or not any fields were found, but not when an exception
                    // jumps to the catch.
                    UpdateTableFields( dbprovider );
                    dbprovider.Rollback();
                } catch {
                    DatasourceTable.DataSource = null;
                    DatasourceMeasureValueField.DataSource = null;
                    FilterField.DataSource = null;
                    PointConsolidationField.DataSource = null;
                }
            } else {
                DatasourceDescriptionLabel.Text = "None Selected.";
                MeasureDatasourcePanel.Visible = false;
                DatasourceTable.DataSource = null;
                FilterField.DataSource = null;
                DatasourceMeasureValueField.DataSource = null;
                PointConsolidationField.DataSource = null;
            }
            // Cleared on every exit path that reaches here, also when the caller had set it first.
            _isloading = false;
        }

        /// <summary>
        /// Loads the filter, value and point consolidation field lists for the table chosen in
        /// DatasourceTable, reselecting the measure's stored fields when the table still has them.
        /// With no table chosen, or a table without fields, all three lists are cleared.
        /// </summary>
        private void UpdateTableFields( CubedDatabaseConnector dbprovider ) {
            if ( DatasourceTable.SelectedIndex > -1 && DatasourceTable.Text != string.Empty ) {
                // The field list is read three times so each combo gets its own list; combos bound
                // to one list share one CurrencyManager and would move their selections together.
                List<string> fields = dbprovider.DatabaseTableFields( DatasourceTable.Text );
                List<string> fields2 = dbprovider.DatabaseTableFields( DatasourceTable.Text );
                List<string> fields3 = dbprovider.DatabaseTableFields( DatasourceTable.Text );
                if ( fields.Count > 0 ) {
                    FilterField.DataSource = fields;
                    // The stored filter field is restored only when the table still has it;
                    // otherwise the filter controls are reset and disabled.
                    if ( _editingcube.Measures[_editingmeasureid].Filter.FieldName != string.Empty && fields.Contains( _editingcube.Measures[_editingmeasureid].Filter.FieldName ) ) {
                        // exisitng 
                        FilterField.Text = _editingcube.Measures[_editingmeasureid].Filter.FieldName;
                        if ( _editingcube.Measures[_editingmeasureid].Filter.FilterType == FilterTypes.List ) {
                            // Checking a radio button raises both radio handlers, which clear the
                            // list and limits again; the stored values are loaded after that.
                            FilterListCheckBox.Checked = true;
                            AddNewValue.Enabled = true;
                            AddNewValue.Text = string.Empty;
                            FilterValuesList.Enabled = true;
                            FilterValuesList.Items.Clear();
                            AddFilterValueButton.Enabled = true;
                            RemoveValueButton.Enabled = true;
                            LowerLimit.Enabled = false;
                            LowerLimit.Text = string.Empty;
                            UpperLimit.Enabled = false;
                            UpperLimit.Text = string.Empty;
                            foreach ( string acceptablevalue in _editingcube.Measures[_editingmeasureid].Filter.AcceptableValues ) {
                                FilterValuesList.Items.Add( acceptablevalue );
                            }
                        } else {
                            // The range handlers clear both limit boxes when this is checked, so
                            // the stored limits must be written after it.
                            FilterRangeCheckBox.Checked = true;
                            LowerLimit.Enabled = true;
                            UpperLimit.Enabled = true;
                            AddNewValue.Enabled = false;
                            AddNewValue.Text = string.Empty;
                            FilterValuesList.Items.Clear();
                            FilterValuesList.Enabled = false;
                            AddFilterValueButton.Enabled = false;
                            RemoveValueButton.Enabled = false;
                            // Example: a stored range 10 to 50 puts "10" in LowerLimit and "50" in
                            // UpperLimit after the clear caused by the radio button.
                            LowerLimit.Text = _editingcube.Measures[_editingmeasureid].Filter.LowerValue;
                            UpperLimit.Text = _editingcube.Measures[_editingmeasureid].Filter.UpperValue;
                        }
                    } else {
                        // new
                        FilterField.Text = string.Empty;
                        AddNewValue.Enabled = false;
                        AddNewValue.Text = string.Empty;
                        FilterValuesList.Items.Clear();
                        FilterValuesList.Enabled = false;
                        AddFilterValueButton.Enabled = false;
                        RemoveValueButton.Enabled = false;
                        LowerLimit.Enabled = false;
                        LowerLimit.Text = string.Empty;
                        UpperLimit.Enabled = false;
                        UpperLimit.Text = string.Empty;
                        FilterRangeCheckBox.Enabled = false;
                        FilterListCheckBox.Enabled = false;
                    }
                    // A table with at least one field always gets a value field: the stored one if
                    // it still exists, otherwise index 0.
                    DatasourceMeasureValueField.DataSource = fields2;
                    if ( _editingcube.Measures[_editingmeasureid].MeasureValueField != string.Empty && fields2.Contains( _editingcube.Measures[_editingmeasureid].MeasureValueField ) ) {
                        DatasourceMeasureValueField.Text = _editingcube.Measures[_editingmeasureid].MeasureValueField;
                    } else {
                        // take the first...
                        DatasourceMeasureValueField.SelectedIndex = 0;
                    }
                    // point consolidation fields
                    PointConsolidationField.DataSource = fields3;
                    // Unlike the value field, the point consolidation field may stay empty, and
                    // DatasourceSaveButton_Click then stores an empty string.
                    if ( _editingcube.Measures[_editingmeasureid].PointConsolidationField != string.Empty && fields3.Contains( _editingcube.Measures[_editingmeasureid].PointConsolidationField ) ) {
                        // exisitng
                        PointConsolidationField.Text = _editingcube.Measures[_editingmeasureid].PointConsolidationField;
                    } else {
                        // new - will just have to leave at an empty value
                        PointConsolidationField.SelectedIndex = -1;
                    }
                } else {
                    FilterField.DataSource = null;
                    DatasourceMeasureValueField.DataSource = null;
                    PointConsolidationField.DataSource = null;
                }
            } else {
                FilterField.DataSource = null;
                DatasourceMeasureValueField.DataSource = null;
                PointConsolidationField.DataSource = null;
            }
            
        }

        /// <summary>
        /// Remove the currently selected measure
        /// </summary>
        /// <returns><code>true</code> if a measure was selected, <code>false</code> otherwise</returns>
        public bool RemoveSelectedMeasure() {
            // Removes the measure behind the first selected row, found by its hidden MeasureID
            // cell, then rebinds. The result tells whether a row is selected after the rebind, not
            // whether a removal happened, so it is false when the last measure was removed or no
            // row was selected.
            if ( CurrentMeasuresGrid.SelectedRows.Count > 0 ) {
                Guid id = new Guid( CurrentMeasuresGrid.SelectedRows[0].Cells["MeasureID"].Value.ToString() );
                _editingcube.Measures.Remove( id );
                BindGrid();
                if ( CurrentMeasuresGrid.SelectedRows.Count > 0 ) {
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// Adds a measure with a unique name, number type and the cube's first datasource, then
        /// rebinds the grid. With no datasources it shows a warning and adds nothing. Returns
        /// whether a row is selected after the rebind.
        /// </summary>
        public bool AddNewEmptyMeasure() {
            if ( _editingcube.Datasources.Count > 0 ) {
                int cnt = 0;
                string measurename = "New Measure";
                string newmeasurename = measurename;
                bool isunique = true;
                // isunique is true while a clash was found; after each clash the scan starts again
                // over all measures with the next numbered name. Example: with "New Measure" and
                // "new measure 1" present, the first pass moves to "New Measure 1", the second to
                // "New Measure 2", and the third finds no clash.
                while ( isunique ) {
                    isunique = false;
                    foreach ( Measure measure in _editingcube.Measures ) {
                        // Names are compared in upper case, so names that differ only in case
                        // count as the same.
                        if ( measure.Name.ToUpper().Equals( newmeasurename.ToUpper() ) ) {
                            isunique = true;
                            cnt++;
                            // try again with a new name
                            newmeasurename = measurename + " " + cnt.ToString();
                            break; // leave the loop back to the next question
                        }
                    }
                }

                Measure newmeasure = new Measure( newmeasurename, _editingcube.Datasources[0], DataTypes.Number );
                _editingcube.Measures.Add( newmeasure );
                BindGrid();
                if ( CurrentMeasuresGrid.SelectedRows.Count > 0 ) {
                    return true;
                } else {
                    return false;
                }
            } else {
                MessageBox.Show( "There are no datasources configured on the cube. Please define data sources before defining measures.", "No datasources", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                return false;
            }
        }

        /// <summary>
        /// Determine if a measure is currently selected
        /// </summary>
        /// <returns><code>true</code> if a measure is selected, <code>false</code> otherwise</returns>
        public bool MeasureSelected() {
            // True when at least one grid row is selected.
            return CurrentMeasuresGrid.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Builds the grid's table from the cube's measures, one row per measure. Enum values are
        /// stored as their names, which the combo columns match; the two button columns hold fixed
        /// labels.
        /// </summary>
        private DataTable CurrentMeasures() {
            DataTable measures = new DataTable();
            measures.Columns.Add( "MeasureID" );
            measures.Columns.Add( "MeasureName" );
            measures.Columns.Add( "MeasureType" );
            measures.Columns.Add( "MeasureConsolidationType" );
            measures.Columns.Add( "MeasureAggregationType" );
            measures.Columns.Add( "MeasureDatasources" );
            measures.Columns.Add( "MeasureFormula" );
            foreach ( Measure measure in _editingcube.Measures ) {
                DataRow row = measures.NewRow();
                // The untyped column stores the ID as a string; handlers turn it back into a Guid
                // with new Guid(...ToString()).
                row["MeasureID"] = measure.ID;
                row["MeasureName"] = measure.Name;
                row["MeasureType"] = measure.Type.ToString();
                row["MeasureConsolidationType"] = measure.Consolidation.ToString();
                row["MeasureAggregationType"] = measure.Aggregation.ToString();
                row["MeasureDatasources"] = "Datasources...";
                row["MeasureFormula"] = "Formula...";
                measures.Rows.Add( row );
            }
            return measures;
        }

        /// <summary>
        /// Lists the cube's datasources with Name, Description and ID for the UsedDatasource combo;
        /// an empty table results when the cube has none.
        /// </summary>
        private DataTable AvailableDatasources() {
            DataTable sources = new DataTable();
            sources.Columns.Add( "Name" );
            sources.Columns.Add( "Description" );
            sources.Columns.Add( "ID" );
            foreach ( Datasource datasource in _editingcube.Datasources ) {
                DataRow row = sources.NewRow();
                row["Name"] = datasource.Name;
                row["Description"] = datasource.Description;
                row["ID"] = datasource.ID;
                sources.Rows.Add( row );
            }
            return sources;
        }

        /// <summary>
        /// Lists the loaded formula add-ins with Name, Description and ID for the FormulaProvider
        /// combo.
        /// </summary>
        private DataTable AvailableFormulaAddins() {
            DataTable formulas = new DataTable();
            formulas.Columns.Add( "Name" );
            formulas.Columns.Add( "Description" );
            formulas.Columns.Add( "ID" );
            foreach ( CubedFormulaDescription addin in AddInManager.Formulas ) {
                DataRow row = formulas.NewRow();
                row["Name"] = addin.Name;
                row["Description"] = addin.Description;
                row["ID"] = addin.ID;
                formulas.Rows.Add( row );
            }
            return formulas;
        }

        /// <summary>
        /// Opens the datasource or formula panel for the clicked row; header clicks and other
        /// columns are ignored. The measure ID is taken from the row's hidden MeasureID cell before
        /// any panel is filled, since every later step reads the measure through it.
        /// </summary>
        private void CurrentMeasuresGrid_CellContentClick( object sender, DataGridViewCellEventArgs e ) {
            if ( e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentMeasuresGrid.Columns[e.ColumnIndex].Name == "MeasureDatasources" ) {
                // With the flag set on entry, UpdateDataSourcePanel ignores the list's current
                // selection and reselects the measure's stored datasource.
                _isloading = true;
                _editingmeasureid =  new Guid( CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureID"].Value.ToString());
                _savedtablename = _editingcube.Measures[_editingmeasureid].TableName;
                MeasureDatasourcePanel.Visible = true;
                AddInConfigurationPanel.Visible = true;
                UpdateDataSourcePanel();
                // With no datasources UpdateDataSourcePanel has already warned and hidden its
                // panel, so the grid stays and the open measure is cleared.
                if ( _editingcube.Datasources.Count > 0 ) {
                    CurrentMeasureListPanel.Visible = false;
                } else {
                    AddInConfigurationPanel.Visible = false;
                    _editingmeasureid = new Guid();
                }
                _isloading = false;
            } else if ( e.ColumnIndex > -1 && e.RowIndex > -1 && CurrentMeasuresGrid.Columns[e.ColumnIndex].Name == "MeasureFormula" ) {
                _editingmeasureid = new Guid( CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureID"].Value.ToString() );
                MeasureFormulaPanel.Visible = true;
                AddInConfigurationPanel.Visible = true;
                CurrentMeasureListPanel.Visible = false;
                // Removes the configuration control of any formula shown before.
                MeasureFormulaAddInConfigurationPanel.Controls.Clear();
                // A measure whose evaluator ID matches a loaded add-in keeps its formula;
                // otherwise it gets a fresh evaluator for the first add-in with an empty
                // configuration, written straight into the measure.
                if ( AddInManager.Formulas.Contains( _editingcube.Measures[_editingmeasureid].Calculation.EvaluatorID ) ) {
                    // existing measure formula
                    FormulaProvider.SelectedValue = _editingcube.Measures[_editingmeasureid].Calculation.EvaluatorID;
                    _configurationcontrol = AddInManager.Formulas[_editingcube.Measures[_editingmeasureid].Calculation.EvaluatorID].ConfigurationInstance;
                } else {
                    // new formula for this measure, can't be null
                    if ( AddInManager.Formulas.Count > 0 ) {
                        _editingcube.Measures[_editingmeasureid].Calculation = new FormulaEvaluator( AddInManager.Formulas[0].ID, string.Empty, AddInManager.Formulas[0].CurrentVersion );
                        FormulaProvider.SelectedValue = AddInManager.Formulas[0].ID;
                        _configurationcontrol = AddInManager.Formulas[_editingcube.Measures[_editingmeasureid].Calculation.EvaluatorID].ConfigurationInstance;
                    } else {
                        MessageBox.Show( "There are no formula evaluators available, please check your Add In configuration.", "No Evaluators", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        MeasureFormulaPanel.Visible = false;
                        AddInConfigurationPanel.Visible = false;
                        CurrentMeasureListPanel.Visible = true;
                        return; // nothing more we can do...
                    }
                }
                // The control is loaded with the measure's stored configuration before it is
                // shown, so the user edits the current settings.
                _configurationcontrol.SetConfiguration( _editingcube.Measures[_editingmeasureid].Calculation.EvaluatorConfiguration );
                MeasureFormulaAddInConfigurationPanel.Controls.Add( _configurationcontrol );
                MeasureFormulaButtonPanel.Visible = true;
            }
        }

        /// <summary>
        /// Writes an edited name, type, consolidation or aggregation cell back to its measure,
        /// found through the row's MeasureID cell, then rebuilds the grid from the cube. Type
        /// values are parsed back from the enum names the combo columns hold.
        /// </summary>
        private void CurrentMeasuresGrid_CellEndEdit( object sender, DataGridViewCellEventArgs e ) {
            if ( e.ColumnIndex > -1 && CurrentMeasuresGrid.Columns[e.ColumnIndex].Name == "MeasureName" ) {
                _editingcube.Measures[new Guid ( CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureID"].Value.ToString() )].Name = CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureName"].Value.ToString();
            } else if ( e.ColumnIndex > -1 && CurrentMeasuresGrid.Columns[e.ColumnIndex].Name == "MeasureType" ) {
                _editingcube.Measures[new Guid( CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureID"].Value.ToString() )].Type = (DataTypes)Enum.Parse( typeof( DataTypes ), CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureType"].Value.ToString() );
            } else if ( e.ColumnIndex > -1 && CurrentMeasuresGrid.Columns[e.ColumnIndex].Name == "MeasureConsolidationType" ) {
                _editingcube.Measures[new Guid( CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureID"].Value.ToString() )].Consolidation = (ConsolidationTypes)Enum.Parse( typeof( ConsolidationTypes ), CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureConsolidationType"].Value.ToString() );
            } else if ( e.ColumnIndex > -1 && CurrentMeasuresGrid.Columns[e.ColumnIndex].Name == "MeasureAggregationType" ) {
                _editingcube.Measures[new Guid( CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureID"].Value.ToString() )].Aggregation = (AggregationTypes)Enum.Parse( typeof( AggregationTypes ), CurrentMeasuresGrid.Rows[e.RowIndex].Cells["MeasureAggregationType"].Value.ToString() );
            }
            // The rebind runs after every edit, also for columns that change nothing, and re-sorts
            // the rows by name.
            BindGrid();
        }

        /// <summary>
        /// Refills the panel when the user picks another datasource; UpdateDataSourcePanel keeps
        /// that pick because _isloading is false here.
        /// </summary>
        private void UsedDatasource_SelectedIndexChanged( object sender, EventArgs e ) {
            if ( ! _isloading ) {
                UpdateDataSourcePanel();
            }
        }

        /// <summary>
        /// Copies the panel's choices into the open measure, then closes the panel. With no
        /// datasource selected nothing is saved, but the panel still closes and the measure is
        /// released.
        /// </summary>
        private void DatasourceSaveButton_Click( object sender, EventArgs e ) {
            if ( UsedDatasource.SelectedIndex > -1) {
                _editingcube.Measures[_editingmeasureid].Datasource = _editingcube.Datasources[new Guid( UsedDatasource.SelectedValue.ToString() )].ID;
                // Table and value field are written only when something is chosen, so an empty
                // choice keeps the earlier value; filter field and point field are cleared
                // instead.
                if ( DatasourceTable.SelectedIndex > -1 && DatasourceTable.Text != string.Empty) {
                    _editingcube.Measures[_editingmeasureid].TableName = DatasourceTable.Text;
                } 
                if ( DatasourceMeasureValueField.SelectedIndex > -1 && DatasourceMeasureValueField.Text != string.Empty) {
                    _editingcube.Measures[_editingmeasureid].MeasureValueField = DatasourceMeasureValueField.Text;
                }
                if ( FilterField.SelectedIndex > -1 && FilterField.Text != string.Empty ) {
                    _editingcube.Measures[_editingmeasureid].Filter.FieldName = FilterField.Text;
                } else {
                    _editingcube.Measures[_editingmeasureid].Filter.FieldName = string.Empty;
                }
                if ( PointConsolidationField.SelectedIndex > -1 && PointConsolidationField.Text != string.Empty ) {
                    _editingcube.Measures[_editingmeasureid].PointConsolidationField = PointConsolidationField.Text;
                } else {
                    _editingcube.Measures[_editingmeasureid].PointConsolidationField = string.Empty;
                }
                // List mode copies the list and clears the limits; range mode clears the list and
                // copies the limits, so the filter keeps data for one mode only.
                if ( FilterListCheckBox.Checked ) {
                    _editingcube.Measures[_editingmeasureid].Filter.FilterType = FilterTypes.List;
                    _editingcube.Measures[_editingmeasureid].Filter.AcceptableValues.Clear();
                    _editingcube.Measures[_editingmeasureid].Filter.LowerValue = string.Empty;
                    _editingcube.Measures[_editingmeasureid].Filter.UpperValue = string.Empty;
                    foreach ( string selitem in FilterValuesList.Items ) {
                        _editingcube.Measures[_editingmeasureid].Filter.AcceptableValues.Add( selitem );
                    }
                } else {
                    _editingcube.Measures[_editingmeasureid].Filter.FilterType = FilterTypes.Range;
                    _editingcube.Measures[_editingmeasureid].Filter.AcceptableValues.Clear();
                    _editingcube.Measures[_editingmeasureid].Filter.LowerValue = LowerLimit.Text;
                    _editingcube.Measures[_editingmeasureid].Filter.UpperValue = UpperLimit.Text;
                }
            }
            MeasureDatasourcePanel.Visible = false;
            CurrentMeasureListPanel.Visible = true;
            AddInConfigurationPanel.Visible = false;
            _editingmeasureid = new Guid(); // reset since we are done here
        }

        /// <summary>
        /// Puts back the table name saved when the panel opened; other settings were not written
        /// while the panel was open, so they need no restore.
        /// </summary>
        private void DatasourceCancelButton_Click( object sender, EventArgs e ) {
            _editingcube.Measures[_editingmeasureid].TableName = _savedtablename;
            MeasureDatasourcePanel.Visible = false;
            AddInConfigurationPanel.Visible = false;
            CurrentMeasureListPanel.Visible = true;
            _editingmeasureid = new Guid(); // reset since we are done here
        }

        /// <summary>
        /// Reads the configuration from the add-in control into the measure's evaluator, then
        /// closes the formula panel. The evaluator itself was already set when the panel opened or
        /// the provider changed.
        /// </summary>
        private void SaveFormulaButton_Click( object sender, EventArgs e ) {
            _editingcube.Measures[_editingmeasureid].Calculation.EvaluatorConfiguration = _configurationcontrol.GetConfiguration();
            MeasureFormulaPanel.Visible = false;
            CurrentMeasureListPanel.Visible = true;
            AddInConfigurationPanel.Visible = false;
            MeasureFormulaButtonPanel.Visible = false;
            _editingmeasureid = new Guid(); // reset since we are done here
        }

        /// <summary>
        /// Closes the panel without reading the control; an evaluator set on the measure when the
        /// panel opened or the provider changed stays on it.
        /// </summary>
        private void CancelFormulaButton_Click( object sender, EventArgs e ) {
            MeasureFormulaPanel.Visible = false;
            CurrentMeasureListPanel.Visible = true;
            MeasureFormulaButtonPanel.Visible = false;
            AddInConfigurationPanel.Visible = false;
            _editingmeasureid = new Guid(); // reset since we are done here
        }

        /// <summary>
        /// Reloads the field lists for the newly picked table through a new connection; does
        /// nothing while lists are filled in code.
        /// </summary>
        private void DatasourceTable_SelectedIndexChanged( object sender, EventArgs e ) {
            if ( ! _isloading ) {
                // Index 0 is also the default pick made for a new measure, so the first table is
                // not written here; DatasourceSaveButton_Click stores it on save.
                if ( DatasourceTable.SelectedIndex > 0 ) {
                    // this helps to handle new measures but ignores existing.
                    _editingcube.Measures[_editingmeasureid].TableName = DatasourceTable.Text;
                } 
                CubedDatabaseConnectorDescription connectdesc = AddInManager.Connectors[_editingcube.Datasources[new Guid( UsedDatasource.SelectedValue.ToString() )].Provider.ConnectorID];
                CubedDatabaseConnector dbprovider = connectdesc.ConnectorInstance;
                dbprovider.SetConfiguration( _editingcube.Datasources[new Guid( UsedDatasource.SelectedValue.ToString() )].Provider.ConnectorConfiguration );
                try {
                    dbprovider.Open();
                    try {
                        UpdateTableFields( dbprovider );
                    } finally {
                        dbprovider.Rollback();
                    }
                } catch {
                    FilterField.DataSource = null;
                    DatasourceMeasureValueField.DataSource = null;
                    PointConsolidationField.DataSource = null;
                }
            }
        }

        /// <summary>
        /// After confirmation, swaps the measure's calculation for a default FormulaEvaluator and
        /// closes the formula panel; answering No leaves everything as it was.
        /// </summary>
        private void TrashFormulaButton_Click( object sender, EventArgs e ) {
            // check to see if you really want to remove this
            if ( MessageBox.Show( "You are about to remove the formula from this measure completely. Are you sure you want to do this?", "Remove formula", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes ) {
                MeasureFormulaPanel.Visible = false;
                CurrentMeasureListPanel.Visible = true;
                MeasureFormulaButtonPanel.Visible = false;
                AddInConfigurationPanel.Visible = false;
                _editingcube.Measures[_editingmeasureid].Calculation = new FormulaEvaluator();
                // Cleared only after the measure has been updated through it.
                _editingmeasureid = new Guid(); // reset since we are done here
            }
        }

        /// <summary>
        /// Shows the chosen add-in's description and configuration control. It acts only while a
        /// measure is open and the value names a loaded add-in; while the list is bound in the
        /// constructor the ID is empty, so just "None Selected" is shown.
        /// </summary>
        private void FormulaProvider_SelectedIndexChanged( object sender, EventArgs e ) {
            if ( FormulaProvider.SelectedValue != null && _editingmeasureid != new Guid() && AddInManager.Formulas.Contains( new Guid( FormulaProvider.SelectedValue.ToString() ) ) ) {
                FormulaProviderDescriptionLabel.Text = AddInManager.Formulas[new Guid( FormulaProvider.SelectedValue.ToString() )].Description;
                MeasureFormulaAddInConfigurationPanel.Controls.Clear();
                // The measure keeps its evaluator, and its configuration, when the same add-in is
                // chosen again; another add-in gets a new evaluator with an empty configuration
                // and that add-in's current version.
                if ( _editingcube.Measures[_editingmeasureid].Calculation == null || new Guid( FormulaProvider.SelectedValue.ToString() ) != _editingcube.Measures[_editingmeasureid].Calculation.EvaluatorID ) {
                    _editingcube.Measures[_editingmeasureid].Calculation = new FormulaEvaluator( new Guid( FormulaProvider.SelectedValue.ToString() ), string.Empty, AddInManager.Formulas[new Guid( FormulaProvider.SelectedValue.ToString() )].CurrentVersion );
                }
                _configurationcontrol = AddInManager.Formulas[_editingcube.Measures[_editingmeasureid].Calculation.EvaluatorID].ConfigurationInstance;
                // The control is shown without SetConfiguration here;
                // CurrentMeasuresGrid_CellContentClick loads the stored configuration when the
                // panel opens.
                MeasureFormulaAddInConfigurationPanel.Controls.Add( _configurationcontrol );
            } else {
                FormulaProviderDescriptionLabel.Text = "None Selected";
            }
        }

        /// <summary>
        /// Wired to both SelectedIndexChanged and TextChanged of FilterField. A nonempty field
        /// turns on list mode with an empty list; an empty field disables all filter controls. Both
        /// branches clear the values and limits, so UpdateTableFields must load stored values after
        /// setting the field.
        /// </summary>
        private void FilterField_SelectedIndexChanged( object sender, EventArgs e ) {
            if ( FilterField.Text != null && FilterField.Text != string.Empty ) {
                FilterListCheckBox.Enabled = true;
                // Checking the list radio button also raises both radio handlers, which repeat the
                // list-mode setup.
                FilterListCheckBox.Checked = true;
                FilterRangeCheckBox.Enabled = true;
                FilterValuesList.Enabled = true;
                FilterValuesList.Items.Clear();
                AddFilterValueButton.Enabled = true;
                RemoveValueButton.Enabled = true;
                AddNewValue.Text = string.Empty;
                AddNewValue.Enabled = true;
                UpperLimit.Enabled = false;
                UpperLimitLabel.Enabled = false;
                UpperLimit.Text = string.Empty;
                LowerLimit.Enabled = false;
                LowerLimitLabel.Enabled = false;
                LowerLimit.Text = string.Empty;
            } else {
                FilterListCheckBox.Enabled = false;
                FilterListCheckBox.Checked = false;
                FilterRangeCheckBox.Enabled = false;
                FilterValuesList.Enabled = false;
                FilterValuesList.Items.Clear();
                AddFilterValueButton.Enabled = false;
                RemoveValueButton.Enabled = false;
                AddNewValue.Text = string.Empty;
                AddNewValue.Enabled = false;
                UpperLimit.Enabled = false;
                UpperLimitLabel.Enabled = false;
                UpperLimit.Text = string.Empty;
                LowerLimit.Enabled = false;
                LowerLimitLabel.Enabled = false;
                LowerLimit.Text = string.Empty;
            }
        }

        /// <summary>
        /// The two radio buttons share a panel, so checking one unchecks the other and both
        /// handlers run. Each switch clears the value list and both limits, so values typed in the
        /// other mode are lost.
        /// </summary>
        private void FilterListCheckBox_CheckedChanged( object sender, EventArgs e ) {
            if ( FilterListCheckBox.Checked ) {
                FilterValuesList.Enabled = true;
                FilterValuesList.Items.Clear();
                AddFilterValueButton.Enabled = true;
                RemoveValueButton.Enabled = true;
                AddNewValue.Text = string.Empty;
                AddNewValue.Enabled = true;
                UpperLimit.Enabled = false;
                UpperLimitLabel.Enabled = false;
                UpperLimit.Text = string.Empty;
                LowerLimit.Enabled = false;
                LowerLimitLabel.Enabled = false;
                LowerLimit.Text = string.Empty;
            } else {
                FilterValuesList.Enabled = false;
                FilterValuesList.Items.Clear();
                AddFilterValueButton.Enabled = false;
                RemoveValueButton.Enabled = false;
                AddNewValue.Text = string.Empty;
                AddNewValue.Enabled = false;
                UpperLimit.Enabled = true;
                UpperLimitLabel.Enabled = true;
                UpperLimit.Text = string.Empty;
                LowerLimit.Enabled = true;
                LowerLimitLabel.Enabled = true;
                LowerLimit.Text = string.Empty;
            }
        }

        /// <summary>
        /// Tests the list button rather than this one: since the pair is exclusive, its state is
        /// the reverse of this button's, and the result matches FilterListCheckBox_CheckedChanged.
        /// </summary>
        private void FilterRangeCheckBox_CheckedChanged( object sender, EventArgs e ) {
            if ( FilterListCheckBox.Checked ) {
                FilterValuesList.Enabled = true;
                FilterValuesList.Items.Clear();
                AddFilterValueButton.Enabled = true;
                RemoveValueButton.Enabled = true;
                AddNewValue.Text = string.Empty;
                AddNewValue.Enabled = true;
                UpperLimit.Enabled = false;
                UpperLimitLabel.Enabled = false;
                UpperLimit.Text = string.Empty;
                LowerLimit.Enabled = false;
                LowerLimitLabel.Enabled = false;
                LowerLimit.Text = string.Empty;
            } else {
                FilterValuesList.Enabled = false;
                FilterValuesList.Items.Clear();
                AddFilterValueButton.Enabled = false;
                RemoveValueButton.Enabled = false;
                AddNewValue.Text = string.Empty;
                AddNewValue.Enabled = false;
                UpperLimit.Enabled = true;
                UpperLimitLabel.Enabled = true;
                UpperLimit.Text = string.Empty;
                LowerLimit.Enabled = true;
                LowerLimitLabel.Enabled = true;
                LowerLimit.Text = string.Empty;
            }
        }

        /// <summary>
        /// Adds the typed value to the acceptable list and clears the box. Empty input and a value
        /// already in the list are refused with a message; the duplicate test is an exact,
        /// case-sensitive string match.
        /// </summary>
        private void AddFilterValueButton_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            if ( AddNewValue.Text != string.Empty ) {
                // add value
                if ( FilterValuesList.Items.Contains( AddNewValue.Text ) ) {
                    MessageBox.Show( "This value has already been added to the list", "Value already added", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                } else {
                    FilterValuesList.Items.Add( AddNewValue.Text );
                    AddNewValue.Text = string.Empty;
                }
            } else {
                MessageBox.Show( "Please enter the new value to add to the acceptable list in the box to the left", "Enter a new value to add", MessageBoxButtons.OK, MessageBoxIcon.Exclamation ); 
            }
        }

        /// <summary>
        /// Removes the single selected value; with nothing selected it asks the user to pick one
        /// first.
        /// </summary>
        private void RemoveValueButton_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            if ( FilterValuesList.SelectedIndex > -1 ) {
                FilterValuesList.Items.RemoveAt( FilterValuesList.SelectedIndex );
            } else {
                MessageBox.Show( "Please click on the value in the list you want to remove", "Select value to remove", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }
        }
    }
}
