/*
 * Shows query results on a map inside an iframe, and lets the user choose the map axis, the value
 * axis, per-level zoom, decimal places, traffic-light thresholds and the aggregation method.
 * Results, settings, the dashboard flag and the level being edited are all kept in Session under
 * keys built from the control's ID. OnPreRender writes the map page and marker images to disk,
 * then calls PrepareResults to rebuild the axis lists and the table held in ControlSettings.Data,
 * and then decides which option rows to show. SaveWebDisplaySettings and LoadWebDisplaySettings
 * turn the display settings into a string and back. The event handlers copy each user change into
 * the same settings object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;
using System.IO;
using System.Web.UI.WebControls.WebParts;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public partial class Map : CubedResult
    {
        /// <summary>
        /// Gets a value indicating if the WebPart is being displayed on the Dashboard.
        /// </summary>
        /// <value>The each value indicating whether the WebPart is being displayed on the Dashboard.</value>
        public override bool DashboardMode
        {
            get
            {
                // The first read stores false, so a new instance starts outside dashboard mode
                // until a caller sets it.
                if (Session[ID + "_MapDashboardMode"] == null)
                {
                    Session[ID + "_MapDashboardMode"] = false;
                }
                return (bool)Session[ID + "_MapDashboardMode"];
            }
            set
            {
                Session[ID + "_MapDashboardMode"] = value;
            }
        }

        /// <summary>
        /// Gets the unique add in id
        /// </summary>
        /// <value>Guid</value>
        public override Guid AddInID
        {
            get
            {
                return new Guid("5672dd45-69a5-4e4e-a15e-7ad8c4670857");
            }
        }

        /// <summary>
        /// Gets the name of the add-in
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            get
            {
                return "Map";
            }
        }

        /// <summary>
        /// Gets the description of the add-in
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                return "Allows for displaying of results in a world map";
            }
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
            get { return "Map.ascx"; }
        }

        /// <summary>
        ///  Gets the filename of the SearchPreview logo.
        /// </summary>
        /// <value>The filename of the SearchPreview logo.</value>
        public override string SearchLogo
        {
            get
            {
                return "map_preview.png";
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
                if (Session[ID + "_MapResults"] == null)
                {
                    // An empty DataTable is stored on first read, so later reads get the same
                    // object. An empty table leaves ControlSettings.Data with no rows, which hides
                    // the map.
                    Session[ID + "_MapResults"] = new DataTable();
                }
                return Session[ID + "_MapResults"];
            }
            set
            {
                Session[ID + "_MapResults"] = value;
            }
        }

        /// <summary>
        /// Holds the settings of the map.
        /// </summary>
        /// <value>Settings used by the user control.</value>
        public MapControlSettings ControlSettings
        {
            get
            {
                // The getter returns the instance kept in Session, so changes made through
                // ControlSettings.DisplaySettings stay on that object without calling the setter.
                if (Session[ID + "_Settings"] == null)
                {
                    Session[ID + "_Settings"] = new MapControlSettings();
                }
                return (MapControlSettings)Session[ID + "_Settings"];
            }
            set
            {
                Session[ID + "_Settings"] = value;
            }
        }

        /// <summary>
        /// Holds the level number (an AxisLevels value) whose zoom is shown in ZoomLevels. -1 means
        /// no level has been picked yet.
        /// </summary>
        public int CurrentAxisLevel
        {
            get
            {
                if (Session[ID + "_CurrentAxisLevel"] == null)
                {
                    Session[ID + "_CurrentAxisLevel"] = -1;
                }

                return (int)Session[ID + "_CurrentAxisLevel"];
            }
            set
            {
                Session[ID + "_CurrentAxisLevel"] = value;
            }
        }

        /// <summary>
        /// Saves the web display settings
        /// </summary>
        /// <returns></returns>
        public override string SaveWebDisplaySettings()
        {
            // Axis and traffic-light choices are copied only when both dropdowns exist and have a
            // selection. Otherwise the display settings are replaced with a new
            // MapDisplaySettings, which drops the earlier values, including the per-level zoom
            // map.
            if (MapAxis != null && ValueAxis != null && MapAxis.SelectedIndex > -1 && ValueAxis.SelectedIndex > -1)
            {
                ControlSettings.DisplaySettings.MapAxis = MapAxis.Text;
                ControlSettings.DisplaySettings.ValueAxis = ValueAxis.Text;
                ControlSettings.DisplaySettings.TrafficLights = TrafficLights.Checked;
                ControlSettings.DisplaySettings.Reversed = ReverseTrafficLights.Checked;
                ReverseTrafficLights.Enabled = TrafficLights.Checked;                
            }
            else
            {
                ControlSettings.DisplaySettings = new MapDisplaySettings();
            }

            int decimalplaces = 2;
            // TryParse sets its out value to 0 when parsing fails, so the starting value 2 is
            // lost. For example, "abc" gives 0 decimal places. The same holds for the high and low
            // values below.
            Int32.TryParse(DecimalPlaces.Text, out decimalplaces);
            ControlSettings.DisplaySettings.DecimalPlaces = decimalplaces;

            double highvalue = 0;
            double.TryParse(HighValue.Text, out highvalue);            
            ControlSettings.DisplaySettings.HighValue = highvalue;

            double lowvalue = 0;
            double.TryParse(LowValue.Text, out lowvalue);
            ControlSettings.DisplaySettings.LowValue = lowvalue;

            // The zoom typed for the level being edited is saved before serializing, in the same
            // way as AxisLevels_SelectedIndexChanged. For example, with level 2 and "5" in the
            // box, AxisZoomLevel[2] becomes 5. Text that fails to parse yields 0, which passes the
            // > -1 test.
            if (CurrentAxisLevel > -1)
            {
                int zoomlevel = -1;
                Int32.TryParse(ZoomLevels.Text, out zoomlevel);
                if (zoomlevel > -1)
                {
                    if (!ControlSettings.DisplaySettings.AxisZoomLevel.ContainsKey(CurrentAxisLevel))
                    {
                        ControlSettings.DisplaySettings.AxisZoomLevel.Add(CurrentAxisLevel, zoomlevel);
                    }
                    else
                    {
                        ControlSettings.DisplaySettings.AxisZoomLevel[CurrentAxisLevel] = zoomlevel;
                    }
                }
            }

            ControlSettings.DisplaySettings.MapContext = MapContext.Text;

            // Enum.Parse throws if SelectedValue is empty or is not a member name. PrepareResults
            // fills the list with the enum's names so each item converts back.
            ControlSettings.DisplaySettings.AggregationType = (MapAggregationType)Enum.Parse(typeof(MapAggregationType), AggregationMethod.SelectedValue);
            
            // LoadWebDisplaySettings reads this string back through FromString.
            return ControlSettings.DisplaySettings.ToString();
        }

        /// <summary>
        /// Loads the web display settings
        /// </summary>
        /// <param name="settings"></param>
        public override bool LoadWebDisplaySettings(string settings)
        {
            // Settings are loaded first so that PrepareResults, if it has to run because the
            // dropdowns are still empty, selects the stored axes.
            ControlSettings.DisplaySettings.FromString(settings);

            if (MapAxis.Items.Count < 1 || ValueAxis.Items.Count < 1)
            {
                PrepareResults();
            }

            // A stored axis name that is not in the list is ignored, so the selection
            // PrepareResults made stays in place.
            if (MapAxis.Items.FindByText(ControlSettings.DisplaySettings.MapAxis) != null)
            {
                MapAxis.Text = ControlSettings.DisplaySettings.MapAxis;
            }

            if (ValueAxis.Items.FindByText(ControlSettings.DisplaySettings.ValueAxis) != null)
            {
                ValueAxis.Text = ControlSettings.DisplaySettings.ValueAxis;
            }

            TrafficLights.Checked = ControlSettings.DisplaySettings.TrafficLights;
            ReverseTrafficLights.Checked = ControlSettings.DisplaySettings.Reversed;
            ReverseTrafficLights.Enabled = TrafficLights.Checked;

            DecimalPlaces.Text = ControlSettings.DisplaySettings.DecimalPlaces.ToString();
            HighValue.Text = ControlSettings.DisplaySettings.HighValue.ToString();
            LowValue.Text = ControlSettings.DisplaySettings.LowValue.ToString();

            // The level list is always reset to its first entry, and that level's stored zoom is
            // shown, or "1" when none is stored.
            if (AxisLevels.Items.Count > 0)
            {
                AxisLevels.SelectedIndex = 0;
                int selectedlevel = -1;
                Int32.TryParse(AxisLevels.SelectedValue, out selectedlevel);
                if (selectedlevel > -1)
                {
                    CurrentAxisLevel = selectedlevel;
                    if (ControlSettings.DisplaySettings.AxisZoomLevel.ContainsKey(selectedlevel))
                    {
                        ZoomLevels.Text = ControlSettings.DisplaySettings.AxisZoomLevel[selectedlevel].ToString();
                    }
                    else
                    {
                        ZoomLevels.Text = "1";
                    }
                }
                
            }

            MapContext.Text = ControlSettings.DisplaySettings.MapContext;

            AggregationMethod.SelectedValue = ControlSettings.DisplaySettings.AggregationType.ToString();

            return true;
        }

        /// <summary>
        /// Set up UI logic
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // The frame loads the map page that PrepareMapFiles writes, and passes this control's
            // ID as MapID.
            MapFrame.Attributes.Add("src", "./map/VirtualEarth.aspx?MapID=" + this.ID);

            // In each mode the frame is 10px taller than the map height stored in the settings
            // (210 against 200 on the dashboard, 310 against 300 otherwise). The width is 100% for
            // the frame and 95% for the map.
            if (DashboardMode)
            {
                MapFrame.Attributes.Add("height", "210px");
                MapFrame.Attributes.Add("width", "100%");
                ControlSettings.Height = new Unit(200);
                ControlSettings.Width = new Unit(95,UnitType.Percentage);
            }
            else
            {
                MapFrame.Attributes.Add("height", "310px");
                MapFrame.Attributes.Add("width", "100%");
                ControlSettings.Height = new Unit(300);
                ControlSettings.Width = new Unit(95, UnitType.Percentage);
            }

            // Files are written before the page is rendered, and PrepareResults must rebuild
            // ControlSettings.Data before the row-count check below reads it.
            PrepareMapFiles();
            PrepareResults();
            // Only MDDataSet results have axis levels, so the zoom row appears only for them. In
            // dashboard mode every option row is hidden.
            if (!DashboardMode && Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
            {

                AxisChooserRow.Visible = true;
                AxisZoomRow.Visible = true;
                DecimalPlacesRow.Visible = true;
                MapContextRow.Visible = true;
                TrafficValueRow.Visible = true;

                AxisChooserSpacerRow.Visible = true;
            }
            else if (!DashboardMode)
            {
                AxisChooserRow.Visible = true;
                AxisZoomRow.Visible = false;
                DecimalPlacesRow.Visible = true;
                MapContextRow.Visible = true;
                TrafficValueRow.Visible = true;

                AxisChooserSpacerRow.Visible = true;
            }
            else
            {
                //dashboard - no control row
                AxisChooserRow.Visible = false;
                AxisZoomRow.Visible = false;
                MapContextRow.Visible = false;
                DecimalPlacesRow.Visible = false;
                TrafficValueRow.Visible = false;

                AxisChooserSpacerRow.Visible = false;
            }

            // With no rows the map and all option rows are hidden, overriding the choices made
            // above, and the no-results label is shown.
            if (ControlSettings.Data == null || ControlSettings.Data.Rows.Count < 1 )
            {
                MapFrame.Visible = false;
                NoResultsLabel.Visible = true;
                AxisChooserRow.Visible = false;
                MapContextRow.Visible = false;
                AxisZoomRow.Visible = false;
                DecimalPlacesRow.Visible = false;
                TrafficValueRow.Visible = false;

                AxisChooserSpacerRow.Visible = false;
            }
            else
            {
                MapFrame.Visible = true;
                NoResultsLabel.Visible = false;
            }

        }

        /// <summary>
        /// Puts code in correct files on server for displaying the map
        /// </summary>
        private void PrepareMapFiles()
        {
            // Works out the application's map folder from the assembly location. For example,
            // C:\site\bin\X.dll is cut to C:\site\bin\, the trailing bin\ (4 characters) is
            // removed, and \map\ is appended, giving C:\site\map\.
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            string executableDir = new Uri(codeBase).LocalPath.Replace('/', '\\');
            executableDir = executableDir.Substring(0, executableDir.LastIndexOf('\\') + 1);
            if (executableDir.EndsWith("bin\\", StringComparison.OrdinalIgnoreCase)) { executableDir = executableDir.Substring(0, executableDir.Length - 4); }
            executableDir = executableDir.TrimEnd('\\');
            executableDir += "\\map\\";

            if (!Directory.Exists(executableDir)) { Directory.CreateDirectory(executableDir); }

            // Four colours times three sizes gives 12 marker images, named like red-32.png, each
            // taken from the embedded resource with the same name under the ".map." prefix.
            List<string> colours = new List<string>();
            colours.Add("purple");
            colours.Add("green");
            colours.Add("orange");
            colours.Add("red");

            List<string> sizes = new List<string>();
            sizes.Add("16");
            sizes.Add("32");
            sizes.Add("48");

            foreach (string color in colours)
            {
                foreach (string size in sizes)
                {
                    // Images already on disk are left alone, so only missing ones are copied.
                    if (!File.Exists(executableDir + color + "-" + size + ".png"))
                    {
                        UnmanagedMemoryStream sourceStream = (UnmanagedMemoryStream)Assembly.GetExecutingAssembly().GetManifestResourceStream("Obdetec.Cubed.AddIns.DesktopResults.map." + color + "-" + size + ".png");
                        byte[] buffer = new byte[sourceStream.Length];
                        sourceStream.Read(buffer, 0, Convert.ToInt32(sourceStream.Length));
                        sourceStream.Close();
                        File.WriteAllBytes(executableDir + color + "-" + size + ".png", buffer);
                    }
                }
            }
            
            // Unlike the images, the map page is deleted and rewritten on every render, so the
            // disk copy matches the embedded resource.
            if (File.Exists(executableDir + "VirtualEarth.aspx")) { File.Delete(executableDir + "VirtualEarth.aspx"); }
            UnmanagedMemoryStream fieldSourceStream = (UnmanagedMemoryStream)Assembly.GetExecutingAssembly().GetManifestResourceStream("Obdetec.Cubed.AddIns.DesktopResults.map.VirtualEarth.aspx");
            byte[] fieldBuffer = new byte[fieldSourceStream.Length];
            fieldSourceStream.Read(fieldBuffer, 0, Convert.ToInt32(fieldSourceStream.Length));
            fieldSourceStream.Close();
            File.WriteAllBytes(executableDir + "VirtualEarth.aspx", fieldBuffer);

        }

        /// <summary>
        /// Picks the table to map from Results: a DataTable is used as is, a DataSet gives its
        /// first table, and an MDDataSet is flattened. Any other type leaves the empty table set on
        /// the first line, which hides the map.
        /// </summary>
        private void PrepareResults()
        {
            ControlSettings.Data = new DataTable();

            if (Results is DataTable)
            {
                ControlSettings.Data = (DataTable)Results;
            }
            else if (Results is DataSet && ((DataSet)Results).Tables.Count > 0)
            {
                ControlSettings.Data = ((DataSet)Results).Tables[0];
            }
            else if (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
            {
                ControlSettings.Data = (((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).ToDataSet().Tables[0]);
            }
            
            // The axis lists are rebuilt on every call. An MDDataSet gives one entry per axis
            // name; anything else gets the fixed pair "Axis 1" and "Axis 2".
            MapAxis.Items.Clear();
            ValueAxis.Items.Clear();

            if(Results is Obdetec.Cubed.Structures.XMLA.MDDataSet )
            {
                foreach (Obdetec.Cubed.Structures.XMLA.Axis axis in ((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).Axes)
                {
                    MapAxis.Items.Add(axis.Name);
                    ValueAxis.Items.Add(axis.Name);
                }
            }
            else
            {
                MapAxis.Items.Add("Axis 1");
                ValueAxis.Items.Add("Axis 1");
                MapAxis.Items.Add("Axis 2");
                ValueAxis.Items.Add("Axis 2");
            }

            // A stored axis is kept if the list contains it. Otherwise the map axis defaults to
            // the first item and the value axis to the second, so the two differ; with a single
            // item both use index 0. Each default is written back to the settings.
            if (MapAxis.Items.FindByText(ControlSettings.DisplaySettings.MapAxis) != null) { MapAxis.Text = ControlSettings.DisplaySettings.MapAxis; }
            else { if (MapAxis.Items.Count > 0) { MapAxis.SelectedIndex = 0; ControlSettings.DisplaySettings.MapAxis = MapAxis.Text; } }

            if (ValueAxis.Items.FindByText(ControlSettings.DisplaySettings.ValueAxis) != null) { ValueAxis.Text = ControlSettings.DisplaySettings.ValueAxis; }
            else { if (ValueAxis.Items.Count > 1) { ValueAxis.SelectedIndex = 1; ControlSettings.DisplaySettings.ValueAxis = ValueAxis.Text; } else if (ValueAxis.Items.Count > 0) { ValueAxis.SelectedIndex = 0; ControlSettings.DisplaySettings.ValueAxis = ValueAxis.Text; } }

            // The aggregation list is filled with the enum names only once, on the first call.
            if (AggregationMethod.Items.Count < 1)
            {
                foreach (string aggregationtype in Enum.GetNames(typeof(MapAggregationType)))
                {
                    AggregationMethod.Items.Add(aggregationtype);
                }
            }
            AggregationMethod.SelectedValue = ControlSettings.DisplaySettings.AggregationType.ToString();

            // LoadAxisLevels reads the MapAxis selection made above, so it must run after it.
            LoadAxisLevels();
            if (CurrentAxisLevel > -1)
            {
                if (AxisLevels.Items.FindByValue(CurrentAxisLevel.ToString()) != null)
                {
                    AxisLevels.SelectedValue = CurrentAxisLevel.ToString();
                }
            }

            // For an MDDataSet, Data is rebuilt for the chosen axes. The level used is the one
            // whose stored zoom is the smallest value at or above MapZoom. For example, with {0:3,
            // 1:8, 2:12} and MapZoom 7, the candidates are 8 and 12, the minimum is 8, and level 1
            // is used. If no zoom qualifies, the overload without a level is called.
            if (MapAxis.SelectedIndex > -1 && ValueAxis.SelectedIndex > -1 && Results is Obdetec.Cubed.Structures.XMLA.MDDataSet)
            {
                int axislevel = -1;

                if (ControlSettings.DisplaySettings.AxisZoomLevel.Values.Where(testvalue => testvalue >= ControlSettings.DisplaySettings.MapZoom).Count() > 0)
                {
                    int axiszoomvalue = ControlSettings.DisplaySettings.AxisZoomLevel.Values.Where(testvalue => testvalue >= ControlSettings.DisplaySettings.MapZoom).Min();
                    // When several levels share that zoom, the first key found in the dictionary
                    // is taken. A match always exists here, so the default of 0 is never returned.
                    axislevel = ControlSettings.DisplaySettings.AxisZoomLevel.Keys.FirstOrDefault(testkey => ControlSettings.DisplaySettings.AxisZoomLevel[testkey] == axiszoomvalue);
                }
                
                if(axislevel > -1) { ControlSettings.Data = (((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).ToDataSet(MapAxis.Text, ValueAxis.Text, axislevel).Tables[0]); }
                else { ControlSettings.Data = (((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).ToDataSet(MapAxis.Text, ValueAxis.Text).Tables[0]); }
            }

        }

        /// <summary>
        /// Fills AxisLevels from the members of the axis whose name matches MapAxis, ignoring case.
        /// Each item's text is the level name and its value is the level number. For non-MDDataSet
        /// results, or when no map axis is selected, the list is left unchanged.
        /// </summary>
        private void LoadAxisLevels()
        {
            if (Results is Obdetec.Cubed.Structures.XMLA.MDDataSet && MapAxis.SelectedIndex > -1)
            {
                AxisLevels.Items.Clear();
                int axisindex = ((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).Axes.AxisCollection.FindIndex(testaxis => testaxis.Name.ToUpper() == MapAxis.Text.ToUpper());
                if (axisindex > -1)
                {
                    Dictionary<uint, string> levels = new Dictionary<uint, string>();
                    foreach (Obdetec.Cubed.Structures.XMLA.MemberType membertype in ((Obdetec.Cubed.Structures.XMLA.MDDataSet)Results).Axes[axisindex].Members)
                    {
                        // Members without a level name are skipped. For each level number only the
                        // first name seen is kept, so each level appears once.
                        if (membertype.LName != null && membertype.LName != string.Empty && !levels.ContainsKey(membertype.LNum)) { levels.Add(membertype.LNum, membertype.LName); }
                    }
                    foreach (uint levelnum in levels.Keys)
                    {
                        AxisLevels.Items.Add(new ListItem(levels[levelnum], levelnum.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// If the new map axis equals the value axis (ignoring case), the value axis takes the
        /// previous map axis, which swaps the two. For example, with map "Rows" and value
        /// "Columns", picking "Columns" sets value to "Rows".
        /// </summary>
        protected void MapAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            string servervalue = ControlSettings.DisplaySettings.MapAxis;
            ControlSettings.DisplaySettings.MapAxis = MapAxis.Text;
            if (ControlSettings.DisplaySettings.MapAxis.ToUpper() == ControlSettings.DisplaySettings.ValueAxis.ToUpper())
            {
                ControlSettings.DisplaySettings.ValueAxis = servervalue;
                ValueAxis.Text = servervalue;
            }
        }

        /// <summary>
        /// This mirrors MapAxis_SelectedIndexChanged: choosing the current map axis here moves the
        /// map axis to the previous value axis.
        /// </summary>
        protected void ValueAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            string servervalue = ControlSettings.DisplaySettings.ValueAxis;
            ControlSettings.DisplaySettings.ValueAxis = ValueAxis.Text;
            if (ControlSettings.DisplaySettings.ValueAxis.ToUpper() == ControlSettings.DisplaySettings.MapAxis.ToUpper())
            {
                ControlSettings.DisplaySettings.MapAxis = servervalue;
                MapAxis.Text = servervalue;
            }
        }

        /// <summary>
        /// The reverse option and the threshold row follow the checkbox. OnPreRender runs after
        /// this handler and sets the row's visibility again.
        /// </summary>
        protected void TrafficLights_CheckedChanged(object sender, EventArgs e)
        {
            ControlSettings.DisplaySettings.TrafficLights = TrafficLights.Checked;
            ReverseTrafficLights.Enabled = TrafficLights.Checked;
            TrafficValueRow.Visible = TrafficLights.Checked;
        }

        protected void ReverseTrafficLights_CheckedChanged(object sender, EventArgs e)
        {
            ControlSettings.DisplaySettings.Reversed = ReverseTrafficLights.Checked;
        }

        /// <summary>
        /// The zoom typed for the level being left is stored before switching, and then the newly
        /// selected level's zoom is shown, or "1" if none is stored. For example, moving from level
        /// 1 with "6" to level 2 stores AxisZoomLevel[1] = 6 and then shows level 2's value.
        /// </summary>
        protected void AxisLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentAxisLevel > -1)
            {
                int zoomlevel = -1;
                Int32.TryParse(ZoomLevels.Text, out zoomlevel);
                if (zoomlevel > -1)
                {
                    if (!ControlSettings.DisplaySettings.AxisZoomLevel.ContainsKey(CurrentAxisLevel))
                    {
                        ControlSettings.DisplaySettings.AxisZoomLevel.Add(CurrentAxisLevel, zoomlevel);
                    }
                    else
                    {
                        ControlSettings.DisplaySettings.AxisZoomLevel[CurrentAxisLevel] = zoomlevel;
                    }
                }
            }

            int selectedlevel = -1;
            Int32.TryParse(AxisLevels.SelectedValue, out selectedlevel);
            if (selectedlevel > -1)
            {
                CurrentAxisLevel = selectedlevel;
                if (ControlSettings.DisplaySettings.AxisZoomLevel.ContainsKey(CurrentAxisLevel))
                {
                    ZoomLevels.Text = ControlSettings.DisplaySettings.AxisZoomLevel[CurrentAxisLevel].ToString();
                }
                else
                {
                    ZoomLevels.Text = "1";
                }
            }
        }

        protected void AggregationMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is stored at once, using the same name-to-enum conversion as
            // SaveWebDisplaySettings.
            ControlSettings.DisplaySettings.AggregationType = (MapAggregationType)Enum.Parse(typeof(MapAggregationType), AggregationMethod.SelectedValue);
        }

    }
}
