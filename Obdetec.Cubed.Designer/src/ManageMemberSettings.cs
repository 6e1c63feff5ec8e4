/*
 * Edits one member of one dimension in a Cube: the constructor copies the member's settings into
 * the controls, and PrepareSave writes the controls back into the same member object. While the
 * constructor runs, _isloading is true, so table-selection events fired by data binding don't
 * write to the cube. Dimensions of the Identifier member type edit a table, a filter field and
 * either a list or a range filter. Other dimensions edit a table and a semicolon-joined unique
 * key. The table and filter-field combos are filled live through the database connector of the
 * dimension's datasource. If that lookup fails, the combos fall back to the stored names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Obdetec.Cubed.Structures;
using Obdetec.Cubed.AddIns;

namespace Obdetec.Cubed.Designer
{
    public partial class ManageMemberSettings : UserControl
    {
        /// <summary>
        /// Raised only for the length of the constructor. MemberTable_SelectedIndexChanged checks
        /// it so that binding MemberTable.DataSource during load does not overwrite the member's
        /// Tablename or open a second connection.
        /// </summary>
        private Boolean _isloading = false;
        /// <summary>
        /// Every read and write goes through
        /// _editingcube.Dimensions[_dimensionid].Members[_memberid], so all three fields must name
        /// an existing dimension and member before any method here runs.
        /// </summary>
        private Cube _editingcube = null;
        private Guid _dimensionid = Guid.Empty;
        private Guid _memberid = Guid.Empty;

        public ManageMemberSettings(Cube editingcube, Guid dimensionid, Guid memberid)
        {
            InitializeComponent();
            // Set right after InitializeComponent and cleared only at the very end, after
            // UpdateCombos. Events raised by any step in between are then seen as loading.
            _isloading = true;
            _editingcube = editingcube;
            _dimensionid = dimensionid;
            _memberid = memberid;

            // This indexes straight into the dimension and member collections, so an unknown id
            // fails here, before any control is filled.
            HeaderLabel.Text = "Manage member settings for: " + _editingcube.Dimensions[dimensionid].Members[memberid].Name;
            // Each settings combo is filled with the enum member names, so their Text round-trips
            // through Enum.Parse in PrepareSave. Index 0 is a default that the member's stored
            // value replaces further down.
            MemberSignage.Items.Clear();
            foreach (string signage in Enum.GetNames(typeof(Signage)))
            {
                MemberSignage.Items.Add(signage);
            }
            if (MemberSignage.Items.Count > 0)
            {
                MemberSignage.SelectedIndex = 0;
            }

            MemberAggregationType.Items.Clear();
            foreach (string aggregation in Enum.GetNames(typeof(AggregationTypes)))
            {
                MemberAggregationType.Items.Add(aggregation);
            }
            if (MemberAggregationType.Items.Count > 0)
            {
                MemberAggregationType.SelectedIndex = 0;
            }

            MemberConsolidationType.Items.Clear();
            foreach (string consolidation in Enum.GetNames(typeof(ConsolidationTypes)))
            {
                MemberConsolidationType.Items.Add(consolidation);
            }
            if (MemberConsolidationType.Items.Count > 0)
            {
                MemberConsolidationType.SelectedIndex = 0;
            }

            // Load the information from the member variable into the display
            MemberName.Text = _editingcube.Dimensions[dimensionid].Members[memberid].Name;
            MemberDescription.Text = _editingcube.Dimensions[dimensionid].Members[memberid].Description;
            MemberRollup.Checked = _editingcube.Dimensions[dimensionid].Members[memberid].RollUp;
            // These combos are DropDownList, so setting Text selects the item whose text matches
            // the enum's ToString(). A value with no matching name leaves the index-0 default in
            // place.
            MemberSignage.Text = _editingcube.Dimensions[dimensionid].Members[memberid].Sign.ToString();
            MemberConsolidationType.Text = _editingcube.Dimensions[dimensionid].Members[memberid].Consolidation.ToString();
            MemberAggregationType.Text = _editingcube.Dimensions[dimensionid].Members[memberid].Aggregation.ToString();
            if (_editingcube.Dimensions[_dimensionid].MemberType == MemberTypes.Identifier)
            {
                MemberFilterField.Enabled = true;
                // For Identifier dimensions the unique key is not used. It is disabled and
                // blanked, so the text box never shows stale data.
                MemberUniqueKey.Enabled = false;
                MemberUniqueKey.Text = string.Empty;
                // Any filter type other than List is shown as a range.
                if (_editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FilterType == FilterTypes.List)
                {
                    FilterListCheckBox.Enabled = true;
                    FilterRangeCheckBox.Enabled = true;
                    // FilterListCheckBox starts checked in the designer, so this assignment raises
                    // no CheckedChanged. That matters because the handler would clear
                    // FilterValuesList. The list is refilled below in any case.
                    FilterListCheckBox.Checked = true;
                    AddNewValue.Enabled = true;
                    AddNewValue.Text = string.Empty;
                    FilterValuesList.Enabled = true;
                    FilterValuesList.Items.Clear();
                    foreach (string acceptablevalue in _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.AcceptableValues)
                    {
                        FilterValuesList.Items.Add(acceptablevalue);
                    }
                    AddFilterValueButton.Enabled = true;
                    RemoveValueButton.Enabled = true;
                    UpperLimit.Enabled = false;
                    UpperLimit.Text = string.Empty;
                    LowerLimit.Enabled = false;
                    LowerLimit.Text = string.Empty;
                }
                else
                {
                    FilterListCheckBox.Enabled = true;
                    FilterRangeCheckBox.Enabled = true;
                    // Checking the range radio unchecks the list radio, which fires both
                    // CheckedChanged handlers. Those handlers clear both limit boxes and enable
                    // their labels. This is why the stored UpperValue and LowerValue are written
                    // after this line and not before.
                    FilterRangeCheckBox.Checked = true;
                    UpperLimit.Enabled = true;
                    UpperLimit.Text = _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.UpperValue;
                    LowerLimit.Enabled = true;
                    LowerLimit.Text = _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.LowerValue;
                    AddNewValue.Enabled = false;
                    AddNewValue.Text = string.Empty;
                    FilterValuesList.Enabled = false;
                    FilterValuesList.Items.Clear();
                    AddFilterValueButton.Enabled = false;
                    RemoveValueButton.Enabled = false;
                }
            }
            else
            {
                MemberTable.Enabled = true;
                // Example: a key list of "CustID" and "Region" shows as "CustID;Region".
                // PrepareSave splits on the same separator to rebuild the list.
                MemberUniqueKey.Text = string.Join(";", _editingcube.Dimensions[_dimensionid].Members[_memberid].PrimaryKey.ToArray());
                MemberFilterField.Enabled = false;
                MemberFilterField.Text = string.Empty;
                AddNewValue.Enabled = false;
                AddNewValue.Text = string.Empty;
                FilterValuesList.Enabled = false;
                FilterValuesList.Items.Clear();
                UpperLimit.Enabled = false;
                UpperLimit.Text = string.Empty;
                LowerLimit.Enabled = false;
                LowerLimit.Text = string.Empty;
                FilterRangeCheckBox.Enabled = false;
                FilterListCheckBox.Enabled = false;
                AddFilterValueButton.Enabled = false;
                RemoveValueButton.Enabled = false;
            }

            // Runs while _isloading is still true, so the SelectedIndexChanged raised by binding
            // MemberTable does not reopen the connector or write Tablename.
            UpdateCombos();
            _isloading = false;
        }

        /// <summary>
        /// Validates, then commits the form into the member. It returns false, writing nothing,
        /// when the name or the description is empty. When both are set, it copies every field and
        /// returns true.
        /// </summary>
        public Boolean PrepareSave()
        {
            if (MemberName.Text != string.Empty
                && MemberDescription.Text != string.Empty)
            {
                _editingcube.Dimensions[_dimensionid].Members[_memberid].Name = MemberName.Text;
                _editingcube.Dimensions[_dimensionid].Members[_memberid].Description = MemberDescription.Text;
                _editingcube.Dimensions[_dimensionid].Members[_memberid].RollUp = MemberRollup.Checked;
                // Enum.Parse cannot meet an unknown name here, because these combos hold only
                // names taken from the same enums.
                _editingcube.Dimensions[_dimensionid].Members[_memberid].Sign = (Signage)Enum.Parse(typeof(Signage), MemberSignage.Text);
                _editingcube.Dimensions[_dimensionid].Members[_memberid].Consolidation = (ConsolidationTypes)Enum.Parse(typeof(ConsolidationTypes), MemberConsolidationType.Text);
                _editingcube.Dimensions[_dimensionid].Members[_memberid].Aggregation = (AggregationTypes)Enum.Parse(typeof(AggregationTypes), MemberAggregationType.Text);
                if (_editingcube.Dimensions[_dimensionid].MemberType == MemberTypes.Identifier)
                {
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].Tablename = MemberTable.Text;
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FieldName = MemberFilterField.Text;
                    // The list radio decides the filter type. Only the chosen mode's data is
                    // written, so stored range limits survive a save in List mode, and stored
                    // acceptable values survive one in Range mode.
                    if (FilterListCheckBox.Checked)
                    {
                        _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FilterType = FilterTypes.List;
                        // Acceptable values are replaced, not merged: the list box content becomes
                        // the complete set, and an empty list box stores an empty set.
                        _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.AcceptableValues.Clear();
                        foreach (string filtervalue in FilterValuesList.Items)
                        {
                            _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.AcceptableValues.Add(filtervalue);
                        }
                    }
                    else
                    {
                        _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FilterType = FilterTypes.Range;
                        _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.LowerValue = LowerLimit.Text;
                        _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.UpperValue = UpperLimit.Text;
                    }
                }
                else
                {
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].Tablename = MemberTable.Text;
                    // Splitting "CustID;Region" gives two keys. An empty text box gives a list
                    // holding one empty string, not an empty list.
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].PrimaryKey = new System.Collections.Generic.List<string>(MemberUniqueKey.Text.Split(';'));
                }
                return true;
            }
            return false;
        }

        #region Public Properties

        /// <summary>
        /// These setters only swap the target fields. The controls keep showing what the
        /// constructor loaded, and a later PrepareSave writes into the newly set member.
        /// </summary>
        public Cube EditingCube
        {
            get { return _editingcube; }
            set { _editingcube = value; }
        }

        public Guid DimensionID
        {
            get { return _dimensionid; }
            set { _dimensionid = value; }
        }

        public Guid MemberID
        {
            get { return _memberid; }
            set { _memberid = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Ignored during load. After load, it stores the chosen table and reloads the filter-field
        /// list from the newly selected table.
        /// </summary>
        private void MemberTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isloading)
            {
                // Index 0 is not written to Tablename here. PrepareSave still stores
                // MemberTable.Text whatever the index.
                if (MemberTable.SelectedIndex > 0)
                {
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].Tablename = MemberTable.Text;
                }

                // The connector lookup and SetConfiguration sit outside the try block, so a
                // missing connector or datasource throws out of this handler. Only Open and the
                // field query fall back to an unbound filter field.
                CubedDatabaseConnector dbprovider = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;
                dbprovider.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
                try
                {
                    dbprovider.Open();
                    try
                    {
                        UpdateTableFields(dbprovider);
                    }
                    finally
                    {
                        // Runs in finally, so the connector session is closed this way even when
                        // UpdateTableFields throws. The outer catch then clears the field list.
                        dbprovider.Rollback();
                    }
                }
                catch
                {
                    MemberFilterField.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Binds MemberTable to the live table list and selects the member's stored table when that
        /// table exists. Otherwise it selects the first table, or nothing when the database has no
        /// tables. It then loads the filter fields for the chosen table.
        /// </summary>
        private void UpdateCombos()
        {
            try
            {
                CubedDatabaseConnector dbprovider = AddInManager.Connectors[_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorID].ConnectorInstance;
                dbprovider.SetConfiguration(_editingcube.Datasources[_editingcube.Dimensions[_dimensionid].Datasource].Provider.ConnectorConfiguration);
                dbprovider.Open();

                // Binding a DataSource can raise SelectedIndexChanged. Callers rely on _isloading
                // to keep the handler from reopening the connector at this point.
                MemberTable.DataSource = dbprovider.DatabaseTables();
                if (_editingcube.Dimensions[_dimensionid].Members[_memberid].Tablename != string.Empty
                    && MemberTable.Items.Contains(_editingcube.Dimensions[_dimensionid].Members[_memberid].Tablename))
                {
                    MemberTable.Text = _editingcube.Dimensions[_dimensionid].Members[_memberid].Tablename;
                }
                else if (MemberTable.Items.Count > 0)
                {
                    MemberTable.SelectedIndex = 0;
                }
                else
                {
                    MemberTable.SelectedIndex = -1;
                }
                UpdateTableFields(dbprovider);
                // Reached only when every step above succeeded. An exception jumps straight to the
                // catch block without this call.
                dbprovider.Rollback();
            }
            catch
            {
                // Any failure, from a missing connector to a failed Open or query, leaves both
                // combos unbound so the panel still opens. They keep the stored table and filter
                // field, so a save does not blank them.
                MemberTable.DataSource = null;
                MemberFilterField.DataSource = null;
                // MemberTable.DataSource is cleared just above so that Items.Add is allowed. The
                // combo then holds only the stored table name, which may be an empty string.
                MemberTable.Items.Add(_editingcube.Dimensions[_dimensionid].Members[_memberid].Tablename);
                MemberTable.SelectedIndex = 0;
                // MemberFilterField keeps the default DropDown style, so its Text can hold the
                // stored field name even though no list is bound.
                MemberFilterField.Text = _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FieldName;
            }
        }

        /// <summary>
        /// Needs an open connector. It fills MemberFilterField with the columns of the selected
        /// table, and leaves it unbound when no table is selected or the table reports no columns.
        /// </summary>
        private void UpdateTableFields(CubedDatabaseConnector dbprovider)
        {
            if (MemberTable.SelectedIndex > -1 && MemberTable.Text != string.Empty)
            {
                List<string> fieldnames = dbprovider.DatabaseTableFields(MemberTable.Text);
                if (fieldnames.Count > 0)
                {
                    MemberFilterField.DataSource = fieldnames;
                    // The stored field is shown only when the table actually has that column.
                    // Example: a stored field "Region" on a table whose columns are "Id" and
                    // "Name" shows an empty field instead, so PrepareSave would store an empty
                    // FieldName.
                    if (_editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FieldName != string.Empty
                        && fieldnames.Contains(_editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FieldName))
                    {
                        MemberFilterField.Text = _editingcube.Dimensions[_dimensionid].Members[_memberid].Filter.FieldName;
                    }
                    else
                    {
                        MemberFilterField.Text = string.Empty;
                    }
                }
                else
                {
                    MemberFilterField.DataSource = null;
                }
            }
            else
            {
                MemberFilterField.DataSource = null;
            }
        }

        /// <summary>
        /// Both radio handlers test only FilterListCheckBox.Checked, so whichever one fires, the
        /// controls end up matching the current mode. A single click fires both handlers, and both
        /// do the same work. Each switch discards the list items and limits already entered on
        /// screen. The cube keeps its old values until PrepareSave.
        /// </summary>
        private void FilterListCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (FilterListCheckBox.Checked)
            {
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
            }
            else
            {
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

        private void FilterRangeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (FilterListCheckBox.Checked)
            {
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
            }
            else
            {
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
        /// Adds the typed value to the acceptable list. Empty input is refused, and so is a value
        /// already in the list. Contains compares strings exactly, so "North" and "north" are two
        /// separate values. The input box is cleared after both an add and a duplicate.
        /// </summary>
        private void AddFilterValueButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (AddNewValue.Text != string.Empty)
            {
                if (!FilterValuesList.Items.Contains(AddNewValue.Text))
                {
                    FilterValuesList.Items.Add(AddNewValue.Text);
                }
                else
                {
                    MessageBox.Show("This value has already been added to the list", "Value already added", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                AddNewValue.Text = string.Empty;
            }
            else
            {
                MessageBox.Show("Please enter the new value to add to the acceptable list in the box to the left", "Enter a new value to add", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Removes only the selected entry. With nothing selected (SelectedIndex -1), the user is
        /// prompted instead.
        /// </summary>
        private void RemoveValueButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (FilterValuesList.SelectedIndex > -1)
            {
                FilterValuesList.Items.RemoveAt(FilterValuesList.SelectedIndex);
            }
            else
            {
                MessageBox.Show("Please click on the value in the list you want to remove", "Select value to remove", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
    }
}
