/*
 * A user control that edits, in place, the attributes of one dimension of the given Cube. The grid
 * is bound to a table built from the dimension's attributes, and name or value-type edits are
 * written straight back to the matching Attribute, found by the hidden AttributeID cell. Clicking
 * the values button of a Text or List attribute swaps the grid for the values panel and records
 * that attribute in _editingattributeid. The listbox is edited locally and copied back only on
 * save; cancel just swaps the grid back. AddNewAttribute, RemoveSelectedAttribute and
 * AttributeSelected change the collection or report the selection, and the two changing methods
 * rebind the grid afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;
using Attribute = Obdetec.Cubed.Structures.Attribute;

namespace Obdetec.Cubed.Designer
{
    public partial class DimensionAttributes : UserControl
    {
        private Cube _editingcube;
        private Guid _dimensionid;
        /// <summary>
        /// Set when the values panel opens; the save handler writes to this attribute, so it must
        /// be set before SaveAttributeValuesButton_Click runs.
        /// </summary>
        private Guid _editingattributeid;

        public DimensionAttributes(Cube editingcube, Guid dimensionid)
        {
            InitializeComponent();

            _editingcube = editingcube;
            _dimensionid = dimensionid;

            this.HeaderLabel.Text = "Manage dimension attributes for: " + _editingcube.Dimensions[dimensionid].Name;

            PrepareCombos();

            // Fill docking replaces the designer's Top docking, so the panel takes the whole area
            // while the grid is hidden; the two are only ever shown one at a time.
            AttributeValuesPanel.Dock = DockStyle.Fill;
            AttributeValuesPanel.Visible = false;
            CurrentAttributesGrid.Visible = true;

            BindGrid();
        }

        #region Public Properties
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
        #endregion

        #region Private and Internal Methods
        /// <summary>
        /// Each enum name is stored as both ID and display value, so a cell's value is the name
        /// string. CurrentAttributes stores ValueType.ToString() to match it, and CellEndEdit
        /// parses it back with Enum.Parse.
        /// </summary>
        private void PrepareCombos()
        {
            AttributeValueType.Items.Clear();
            AttributeValueType.DisplayMember = "Value";
            AttributeValueType.ValueMember = "ID";

            DataTable valuetypesource = new DataTable();
            valuetypesource.Columns.Add("ID");
            valuetypesource.Columns.Add("Value");

            foreach (var type in Enum.GetNames(typeof(AttributeValueTypes)))
            {
                DataRow row = valuetypesource.NewRow();
                row["ID"] = type;
                row["Value"] = type;
                valuetypesource.Rows.Add(row);
            }

            AttributeValueType.DataSource = valuetypesource;
        }

        private void BindGrid()
        {
            try
            {
                CurrentAttributesGrid.AutoGenerateColumns = false;
                // AutoGenerateColumns is off, so only the designer's four columns show, matched to
                // the table by DataPropertyName.
                CurrentAttributesGrid.DataSource = null;
                CurrentAttributesGrid.DataSource = CurrentAttributes();
            }
            catch {}
        }

        public bool AttributeSelected()
        {
            if (CurrentAttributesGrid.SelectedRows.Count > 0)	{ return true; }
			return false;
        }

	    /// <summary>
	    /// The table is a snapshot: grid edits reach the cube through CellEndEdit, not through this
	    /// table, so BindGrid must rebuild it after the collection changes.
	    /// </summary>
	    private DataTable CurrentAttributes()
	    {
		    var attributelist = new DataTable();
		    attributelist.Columns.Add("AttributeID");
		    attributelist.Columns.Add("AttributeName");
		    attributelist.Columns.Add("AttributeValueType");
		    attributelist.Columns.Add("AttributeValues");

		    foreach (var attrib in _editingcube.Dimensions[_dimensionid].Attributes)
		    {
			    var row = attributelist.NewRow();
			    row["AttributeID"] = attrib.ID;
			    row["AttributeName"] = attrib.Name;
			    row["AttributeValueType"] = attrib.ValueType.ToString();
			    row["AttributeValues"] = @"Acceptable Values...";

			    attributelist.Rows.Add(row);
		    }

		    return attributelist;
	    }

        private void CurrentAttributesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A column index of -1 is excluded. The row's ID string is turned back into a Guid to
            // look up the attribute in the dimension.
            if (e.ColumnIndex > -1 && CurrentAttributesGrid.Columns[e.ColumnIndex].Name == "AttributeName")
            {
                _editingcube.Dimensions[_dimensionid].Attributes[new Guid(CurrentAttributesGrid.Rows[e.RowIndex].Cells["AttributeID"].Value.ToString())].Name = CurrentAttributesGrid.Rows[e.RowIndex].Cells["AttributeName"].Value.ToString();
            }
            else if (e.ColumnIndex > -1 && CurrentAttributesGrid.Columns[e.ColumnIndex].Name == "AttributeValueType")
            {
                _editingcube.Dimensions[_dimensionid].Attributes[new Guid(CurrentAttributesGrid.Rows[e.RowIndex].Cells["AttributeID"].Value.ToString())].ValueType = (AttributeValueTypes)(Enum.Parse(typeof(AttributeValueTypes), CurrentAttributesGrid.Rows[e.RowIndex].Cells["AttributeValueType"].Value.ToString()));
            }
        }

        private void CurrentAttributesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on header cells, at index -1, are ignored. For any type other than Text or
            // List, the message box is shown instead of the values panel.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                _editingattributeid = new Guid(CurrentAttributesGrid.Rows[e.RowIndex].Cells["AttributeID"].Value.ToString());
                if (_editingcube.Dimensions[_dimensionid].Attributes[_editingattributeid].ValueType == AttributeValueTypes.Text || _editingcube.Dimensions[_dimensionid].Attributes[_editingattributeid].ValueType == AttributeValueTypes.List)
                {
                    if (CurrentAttributesGrid.Columns[e.ColumnIndex].Name == "AttributeValues")
                    {
						AttributeValuesPanel.Visible = true;
                        CurrentAttributesGrid.Visible = false;

						// The listbox is refilled from the attribute's stored Values and acts as a
						// working copy until save or cancel.
						AttributeValuesBox.Items.Clear();
                        foreach (string val in _editingcube.Dimensions[_dimensionid].Attributes[_editingattributeid].Values)
                        {
                            AttributeValuesBox.Items.Add(val);
                        } 
                    }
                }
                else
                {
                    MessageBox.Show("This type of attribute does not require values.", "Not required", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                }
            }
        }

	    /// <summary>
	    /// Names are compared case-insensitively, and each hit restarts the scan with the next
	    /// suffix. For example, with "New Attribute" and "new attribute 1" present, the name goes
	    /// to "New Attribute 1", then "New Attribute 2", which is free. The new attribute is a
	    /// Number with no values. The result tells whether a row is selected after rebinding.
	    /// </summary>
	    public bool AddNewAttribute()
	    {
		    var index = 0;
		    const string baseName = "New Attribute";
		    string name = baseName;
		    bool duplicates = true;
		    while (duplicates == true)
		    {
			    duplicates = false;
			    foreach (Attribute attrib in _editingcube.Dimensions[_dimensionid].Attributes)
			    {
				    if (attrib.Name.ToUpper().Equals(name.ToUpper()))
				    {
					    duplicates = true;
					    index++;
					    name = baseName + @" " + index.ToString();
					    break;
				    }
			    }
		    }

		    var newattrib = new Attribute(name, _editingcube.Dimensions[_dimensionid], AttributeValueTypes.Number, new List<string>());
		    _editingcube.Dimensions[_dimensionid].Attributes.Add(newattrib);
		    BindGrid();
		    if (CurrentAttributesGrid.SelectedRows.Count > 0) { return true; }
		    return false;
	    }

        /// <summary>
        /// Changes only the listbox; the attribute is untouched until save. Contains compares
        /// strings exactly, so "a" and "A" can both be added.
        /// </summary>
        private void AddNewAttributeButton_Click(object sender, EventArgs e)
        {
            if (NewAttributeValue.Text != string.Empty && !AttributeValuesBox.Items.Contains(NewAttributeValue.Text))
            {
                AttributeValuesBox.Items.Add(NewAttributeValue.Text);
                NewAttributeValue.Text = string.Empty; 
            }
			else if (AttributeValuesBox.Items.Contains(NewAttributeValue.Text))
			{
				MessageBox.Show("That value already exists.", "Duplicate Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show("Please enter a value to the left to add to the collection.", "No value entered", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }

	    /// <summary>
	    /// Removes the attribute of the first selected row by its ID. Returns false when nothing is
	    /// selected, or when no row is selected after rebinding.
	    /// </summary>
	    public bool RemoveSelectedAttribute()
	    {
		    if (CurrentAttributesGrid.SelectedRows.Count > 0)
		    {
			    var removeattribute = new Guid(CurrentAttributesGrid.SelectedRows[0].Cells["AttributeID"].Value.ToString());
			    _editingcube.Dimensions[_dimensionid].Attributes.Remove(removeattribute);
			    BindGrid();
			    if (CurrentAttributesGrid.SelectedRows.Count > 0) { return true; }
			    return false;
		    }
		    return false;
	    }

        /// <summary>
        /// Removes the value from the listbox only; with no selection, nothing happens.
        /// </summary>
        private void RemoveSelectedButton_Click(object sender, EventArgs e)
        {
            if (AttributeValuesBox.SelectedIndex > -1)
            {
                AttributeValuesBox.Items.RemoveAt(AttributeValuesBox.SelectedIndex); 
            }
        }

        /// <summary>
        /// The attribute's Values were never changed, so hiding the panel is enough to discard the
        /// listbox edits.
        /// </summary>
        private void CancelAttributeValuesButton_Click(object sender, EventArgs e)
        {
            AttributeValuesPanel.Visible = false;
            CurrentAttributesGrid.Visible = true;
        }

        private void SaveAttributeValuesButton_Click(object sender, EventArgs e)
        {
            AttributeValuesPanel.Visible = false;
            CurrentAttributesGrid.Visible = true;

            // Clearing before refilling makes the stored Values match the listbox exactly, in the
            // same order, including removals.
            _editingcube.Dimensions[_dimensionid].Attributes[_editingattributeid].Values.Clear();

            foreach (var val in AttributeValuesBox.Items)
            {
                _editingcube.Dimensions[_dimensionid].Attributes[_editingattributeid].Values.Add(val.ToString());
            }
        }
        #endregion
    }
}
