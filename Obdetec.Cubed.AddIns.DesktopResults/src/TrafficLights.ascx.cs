using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Drawing;
using Obdetec.Cubed.UI.WebControls;
using Obdetec.Cubed.UI.WebControls.TrafficLightsGaugeObjects;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public partial class TrafficLights : CubedResult
    {
        /// <summary>
        /// Gets or sets the ID assigned to the control.
        /// </summary>
        /// <returns>
        /// The identifier for the control.
        /// </returns>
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

        /// <summary>
        /// Gets a value indicating if the WebPart is being displayed on the Dashboard.
        /// </summary>
        /// <value>The each value indicating whether the WebPart is being displayed on the Dashboard.</value>
        public override bool DashboardMode
        {
            get
            {
                // Session keys carry the control ID as prefix, so each instance keeps its own
                // state for the user's session, and two instances with the same ID would share it.
                // A missing entry defaults to false.
                if (Session[ID + "_TrafficLightsDashboardMode"] == null)
                {
                    Session[ID + "_TrafficLightsDashboardMode"] = false;
                }
                return (bool)Session[ID + "_TrafficLightsDashboardMode"];
            }
            set
            {
                Session[ID + "_TrafficLightsDashboardMode"] = value;
            }
        }

        /// <summary>
        /// Holds the results for display.
        /// </summary>
        /// <value>The results.</value>
        public override object Results
        {
            get
            {
                // When nothing is stored, an empty table is saved and returned, so PrepareResults
                // sees zero rows and shows the no-results label.
                if (Session[ID + "_TrafficLightsResults"] == null)
                {
                    Session[ID + "_TrafficLightsResults"] = new DataTable();
                }
                return Session[ID + "_TrafficLightsResults"];
            }
            set
            {
                Session[ID + "_TrafficLightsResults"] = value;
            }
        }

        /// <summary>
        /// Holds the display settings of the TrafficLight.
        /// </summary>
        /// <value>The displaysettings of the TrafficLightGauge.</value>
        public TrafficLightsDisplaySettings DisplaySettings
        {
            get
            {
                // Created on first use and kept in session, so threshold edits survive postbacks.
                if (Session[ID + "_TrafficLightsDisplaySettings"] == null)
                {
                    Session[ID + "_TrafficLightsDisplaySettings"] = new TrafficLightsDisplaySettings();
                }
                return (TrafficLightsDisplaySettings)Session[ID + "_TrafficLightsDisplaySettings"];
            }
            set { Session[ID + "_TrafficLightsDisplaySettings"] = value; }
        }


        /// <summary>
        /// Gets the unique add-in identifier.
        /// </summary>
        /// <value>A unique <see cref="Guid"/> that identifies the add-in.</value>
        public override Guid AddInID
        {
            get
            {
                return new Guid("caaa2923-b7ed-466c-996a-eb0ea8d96487");
            }
        }

        /// <summary>
        /// Gets a value identifying the name of the control.
        /// </summary>
        /// <value>The name of the user control.</value>
        public override string Name
        {
            get { return "Traffic Light"; }
        }

        /// <summary>
        /// Gets a value identifying the description of the control.
        /// </summary>
        /// <value>The description of the user control.</value>
        public override string Description
        {
            get { return "Allows for displaying of results in a Traffic Lights Control Style."; }
        }

        /// <summary>
        /// Gets the current version of the control.
        /// </summary>
        /// <value>The current version of the user control.</value>
        public override double CurrentVersion
        {
            get { return 1.0; }
        }

        /// <summary>
        /// Gets the file name of the UserControl.
        /// </summary>
        /// <value>The name of the UserControl.</value>
        public override string UserControlName
        {
            get { return "TrafficLights.ascx"; }
        }

        /// <summary>
        /// Gets the filename of the SearchPreview logo.
        /// </summary>
        /// <value>The filename of the SearchPreview logo.</value>
        public override string SearchLogo
        {
            get
            {
                return "trafficlight_preview.png";
            }
        }

        /// <summary>
        /// Saves the web part display settings
        /// </summary>
        /// <returns></returns>
        public override string SaveWebDisplaySettings()
        {
            // This text is what LoadWebDisplaySettings later passes to FromString, so the two
            // formats must stay in step.
            return DisplaySettings.ToString();
        }

        /// <summary>
        /// Loads the web part display settings
        /// </summary>
        /// <param name="settings"> Stored display settings of the webpart</param>
        /// <returns></returns>
        public override bool LoadWebDisplaySettings(string settings)
        {
            DisplaySettings.FromString(settings);
            return true;
        }

        /// <summary>
        /// Set up UI logic
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Runs on every request because the gauge is added to ControlRow at run time, and such
            // controls are not kept between postbacks. PreRender comes after button click events,
            // so thresholds set in btnRefresh_Click show on the same postback.
            PrepareResults();
            if (!DashboardMode)
            {
                SettingsRow.Visible = true;
            }
            else
            {
                SettingsRow.Visible = false;
            }

        }


        /// <summary>
        /// Builds the gauge from the first table of Results and refills the settings inputs from
        /// DisplaySettings.
        /// </summary>
        private void PrepareResults()
        {
            DataTable tblDisplay = new DataTable();


            // A DataSet with no tables matches no branch and leaves the empty table, which counts
            // as no results.
            if (Results is DataTable)
            {
                tblDisplay = (DataTable)Results;
            }
            else if (Results is DataSet && ((DataSet)Results).Tables.Count > 0)
            {
                tblDisplay = ((DataSet)Results).Tables[0];
            }
            else if (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
            {
                // ToDataSet must yield at least one table here, or Tables[0] throws.
                tblDisplay = (((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).ToDataSet().Tables[0]);
            }

            if (tblDisplay.Rows.Count > 0) { NoResultsLabel.Visible = false; }
            else { NoResultsLabel.Visible = true; return; }



            if (tblDisplay.Rows.Count > 0 && tblDisplay.Columns.Count > 0 && tblDisplay.Rows.Count > 0)
            {
                TrafficLightsGauge TrafficLightsControl = new TrafficLightsGauge();
                TrafficLightsControl.BackColor = Color.White;
                TrafficLightsControl.Width = 200;
                TrafficLightsControl.DisplayStyle = DisplaySettings.DisplayStyle;
                TrafficLightsControl.LowMaxValue = DisplaySettings.LoMaxValue;
                TrafficLightsControl.HiMinValue = DisplaySettings.HiMinValue;

                double val;
                // Only the first cell of the first row is shown. A sign, thousands separators and
                // an exponent are accepted; text that still fails to parse leaves the gauge at its
                // default value.
                if (double.TryParse(Convert.ToString(tblDisplay.Rows[0][0], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out val)) { TrafficLightsControl.Value = val; }


                // Drop-down index and enum value are cast into each other here and in
                // btnRefresh_Click, so the item order must match the enum's numeric values.
                ddlDisplayStyle.SelectedIndex = (int)DisplaySettings.DisplayStyle;
                txtHiMinValue.Text = DisplaySettings.HiMinValue.ToString();
                txtLoMaxValue.Text = DisplaySettings.LoMaxValue.ToString();



                // Combines this instance's ID with the result's first column name.
                TrafficLightsControl.ID = ID + "_controlLightsTraffic_" + tblDisplay.Columns[0].ToString();
                ControlRow.Controls.Add(TrafficLightsControl);
            }
        }



        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            double loMaxValue;
            // Blank or unparsable text keeps the previous threshold instead of writing 0.
            if (txtHiMinValue.Text.Trim() != "" && double.TryParse(txtHiMinValue.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out loMaxValue))
            {
                DisplaySettings.HiMinValue = loMaxValue;
            }

            double hiMinValue;
            if (txtLoMaxValue.Text.Trim() != "" && double.TryParse(txtLoMaxValue.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out hiMinValue))
            {
                DisplaySettings.LoMaxValue = hiMinValue;
            }

            DisplaySettings.DisplayStyle = (TrafficLightsGaugeDisplayStyle)Enum.ToObject(typeof(TrafficLightsGaugeDisplayStyle), ddlDisplayStyle.SelectedIndex);

        }

    }
}
