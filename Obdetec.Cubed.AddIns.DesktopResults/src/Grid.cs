/*
 * Shows query results in a GridView inside a result add-in. The input is a DataTable, the first
 * table of a DataSet, or a multidimensional MDDataSet, held in session state. On every prerender
 * PrepareResults rebuilds the two axis drop-downs, reselects the axes stored in the session-held
 * GridDisplaySettings, flattens the data to one DataTable and binds it to the grid. The axis
 * change handlers run earlier in a postback and only update DisplaySettings, so a selection
 * survives the rebuild. SaveWebDisplaySettings and LoadWebDisplaySettings carry the axis choice to
 * and from an encoded string.
 */
namespace Obdetec.Cubed.AddIns.DesktopResults
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Obdetec.Cubed.Structures.XMLA;

    /// <summary>
    /// State is kept in session under the control ID plus "_Grid..." suffixes, separate for each
    /// instance ID.
    /// </summary>
    public class Grid : CubedResult
    {
        #region Control declarations
        /// <summary>
        /// Markup controls assigned by matching ID; OnPreRender toggles the chooser rows, the grid
        /// and the no-results label.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTable GridTable;
        protected System.Web.UI.HtmlControls.HtmlTableRow AxisChooserRow;
        protected System.Web.UI.WebControls.Label SelectedXAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedXAxis;
        protected System.Web.UI.WebControls.Label SelectedYAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedYAxis;
        protected System.Web.UI.HtmlControls.HtmlTableRow AxisChooserSpacerRow;
        protected System.Web.UI.WebControls.Label NoResultsLabel;
        protected System.Web.UI.WebControls.GridView ResultsGrid;
        #endregion

        public override string ID
        {
            get
            {
                return base.ID;
            }
            set
            {
                // Setting the ID also renames the inner grid to this ID plus the suffix shown,
                // tying it to this instance.
                base.ID = value;
                ResultsGrid.ID = ID + "_ChartControl";
            }
        }

        #region Property Overrides
        public override Guid AddInID
        {
            get
            {
                return new System.Guid("08bbe1b7-6c05-4f56-b886-89050f25571d");
            }
        }

        public override string Name
        {
            get
            {
                return "Grid";
            }
        }

        public override string Description
        {
            get
            {
                return "Allows for displaying of results in a standard grid";
            }
        }

        public override double CurrentVersion
        {
            get
            {
                return 1.0;
            }
        }

        public override string UserControlName
        {
            get
            {
                return "Grid.ascx";
            }
        }

        public override string SearchLogo
        {
            get
            {
                return "grid_preview.png";
            }
        }

        public override bool DashboardMode
        {
            get
            {
                // Defaults to false in session on first read and persists across postbacks.
                if (Session[ID + "_GridDashboardMode"] == null)
                {
                    Session[ID + "_GridDashboardMode"] = false;
                }
                return ((bool)Session[ID + "_GridDashboardMode"]);
            }
            set
            {
                Session[ID + "_GridDashboardMode"] = value;
            }
        }

        public override object Results
        {
            get
            {
                // An empty DataTable replaces a missing or null value, so readers never get null.
                if (Session[ID + "_GridResults"] == null)
                {
                    Session[ID + "_GridResults"] = new System.Data.DataTable();
                }
                return Session[ID + "_GridResults"];
            }
            set
            {
                Session[ID + "_GridResults"] = value;
            }
        }

        public GridDisplaySettings DisplaySettings
        {
            get
            {
                // Default settings have empty axis names; the handlers edit this session instance
                // in place.
                if (Session[ID + "_GridDisplaySettings"] == null)
                {
                    Session[ID + "_GridDisplaySettings"] = new GridDisplaySettings();
                }
                return (GridDisplaySettings)Session[ID + "_GridDisplaySettings"];
            }
            set
            {
                Session[ID + "_GridDisplaySettings"] = value;
            }
        }

        /// <summary>
        /// Stores the current axes only when both lists have a selection, otherwise clears them,
        /// then returns the encoded GridDisplaySettings string.
        /// </summary>
        public override string SaveWebDisplaySettings()
        {
            if (SelectedXAxis != null && SelectedYAxis != null && SelectedXAxis.SelectedIndex > -1 && SelectedYAxis.SelectedIndex > -1)
            {
                DisplaySettings.DefaultXAxis = SelectedXAxis.Text;
                DisplaySettings.DefaultYAxis = SelectedYAxis.Text;
            }
            else
            {
                DisplaySettings.DefaultXAxis = string.Empty;
                DisplaySettings.DefaultYAxis = string.Empty;
            }
            return DisplaySettings.ToString();
        }

        public override bool LoadWebDisplaySettings(string settings)
        {
            // Decoded before PrepareResults so that, when a list is empty, the rebuild already
            // selects the loaded axes; the checks below handle lists that were already filled and
            // skip names not listed.
            DisplaySettings.FromString(settings);
            if (SelectedXAxis.Items.Count < 1 || SelectedYAxis.Items.Count < 1)
            {
                PrepareResults();
            }
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            {
                SelectedXAxis.Text = DisplaySettings.DefaultXAxis;
            }
            if (SelectedYAxis.Items.FindByText(DisplaySettings.DefaultYAxis) != null)
            {
                SelectedYAxis.Text = DisplaySettings.DefaultYAxis;
            }
            // Always returns true; decoding errors come out of FromString as exceptions.
            return true;
        }
        #endregion


        #region Events
        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            // Binding here, after any change handler, means ResultsGrid.Rows below reflects the
            // current data.
            PrepareResults();

            // Only MDDataSet results have named axes to choose from, and dashboard mode hides the
            // chooser in all cases.
            if (!DashboardMode)
            {
                if (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
                {
                    AxisChooserRow.Visible = true;
                    AxisChooserSpacerRow.Visible = true;
                }
                else
                {
                    AxisChooserRow.Visible = false;
                    AxisChooserSpacerRow.Visible = false;
                }
            }
            else
            {
                AxisChooserRow.Visible = false;
                AxisChooserSpacerRow.Visible = false;
            }
            // Emptiness is judged from the bound grid rather than from Results, and this check
            // runs last so it also hides the chooser; e.g. a DataSet with no tables binds an empty
            // table and shows the no-results label.
            if (ResultsGrid.Rows.Count < 1)
            {
                ResultsGrid.Visible = false;
                NoResultsLabel.Visible = true;
                AxisChooserRow.Visible = false;
                AxisChooserSpacerRow.Visible = false;
            }
            else
            {
                ResultsGrid.Visible = true;
                NoResultsLabel.Visible = false;
            }
        }
	
        /// <summary>
        /// Keeps X and Y apart: if the new X matches Y ignoring case, Y takes the old X, e.g. X=A,
        /// Y=B, picking X=B gives X=B, Y=A.
        /// </summary>
        protected void SelectedXAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            string temp = DisplaySettings.DefaultXAxis;
            DisplaySettings.DefaultXAxis = SelectedXAxis.Text;
            if (DisplaySettings.DefaultXAxis.ToUpper() == DisplaySettings.DefaultYAxis.ToUpper())
            {
                DisplaySettings.DefaultYAxis = temp;
                SelectedYAxis.Text = temp;
            }
        }
        /// <summary>
        /// Mirror of the X handler: a new Y equal to X moves X to the old Y.
        /// </summary>
        protected void SelectedYAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            string temp = DisplaySettings.DefaultYAxis;
            DisplaySettings.DefaultYAxis = SelectedYAxis.Text;
            if (DisplaySettings.DefaultYAxis.ToUpper() == DisplaySettings.DefaultXAxis.ToUpper())
            {
                DisplaySettings.DefaultXAxis = temp;
                SelectedXAxis.Text = temp;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Picks one table from Results, leaving an empty table for anything unmatched, then
        /// rebuilds and reselects the axis lists before binding.
        /// </summary>
        private void PrepareResults()
        {
            System.Data.DataTable ResultsTable = new System.Data.DataTable();
            if (Results is System.Data.DataTable)
            {
                ResultsTable = (System.Data.DataTable)Results;
            }
            else if (Results is System.Data.DataSet && ((System.Data.DataSet)Results).Tables.Count > 0)
            {
                ResultsTable = ((System.Data.DataSet)Results).Tables[0];
            }
            else if (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
            {
                ResultsTable = ((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).ToDataSet().Tables[0];
            }
            SelectedXAxis.Items.Clear();
            SelectedYAxis.Items.Clear();
            // Named MDDataSet axes fill both lists; flat tables get two fixed entries, and the
            // chooser row stays hidden for them.
            if (Results is MDDataSet)
            {
                foreach (Axis axis in ((MDDataSet)Results).Axes)
                {
                    SelectedXAxis.Items.Add(axis.Name);
                    SelectedYAxis.Items.Add(axis.Name);
                }
            }
            else
            {
                SelectedXAxis.Items.Add("Axis 1");
                SelectedYAxis.Items.Add("Axis 1");
                SelectedXAxis.Items.Add("Axis 2");
                SelectedYAxis.Items.Add("Axis 2");
            }

            // A saved X that is still listed wins; otherwise the first item is selected and
            // written back.
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            {
                SelectedXAxis.Text = DisplaySettings.DefaultXAxis;
            }
            else if (SelectedXAxis.Items.Count > 0)
            {
                SelectedXAxis.SelectedIndex = 0;
                DisplaySettings.DefaultXAxis = SelectedXAxis.Text;
            }
            // Y falls back to the second item so it differs from X, e.g. axes [A, B] with nothing
            // saved give X=A, Y=B; a single axis serves both.
            if (SelectedYAxis.Items.FindByText(DisplaySettings.DefaultYAxis) != null)
            {
                SelectedYAxis.Text = DisplaySettings.DefaultYAxis;
            }
            else if (SelectedYAxis.Items.Count > 1)
            {
                SelectedYAxis.SelectedIndex = 1;
                DisplaySettings.DefaultYAxis = SelectedYAxis.Text;
            }
            else if (SelectedYAxis.Items.Count > 0)
            {
                SelectedYAxis.SelectedIndex = 0;
                DisplaySettings.DefaultYAxis = SelectedYAxis.Text;
            }
            // For an MDDataSet the table is flattened again along the chosen axis names, replacing
            // the one taken above.
            if (SelectedXAxis.SelectedIndex > -1 && SelectedYAxis.SelectedIndex > -1 && Results is MDDataSet)
            {
                ResultsTable = ((MDDataSet)Results).ToDataSet(SelectedXAxis.Text, SelectedYAxis.Text).Tables[0];
            }
            ResultsGrid.DataSource = ResultsTable;
            ResultsGrid.DataBind();
        }
        #endregion
    }
}
