/*
 * Collects the settings for one new dimension and appends it to the given cube. The constructor
 * fills the member-type list from the MemberTypes enum names and binds the datasource list to a
 * table built from the cube's datasources. AddDimensionToCube reads the controls into a Dimension,
 * rejects it if the name or description is empty or the name already exists, and otherwise adds
 * it. Changing the datasource selection shows that datasource's description.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    public partial class AddNewDimension : UserControl
    {
        public AddNewDimension(Cube editingcube)
        {
            InitializeComponent();
            // Binding and preselecting the datasource list below raise SelectedIndexChanged; the
            // flag keeps the handler from calling UpdateScreen until construction ends.
            isloading = true;
            _editingcube = editingcube;

            HeaderLabel.Text = HeaderLabel.Text + @" " + editingcube.Name;
            
            //Populate the combo boxes
            DimensionMemberType.Items.Clear();
            foreach (string s in Enum.GetNames(typeof(Obdetec.Cubed.Structures.MemberTypes)))
            {
                DimensionMemberType.Items.Add(s);
            }
            if (DimensionMemberType.Items.Count > 0)
            {
                DimensionMemberType.SelectedIndex = 0;
            }
            
            UsedDatasource.Items.Clear();
            // ValueMember "ID" makes SelectedValue the row's ID, which later code converts to text
            // and parses with new Guid, so each ID must be in Guid form.
            UsedDatasource.DataSource = AvailableDatasources();
            UsedDatasource.DisplayMember = "Name";
            UsedDatasource.ValueMember = "ID";
            // The bound table has one row per cube datasource, so this count also tells whether
            // the list has any items.
            if (editingcube.Datasources.Count > 0)
            {
                UsedDatasource.SelectedIndex = 0;
            }
            
            isloading = false;
        }
        private bool isloading;
        /// <summary>
        /// Gets or Sets the cube to edit dimensions in.
        /// </summary>
        public Cube EditingCube
        {
            get { return _editingcube; }
            set { _editingcube = value; }
        }
        private Cube _editingcube;

        /// <summary>
        /// Adds the new dimension to the connected cube.
        /// </summary>
        /// <returns></returns>
        public bool AddDimensionToCube()
        {
            Dimension newdim = new Dimension();

            newdim.Name = DimensionName.Text;
            newdim.Description = DimensionDescription.Text;
            newdim.Enabled = DimensionEnabled.Checked;
            newdim.AddTotalMember = IncludeTotalMember.Checked;
            if (UsedDatasource.SelectedValue != null && UsedDatasource.SelectedValue.ToString() != string.Empty)
            {
                // The selected ID text is parsed as a Guid and used as the key into the cube's
                // Datasources; the found datasource's ID is stored.
                newdim.Datasource = _editingcube.Datasources[new Guid(UsedDatasource.SelectedValue.ToString())].ID;
            }
            if (DimensionMemberType.Text != null && DimensionMemberType.Text != string.Empty)
            {
                newdim.MemberType = (MemberTypes)Enum.Parse(typeof(MemberTypes), DimensionMemberType.Text);
            }
            // Validation runs before anything is added, so a false result leaves the cube
            // unchanged; only exactly empty text fails, and whitespace passes.
            if (newdim.Name == string.Empty || newdim.Description == string.Empty)
            {
                return false;
            }
            foreach (Dimension dim in _editingcube.Dimensions)
            {
                // Both names are uppercased, so "Sales" and "SALES" count as duplicates.
                if (dim.Name.ToUpper().Equals(newdim.Name.ToUpper()))
                {
                    return false;
                }
            }

            _editingcube.Dimensions.Add(newdim);
            return true;
            
        }

        DataTable AvailableDatasources()
        {
            DataTable datatable = new DataTable();
            datatable.Columns.Add("Name");
            datatable.Columns.Add("Description");
            datatable.Columns.Add("ID");
            DataRow datarow;
            foreach (Datasource datasource in _editingcube.Datasources)
            {
                datarow = datatable.NewRow();
                datarow["Name"] = datasource.Name;
                datarow["Description"] = datasource.Description;
                datarow["ID"] = datasource.ID;
                datatable.Rows.Add(datarow);
            }
            return datatable;
        }

        private void UsedDatasource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isloading)
            {
                UpdateScreen();
            }
        }

        private void UpdateScreen()
        {
            // SelectedIndex is -1 when nothing is selected; the label then keeps its current text.
            if (UsedDatasource.SelectedIndex > -1)
            {
                DatasourceDescriptionLabel.Text = _editingcube.Datasources[new Guid(UsedDatasource.SelectedValue.ToString())].Description;
            }
        }
    }
}
