using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;


namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// This class represents a view that are allowed to manage all the settings of a selected Dimension.
    /// This includes changing it's Name, Description, Used Datasource and Member Type.
    /// </summary>
    public partial class ManageDimensionSettings : UserControl
    {
        /// <summary>
        /// Stays true for the whole constructor so that the SelectedIndexChanged events raised
        /// while the datasource list is bound and preselected do not reach UpdateScreen.
        /// </summary>
        private bool isloading;

        #region Private fields

        /// <summary>
        /// PrepareSave writes straight into this cube's dimension, so nothing changes in the cube
        /// until it returns true.
        /// </summary>
        private Cube _editingcube;
        private Guid _dimensionid;
        #endregion

        #region Constructors

        /// <summary>
        /// Creates the view for managing the settings of a dimension within the given cube.
        /// </summary>
        /// <param name="editingcube">The cube that holds the dimension.</param>
        /// <param name="dimensionid">The id of the dimension being managed.</param>
        public ManageDimensionSettings(Cube editingcube, Guid dimensionid)
        {
            // This call is required by the designer.
            InitializeComponent();

            // Set a value to keep track of the event loading the screen for the first time or afterwards
            isloading = true;

            // Add any initialization after the InitializeComponent() call
            _editingcube = editingcube;
            _dimensionid = dimensionid;
            HeaderLabel.Text = "Manage dimension settings for: " + editingcube.Dimensions[dimensionid].Name;
            DimensionName.Text = editingcube.Dimensions[dimensionid].Name;
            DimensionDescription.Text = editingcube.Dimensions[dimensionid].Description;
            DimensionEnabled.Checked = editingcube.Dimensions[dimensionid].Enabled;
            IncludeTotalMember.Checked = editingcube.Dimensions[dimensionid].AddTotalMember;

            // Populate the Member Types available:
            DimensionMemberType.Items.Clear();
            foreach (string status in Enum.GetNames(typeof(MemberTypes)))
            {
                DimensionMemberType.Items.Add(status);
            }

            if (DimensionMemberType.Items.Count > 0)
            {
                DimensionMemberType.SelectedIndex = 0;
            }

            // Populate the Datasources used for this cube
            UsedDatasource.Items.Clear();
            // Binding the DataSource and setting SelectedIndex both raise SelectedIndexChanged,
            // which isloading suppresses here.
            UsedDatasource.DataSource = AvailableDatasources();
            UsedDatasource.DisplayMember = "Name";
            UsedDatasource.ValueMember = "ID";
            if (editingcube.Datasources.Count > 0)
            {
                UsedDatasource.SelectedIndex = 0;
            }

            // Select a predefined datasource if one has been used for this cube
            if (editingcube.Dimensions[_dimensionid].Datasource != default(Guid) && editingcube.Datasources.Contains(editingcube.Dimensions[dimensionid].Datasource))
            {
                // The ID column holds strings, so the value must be the Guid's string form to
                // match an item.
                UsedDatasource.SelectedValue = editingcube.Dimensions[_dimensionid].Datasource.ToString();
            }
            else if (UsedDatasource.Items.Count > 0)
            {
                UsedDatasource.SelectedIndex = 0;
            }

            // Select a predefined Member Type
            DimensionMemberType.Text = editingcube.Dimensions[_dimensionid].MemberType.ToString();

            // Set the setup value to false
            isloading = false;
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// This method prepares the changes for saving
        /// </summary>
        /// <returns>True if all required fields have a value and the changes were applied; otherwise false.</returns>
        public bool PrepareSave()
        {
            // Check if all required fields has a value, if not return false and stop the saving
            if (DimensionName.Text != string.Empty && DimensionDescription.Text != string.Empty)
            {
                // Set the new values in the dimension
                _editingcube.Dimensions[_dimensionid].Name = DimensionName.Text;
                _editingcube.Dimensions[_dimensionid].Description = DimensionDescription.Text;
                _editingcube.Dimensions[_dimensionid].Enabled = DimensionEnabled.Checked;
                _editingcube.Dimensions[_dimensionid].AddTotalMember = IncludeTotalMember.Checked;

                // Make sure the value entered is mapped against the actual datasource object and store it in the dimension object
                if (UsedDatasource.SelectedValue != null && UsedDatasource.SelectedValue.ToString() != string.Empty)
                {
                    // The string value is parsed back to a Guid and looked up in the cube, so only
                    // the ID of a datasource held by the cube is stored.
                    _editingcube.Dimensions[_dimensionid].Datasource = _editingcube.Datasources[new Guid(UsedDatasource.SelectedValue.ToString())].ID;
                }

                // Make sure the selected value is mapped against the correct member type
                if (DimensionMemberType.Text != null && DimensionMemberType.Text != string.Empty)
                {
                    // The items come from Enum.GetNames, and the list is DropDownList, so the text
                    // is always a valid MemberTypes name.
                    _editingcube.Dimensions[_dimensionid].MemberType = (MemberTypes)Enum.Parse(typeof(MemberTypes), DimensionMemberType.Text);
                }

                return true;
            }
            else
            {
                // The dimension is left untouched when validation fails.
                return false;
            }
        }


        #endregion

        #region Public Properties
        
        /// <summary>
        /// This property gets or sets the editing cube
        /// </summary>
        public Cube EditingCube
        {
            get { return _editingcube; }
            // Setting this after construction does not reload the controls.
            set { _editingcube = value; }
        }

        /// <summary>
        /// This property gets or sets the id of the dimension that this view can manage
        /// </summary>
        public Guid DimensionID
        {
            get { return _dimensionid; }
            // Setting this after construction does not reload the controls.
            set { _dimensionid = value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the selection of available datasources to the calling procedure
        /// </summary>
        /// <returns>A table with the name, description and id of each datasource.</returns>
        private DataTable AvailableDatasources()
        {
            // Create a datatable structure
            DataTable availableitems = new DataTable();
            // These columns have no type given, so they default to string, and each Guid is stored
            // as text.
            availableitems.Columns.Add("Name");
            availableitems.Columns.Add("Description");
            availableitems.Columns.Add("ID");

            // Loop through the datasource collection and add all found datasources to the selection
            DataRow datasourcerow;
            foreach (Datasource datasource in _editingcube.Datasources)
            {
                datasourcerow = availableitems.NewRow();
                datasourcerow["Name"] = datasource.Name;
                datasourcerow["Description"] = datasource.Description;
                datasourcerow["ID"] = datasource.ID;
                availableitems.Rows.Add(datasourcerow);
            }

            return availableitems;
        }
        #endregion

        #region Delegates / Event Handlers

        private void UsedDatasource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only selections made after loading update the description label.
            if (!isloading)
            {
                UpdateScreen();
            }
        }
        #endregion

        /// <summary>
        /// Updates any related objects when a item has been selected in the specific combobox
        /// </summary>
        private void UpdateScreen()
        {
            // SelectedIndex is -1 when the cube has no datasources, and then SelectedValue is not
            // read.
            if (UsedDatasource.SelectedIndex > -1)
            {
                DatasourceDescriptionLabel.Text = _editingcube.Datasources[new Guid(UsedDatasource.SelectedValue.ToString())].Description;
            }
        }
    }
}
