/*
 * Shows a query result as an image gauge, with one needle for each row of the result. Results,
 * display settings and dashboard mode are kept in Session under keys that begin with this
 * control's ID. On postback, btnRefresh_Click copies the settings form into DisplaySettings.
 * OnPreRender then calls PrepareResults, which reads the first two columns of the result, may
 * enlarge MaxValue, and builds a fresh ImageGaugeSubControl inside ControlsRow. The same
 * DisplaySettings can also travel as text through SaveWebDisplaySettings and
 * LoadWebDisplaySettings.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.UI.WebControls;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    /// <summary>
    /// Each piece of state sits in Session under the control ID plus a fixed suffix. This keeps
    /// several gauges on one page apart and carries their values across postbacks without view
    /// state.
    /// </summary>
    public class Gauge : CubedResult
    {
        #region Page Controls

        protected HtmlTable GaugeResults;
        protected HtmlTableRow SettingsRow;
        protected Label lblMaxValue;
        protected TextBox txtMaxValue;
        protected Label lblStepValue;
        protected TextBox txtStepValue;
        protected Label lblValueType;
        protected DropDownList ddlValueType;
        protected Label lblRangeType;
        protected DropDownList ddlRangeType;
        protected Button btnRefresh;
        protected Label NoResultsLabel;
        protected HtmlTableCell ControlsRow;

        #endregion

        #region Page Methods

        public override string ID
        {
            get
            {
                return base.ID;
            }
            set
            {
                base.ID = value;
            }
        }
        public override System.Guid AddInID { get { return new System.Guid("2655fdb9-1268-4251-9f6f-7f22498bb453"); } }
        public override string Name { get { return "Gauge"; } }
        public override string Description { get { return "Allows for displaying of results in a series image gauges."; } }
        public override double CurrentVersion { get { return 1.0; } }
        public override string UserControlName { get { return "Gauge.ascx"; } }
        public override string SearchLogo { get { return "gauge_preview.png"; } }
        public override bool DashboardMode
        {
            get
            {
                // The first read stores false, so every later read can unbox the value without a
                // null check.
                if (Session[ID + "_GaugeDashboardMode"] == null) { Session[ID + "_GaugeDashboardMode"] = false; }
                return (bool)Session[ID + "_GaugeDashboardMode"];
            }
            set
            {
                Session[ID + "_GaugeDashboardMode"] = value;
            }
        }
        public override object Results
        {
            get
            {
                // The default is an empty DataTable, which PrepareResults reports through the
                // no-results label.
                if (Session[ID + "_GaugeResults"] == null) { Session[ID + "_GaugeResults"] = new System.Data.DataTable(); }
                return Session[ID + "_GaugeResults"];
            }
            set
            {
                Session[ID + "_GaugeResults"] = value;
            }
        }
        public GaugeDisplaySettings DisplaySettings
        {
            get
            {
                if (Session[ID + "_GaugeDisplaySettings"] == null) { Session[ID + "_GaugeDisplaySettings"] = new GaugeDisplaySettings(); }
                return (GaugeDisplaySettings)Session[ID + "_GaugeDisplaySettings"];
            }
            set
            {
                Session[ID + "_GaugeDisplaySettings"] = value;
            }
        }
        /// <summary>
        /// The text format comes from GaugeDisplaySettings.ToString. LoadWebDisplaySettings passes
        /// such a string back through FromString.
        /// </summary>
        public override string SaveWebDisplaySettings()
        {
            return DisplaySettings.ToString();
        }
        public override bool LoadWebDisplaySettings(string settings)
        {
            // FromString overwrites the instance already held in Session instead of replacing it.
            // The method always returns true, and any parse failure surfaces as an exception from
            // FromString.
            DisplaySettings.FromString(settings);
            return true;
        }

        #endregion

        #region Page Events

        /// <summary>
        /// ASP.NET raises postback events such as btnRefresh_Click before PreRender, so settings
        /// changed by the button already shape the gauge built in this same request.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            PrepareResults();

            if(DashboardMode)
            {
                // In dashboard mode only the gauge shows; the max, step, value-type and range
                // inputs are hidden.
                SettingsRow.Visible = false;
            }
            else
            {
                SettingsRow.Visible = true;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Works out a DataTable from Results, switches the no-results label, then builds one gauge
        /// from column 0 (needle labels) and column 1 (needle values).
        /// </summary>
        private void PrepareResults()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // Any other type of Results, or a DataSet without tables, leaves dt empty and ends in
            // the no-results branch.
            if (Results is System.Data.DataTable)
            {
                dt = (System.Data.DataTable)Results;
            }
            else if (Results is System.Data.DataSet && ((System.Data.DataSet)Results).Tables.Count > 0)
            {
                dt = ((System.Data.DataSet)Results).Tables[0];
            }
            else if (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
            {
                // Only the first table of the converted multidimensional set is used.
                dt = ((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).ToDataSet().Tables[0];
            }

            if (dt.Rows.Count > 0)
            {
                NoResultsLabel.Visible = false;
            }
            else
            {
                NoResultsLabel.Visible = true;
                return; 
            }

            // A table with a single column passes the row check but draws nothing, and the
            // no-results label stays hidden.
            if (dt.Rows.Count > 0 && dt.Columns.Count > 1 && dt.Rows.Count > 0)
            {
                Obdetec.Cubed.UI.WebControls.ImageGaugeSubControl imggauge = new Obdetec.Cubed.UI.WebControls.ImageGaugeSubControl();
                imggauge.BackColor = System.Drawing.Color.White;
                imggauge.Width = 415;
                imggauge.Height = 200;
                imggauge.ScaleLinesMinorNumOf = 4;
                // The first pass raises MaxValue to the largest parseable value so no needle runs
                // past the scale. MaxValue is never lowered here and stays in Session. Example: a
                // stored 100 with values 40 and 250 becomes 250.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    System.Data.DataRow row = dt.Rows[i];
                    float parsedvalue;
                    // The cell is written and read in the invariant culture; a sign, group separators
                    // and an exponent are accepted.
                    if (float.TryParse(Convert.ToString(row[1], System.Globalization.CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out parsedvalue))
                    {
                        if (parsedvalue > DisplaySettings.MaxValue) { DisplaySettings.MaxValue = parsedvalue;  }
                    }
                }

                // The second pass turns each row with a parseable value into a needle; other rows
                // are skipped.
                System.Collections.ArrayList needles = new System.Collections.ArrayList();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    System.Data.DataRow row = dt.Rows[i];

                    float value;
                    if (float.TryParse(Convert.ToString(row[1], System.Globalization.CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out value))
                    {
                        Obdetec.Cubed.UI.WebControls.ImageGaugeSubControl.Needle needle = new Obdetec.Cubed.UI.WebControls.ImageGaugeSubControl.Needle();
                        // The colour follows the row index, so a row skipped for an unparsable
                        // value still uses up its colour slot.
                        needle.NeedleColor = (Obdetec.Cubed.UI.WebControls.ImageGaugeSubControl.NeedleColorEnum)System.Enum.ToObject(typeof(Obdetec.Cubed.UI.WebControls.ImageGaugeSubControl.NeedleColorEnum), i);
                        if (DisplaySettings.ValueType == GaugeValueType.OriginalValue)
                        {
                            needle.Value = value;
                        }
                        else
                        {
                            // This gives a percentage of the scale: value 40 with MaxValue 250
                            // gives 40 * 100 / 250 = 16.
                            float avg = (value * 100 / (float)DisplaySettings.MaxValue);
                            needle.Value = avg;
                        }
                        needle.NeedleType = ImageGaugeSubControl.Needle.NeedleTypeEnum.Default;
                        needle.NeedleText = row[0].ToString();
                        needle.NeedleWidth = 2;
                        needles.Add(needle);
                    }
                }
                imggauge.Needles = (ImageGaugeSubControl.Needle[])needles.ToArray(typeof(ImageGaugeSubControl.Needle));
                // Original values use the stored max and step. Percentage mode fixes the scale at
                // 100 and writes a step of 10 back into the settings.
                if (DisplaySettings.ValueType == GaugeValueType.OriginalValue)
                {
                    imggauge.MaxValue = (float)DisplaySettings.MaxValue;
                    imggauge.ScaleLinesMajorStepValue = (float)DisplaySettings.StepValue;
                }
                else
                {
                    imggauge.MaxValue = 100;
                    DisplaySettings.StepValue = 10;
                    imggauge.ScaleLinesMajorStepValue = (float)DisplaySettings.StepValue;
                }
                // Writing in the invariant culture matches the invariant parse in
                // btnRefresh_Click, so plain decimal values read back unchanged.
                txtStepValue.Text = DisplaySettings.StepValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                txtMaxValue.Text = DisplaySettings.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The ID joins this control's ID with the value column's name, so gauges from
                // different instances or measures stay apart.
                imggauge.ID = this.ID + "_controlGauge_" + dt.Columns[1].ToString();
                imggauge.Ranges = GaugeRangesHandler.GetRanges(DisplaySettings.RangesDisplay, DisplaySettings.MaxValue);
                // A new gauge is created on every request, so it carries nothing over between
                // postbacks.
                ControlsRow.Controls.Add(imggauge);
            }
        }

        #endregion
        #region Events
        /// <summary>
        /// Blank or unparsable text leaves the stored value as it is. Only digits and a decimal
        /// point are accepted, so "1,000" or "-5" is ignored.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            double parsedvalue;
            if (txtMaxValue.Text.Trim() != "")
            {
                if (double.TryParse(txtMaxValue.Text, NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out parsedvalue))
                {
                    DisplaySettings.MaxValue = parsedvalue;
                }
            }
            if (txtStepValue.Text.Trim() != "")
            {
                if (double.TryParse(txtStepValue.Text, NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out parsedvalue))
                {
                    DisplaySettings.StepValue = parsedvalue;
                }
            }
            // The selected position is turned straight into an enum value, so the list items must
            // stay in the same order as the enum values.
            DisplaySettings.ValueType = (GaugeValueType)System.Enum.ToObject(typeof(GaugeValueType), ddlValueType.SelectedIndex);
            DisplaySettings.RangesDisplay = (GaugeRangesDisplayType)System.Enum.ToObject(typeof(GaugeRangesDisplayType), ddlRangeType.SelectedIndex);
        }
        #endregion
    }
}
