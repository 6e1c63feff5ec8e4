/*
 * Shows query results as a chart and keeps the viewer's chart choices for each control instance in
 * session state. The stored Results may be a DataTable, a DataSet whose first table is used, or an
 * MDDataSet flattened through its ToDataSet methods. PrepareResults turns whichever one is stored
 * into a single DataTable, refills the axis and chart-type drop-downs, matches their selection to
 * DisplaySettings and binds the chart sub-control. OnPreRender runs PrepareResults on every render
 * and then decides which settings rows to show, and whether to show the chart or the no-results
 * label. SaveWebDisplaySettings and LoadWebDisplaySettings turn DisplaySettings into a string and
 * back, and the selection-changed handlers keep it in step with the drop-downs between renders.
 */
using System;
using System.Data;

using Obdetec.Cubed.UI.WebControls;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public class Chart : CubedResult
    {
        protected System.Web.UI.HtmlControls.HtmlTable GridTable;
        protected System.Web.UI.HtmlControls.HtmlTableRow AxisChooserRow;
        protected System.Web.UI.WebControls.Label SelectedXAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedXAxis;
        protected System.Web.UI.WebControls.Label SelectedYAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedYAxis;
        protected System.Web.UI.HtmlControls.HtmlTableRow ChartChooserRow;
        protected System.Web.UI.WebControls.Label SelectedChartLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedChart;
        protected System.Web.UI.WebControls.Label DecimalPlacesLabel;
        protected System.Web.UI.WebControls.TextBox DecimalPlaces;
        protected AjaxControlToolkit.NumericUpDownExtender DecimalPlaces_NumericUpDownExtender;
        protected System.Web.UI.HtmlControls.HtmlTableRow SpacerRow;
        protected System.Web.UI.WebControls.Label NoResultsLabel;
        protected FlashChartSubControl ChartControl;

        #region Properties

        /// <summary>
        /// Setting the ID also renames the chart sub-control, so its ID follows this control. Every
        /// session key in this class starts with ID, so instances with different IDs keep separate
        /// state, and keys read before the ID is set differ from keys read after it.
        /// </summary>
        public override string ID
        {
            get
            {
                return base.ID;
            }
            set
            {
                base.ID = value;
                ChartControl.ID = this.ID + "_ChartControl";
            }
        }

        public override Guid AddInID
        {
            get { return new Guid("B5560706-B841-4648-A497-9E39F659D599"); }
        }

        public override string Name
        {
            get { return "Chart"; }
        }

        public override string Description
        {
            get { return "Allows for displaying of results in a series of flash charts"; }
        }

        public override double CurrentVersion
        {
            get { return 1.1; }
        }

        public override string UserControlName
        {
            get { return "Chart.ascx"; }
        }

        public override string SearchLogo
        {
            get { return "chart_preview.png"; }
        }

        /// <summary>
        /// On the first read the session entry is set to false, so dashboard mode stays off until
        /// it is assigned.
        /// </summary>
        public override bool DashboardMode
        {
            get
            {
                if (Session[this.ID + "_ChartDashboardMode"] == null) { Session[this.ID + "_ChartDashboardMode"] = false; }
                return (bool)Session[this.ID + "_ChartDashboardMode"];
            }
            set
            {
                Session[this.ID + "_ChartDashboardMode"] = value;
            }
        }

        /// <summary>
        /// When the session entry is null, the getter first stores an empty DataTable, so it never
        /// returns null and an unset control renders the no-results state.
        /// </summary>
        public override object Results
        {
            get
            {
                if (Session[this.ID + "_ChartResults"] == null) { Session[this.ID + "_ChartResults"] = new DataTable(); }
                return Session[this.ID + "_ChartResults"];
            }
            set 
            {
                Session[this.ID + "_ChartResults"] = value;
            }
        }

        /// <summary>
        /// The object is created on the first read and then held in the session, so changes that
        /// the handlers make through this property carry over to later requests without being
        /// assigned back.
        /// </summary>
        public ChartDisplaySettings DisplaySettings
        {
            get
            {
                if (Session[this.ID + "_ChartDisplaySettings"] == null) { Session[this.ID + "_ChartDisplaySettings"] = new ChartDisplaySettings(); }
                return (ChartDisplaySettings)Session[this.ID + "_ChartDisplaySettings"];
            }
            set
            {
                Session[this.ID + "_ChartDisplaySettings"] = value;
            }

        }

        #endregion

        #region Server Events

        /// <summary>
        /// Axis, chart and decimal choices are saved only when both axis lists have a selection.
        /// Otherwise the settings reset to empty axes, a Bar2D chart and two decimal places. In
        /// both cases the method returns DisplaySettings serialized by its ToString.
        /// </summary>
        public override string SaveWebDisplaySettings()
        {
            if (SelectedXAxis != null && SelectedYAxis != null && SelectedXAxis.SelectedIndex > -1 && SelectedYAxis.SelectedIndex > -1)
            {
                DisplaySettings.DefaultXAxis = SelectedXAxis.Text;
                DisplaySettings.DefaultYAxis = SelectedYAxis.Text;
                // The chart list is filled from Enum.GetNames of ChartType, so the text of a
                // selected item parses back to the same member.
                DisplaySettings.Chart = (ChartType)Enum.Parse(typeof(ChartType), SelectedChart.Text);
                int decimals = 2;
                // TryParse writes 0 to decimals when the text is not a whole number, so the
                // initial 2 does not survive a failed parse.
                int.TryParse(DecimalPlaces.Text, out decimals);
                DisplaySettings.DecimalPlaces = decimals;
            }
            else
            {
                DisplaySettings.DefaultXAxis = string.Empty;
                DisplaySettings.DefaultYAxis = string.Empty;
                DisplaySettings.Chart = ChartType.Bar2D;
                DisplaySettings.DecimalPlaces = 2;
            }

            return DisplaySettings.ToString();
        }

        /// <summary>
        /// FromString fills DisplaySettings first. If the drop-downs have not been filled yet,
        /// PrepareResults builds them from the current results. A saved axis or chart type is then
        /// selected only when a matching item exists, so names left over from a different result
        /// set keep the current selection.
        /// </summary>
        public override bool LoadWebDisplaySettings(string settings)
        {
            DisplaySettings.FromString(settings);
            if (SelectedXAxis.Items.Count < 1 || SelectedYAxis.Items.Count < 1 || SelectedChart.Items.Count < 1)
            { PrepareResults(); }
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            { SelectedXAxis.Text = DisplaySettings.DefaultXAxis; }
            if (SelectedYAxis.Items.FindByText(DisplaySettings.DefaultYAxis) != null)
            { SelectedYAxis.Text = DisplaySettings.DefaultYAxis; }
            if (SelectedChart.Items.FindByText(DisplaySettings.Chart.ToString()) != null)
            { SelectedChart.Text = DisplaySettings.Chart.ToString(); }
            DecimalPlaces.Text = DisplaySettings.DecimalPlaces.ToString();
            return true;
        }

        #endregion

        #region Universal Methods

        /// <summary>
        /// PrepareResults runs before the visibility checks, so the drop-downs and the chart
        /// reflect the latest Results and settings on every render. Outside dashboard mode the axis
        /// chooser appears only for an MDDataSet, because only that case uses the selected axes
        /// when binding.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            PrepareResults();
            if (!DashboardMode && Results is MDDataSet)
            {
                AxisChooserRow.Visible = true;
                ChartChooserRow.Visible = true;
                SpacerRow.Visible = true;
            }
            else if (!DashboardMode)
            {
                AxisChooserRow.Visible = false;
                ChartChooserRow.Visible = true;
                SpacerRow.Visible = true;
            }
            else
            {
                AxisChooserRow.Visible = false;
                ChartChooserRow.Visible = false;
                SpacerRow.Visible = false;
            }

            // Results count as non-empty when a DataSet's first table has rows, when a DataTable
            // has rows, or when an MDDataSet's first axis has members. Anything else, including a
            // DataSet with no tables, hides the chart and every settings row and shows the
            // no-results label.
            if ((Results is DataSet && ((DataSet)Results).Tables.Count > 0 && ((DataSet)Results).Tables[0].Rows.Count > 0)
                || (Results is DataTable && ((DataTable)Results).Rows.Count > 0)
                || (Results is MDDataSet && ((MDDataSet)Results).Axes.Count > 0 && ((MDDataSet)Results).Axes[0].Members.Count > 0))
            { ChartControl.Visible = true; NoResultsLabel.Visible = false; }
            else
            { ChartControl.Visible = false; NoResultsLabel.Visible = true; AxisChooserRow.Visible = false; ChartChooserRow.Visible = false; SpacerRow.Visible = false; }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// If the new X axis equals the current Y axis, ignoring case, Y takes X's previous value,
        /// so the two axes stay distinct. For example, with X "Axis 1" and Y "Axis 2", picking
        /// "Axis 2" for X moves Y to "Axis 1".
        /// </summary>
        protected void SelectedXAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            string originalValue = DisplaySettings.DefaultXAxis;
            DisplaySettings.DefaultXAxis = SelectedXAxis.Text;
            if (DisplaySettings.DefaultXAxis.ToUpper() == DisplaySettings.DefaultYAxis.ToUpper())
            {
                DisplaySettings.DefaultYAxis = originalValue;
                SelectedYAxis.Text = originalValue;
            }
        }

        /// <summary>
        /// Works like the X handler: picking a Y axis equal to the current X axis moves X onto Y's
        /// previous value.
        /// </summary>
        protected void SelectedYAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            string originalValue = DisplaySettings.DefaultYAxis;
            DisplaySettings.DefaultYAxis = SelectedYAxis.Text;
            if (DisplaySettings.DefaultYAxis.ToUpper() == DisplaySettings.DefaultXAxis.ToUpper())
            {
                DisplaySettings.DefaultXAxis = originalValue;
                SelectedXAxis.Text = originalValue;
            }
        }

        /// <summary>
        /// Only the stored chart type changes here; the chart sub-control receives it when
        /// PrepareResults runs at pre-render.
        /// </summary>
        protected void SelectedChart_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplaySettings.Chart = (ChartType)Enum.Parse(typeof(ChartType), SelectedChart.Text);
        }

        #endregion

        /// <summary>
        /// Picks the table to chart: a DataTable is used as is, a DataSet gives its first table,
        /// and an MDDataSet gives the first table of its flattened form and marks the result as
        /// multidimensional. Any other value leaves an empty table.
        /// </summary>
        private void PrepareResults()
        {
            DataTable results = new DataTable();
            bool multidimensionalresults = false;
            if (Results is DataTable)
            {
                results = (DataTable)Results;
            }
            else if (Results is DataSet && ((DataSet)(Results)).Tables.Count > 0)
            {
                results = ((DataSet)Results).Tables[0];
            }
            else if (Results is MDDataSet)
            {
                results = ((MDDataSet)Results).ToDataSet().Tables[0];
                multidimensionalresults = true;
            }

            // set up all other controls
            SelectedXAxis.Items.Clear();
            // Both axis lists are rebuilt from scratch on each call, from the MDDataSet axis names
            // or from two fixed placeholders, so the selection has to be restored from
            // DisplaySettings afterwards.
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
                SelectedXAxis.Items.Add("Axis 1");
                SelectedYAxis.Items.Add("Axis 1");
                SelectedXAxis.Items.Add("Axis 2");
                SelectedYAxis.Items.Add("Axis 2");
            }
            SelectedChart.Items.Clear();
            foreach (string chartTypeName in Enum.GetNames(typeof(ChartType)))
            { SelectedChart.Items.Add(new System.Web.UI.WebControls.ListItem(chartTypeName, chartTypeName)); }
            
            // A stored default is selected when the list contains it. Otherwise X takes the first
            // item, and Y takes the second when there are at least two, so a fresh control starts
            // with different axes, such as "Axis 1" against "Axis 2". Each fallback choice is
            // written back to DisplaySettings.
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            { SelectedXAxis.Text = DisplaySettings.DefaultXAxis; }
            else if (SelectedXAxis.Items.Count > 0) 
            { SelectedXAxis.SelectedIndex = 0; DisplaySettings.DefaultXAxis = SelectedXAxis.Text; }
            if (SelectedYAxis.Items.FindByText(DisplaySettings.DefaultYAxis) != null)
            { SelectedYAxis.Text = DisplaySettings.DefaultYAxis; }
            else if (SelectedYAxis.Items.Count > 1)
            { SelectedYAxis.SelectedIndex = 1; DisplaySettings.DefaultYAxis = SelectedYAxis.Text; }
            else if (SelectedYAxis.Items.Count > 0)
            { SelectedYAxis.SelectedIndex = 0; DisplaySettings.DefaultYAxis = SelectedYAxis.Text; }
            if (SelectedChart.Items.FindByText(DisplaySettings.Chart.ToString()) != null)
            { SelectedChart.Text = DisplaySettings.Chart.ToString(); }
            else if (SelectedChart.Items.Count > 0) 
            { SelectedChart.SelectedIndex = 0; }

            // For an MDDataSet, a table arranged by the chosen axis names replaces the flattened
            // table taken earlier.
            if (SelectedXAxis.SelectedIndex > -1 && SelectedYAxis.SelectedIndex > -1 && Results is MDDataSet)
            { results = ((MDDataSet)Results).ToDataSet(SelectedXAxis.Text, SelectedYAxis.Text).Tables[0]; }

            // The sub-control gets its type, decimals, flag and table only after every selection
            // has been settled, and it is bound right away.
            ChartControl.ChartType = DisplaySettings.Chart;
            ChartControl.DecimalPlaces = DisplaySettings.DecimalPlaces;
            ChartControl.MultiDimensional = multidimensionalresults;
            ChartControl.Datasource = results;
            ChartControl.DataBind();
        }
    }
}
