/*
 * Lets a user pick a cube and one of its data sources, then run SQL through the cube server
 * against that data source and get tabular results back. The user's choices and the fetched cube
 * list are kept in session state under keys prefixed with the control's ID.
 * RelationalExplorerDisplaySettings packs the cube, the data source, the SQL and the include-zeros
 * flag into a Base64 string. SaveWebSearch returns that string and LoadWebSearch restores the
 * controls from it. PrepareCubes loads cubes from the server once, lists those with at least one
 * data source and fills the data-source list for the first one. GetWebResults sends the SQL with
 * the cube and data-source names and returns a DataSet, or an empty DataTable when the selection
 * is unknown or the call fails.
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
    /// Marked Serializable so instances can be kept in session state. The layout matches the cube
    /// explorer's settings, with a data-source Guid added after the cube.
    /// </summary>
    [Serializable]
    public class RelationalExplorerDisplaySettings
    {
        /// <summary>
        /// SaveWebSearch writes empty Guids here and in the data-source field when either dropdown
        /// has no selection.
        /// </summary>
        private Guid _selectedcube;
        private Guid _selecteddatasource;
        private string _currentsql;
        private bool _includezeros;

        public RelationalExplorerDisplaySettings()
        {
            _selectedcube = new Guid();
            _selecteddatasource = new Guid();
            _currentsql = string.Empty;
            _includezeros = true;
        }

        public Guid SelectedCube
        {
            get { return this._selectedcube; }
            set { this._selectedcube = value; }
        }

        public Guid SelectedDataSource
        {
            get { return this._selecteddatasource; }
            set { this._selecteddatasource = value; }
        }

        public string CurrentSQL
        {
            get { return this._currentsql; }
            set { this._currentsql = value; }
        }

        public bool IncludeZeros
        {
            get { return this._includezeros; }
            set { this._includezeros = value; }
        }

        /// <summary>
        /// The first two fields are parsed as the cube and data-source Guids and the last as the
        /// flag. Fields 2 through Length-2 are rejoined with ';' so SQL containing semicolons
        /// survives. For example, "c;d;SELECT a;SELECT b;False" splits into five parts, and
        /// Join(";", values, 2, 2) yields "SELECT a;SELECT b". With fewer than four parts, all
        /// fields keep their current values.
        /// </summary>
        public void FromString(string settings)
        {
            string decodesettings = System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(settings));
            string[] values = decodesettings.Split(new char[] { ';' });

            if (values.Length >= 4)
            {
                _selectedcube = new Guid(values[0]);
                _selecteddatasource = new Guid(values[1]);
                _currentsql = string.Join(";", values, 2, values.Length - 3);
                bool zerostatus = true;
                // When the text is neither "True" nor "False", TryParse writes false, replacing
                // the preset true.
                bool.TryParse(values[values.Length - 1], out zerostatus);
                _includezeros = zerostatus;
            }
        }

        /// <summary>
        /// Produces "cube;datasource;sql;flag" and encodes its UTF-16 bytes as Base64. The field
        /// order must match FromString.
        /// </summary>
        public override string ToString()
        {
            string returnstring = _selectedcube.ToString() + ";";
            returnstring = returnstring + _selecteddatasource.ToString() + ";";
            returnstring = returnstring + _currentsql + ";";
            returnstring += _includezeros.ToString();
            return System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(returnstring));
        }
    }

    public class RelationalExplorer : CubedSearch
    {
        protected Label SelectedCubeLabel;
        protected DropDownList SelectedCube;
        protected Label SelectedDatasourceLabel;
        protected DropDownList SelectedDatasource;
        protected Label IncludeZerosLabel;
        protected CheckBox IncludeZeroValues;
        protected Label SQLCommandLabel;
        protected TextBox SQLCommand;

        /// <summary>
        /// The setting is kept in session per control ID and created on first read, so the getter
        /// never returns null.
        /// </summary>
        public RelationalExplorerDisplaySettings DisplaySettings
        {
            get
            {
                if (Session[this.ID + "_DisplaySettings"] == null) Session[this.ID + "_DisplaySettings"] = new RelationalExplorerDisplaySettings();
                return (RelationalExplorerDisplaySettings)Session[this.ID + "_DisplaySettings"];
            }
            set { Session[this.ID + "_DisplaySettings"] = value; }
        }

        public override Guid AddInID
        {
            // A fixed add-in identifier, different from the one CubeExplorer returns.
            get { return new Guid("e7807be2-f400-43e0-be49-bdc11784f951"); }
        }

        public override string Name
        {
            get { return "Relational Explorer"; }
        }

        public override string Description
        {
            get { return "Permits the exploring of cube datasources directly and exploring their table data"; }
        }

        public override double CurrentVersion
        {
            get { return 1.0; }
        }

        public override string UserControlName
        {
            get { return "RelationalExplorer.ascx"; }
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
        /// A session cache of full cubes keyed by ID. Each cube's Datasources collection is in turn
        /// indexed by data-source Guid, which is how the data-source dropdown value is resolved.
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
        /// Both dropdowns need a selection. The data source is looked up within the selected cube's
        /// Datasources, so the two stored IDs always belong together. Otherwise all four settings
        /// go back to their constructor defaults before encoding.
        /// </summary>
        public override string SaveWebSearch()
        {
            if ((SelectedCube.SelectedIndex > -1) && (SelectedDatasource.SelectedIndex > -1))
            {
                DisplaySettings.CurrentSQL = SQLCommand.Text;
                DisplaySettings.SelectedCube = AvailableCubes[new Guid(SelectedCube.SelectedValue)].ID;
                DisplaySettings.SelectedDataSource = AvailableCubes[new Guid(SelectedCube.SelectedValue)].Datasources[new Guid(SelectedDatasource.SelectedValue)].ID;
                DisplaySettings.IncludeZeros = IncludeZeroValues.Checked;
            }
            else
            {
                DisplaySettings.CurrentSQL = string.Empty;
                DisplaySettings.SelectedCube = new Guid();
                DisplaySettings.SelectedDataSource = new Guid();
                DisplaySettings.IncludeZeros = true;
            }
            return DisplaySettings.ToString();
        }

        /// <summary>
        /// The cube list is filled first so values can be selected. Restoring happens only when the
        /// saved cube is cached and still has the saved data source. In that case, its data sources
        /// are loaded before the data-source value is set, because that item must exist. On a
        /// mismatch the controls stay as PrepareCubes left them, and the method returns true either
        /// way.
        /// </summary>
        public override bool LoadWebSearch(string searchdetails)
        {
            if ((this.AvailableCubes.Count < 1) || (this.SelectedCube.Items.Count < 1))
            { 
                PrepareCubes();
            }

            this.DisplaySettings.FromString(searchdetails);

            if (AvailableCubes.Contains(DisplaySettings.SelectedCube) && (AvailableCubes[DisplaySettings.SelectedCube].Datasources.Contains(DisplaySettings.SelectedDataSource)))
            {
                SelectedCube.SelectedValue = DisplaySettings.SelectedCube.ToString();
                PrepareDatasources(AvailableCubes[DisplaySettings.SelectedCube]);
                SelectedDatasource.SelectedValue = DisplaySettings.SelectedDataSource.ToString();
                IncludeZeroValues.Checked = DisplaySettings.IncludeZeros;
                SQLCommand.Text = DisplaySettings.CurrentSQL;
            }
            return true;
        }

        public override object GetWebResults()
        {
            try
            {
                // Both the cube and the data source must resolve through the cache. If either
                // fails, or anything throws, an empty DataTable is returned, so callers can
                // receive either a DataSet or a DataTable.
                if (!this.AvailableCubes.Contains(new Guid(this.SelectedCube.SelectedValue)) || !this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue)].Datasources.Contains(new Guid(this.SelectedDatasource.SelectedValue)))
                {
                    return new System.Data.DataTable();
                }

                CubedConnection conn = new CubedConnection(this.ConnectionString);
                conn.Open();

                CubedCommand cmd = new CubedCommand(SQLCommand.Text, conn);
                cmd.Properties.Cube = this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue)].Name;
                // The data source is passed by name as DataSourceInfo alongside the cube name. The
                // format is Tabular, and ExecuteRelationalDataSet returns a DataSet.
                cmd.Properties.DataSourceInfo = this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue)].Datasources[new Guid(this.SelectedDatasource.SelectedValue.ToString())].Name;
                cmd.Properties.Content = ContentTypes.SchemaData;
                cmd.Properties.Format = FormatTypes.Tabular;
                cmd.Properties.IncludeZeros = IncludeZeroValues.Checked;
                System.Data.DataSet dataset = cmd.ExecuteRelationalDataSet();
                conn.Close();

                return dataset;
            }
            catch
            {
                return new System.Data.DataTable();
            }

        }

        /// <summary>
        /// Either an empty cache or an empty dropdown triggers PrepareCubes. If the cache is
        /// already filled, the list is rebuilt without contacting the server.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if ((this.AvailableCubes.Count < 1) || (this.SelectedCube.Items.Count < 1))
            {
                PrepareCubes();
            }
        }

        /// <summary>
        /// If the chosen cube has no data source, the SQL box and the data-source list are cleared
        /// and disabled. Otherwise the data-source list is rebuilt for that cube.
        /// </summary>
        protected void SelectedCube_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue)].Datasources.Count > 0)
            {
                PrepareDatasources(AvailableCubes[new Guid(this.SelectedCube.SelectedValue)]);
            }
            else
            {
                SQLCommand.Text = string.Empty;
                SQLCommand.Enabled = false; 
                SelectedDatasource.Items.Clear();
                SelectedDatasource.Enabled = false;
            }
        }

        /// <summary>
        /// Any exception lands in the catch, which clears and disables the cube list, the
        /// data-source list and the SQL box. One example is no cube having a data source, which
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
                    // This runs only when the cache is empty. Each header's ID is passed to
                    // GetCube, and the full cube, with its data sources, is cached.
                    foreach (Cube cube in conn.Administration.CubeHeaders)
                    {
                        this.AvailableCubes.Add(conn.Administration.GetCube(cube.ID));   
                    }
                    conn.Close();
                }

                this.SelectedCube.Enabled = true;
                this.SelectedCube.Items.Clear();

                // Only cubes with at least one data source are listed, while the cache keeps every
                // fetched cube.
                foreach (Cube displaycube in this.AvailableCubes.Where(testcube => testcube.Datasources.Count > 0))
                {
                    this.SelectedCube.Items.Add(new ListItem(displaycube.Name, displaycube.ID.ToString()));
                }
                this.SelectedCube.SelectedIndex = 0;

                // The first listed cube's data sources are loaded so the data-source list matches
                // the initial cube selection.
                PrepareDatasources(this.AvailableCubes[new Guid(this.SelectedCube.SelectedValue)]);
            }
            catch
            {
                this.SelectedCube.Enabled = false;
                this.SelectedCube.Items.Clear();
                this.SelectedDatasource.Enabled = false;
                this.SelectedDatasource.Items.Clear();
                this.SQLCommand.Enabled = false;
                this.SQLCommand.Text = string.Empty;
            }
        }

        /// <summary>
        /// Clears the data-source list, enables it and the SQL box, then lists every data source of
        /// the cube without any filter, unlike the enabled-only dimension filter in CubeExplorer.
        /// </summary>
        private void PrepareDatasources(Cube selectedcube)
        {
            this.SelectedDatasource.Items.Clear();
            this.SelectedDatasource.Enabled = true;
            this.SQLCommand.Enabled = true;

            foreach (Datasource displayds in selectedcube.Datasources)
            {
                this.SelectedDatasource.Items.Add(new ListItem(displayds.Name, displayds.ID.ToString()));
            }
        }
    }
}
