/*
 * Shows query results as a text grid, with numbers formatted to a chosen number of decimal places,
 * and keeps the viewer's choices for each control instance in session state. The stored Results
 * may be a DataTable, a DataSet whose first table is used, or an MDDataSet flattened by its
 * ToDataSet methods. PrepareResults picks the table, refills the axis drop-downs, matches them to
 * DisplaySettings, turns every cell into formatted text and binds the GridView. OnPreRender runs
 * PrepareResults on each render and then chooses which rows are visible from the number of rows
 * bound. The save and load methods turn DisplaySettings into a string and back, and the axis
 * handlers keep it in step between renders.
 */
using System;
using System.Data;
using System.Globalization;

using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public class Grid : CubedResult
    {
        protected System.Web.UI.HtmlControls.HtmlTable GridTable;
        protected System.Web.UI.HtmlControls.HtmlTableRow AxisChooserRow;
        protected System.Web.UI.WebControls.Label SelectedXAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedXAxis;
        protected System.Web.UI.WebControls.Label SelectedYAxisLabel;
        protected System.Web.UI.WebControls.DropDownList SelectedYAxis;
        protected System.Web.UI.HtmlControls.HtmlTableRow DecimalChooserRow;
        protected System.Web.UI.WebControls.Label DecimalPlacesLabel;
        protected System.Web.UI.WebControls.TextBox DecimalPlaces;
        protected AjaxControlToolkit.NumericUpDownExtender DecimalPlaces_NumericUpDownExtender;
        protected System.Web.UI.HtmlControls.HtmlTableRow AxisChooserSpacerRow;
        protected System.Web.UI.WebControls.Label NoResultsLabel;
        protected System.Web.UI.WebControls.GridView ResultsGrid;

        #region Properties

        /// <summary>
        /// Setting the ID renames the GridView to match. Every session key here also starts with
        /// ID, so instances with different IDs do not share state.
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
                ResultsGrid.ID = this.ID + "_ChartControl";
            }
        }

        public override Guid AddInID
        {
            get { return new Guid("08BBE1B7-6C05-4F56-B886-89050F25571D"); }
        }

        public override string Name
        {
            get { return "Grid"; }
        }

        public override string Description
        {
            get { return "Allows for displaying of results in a standard grid"; }
        }

        public override double CurrentVersion
        {
            get { return 1.1; }
        }

        public override string UserControlName
        {
            get { return "Grid.ascx"; }
        }

        public override string SearchLogo
        {
            get { return "grid_preview.png"; }
        }

        /// <summary>
        /// On the first read the session entry is set to false, so dashboard mode stays off until
        /// it is assigned.
        /// </summary>
        public override bool DashboardMode
        {
            get
            {
                if (Session[this.ID + "_GridDashboardMode"] == null) { Session[this.ID + "_GridDashboardMode"] = false; }
                return (bool)Session[this.ID + "_GridDashboardMode"];
            }
            set
            {
                Session[this.ID + "_GridDashboardMode"] = value;
            }
        }

        /// <summary>
        /// When the session entry is null, the getter first stores an empty DataTable, so it never
        /// returns null.
        /// </summary>
        public override object Results
        {
            get
            {
                if (Session[this.ID + "_GridResults"] == null) { Session[this.ID + "_GridResults"] = new DataTable(); }
                return Session[this.ID + "_GridResults"];
            }
            set 
            {
                Session[this.ID + "_GridResults"] = value;
            }
        }

        /// <summary>
        /// The object is created on the first read and then held in the session, so changes made by
        /// the handlers carry over to later requests without being assigned back.
        /// </summary>
        public GridDisplaySettings DisplaySettings
        {
            get
            {
                if (Session[this.ID + "_GridDisplaySettings"] == null) { Session[this.ID + "_GridDisplaySettings"] = new GridDisplaySettings(); }
                return (GridDisplaySettings)Session[this.ID + "_GridDisplaySettings"];
            }
            set
            {
                Session[this.ID + "_GridDisplaySettings"] = value;
            }

        }

        #endregion

        #region Server Events

        /// <summary>
        /// The axes are saved only when both lists have a selection and are cleared otherwise.
        /// Decimal places are saved in either case; TryParse writes 0 when the text is not a whole
        /// number, so the 2 holds only until the parse runs.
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
            int decimals = 2;
            int.TryParse(DecimalPlaces.Text, out decimals);
            DisplaySettings.DecimalPlaces = decimals;
            return DisplaySettings.ToString();
        }

        /// <summary>
        /// If the drop-downs are still empty, PrepareResults fills them first. The saved axes are
        /// selected only where a matching item exists, while the decimal text is always restored.
        /// </summary>
        public override bool LoadWebDisplaySettings(string settings)
        {
            DisplaySettings.FromString(settings);
            if (SelectedXAxis.Items.Count < 1 || SelectedYAxis.Items.Count < 1)
            { PrepareResults(); }
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            { SelectedXAxis.Text = DisplaySettings.DefaultXAxis; }
            if (SelectedYAxis.Items.FindByText(DisplaySettings.DefaultYAxis) != null)
            { SelectedYAxis.Text = DisplaySettings.DefaultYAxis; }
            DecimalPlaces.Text = DisplaySettings.DecimalPlaces.ToString();
            return true;
        }

        #endregion

        #region Universal Methods

        /// <summary>
        /// Outside dashboard mode the decimal row is always shown, and the axis rows only for an
        /// MDDataSet. The empty check counts the rows that PrepareResults actually bound, so it has
        /// to come after that call. Zero rows hides the grid and every settings row and shows the
        /// no-results label.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            PrepareResults();
            if (!DashboardMode && Results is MDDataSet)
            {
                AxisChooserRow.Visible = true;
                DecimalChooserRow.Visible = true;
                AxisChooserSpacerRow.Visible = true;
            }
            else if (!DashboardMode)
            {
                AxisChooserRow.Visible = false;
                DecimalChooserRow.Visible = true;
                AxisChooserSpacerRow.Visible = false;
            }
            else
            {
                AxisChooserRow.Visible = false;
                DecimalChooserRow.Visible = false;
                AxisChooserSpacerRow.Visible = false;
            }
            if (ResultsGrid.Rows.Count < 1)
            { ResultsGrid.Visible = false; NoResultsLabel.Visible = true; AxisChooserRow.Visible = false; DecimalChooserRow.Visible = false; AxisChooserSpacerRow.Visible = false; }
            else
            { ResultsGrid.Visible = true; NoResultsLabel.Visible = false; }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// If the new X axis equals the current Y axis, ignoring case, Y takes X's previous value.
        /// For example, with X "Axis 1" and Y "Axis 2", picking "Axis 2" for X moves Y to "Axis 1".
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
        /// Works like the X handler: a Y axis equal to the current X axis moves X onto Y's previous
        /// value.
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

        #endregion

        /// <summary>
        /// A DataTable is used as is, a DataSet gives its first table and an MDDataSet gives its
        /// flattened first table. Any other value leaves an empty table, which binds as no rows.
        /// </summary>
        private void PrepareResults()
        {
            DataTable results = new DataTable();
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
            }

            // set up all other controls
            SelectedXAxis.Items.Clear();
            // Both lists are rebuilt on every call, from the MDDataSet axis names or from two
            // fixed placeholders, so the selection is restored from DisplaySettings below.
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
            if (SelectedXAxis.Items.FindByText(DisplaySettings.DefaultXAxis) != null)
            { SelectedXAxis.Text = DisplaySettings.DefaultXAxis; }
            else if (SelectedXAxis.Items.Count > 0) 
            { SelectedXAxis.SelectedIndex = 0; DisplaySettings.DefaultXAxis = SelectedXAxis.Text; }
            // A stored default is selected when the list contains it. Otherwise Y takes the second
            // item when there are at least two, so it starts on a different axis from X, which
            // takes the first. Each fallback choice is written back to DisplaySettings.
            if (SelectedYAxis.Items.FindByText(DisplaySettings.DefaultYAxis) != null)
            { SelectedYAxis.Text = DisplaySettings.DefaultYAxis; }
            else if (SelectedYAxis.Items.Count > 1)
            { SelectedYAxis.SelectedIndex = 1; DisplaySettings.DefaultYAxis = SelectedYAxis.Text; }
            else if (SelectedYAxis.Items.Count > 0)
            { SelectedYAxis.SelectedIndex = 0; DisplaySettings.DefaultYAxis = SelectedYAxis.Text; }

            // For an MDDataSet, a table arranged by the selected axes replaces the earlier
            // flattened one.
            if (SelectedXAxis.SelectedIndex > -1 && SelectedYAxis.SelectedIndex > -1 && Results is MDDataSet)
            { results = ((MDDataSet)Results).ToDataSet(SelectedXAxis.Text, SelectedYAxis.Text).Tables[0]; }

            // Null or empty results bind nothing.
            if (results != null && results.Rows.Count > 0)
            {
                // The copy keeps the column names, but every column is typed string, so formatted
                // text fits whatever type the source column had.
                DataTable formattedresults = new DataTable(results.TableName);

                foreach (DataColumn column in results.Columns)
                {
                    formattedresults.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                }
                foreach (DataRow row in results.Rows)
                {
                    DataRow formattedrow = formattedresults.NewRow();
                    for (int colcnt = 0; colcnt < results.Columns.Count; colcnt++)
                    {
                        // format numbers, leave text
                        double doubleresult = 0;
                        // Any cell whose text parses as a double under the current culture is
                        // reformatted, including number-like values in text columns. A DBNull cell
                        // is not null and its text is empty, so it fails the parse and ends up as
                        // an empty string.
                        if (row[colcnt] != null && double.TryParse(row[colcnt].ToString(), out doubleresult))
                        {
                            string decimals = string.Empty;
                            // Adds one zero for each decimal place. With 2 places the pattern is
                            // "#,##0.00", so 1234.5 shows as 1,234.50 in a culture that uses comma
                            // grouping and a dot decimal.
                            for (int decimalscount = 0; decimalscount < DisplaySettings.DecimalPlaces; decimalscount++)
                            { decimals += "0"; }
                            string formattedresult = doubleresult.ToString("#,##0." + decimals, CultureInfo.CurrentCulture.NumberFormat);
                            formattedrow[colcnt] = formattedresult;
                        }
                        else if (row[colcnt] != null)
                        {
                            formattedrow[colcnt] = row[colcnt].ToString();
                        }
                    }
                    formattedresults.Rows.Add(formattedrow);
                }
                ResultsGrid.DataSource = formattedresults;
                ResultsGrid.DataBind();
            }
            else
            {
                // Clears the rows kept from an earlier binding, so empty results show as such.
                ResultsGrid.DataSource = null;
                ResultsGrid.DataBind();
            }
        }
    }
}
