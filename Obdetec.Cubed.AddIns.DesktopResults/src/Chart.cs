/*
 * Renders query results as a chart inside a result add-in. The input is a DataTable, the first
 * table of a DataSet, or a multidimensional MDDataSet, held in session state. On every prerender
 * PrepareResults rebuilds the axis and chart-type drop-downs, reselects the choices stored in the
 * session-held ChartDisplaySettings, flattens the data to one DataTable and binds it to the
 * embedded chart. The drop-down change handlers run earlier in an ASP.NET postback and only update
 * DisplaySettings, which is how a user's choice survives the list rebuild. SaveWebDisplaySettings
 * and LoadWebDisplaySettings move those choices to and from an encoded string, and OnPreRender
 * then shows or hides the choosers and the chart.
 */
namespace Obdetec.Cubed.AddIns.DesktopResults
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Obdetec.Cubed.UI.WebControls;
    using Obdetec.Cubed.Structures.XMLA;

    /// <summary>
    /// State is kept in session under the control ID plus a "_Chart..." suffix, so instances with
    /// different IDs keep separate state, and a Grid with the same ID does not share these keys.
    /// </summary>
    public class Chart : CubedResult
    {
        #region Control declarations
        /// <summary>
        /// Server controls from the markup, which ASP.NET assigns to these protected fields by
        /// matching IDs; OnPreRender toggles the three rows, the no-results label and the chart.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTable GridTable;
        protected System.Web.UI.HtmlControls.HtmlTableRow AxisChooserRow;
        protected System.Web.UI.WebControls.Label SelectedXAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedXAxis;
        protected System.Web.UI.WebControls.Label SelectedYAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedYAxis;
        protected System.Web.UI.HtmlControls.HtmlTableRow ChartChooserRow;
        protected System.Web.UI.WebControls.Label SelectedChartLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedChart;
        protected System.Web.UI.HtmlControls.HtmlTableRow SpacerRow;
        protected System.Web.UI.WebControls.Label NoResultsLabel;
        protected Obdetec.Cubed.UI.WebControls.FlashChartSubControl ChartControl;
        #endregion

        public override string ID
        {
            get
            {
                return base.ID;
            }
            // Setting the ID also renames the embedded chart, e.g. ID "Results1" gives
            // "Results1_ChartControl", tying the chart's ID to this instance.
            set
            {
                base.ID = value;
                ChartControl.ID = ID + "_ChartControl";
            }
        }

        #region Property Overrides
        public override Guid AddInID
        {
            get
            {
                // The GUID is fixed, so every call returns the same identifier for this add-in.
                return new System.Guid("b5560706-b841-4648-a497-9e39f659d599");
            }
        }

        public override string Name
        {
            get
            {
                return "Chart";
            }
        }

        public override string Description
        {
            get
            {
                return "Allows for displaying of results in a series of flash charts";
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
                return "Chart.ascx";
            }
        }

        public override string SearchLogo
        {
            get
            {
                return "chart_preview.png";
            }
        }

        public override bool DashboardMode
        {
            get
            {
                // The flag defaults to false in session on first read and then persists across
                // postbacks for this control ID.
                if (Session[ID + "_ChartDashboardMode"] == null)
                {
                    Session[ID + "_ChartDashboardMode"] = false;
                }
                return ((bool)Session[ID + "_ChartDashboardMode"]);
            }
            set
            {
                Session[ID + "_ChartDashboardMode"] = value;
            }
        }

        public override object Results
        {
            get
            {
                // An empty DataTable is stored on first read, or after Results was set to null, so
                // readers such as PrepareResults never get null.
                if (Session[ID + "_ChartResults"] == null)
                {
                    Session[ID + "_ChartResults"] = new System.Data.DataTable();
                }
                return Session[ID + "_ChartResults"];
            }
            set
            {
                Session[ID + "_ChartResults"] = value;
            }
        }

        public ChartDisplaySettings DisplaySettings
        {
            get
            {
                // Created with defaults (empty axis names, ColumnChart) on first use; the handlers
                // edit this session instance in place, which carries selections between postbacks.
                if (Session[ID + "_ChartDisplaySettings"] == null)
                {
                    Session[ID + "_ChartDisplaySettings"] = new ChartDisplaySettings();
                }
                return (ChartDisplaySettings)Session[ID + "_ChartDisplaySettings"];
            }
            set
            {
                Session[ID + "_ChartDisplaySettings"] = value;
            }
        }

        /// <summary>
        /// Copies the current selections into DisplaySettings only when both axis lists have a
        /// selection, otherwise resets to the defaults, then returns the encoded
        /// ChartDisplaySettings string.
        /// </summary>
        public override string SaveWebDisplaySettings()
        {
            if (SelectedXAxis != null && SelectedYAxis != null && SelectedXAxis.SelectedIndex > -1 && SelectedYAxis.SelectedIndex > -1)
            {
                DisplaySettings.DefaultXAxis = SelectedXAxis.Text;
                DisplaySettings.DefaultYAxis = SelectedYAxis.Text;
                // The chart list uses each enum name as both text and value, so Text parses back
                // to a ChartType.
                DisplaySettings.Chart = (ChartType)Enum.Parse(typeof(ChartType), SelectedChart.Text);
            }
            else
            {
                DisplaySettings.DefaultXAxis = string.Empty;
                DisplaySettings.DefaultYAxis = string.Empty;
                DisplaySettings.Chart = ChartType.ColumnChart;
            }
            return DisplaySettings.ToString();
        }

        public override bool LoadWebDisplaySettings(string settings)
        {
            // Decoding comes first so that, when a list is empty, PrepareResults builds the lists
            // and already selects the decoded values.
            DisplaySettings.FromString(settings);
            if (SelectedXAxis.Items.Count < 1 || SelectedYAxis.Items.Count < 1 || SelectedChart.Items.Count < 1)
            {
                PrepareResults();
            }
            // When the lists were already filled these checks apply the decoded values; a name not
            // in a list is skipped and the current selection stays.
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            {
                SelectedXAxis.Text = DisplaySettings.DefaultXAxis;
            }
            if (SelectedYAxis.Items.FindByText(DisplaySettings.DefaultYAxis) != null)
            {
                SelectedYAxis.Text = DisplaySettings.DefaultYAxis;
            }
            if (SelectedChart.Items.FindByText(DisplaySettings.Chart.ToString()) != null)
            {
                SelectedChart.Text = DisplaySettings.Chart.ToString();
            }
            // Always returns true; a malformed string comes out of FromString as an exception
            // instead.
            return true;
        }
		
        #endregion


        #region Events
        protected override void OnPreRender(System.EventArgs e)
        {
            // Rebuilds the lists and rebinds the chart on every render, after any change handler
            // has already updated DisplaySettings.
            base.OnPreRender(e);
            PrepareResults();

            // Only MDDataSet results have named axes to choose from; dashboard mode hides all
            // choosers and the spacer.
            if (!DashboardMode)
            {
                if (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
                {
                    AxisChooserRow.Visible = true;
                    ChartChooserRow.Visible = true;
                    SpacerRow.Visible = true;
                }
                else
                {
                    AxisChooserRow.Visible = false;
                    ChartChooserRow.Visible = true;
                    SpacerRow.Visible = true;
                }
            }
            else
            {
                AxisChooserRow.Visible = false;
                ChartChooserRow.Visible = false;
                SpacerRow.Visible = false;
            }
            // Runs after the mode checks so that empty data overrides them: e.g. a DataSet with no
            // tables, a DataTable with zero rows, or an MDDataSet whose first axis has no members
            // shows only the no-results label.
            if ((Results is System.Data.DataSet && ((System.Data.DataSet)Results).Tables.Count > 0 && ((System.Data.DataSet)Results).Tables[0].Rows.Count > 0) ||
                (Results is System.Data.DataTable && ((System.Data.DataTable)Results).Rows.Count > 0) ||
                (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet && ((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).Axes.Count > 0 && ((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).Axes[0].Members.Count > 0))
            {
                ChartControl.Visible = true;
                NoResultsLabel.Visible = false;
            }
            else
            {
                ChartControl.Visible = false;
                NoResultsLabel.Visible = true;
                AxisChooserRow.Visible = false;
                ChartChooserRow.Visible = false;
                SpacerRow.Visible = false;
            }
        }
	
        /// <summary>
        /// Keeps X and Y distinct: if the new X matches Y ignoring case, Y takes the old X, e.g.
        /// X=A, Y=B, picking X=B gives X=B, Y=A.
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
        /// <summary>
        /// Only records the choice; PrepareResults later passes DisplaySettings.Chart to the chart
        /// control.
        /// </summary>
        protected void SelectedChart_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplaySettings.Chart = (ChartType)Enum.Parse(typeof(ChartType), SelectedChart.Text);
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Picks one table from Results, leaving an empty DataTable for anything unmatched such as
        /// a DataSet with no tables, then rebuilds the choosers and binds the chart.
        /// </summary>
        private void PrepareResults()
        {
            System.Data.DataTable ResultsTable = new System.Data.DataTable();
            bool multidimensional = false;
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
                // Only MDDataSet input sets this flag, which the chart control receives at the
                // end.
                multidimensional = true;
            }
            // The lists are cleared and refilled on each call, so selections are restored from
            // DisplaySettings rather than kept by the drop-downs.
            SelectedXAxis.Items.Clear();
            SelectedYAxis.Items.Clear();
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
                // Flat tables have no named axes, so two fixed entries are offered; OnPreRender
                // hides the axis row for them.
                SelectedXAxis.Items.Add("Axis 1");
                SelectedYAxis.Items.Add("Axis 1");
                SelectedXAxis.Items.Add("Axis 2");
                SelectedYAxis.Items.Add("Axis 2");
            }
            SelectedChart.Items.Clear();
            foreach (string ChartTypeName in Enum.GetNames(typeof(ChartType)))
            {
                SelectedChart.Items.Add(new ListItem(ChartTypeName, ChartTypeName));
            }

            // A saved X that is still listed wins; otherwise the first item is selected and
            // written back to DisplaySettings.
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            {
                SelectedXAxis.Text = DisplaySettings.DefaultXAxis;
            }
            else if (SelectedXAxis.Items.Count > 0)
            {
                SelectedXAxis.SelectedIndex = 0;
                DisplaySettings.DefaultXAxis = SelectedXAxis.Text;
            }
            // Y falls back to the second item so it differs from X: axes [A, B] with nothing saved
            // give X=A and Y=B; with a single axis both use it.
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
            if (SelectedChart.Items.FindByText(DisplaySettings.Chart.ToString()) != null)
            {
                SelectedChart.Text = DisplaySettings.Chart.ToString();
            }
            else if (SelectedChart.Items.Count > 0)
            {
                SelectedChart.SelectedIndex = 0;
            }
            // For an MDDataSet the table is flattened again along the chosen X and Y axis names,
            // replacing the one taken above.
            if (SelectedXAxis.SelectedIndex > -1 && SelectedYAxis.SelectedIndex > -1 && Results is MDDataSet)
            {
                ResultsTable = ((MDDataSet)Results).ToDataSet(SelectedXAxis.Text, SelectedYAxis.Text).Tables[0];
            }

            // The chart type comes from DisplaySettings.Chart, set by the handler or by loaded
            // settings, not read from the list here.
            ChartControl.ChartType = DisplaySettings.Chart;
            ChartControl.MultiDimensional = multidimensional;
            ChartControl.Datasource = ResultsTable;
            // DataBind runs after type, flag and source are set so the bind uses the final values.
            ChartControl.DataBind();
        }
        #endregion
    }
}
