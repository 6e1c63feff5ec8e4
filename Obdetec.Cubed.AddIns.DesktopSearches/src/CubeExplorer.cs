/*
 * Lets a user pick a cube from an OLAP server, see its enabled dimensions and run an MDX query
 * against it. The user's choices and the fetched cube list are kept in session state under keys
 * prefixed with the control's ID. CubeExplorerDisplaySettings packs the cube, the MDX text and the
 * include-zeros flag into a Base64 string, which SaveWebSearch returns and LoadWebSearch reads
 * back into the controls. Page_Load and LoadWebSearch call PrepareCubes when the cube cache or the
 * cube dropdown is empty. PrepareCubes fetches cubes from the server only when the cache is empty,
 * lists those with an enabled dimension, and fills the dimension list for the first one.
 * GetWebResults sends the MDX for the selected cube and returns a multidimensional data set, or an
 * empty one if anything fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.AddIns.DesktopResults;

namespace Obdetec.Cubed.AddIns.DesktopSearches
{
    /// <summary>
    /// Marked Serializable so instances can be kept in session state, including out-of-process
    /// session stores.
    /// </summary>
    [Serializable]
    public class CubeExplorerDisplaySettings
    {
        /// <summary>
        /// SaveWebSearch writes an empty Guid here when no cube is selected.
        /// </summary>
        private Guid _selectedcube;
        private string _currentmdx;
        private bool _includezeros;

        public CubeExplorerDisplaySettings()
        {
            _selectedcube = new Guid();
            _currentmdx = string.Empty;
            _includezeros = true;
        }

        public Guid SelectedCube
        {
            get { return this._selectedcube; }
            set { this._selectedcube = value; }
        }

        public string CurrentMDX
        {
            get { return this._currentmdx; }
            set { this._currentmdx = value; }
        }

        public bool IncludeZeros
        {
            get { return this._includezeros; }
            set { this._includezeros = value; }
        }

        /// <summary>
        /// Reverses ToString by decoding the Base64, reading the bytes as UTF-16 and splitting on
        /// ';'. The first field is the cube Guid and the last is the zero flag, and every field in
        /// between is rejoined with ';' so MDX that contains semicolons survives. For example,
        /// "g;SELECT a;FROM b;True" splits into four parts, and Join(";", values, 1, 2) restores
        /// "SELECT a;FROM b". With fewer than three parts, all fields keep their current values.
        /// </summary>
        public void FromString(string settings)
        {
            string decodesettings = System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(settings));
            string[] values = decodesettings.Split(new char[] { ';' });

            if (values.Length >= 3)
            {
                _selectedcube = new Guid(values[0]);
                _currentmdx = string.Join(";", values, 1, values.Length - 2);
                bool zerostatus = true;
                // When the text is neither "True" nor "False", TryParse writes false to
                // zerostatus, so the preset true does not survive.
                bool.TryParse(values[values.Length - 1], out zerostatus);
                _includezeros = zerostatus;
            }
        }

        /// <summary>
        /// Builds "cube;mdx;True" or "cube;mdx;False" and encodes its UTF-16 bytes as Base64, so
        /// the MDX can hold any characters inside the saved search string. The field order must
        /// match FromString.
        /// </summary>
        public override string ToString()
        {
            string returnstring = _selectedcube.ToString() + ";";
            returnstring = returnstring + _currentmdx + ";";
            returnstring += _includezeros.ToString();
            return System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(returnstring));
        }
    }

    public class CubeExplorer : CubedSearch
    {
        protected Label SelectedCubeLabel;
        protected DropDownList SelectedCube;
        protected Label SelectedDimensionLabel;
        protected DropDownList SelectedDimension;
        protected Label IncludeZerosLabel;
        protected CheckBox IncludeZeroValues;
        protected Label MDXCommandLabel;
        protected TextBox MDXCommand;

        /// <summary>
        /// The setting is stored in session per control ID, so it lasts across postbacks and each
        /// explorer instance keeps its own. The getter creates a default instance when the entry is
        /// missing, so it never returns null.
        /// </summary>
        public CubeExplorerDisplaySettings DisplaySettings
        {
            get
            {
                if (Session[this.ID + "_DisplaySettings"] == null) Session[this.ID + "_DisplaySettings"] = new CubeExplorerDisplaySettings();
                return (CubeExplorerDisplaySettings)Session[this.ID + "_DisplaySettings"];
            }
            set { Session[this.ID + "_DisplaySettings"] = value; }
        }

        public override Guid AddInID
        {
            // A fixed identifier for this add-in, different from the one RelationalExplorer
            // returns.
            get { return new Guid("5128e8e1-78ed-4beb-b994-a4dc768f638c"); }
        }

        public override string Name
        {
            get { return "Cube Explorer"; }
        }

        public override string Description
        {
            get { return "Permits exploring of Cubes and dynamic creation of queries."; }
        }

        public override double CurrentVersion
        {
            get { return 1.0; }
        }

        public override string UserControlName
        {
            get { return "CubeExplorer.ascx"; }
        }

        public override string ConnectionString
        {
            get 
            { 
                // An empty string is stored on first read so the getter never returns null.
                if (Session[this.ID + "_ConnectionString"] == null) { Session[this.ID + "_ConnectionString"] = string.Empty; } 
                return (string)Session[this.ID + "_ConnectionString"];
            }
            set { Session[this.ID + "_ConnectionString"] = value; }
        }

        public override List<CubedResult> ResultsViewers
        {
            get
            {
                // Each read builds a new list of viewer instances.
                return new List<CubedResult>()
                {
                    new Grid(),
                    new Chart(),
                    new Map(),
                    new TrafficLights(),
                    new Gauge()
                };
            }
        }

        /// <summary>
        /// A session cache of full Cube objects keyed by cube ID. PrepareCubes fills it, and the
        /// other methods use it to turn the dropdown's Guid text back into a Cube.
        /// </summary>
        public GenericKeyCollection<Guid, Cube> AvailableCubes
        {
            get
            {
                if (Session[this.ID + "_AvailableCubes"] == null) { Session[this.ID + "_AvailableCubes"] = new GenericKeyCollection<Guid, Cube>(); }
                return (GenericKeyCollection<Guid, Cube>)Session[this.ID + "_AvailableCubes"];
            }
            set { Session[this.ID + "_AvailableCubes"] = value; }
        }

        /// <summary>
        /// The dropdown value is the cube's ID as text, so indexing AvailableCubes with it and
        /// taking .ID yields the same Guid. With no selection, the MDX and the cube are reset,
        /// while IncludeZeros keeps its current session value.
        /// </summary>
        public override string SaveWebSearch()
        {
            if (SelectedCube.SelectedIndex > -1)
            {
                DisplaySettings.CurrentMDX = MDXCommand.Text;
                DisplaySettings.SelectedCube = AvailableCubes[new Guid(SelectedCube.SelectedValue)].ID;
                DisplaySettings.IncludeZeros = IncludeZeroValues.Checked;
            }
            else
            {
                DisplaySettings.CurrentMDX = string.Empty;
                DisplaySettings.SelectedCube = new Guid();
            }
            return DisplaySettings.ToString();
        }

        /// <summary>
        /// The cube dropdown is filled before decoding because assigning SelectedValue needs the
        /// matching item to exist. The cube and the MDX are restored only if the saved cube is
        /// still cached, but the zero flag is restored in every case.
        /// </summary>
        public override bool LoadWebSearch(string searchdetails)
        {
            if ((this.AvailableCubes.Count < 1) || (this.SelectedCube.Items.Count < 1))
            { 
                PrepareCubes();
            }

            this.DisplaySettings.FromString(searchdetails);

            if (AvailableCubes.Contains(DisplaySettings.SelectedCube))
            {
                SelectedCube.SelectedValue = DisplaySettings.SelectedCube.ToString();
                MDXCommand.Text = DisplaySettings.CurrentMDX;
            }
            IncludeZeroValues.Checked = DisplaySettings.IncludeZeros;
            return true;
        }

        /// <summary>
        /// When the selected cube is not cached, or when any step throws (including parsing an
        /// empty selection as a Guid), the method returns an empty MDDataSet instead of a query
        /// result.
        /// </summary>
        public override object GetWebResults()
        {
            try
            {
                if (!this.AvailableCubes.Contains(new Guid(this.SelectedCube.SelectedValue)))
                {
                    return new MDDataSet();
                }

                CubedConnection conn = new CubedConnection(this.ConnectionString);
                conn.Open();

                CubedCommand cmd = new CubedCommand(MDXCommand.Text, conn);
                // The cube is sent by name. The zero flag comes straight from the checkbox, not
                // from DisplaySettings.
                cmd.Properties.Cube = this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue.ToString())].Name;
                cmd.Properties.Content = ContentTypes.SchemaData;
                cmd.Properties.Format = FormatTypes.Multidimensional;
                cmd.Properties.IncludeZeros = IncludeZeroValues.Checked;
                MDDataSet result = cmd.ExecuteMDDataSet();
                conn.Close();

                return result;
            }
            catch
            {
                return new MDDataSet();
            }
        }

        /// <summary>
        /// Either an empty cache or an empty dropdown triggers PrepareCubes. If only the dropdown
        /// is empty, it is refilled from the cache without contacting the server.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if ((this.AvailableCubes.Count < 1) || (this.SelectedCube.Items.Count < 1))
            {
                PrepareCubes();
            }
        }

        /// <summary>
        /// If the newly chosen cube has no enabled dimension, the MDX box and the dimension list
        /// are cleared and disabled. Otherwise the dimension list is rebuilt for that cube.
        /// </summary>
        protected void SelectedCube_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue)].Dimensions.Where(testdim => testdim.Enabled).Count() > 0)
            {
                PrepareDimensions(AvailableCubes[new Guid(this.SelectedCube.SelectedValue)]);
            }
            else
            {
                MDXCommand.Text = string.Empty;
                MDXCommand.Enabled = false;
                SelectedDimension.Items.Clear();
                SelectedDimension.Enabled = false;
            }
        }

        /// <summary>
        /// Any failure lands in the catch, which clears and disables the cube list, the dimension
        /// list and the MDX box. Examples are an unreachable server, or an empty cube list that
        /// leaves a blank value for the Guid parse.
        /// </summary>
        private void PrepareCubes()
        {
            try
            {
                if (this.AvailableCubes.Count < 1)
                {
                    CubedConnection conn = new CubedConnection(this.ConnectionString);
                    conn.Open();
                    // Each header's ID is passed to GetCube, and the returned full cube, with its
                    // dimensions, is added to the cache.
                    foreach (Cube cube in conn.Administration.CubeHeaders)
                    {
                        this.AvailableCubes.Add(conn.Administration.GetCube(cube.ID));   
                    }
                    conn.Close();
                }

                this.SelectedCube.Enabled = true;
                this.SelectedCube.Items.Clear();

                // Only cubes with at least one enabled dimension are listed, while the cache keeps
                // every fetched cube.
                foreach (Cube displaycube in this.AvailableCubes.Where(testcube => testcube.Dimensions.Where(testdim => testdim.Enabled).Count() > 0))
                {
                    this.SelectedCube.Items.Add(new ListItem(displaycube.Name, displaycube.ID.ToString()));
                }
                this.SelectedCube.SelectedIndex = 0;

                // The first listed cube's dimensions are loaded so the dimension list matches the
                // initial cube selection.
                PrepareDimensions(this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue)]);
            }
            catch
            {
                this.SelectedCube.Enabled = false;
                this.SelectedCube.Items.Clear();
                this.SelectedDimension.Enabled = false;
                this.SelectedDimension.Items.Clear();
                this.MDXCommand.Enabled = false;
                this.MDXCommand.Text = string.Empty;
            }
        }

        /// <summary>
        /// Clears the dimension list, enables it and the MDX box, then adds each enabled dimension
        /// of the given cube as a name/ID item.
        /// </summary>
        private void PrepareDimensions(Cube selectedcube)
        {
            this.SelectedDimension.Items.Clear();
            this.SelectedDimension.Enabled = true;
            this.MDXCommand.Enabled = true;

            foreach (Dimension displaydim in selectedcube.Dimensions.Where(testdim => testdim.Enabled))
            {
                this.SelectedDimension.Items.Add(new ListItem(displaydim.Name, displaydim.ID.ToString()));
            }
        }
    }
}
