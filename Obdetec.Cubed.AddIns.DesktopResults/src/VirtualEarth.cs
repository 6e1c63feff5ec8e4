/*
 * Hosts a Virtual Earth map page that pins locations from a result table. MapID, read from the
 * query string, picks the MapControlSettings held in Session, which carry the data, view and
 * display options. On each PreRender, LoadMapPoints clears the map and geocodes the first column
 * of each row through an HTTP lookup. LoadLocation then gathers that location's values, picks a
 * coloured pushpin with GetMapImage and writes an HTML description. The map's server events copy
 * zoom, pan and style changes back into the stored display settings. MapDisplaySettings and
 * ScoreboardDisplaySettings also turn themselves into base64 text and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Globalization;
using Microsoft.Live.ServerControls.VE;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    /// <summary>
    /// Embedded Virtual Earth Page
    /// </summary>
    public class VirtualEarth : System.Web.UI.Page
    {
        #region Page Controls

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager VEScriptManager;
        protected Microsoft.Live.ServerControls.VE.Map VirtualEarthMap;

        #endregion

        #region Page Variables

        /// <summary>
        /// Each embedded map reads its own session settings through this ID; without the query
        /// parameter, all maps share the settings under "default".
        /// </summary>
        public string MapID
        {
            get
            {
                if (Request.QueryString != null && Request.QueryString.AllKeys.Contains("MapID"))
                {
                    return Request.QueryString["MapID"];
                }
                else { return "default"; }
            }
        }

        public MapControlSettings Settings
        {
            get
            {
                // Created with defaults on first read, so OnPreRender always finds settings under
                // the MapID plus "_Settings".
                if (Session[MapID + "_Settings"] == null) { Session[MapID + "_Settings"] = new MapControlSettings(); }
                return (MapControlSettings)Session[MapID + "_Settings"];
            }
            set { Session[MapID + "_Settings"] = value; }
        }

        #endregion

        #region Page Events

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            VirtualEarthMap.Width = Settings.Width;
            VirtualEarthMap.Height = Settings.Height;

            // Dashboard mode turns off the map's own Dashboard control.
            if (Settings.DashboardMode) { VirtualEarthMap.Dashboard = false; }

            // The stored view is applied only on the first request. On postbacks the map keeps the
            // view the browser sent, and the Server* handlers below copy it into the settings.
            if (!this.Page.IsPostBack)
            {
                VirtualEarthMap.MapStyle = Settings.DisplaySettings.MapStyle;
                VirtualEarthMap.Center = Settings.DisplaySettings.MapCentre;
                VirtualEarthMap.ZoomLevel = Settings.DisplaySettings.MapZoom;
            }

            // Pins are rebuilt from Settings.Data on every request, including postbacks.
            LoadMapPoints();
        }

        /// <summary>
        /// Stores the new zoom and redraws the pins.
        /// </summary>
        protected void VirtualEarthMap_ServerEndZoom(object sender, MapEventArgs e)
        {
            Settings.DisplaySettings.MapZoom = VirtualEarthMap.ZoomLevel;
            LoadMapPoints();
        }

        protected void VirtualEarthMap_ServerChangeMapStyle(object sender, MapEventArgs e)
        {
            Settings.DisplaySettings.MapStyle = VirtualEarthMap.MapStyle;
        }

        protected void VirtualEarthMap_ServerEndPan(object sender, MapEventArgs e)
        {
            Settings.DisplaySettings.MapCentre = VirtualEarthMap.Center;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clearing shapes and layers first stops pins stacking up across calls. Each row with a
        /// non-empty first column is geocoded and passed to LoadLocation with the whole table, so a
        /// name that appears in several rows is looked up and pinned once per row.
        /// </summary>
        private void LoadMapPoints()
        {
            VirtualEarthMap.DeleteAllShapes();
            VirtualEarthMap.DeleteAllShapeLayers();

            if (Settings.Data != null && Settings.Data.Columns.Count > 0)
            {
                foreach (DataRow r in Settings.Data.Rows)
                {
                    if (r[0] != null && r[0].ToString() != string.Empty)
                    {
                        LatLong location = GetLocation(r[0].ToString());
                        LoadLocation(r[0].ToString(), location.Latitude, location.Longitude, Settings.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Gathers a name-to-value map for one location in one of three layouts, chosen by column
        /// count and by whether the first row's column 1 is numeric. It then adds one pushpin.
        /// Tables with no rows or fewer than two columns add nothing, and any cell that fails to
        /// parse counts as 0.
        /// </summary>
        private void LoadLocation(string location, double latitude, double longitude, DataTable results)
        {
            if (results.Rows.Count < 1 || results.Columns.Count < 2) { return; }

            Dictionary<string, double> values = new Dictionary<string, double>();
            double temp_num = 0;

            if (results.Columns.Count == 2)
            {
                // Two columns: only the first row whose name matches, ignoring case, is used, and
                // its value is keyed by the location name itself.
                DataRow found_row = results.Rows.Cast<DataRow>().FirstOrDefault(delegate(DataRow testrow) { return testrow[0].ToString().ToUpper() == location.ToUpper(); });

                if (found_row != null)
                {
                    double num = 0;
                    if (found_row[1] != null) { double.TryParse(found_row[1].ToString(), out num); }
                    values.Add(location, num);
                }
            }
            else if (results.Columns.Count > 2 && !double.TryParse(results.Rows[0][1].ToString(), out temp_num))
            {
                // Long layout: column 1 is a series label and column 2 its value. Example: rows
                // ("Paris","Sales",10) and ("Paris","Cost",4) give {Sales:10, Cost:4}. When a
                // label repeats, its first row wins.
                foreach (DataRow r in results.Rows.Cast<DataRow>().Where(delegate(DataRow testrow) { return testrow[0].ToString().ToUpper() == location.ToUpper(); }))
                {
                    double num = 0;
                    if (r[2] != null) { double.TryParse(r[2].ToString(), out num); }

                    if (r[1] != null && !values.ContainsKey(r[1].ToString()))
                    {
                        values.Add(r[1].ToString(), num);
                    }
                }
            }
            else if (results.Columns.Count > 2)
            {
                // Wide layout: each column from 1 onward is keyed by its column name. Because
                // repeated keys are skipped, only the first matching row's values are kept.
                foreach (DataRow r in results.Rows.Cast<DataRow>().Where(delegate(DataRow testrow) { return testrow[0].ToString().ToUpper() == location.ToUpper(); }))
                {
                    for (int i = 1; i < results.Columns.Count; i++)
                    {
                        double num = 0;
                        if (r[i] != null) { double.TryParse(r[i].ToString(), out num); }

                        if (!values.ContainsKey(results.Columns[i].ColumnName))
                        {
                            values.Add(results.Columns[i].ColumnName, num);
                        }
                    }
                }
            }

            // With one value, that value alone sets the icon colour and the description.
            if (values.Count == 1)
            {
                Shape shape = new Shape(ShapeType.Pushpin, new LatLongWithAltitude(latitude, longitude));
                shape.CustomIcon = GetMapImage(values[values.Keys.ElementAt(0)]) + ".png";
                shape.Title = HttpUtility.HtmlEncode(location);
                string decimalzeros = string.Empty;
                for (int i = 0; i < Settings.DisplaySettings.DecimalPlaces; i++)
                {
                    decimalzeros += "0";
                }
                // With group separator ",", decimal separator "." and DecimalPlaces 2, the pattern
                // is "#,##0.00", so 1234.5 shows as "1,234.50".
                shape.Description = values[values.Keys.ElementAt(0)].ToString("#" + CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator + "##0" + CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator + decimalzeros);
                VirtualEarthMap.AddShape(shape);
            }
            else
            {
                Shape shape = new Shape(ShapeType.Pushpin, new LatLongWithAltitude(latitude, longitude));
                shape.Title = HttpUtility.HtmlEncode(location);
                // Sum or Average of all gathered values picks the icon; any other aggregation
                // value leaves CustomIcon unset. Example: {Sales:10, Cost:4} gives 14 under Sum
                // and 7 under Average.
                switch(Settings.DisplaySettings.AggregationType)
                {
                    case MapAggregationType.Sum:
                        shape.CustomIcon = GetMapImage(values.Values.Sum()) + ".png";
                        break;
                    case MapAggregationType.Average:
                        shape.CustomIcon = GetMapImage(values.Values.Average()) + ".png";
                        break;
                }
                
                string decimalzeros = string.Empty;
                for (int i = 0; i < Settings.DisplaySettings.DecimalPlaces; i++)
                {
                    decimalzeros += "0";
                }
                string description = string.Empty;
                // Each value becomes one bold, HTML-encoded "name: value" line. Only the tags
                // added here stay as raw markup.
                foreach (string key in values.Keys)
                {
                    description += "<b>" + HttpUtility.HtmlEncode(key) + "</b>: " + HttpUtility.HtmlEncode(values[key].ToString("#" + CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator + "##0" + CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator + decimalzeros)) + "<br>";
                }
                shape.Description = description;
                VirtualEarthMap.AddShape(shape);
            }
            

            
        }

        /// <summary>
        /// Returns an icon name without ".png", always with size 16. Purple is used when traffic
        /// lights are off; otherwise the colour depends on where the value sits against LowValue
        /// and HighValue.
        /// </summary>
        private string GetMapImage(double value)
        {
            string size = "16";

            if (!Settings.DisplaySettings.TrafficLights)
            {
                return "purple-" + size;
            }
            else if (Settings.DisplaySettings.Reversed)
            {
                // Reversed: high values are good. With Low 0 and High 100, 150 gives green, -5
                // gives red, and 100 gives orange because both comparisons are strict.
                if (value > Settings.DisplaySettings.HighValue)
                {
                    return "green-" + size;
                }
                else if (value < Settings.DisplaySettings.LowValue)
                {
                    return "red-" + size;
                }
                else
                {
                    return "orange-" + size;
                }
            }
            else
            {
                // Normal: high values are bad. With Low 0 and High 100, 150 gives red and -5 gives
                // green.
                if (value > Settings.DisplaySettings.HighValue)
                {
                    return "red-" + size;
                }
                else if (value < Settings.DisplaySettings.LowValue)
                {
                    return "green-" + size;
                }
                else
                {
                    return "orange-" + size;
                }
            }
        }

        /// <summary>
        /// Makes one blocking HTTP request per call and reads the coordinates from a
        /// comma-separated reply.
        /// </summary>
        private LatLong GetLocation(string locationname)
        {
            // The context narrows the search; for example, "Paris" with context "France" is sent
            // as "Paris France".
            if (Settings.DisplaySettings.MapContext != string.Empty)
            {
                locationname += " " + Settings.DisplaySettings.MapContext;
            }

            System.Net.WebClient client = new System.Net.WebClient();
            // The GeocodingUrl setting, where present, points at another service answering in the same form.
            string location_xml = client.DownloadString((System.Configuration.ConfigurationManager.AppSettings["GeocodingUrl"] ?? "http://maps.google.com/maps/geo") + "?q=" + Uri.EscapeDataString(locationname) + "&output=CSV");
            // Latitude and longitude are taken from the last two comma-separated fields of the
            // reply.
            string[] location_array = location_xml.Split(',');
            double latitude = 1;
            double longitude = 1;
            // When a field does not parse, TryParse sets it to 0, not to the initial 1.
            double.TryParse(location_array[location_array.Length - 2], out latitude);
            double.TryParse(location_array[location_array.Length - 1], out longitude);

            return new LatLong(latitude, longitude);
        }

        #endregion
    }

    #region Serializable Settings

    /// <summary>
    /// Per-map state that the page keeps in Session: the data to pin, the display settings,
    /// dashboard mode and the map's size. Defaults are 300 pixels high and full width.
    /// </summary>
    [Serializable]
    public class MapControlSettings
    {
        public MapControlSettings()
        {
            _data = new System.Data.DataTable();
            _displaysettings = new MapDisplaySettings();
            _dashboardmode = false;
            _height = Unit.Pixel(300);
            _width = Unit.Percentage(100);
        }

        private System.Data.DataTable _data;
        public System.Data.DataTable Data
        {
            get { return _data; }
            set { _data = value; }
        }

        private MapDisplaySettings _displaysettings;
        public MapDisplaySettings DisplaySettings
        {
            get { return _displaysettings; }
            set { _displaysettings = value; }
        }

        private System.Boolean _dashboardmode;
        public System.Boolean DashboardMode
        {
            get { return _dashboardmode; }
            set { _dashboardmode = value; }
        }

        private System.Web.UI.WebControls.Unit _height;
        public System.Web.UI.WebControls.Unit Height
        {
            get { return _height; }
            set { _height = value; }
        }

        private System.Web.UI.WebControls.Unit _width;
        public System.Web.UI.WebControls.Unit Width
        {
            get { return _width; }
            set { _width = value; }
        }
    }

    /// <summary>
    /// Font choice for a scoreboard, stored as text. The default is the first font family the
    /// system lists, at size 16.
    /// </summary>
    [Serializable]
    public class ScoreboardDisplaySettings
    {
        public ScoreboardDisplaySettings()
        {
            _fontfamily = System.Drawing.FontFamily.Families[0];
            _fontsize = 16;
        }

        private System.Drawing.FontFamily _fontfamily;
        public System.Drawing.FontFamily FontFamily
        {
            get { return _fontfamily; }
            set { _fontfamily = value; }
        }

        private int _fontsize;
        public int FontSize
        {
            get { return _fontsize; }
            set { _fontsize = value; }
        }

        /// <summary>
        /// Expects at least two fields: a family name and an integer size. A family that is not
        /// installed, or a size that is not a number, throws.
        /// </summary>
        public void FromString(string settings)
        {
            string settings_unencoded = System.Text.ASCIIEncoding.Unicode.GetString(System.Convert.FromBase64String(settings));
            string[] settings_split = settings_unencoded.Split(';');
            if (settings_split.Length >= 2)
            {
                _fontfamily = new System.Drawing.FontFamily(settings_split[0]);
                _fontsize = int.Parse(settings_split[1]);
            }
        }

        /// <summary>
        /// Example: family "Arial" at size 16 encodes the UTF-16 text "Arial;16;" as base64.
        /// </summary>
        public override string ToString()
        {
            string settings = _fontfamily.Name + ";";
            settings += _fontsize.ToString() + ";";
            return System.Convert.ToBase64String(System.Text.ASCIIEncoding.Unicode.GetBytes(settings));
        }

    }

    /// <summary>
    /// Map view and colouring options for one map. The constructor's defaults also apply when
    /// FromString gets a string without exactly 13 fields.
    /// </summary>
    [Serializable]
    public class MapDisplaySettings
    {
        public MapDisplaySettings()
        {
            _mapaxis = string.Empty;
            _valueaxis = string.Empty;
            _decimalplaces = 2;
            _mapcentre = new LatLong(1, 1);
            _mapzoom = 2;
            _mapstyle = MapStyle.Road;
            _trafficlights = false;
            _reversed = false;
            _lowvalue = 0;
            _highvalue = 100;
            _axiszoomlevel = new Dictionary<int, int>();
            _mapcontext = string.Empty;
            _aggregationtype = MapAggregationType.Sum;
        }

        private string _mapaxis;
        public string MapAxis
        {
            get { return _mapaxis; }
            set { _mapaxis = value; }
        }
        private string _valueaxis;
        public string ValueAxis
        {
            get { return _valueaxis; }
            set { _valueaxis = value; }
        }
        private int _decimalplaces;
        public int DecimalPlaces
        {
            get { return _decimalplaces; }
            set { _decimalplaces = value; }
        }
        private LatLong _mapcentre;
        public LatLong MapCentre
        {
            get { return _mapcentre; }
            set { _mapcentre = value; }
        }
        private int _mapzoom;
        public int MapZoom
        {
            get { return _mapzoom; }
            set { _mapzoom = value; }
        }
        private MapStyle _mapstyle;
        public MapStyle MapStyle
        {
            get { return _mapstyle; }
            set { _mapstyle = value; }
        }
        private bool _trafficlights;
        public bool TrafficLights
        {
            get { return _trafficlights; }
            set { _trafficlights = value; }
        }
        private bool _reversed;
        public bool Reversed
        {
            get { return _reversed; }
            set { _reversed = value; }
        }
        private double _lowvalue;
        public double LowValue
        {
            get { return _lowvalue; }
            set { _lowvalue = value; }
        }
        private double _highvalue;
        public double HighValue
        {
            get { return _highvalue; }
            set { _highvalue = value; }
        }
        private Dictionary<int, int> _axiszoomlevel;
        public Dictionary<int, int> AxisZoomLevel
        {
            get { return _axiszoomlevel; }
            set { _axiszoomlevel = value; }
        }
        private string _mapcontext;
        public string MapContext
        {
            get { return _mapcontext; }
            set { _mapcontext = value; }
        }
        private MapAggregationType _aggregationtype;
        public MapAggregationType AggregationType
        {
            get { return _aggregationtype; }
            set { _aggregationtype = value; }
        }

        /// <summary>
        /// Acts only on exactly 13 fields, as ToString produces; any other count leaves every value
        /// unchanged. Numbers and booleans are read in the current culture.
        /// </summary>
        public void FromString(string settings)
        {
            string settings_unencoded = System.Text.ASCIIEncoding.Unicode.GetString(System.Convert.FromBase64String(settings));
            string[] settings_split = settings_unencoded.Split(';');
            if (settings_split.Length == 13)
            {
                _mapaxis = settings_split[0];
                _valueaxis = settings_split[1];
                int dp = 2;
                // A failed TryParse sets the out value to 0 or false, so the initial defaults
                // above survive only when parsing succeeds.
                int.TryParse(settings_split[2], out dp);
                _decimalplaces = dp;
                double lat = 1;
                double lon = 1;
                if (settings_split[3].Split('|').Length == 2)
                {
                    double.TryParse(settings_split[3].Split('|')[0], out lat);
                    double.TryParse(settings_split[3].Split('|')[1], out lon);
                }
                _mapcentre = new LatLong(lat, lon);
                int mapzoom = 2;
                int.TryParse(settings_split[4], out mapzoom);
                _mapzoom = mapzoom;
                // An unknown style name keeps the current MapStyle.
                if (new List<string>(Enum.GetNames(typeof(MapStyle))).Contains(settings_split[5]))
                {
                    _mapstyle = (MapStyle)Enum.Parse(typeof(MapStyle), settings_split[5]);
                }
                bool trafficlights = true;
                bool.TryParse(settings_split[6], out trafficlights);
                _trafficlights = trafficlights;
                bool reversed = false;
                bool.TryParse(settings_split[7], out reversed);
                _reversed = reversed;
                double lowvalue = 0;
                double.TryParse(settings_split[8], out lowvalue);
                _lowvalue = lowvalue;
                double highvalue = 0;
                double.TryParse(settings_split[9], out highvalue);
                _highvalue = highvalue;
                _mapcontext = settings_split[10];
                // Unlike the other fields, an unknown aggregation name makes Enum.Parse throw.
                _aggregationtype = (MapAggregationType)Enum.Parse(typeof(MapAggregationType), settings_split[11]);
                // Zoom entries are "key|zoom" pairs joined by "~"; pairs without exactly two
                // parts, or with non-integer parts, are skipped.
                string[] axiszoomlevels = settings_split[12].Split('~');
                foreach (string zoomstring in axiszoomlevels)
                {
                    if (zoomstring.Split('|').Length == 2)
                    {
                        int value = 1;
                        int zoom = 1;
                        if (int.TryParse(zoomstring.Split('|')[0], out value))
                        {
                            if (int.TryParse(zoomstring.Split('|')[1], out zoom))
                            {
                                // Entries are added to the existing dictionary, not a new one, and
                                // a key already present makes Add throw.
                                _axiszoomlevel.Add(value, zoom);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes twelve fields, each ending in ";", followed by the zoom list with no trailing
        /// separator, so splitting yields the 13 fields FromString requires. Example tail:
        /// "...;Sum;3|5~4|7".
        /// </summary>
        public override string ToString()
        {
            string settings = _mapaxis + ";";
            settings += _valueaxis + ";";
            settings += _decimalplaces.ToString() + ";";
            // The centre is written as "latitude|longitude", which FromString splits on "|".
            settings += _mapcentre.Latitude.ToString() + "|" + _mapcentre.Longitude.ToString() + ";";
            settings += _mapzoom.ToString() + ";";
            settings += _mapstyle.ToString() + ";";
            settings += _trafficlights.ToString() + ";";
            settings += _reversed.ToString() + ";";
            settings += _lowvalue.ToString() + ";";
            settings += _highvalue.ToString() + ";";
            settings += _mapcontext + ";";
            settings += _aggregationtype.ToString()+ ";";
            string zoomlevels = string.Empty;
            bool first = true;
            foreach (int key in _axiszoomlevel.Keys)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    zoomlevels += "~";
                }
                zoomlevels += key.ToString() + "|" + _axiszoomlevel[key].ToString();
            }
            settings += zoomlevels;
            return System.Convert.ToBase64String(System.Text.ASCIIEncoding.Unicode.GetBytes(settings));
        }
    }

    #endregion
}
