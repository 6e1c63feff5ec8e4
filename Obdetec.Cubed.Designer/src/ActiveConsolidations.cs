/*
 * Displays the cube collection in two grids: cubes with a consolidation in progress, each with a
 * Cancel button, and every cube's schedule and last result, each with a Start button. Refresh
 * rebuilds a fresh DataTable for each grid from _cubes and rebinds it sorted by cube name; the
 * constructor calls it once the designer controls exist. Edits to a cube's interval or
 * point-consolidation flag are written straight onto the matching Cube in _cubes and its ID is
 * added to ModifiedCubeIDs, with no server call, leaving the caller to act on that list. Cancel
 * and Start go through the connection's Administration object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obdetec.Cubed.Connect;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    public partial class ActiveConsolidations : System.Windows.Forms.UserControl
    {
        #region Constructor
        
        /// <summary>
        /// The constructor keeps references to the cube collection and settings passed in rather
        /// than copies, so the edit handlers change the caller's Cube objects in place.
        /// </summary>
        public ActiveConsolidations(GenericKeyCollection<Guid, Cube> cubes, ServerSettings currentsettings, CubedConnection connection)
        {
            InitializeComponent();

            _cubes = cubes;
            _currentsettings = currentsettings;
            _connection = connection;

            _modifiedcubeids = new List<Guid>();

            // Refresh must follow InitializeComponent because it binds and sorts the
            // designer-created grids by column name.
            this.Refresh();
        }
        
        #endregion
        #region Properties
        
        public GenericKeyCollection<Guid, Cube> Cubes
        {
            get { return _cubes; }
            // Assigning a new collection does not redraw the grids; call Refresh afterwards for
            // them to show it.
            set { _cubes = value; }
        }
        
        /// <summary>
        /// The getter returns the live list that the edit handlers append to, one entry per cube no
        /// matter how many times it was edited.
        /// </summary>
        public List<Guid> ModifiedCubeIDs
        {
            get { return _modifiedcubeids; }
            set { _modifiedcubeids = value; }
        }
        
        public ServerSettings CurrentSettings
        {
            get { return _currentsettings; }
            set { _currentsettings = value; }
        }
        
        #endregion
        #region Private Methods
        
        private GenericKeyCollection<Guid, Cube> _cubes = null;
        private List<Guid> _modifiedcubeids = null;
        private ServerSettings _currentsettings = null;
        private CubedConnection _connection = null;
        /// <summary>
        /// Written by CubeConsolidationsGrid_CellBeginEdit and read back by
        /// CubeConsolidationsGrid_CellEndEdit when an edited interval does not parse, so it always
        /// holds the value from the most recent edit that began.
        /// </summary>
        private int _previousinterval = 0;

        private DataTable GetConsolidationDataTable()
        {
            // Columns added by name alone are string-typed, so every value is kept as text; this
            // is why the handlers rebuild Guids from Value.ToString().
            DataTable schedulesTable = new DataTable();
            schedulesTable.Columns.Add("CubeID");
            schedulesTable.Columns.Add("ActiveCube");
            schedulesTable.Columns.Add("Started");
            schedulesTable.Columns.Add("StartedBy");
            schedulesTable.Columns.Add("TotalNodes");
            schedulesTable.Columns.Add("TotalProcessed");
            schedulesTable.Columns.Add("PercentageComplete");
            schedulesTable.Columns.Add("CancelButton");

            // Only cubes whose ConsolidationInProgress is set get a row, so the table is empty
            // when nothing is running.
            foreach (Cube cube in _cubes)
            {
                if (cube.ConsolidationInProgress)
                {
                    DataRow dr = schedulesTable.NewRow();
                    dr["CubeID"] = cube.ID;
                    dr["ActiveCube"] = cube.Name;
                    dr["Started"] = cube.ConsolidationStarted;
                    dr["StartedBy"] = cube.ConsolidatingUser;
                    
                    dr["TotalNodes"] = cube.TotalNodes;
                    dr["TotalProcessed"] = cube.ConsolidationNodesProcessed;
                    dr["PercentageComplete"] = cube.Complete;
                    
                    // The button column shows its own Text because UseColumnTextForButtonValue is
                    // set, so this cell value is not what appears on the button.
                    dr["CancelButton"] = "Cancel";

                    schedulesTable.Rows.Add(dr);
                }
            }

            return schedulesTable;
        }

        private DataTable GetCubeConsolidationDataTable()
        {
            DataTable schedulesTable = new DataTable();
            schedulesTable.Columns.Add("CubeID");
            schedulesTable.Columns.Add("ConsolidationCube");
            schedulesTable.Columns.Add("ConsolidationInterval");
            schedulesTable.Columns.Add("PointConsolidation");
            schedulesTable.Columns.Add("LastConsolidation");
            schedulesTable.Columns.Add("User");
            schedulesTable.Columns.Add("Result");
            schedulesTable.Columns.Add("NextConsolidation");
            schedulesTable.Columns.Add("StartButton");

            // Unlike the active table, every cube gets a row here whatever its consolidation
            // state.
            foreach (Cube cube in _cubes)
            {
                DataRow dr = schedulesTable.NewRow();
                dr["CubeID"] = cube.ID;
                dr["ConsolidationCube"] = cube.Name;
                dr["ConsolidationInterval"] = cube.ConsolidationInterval;
                dr["PointConsolidation"] = cube.PointConsolidation;
                dr["LastConsolidation"] = GetConsolidationDateTime(cube.LastConsolidation);
                dr["User"] = cube.ConsolidatingUser;
                dr["NextConsolidation"] = GetConsolidationDateTime(cube.NextConsolidation);
                dr["Result"] = cube.ConsolidationResult;
                dr["StartButton"] = "Start Now";

                schedulesTable.Rows.Add(dr);
            }

            return schedulesTable;
        }

        /// <summary>
        /// Any date that is not later than the cutoff below, such as DateTime.MinValue, yields null
        /// instead of the DateTime; a date after the cutoff is returned unchanged.
        /// </summary>
        private object GetConsolidationDateTime(DateTime consolidationtime)
        {
            if (consolidationtime > new DateTime(1901, 1, 1))
            {
                return consolidationtime;
            }
            else
            {
                return null;
            }
        }

        private void ActiveConsolidationsGrid_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Header clicks report a row or column index of -1, so both must be non-negative
            // before a cell can be read.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
                if (ActiveConsolidationsGrid.Columns[e.ColumnIndex].Name == "Cancel")
                {
                    Guid cubeid = new Guid(ActiveConsolidationsGrid.Rows[e.RowIndex].Cells["ConsolidationID"].Value.ToString());
                    // The server's cancel names no cube: it stops the consolidation it started last.
                    _connection.Administration.CancelConsolidation();

                    // The cube headers and settings are fetched again so the rebuilt grids show
                    // the state after the cancel rather than the cached one.
                    this._cubes = _connection.Administration.CubeHeaders;
                    _currentsettings = _connection.Administration.Settings;

                    this.Refresh();
                }
            this.Cursor = Cursors.Default;
        }
        
        private void CubeConsolidationsGrid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only the interval and point-consolidation columns are editable; every other column
            // is read-only, so other edits never reach the branches below.
            if (CubeConsolidationsGrid.Columns[e.ColumnIndex].Name == "ConsolidationInterval")
            {
                int interval = 0;
                Guid cubeid = new Guid(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["CubeID"].Value.ToString());
                
                // A cleared cell comes back as DBNull; it is treated as an interval of 0 and the
                // method stops there.
                if (CubeConsolidationsGrid.Rows[e.RowIndex].Cells["ConsolidationInterval"].Value == DBNull.Value)
                {
                    interval = 0;
                    this.Cursor = Cursors.WaitCursor;
                    Cube cube = null;
                    // The loop does not break, so if two cubes shared an ID the last one would be
                    // updated.
                    foreach (Cube c in _cubes)
                    {
                        if (c.ID == new Guid(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["CubeID"].Value.ToString()))
                            cube = c;
                    }
                    if (cube != null)
                    {
                        cube.ConsolidationInterval = interval;

                        if (!ModifiedCubeIDs.Contains(cube.ID))
                            _modifiedcubeids.Add(cube.ID);
                    }

                    this.Cursor = Cursors.Default;
                    return;
                }
                // Example: entering 30 parses, sets that cube's ConsolidationInterval to 30 and
                // records its ID; entering "abc" fails and the cell is put back to the value saved
                // when editing began.
                if (int.TryParse(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["ConsolidationInterval"].Value.ToString(), out interval))
                {
                    this.Cursor = Cursors.WaitCursor;
                    Cube cube = null;
                    foreach (Cube c in _cubes)
                    {
                        if (c.ID == new Guid(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["CubeID"].Value.ToString()))
                            cube = c;
                    }
                    if (cube != null)
                    {
                        cube.ConsolidationInterval = interval;

                        if (!ModifiedCubeIDs.Contains(cube.ID))
                            _modifiedcubeids.Add(cube.ID);
                    }
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    // Restoring the cell writes to the bound row only; the Cube object and
                    // ModifiedCubeIDs stay as they were.
                    CubeConsolidationsGrid.Rows[e.RowIndex].Cells["ConsolidationInterval"].Value = _previousinterval;
                    return;
                }
            }
            else
            {
                if (CubeConsolidationsGrid.Columns[e.ColumnIndex].Name == "PointConsolidation")
                {
                    bool pointconsolidation = false;
                    // The cell text is parsed as "True" or "False"; an empty or other value fails
                    // here.
                    if (bool.TryParse(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["PointConsolidation"].Value.ToString(), out pointconsolidation))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        Cube cube = null;
                        foreach (Cube c in _cubes)
                        {
                            if (c.ID == new Guid(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["CubeID"].Value.ToString()))
                                cube = c;
                        }
                        if (cube != null)
                        {
                            cube.PointConsolidation = pointconsolidation;

                            if (!ModifiedCubeIDs.Contains(cube.ID))
                                _modifiedcubeids.Add(cube.ID);
                        }

                        this.Cursor = Cursors.Default;
                        return;
                    }
                    else
                    {
                        // When parsing fails, pointconsolidation is still false from its
                        // initialisation, so the cube's flag is set to false and the cube is
                        // recorded as modified.
                        this.Cursor = Cursors.WaitCursor;
                        Cube cube = null;
                        foreach (Cube c in _cubes)
                        {
                            if (c.ID == new Guid(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["CubeID"].Value.ToString()))
                                cube = c;
                        }
                        if (cube != null)
                        {
                            cube.PointConsolidation = pointconsolidation;

                            if (!ModifiedCubeIDs.Contains(cube.ID))
                                _modifiedcubeids.Add(cube.ID);
                        }
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        private void CubeConsolidationsGrid_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            if (CubeConsolidationsGrid.Columns[e.ColumnIndex].Name == "ConsolidationInterval")
            {
                // Captures the interval shown before the edit so
                // CubeConsolidationsGrid_CellEndEdit can restore it; text that does not parse is
                // saved as 0.
                if (!int.TryParse(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["ConsolidationInterval"].Value.ToString(), out _previousinterval))
                {
                    _previousinterval = 0;
                }
            }
        }

        private void CubeConsolidationsGrid_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
                if (CubeConsolidationsGrid.Columns[e.ColumnIndex].Name == "Start")
                {
                    Guid cubeid = new Guid(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["CubeID"].Value.ToString());
                    // The "ALL" test reads the stored cell value, which is the cube's Name, not
                    // the column's "ALL" display text for empty cells, so only an empty Guid
                    // paired with that literal name takes the consolidate-everything path.
                    if (cubeid == Guid.Empty && CubeConsolidationsGrid.Rows[e.RowIndex].Cells["ConsolidationCube"].Value.ToString() == "ALL")
                    {
                        _connection.Administration.Consolidate();
                    }
                    else
                    {
                        Cube cube = null;
                        foreach (Cube c in _cubes)
                        {
                            if (c.ID == new Guid(CubeConsolidationsGrid.Rows[e.RowIndex].Cells["CubeID"].Value.ToString()))
                                cube = c;
                        }
                        if (cube != null)
                            _connection.Administration.Consolidate(cube, cube.PointConsolidation);
                    }
                    // Unlike the cancel path, this rebuilds from the existing _cubes without
                    // reloading headers from the server.
                    this.Refresh();
                }
                else if (CubeConsolidationsGrid.Columns[e.ColumnIndex].Name == "Result")
                {
                    // Clicking a Result cell opens the full result text in a modal dialog, which
                    // helps when the grid column is too narrow to show it.
                    string result = CubeConsolidationsGrid.Rows[e.RowIndex].Cells["Result"].Value.ToString();

                    InformationForm info = new Designer.InformationForm("Consolidation Result", result, _currentsettings);
                    info.ShowDialog();
                }
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region Public Methods
        
        public void Refresh()
        {
            // With auto-generation off, only the designer's columns appear, each filled from the
            // table column named by its DataPropertyName.
            ActiveConsolidationsGrid.AutoGenerateColumns = false;
            // Clearing DataSource first makes the grid drop its old binding before the freshly
            // built table is attached.
            ActiveConsolidationsGrid.DataSource = null;
            ActiveConsolidationsGrid.DataSource = this.GetConsolidationDataTable();
            ActiveConsolidationsGrid.Sort(ActiveConsolidationsGrid.Columns["ActiveCube"], ListSortDirection.Ascending);

            CubeConsolidationsGrid.AutoGenerateColumns = false;
            CubeConsolidationsGrid.DataSource = null;
            CubeConsolidationsGrid.DataSource = this.GetCubeConsolidationDataTable();
            CubeConsolidationsGrid.Sort(CubeConsolidationsGrid.Columns["ConsolidationCube"], ListSortDirection.Ascending);
        }
        #endregion
    }
}
