// Stand-in for the Virtual Earth map server control (Microsoft.Live.ServerControls.VE), which is not
// served and whose map service can't be reached here. It renders the map as a plain HTML box: each
// pushpin placed by latitude and longitude within the view set by Center and ZoomLevel, and a list of
// the pins with their titles and descriptions; zoom, pan and style links post back and raise the
// server events the map control raises.
namespace Microsoft.Live.ServerControls.VE
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public enum MapStyle
    {
        Road,
        Aerial,
        Hybrid
    }

    public enum ShapeType
    {
        Pushpin
    }

    [Serializable]
    public class LatLong
    {
        public LatLong(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    [Serializable]
    public class LatLongWithAltitude : LatLong
    {
        public LatLongWithAltitude(double latitude, double longitude) : base(latitude, longitude)
        {
        }
    }

    public class Shape
    {
        public Shape(ShapeType type, LatLongWithAltitude point)
        {
            Type = type;
            Point = point;
        }

        public ShapeType Type { get; private set; }
        public LatLongWithAltitude Point { get; private set; }
        public string CustomIcon { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public class MapEventArgs : EventArgs
    {
    }

    public class Map : WebControl, IPostBackEventHandler
    {
        private readonly List<Shape> _shapes = new List<Shape>();

        public event EventHandler<MapEventArgs> ServerEndZoom;
        public event EventHandler<MapEventArgs> ServerChangeMapStyle;
        public event EventHandler<MapEventArgs> ServerEndPan;

        public bool Dashboard
        {
            get { return ViewState["Dashboard"] == null || (bool)ViewState["Dashboard"]; }
            set { ViewState["Dashboard"] = value; }
        }

        public MapStyle MapStyle
        {
            get { return ViewState["MapStyle"] == null ? MapStyle.Road : (MapStyle)ViewState["MapStyle"]; }
            set { ViewState["MapStyle"] = value; }
        }

        public LatLong Center
        {
            get { return (LatLong)ViewState["Center"] ?? new LatLong(0, 0); }
            set { ViewState["Center"] = value; }
        }

        public int ZoomLevel
        {
            get { return ViewState["ZoomLevel"] == null ? 1 : (int)ViewState["ZoomLevel"]; }
            set { ViewState["ZoomLevel"] = value; }
        }

        public void AddShape(Shape shape)
        {
            _shapes.Add(shape);
        }

        public void DeleteAllShapes()
        {
            _shapes.Clear();
        }

        public void DeleteAllShapeLayers()
        {
        }

        /// <summary>"zoom|n", "pan|lat|lon" or "style|name", as written by the links in Render.</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            string[] parts = eventArgument.Split('|');
            if (parts[0] == "zoom")
            {
                ZoomLevel = Math.Max(1, int.Parse(parts[1], CultureInfo.InvariantCulture));
                if (ServerEndZoom != null) ServerEndZoom(this, new MapEventArgs());
            }
            else if (parts[0] == "pan")
            {
                Center = new LatLong(double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture));
                if (ServerEndPan != null) ServerEndPan(this, new MapEventArgs());
            }
            else if (parts[0] == "style")
            {
                MapStyle = (MapStyle)Enum.Parse(typeof(MapStyle), parts[1]);
                if (ServerChangeMapStyle != null) ServerChangeMapStyle(this, new MapEventArgs());
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The view spans 360 degrees of longitude and of latitude at zoom 1, halving with each level.
            double lonspan = 360 / Math.Pow(2, ZoomLevel - 1);
            double latspan = lonspan;
            writer.Write("<div id=\"" + ClientID + "\" style=\"width:" + Width + ";\">");
            if (Dashboard)
            {
                writer.Write("<div>");
                WriteLink(writer, "zoom|" + (ZoomLevel + 1), "+");
                WriteLink(writer, "zoom|" + (ZoomLevel - 1), "-");
                WriteLink(writer, Pan(0, -lonspan / 4), "&larr;");
                WriteLink(writer, Pan(0, lonspan / 4), "&rarr;");
                WriteLink(writer, Pan(latspan / 4, 0), "&uarr;");
                WriteLink(writer, Pan(-latspan / 4, 0), "&darr;");
                foreach (string style in Enum.GetNames(typeof(MapStyle)))
                {
                    WriteLink(writer, "style|" + style, style);
                }
                writer.Write(" zoom " + ZoomLevel + ", " + MapStyle + "</div>");
            }
            writer.Write("<div style=\"position:relative;overflow:hidden;height:" + Height + ";border:1px solid #888;background:" + (MapStyle == MapStyle.Road ? "#dde8f0" : "#40603a") + ";\">");
            foreach (Shape shape in _shapes)
            {
                double left = 50 + (shape.Point.Longitude - Center.Longitude) / lonspan * 100;
                double top = 50 - (shape.Point.Latitude - Center.Latitude) / latspan * 100;
                if (left < 0 || left > 100 || top < 0 || top > 100) continue;
                writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(shape.CustomIcon) + "\" alt=\"\" title=\"" + shape.Title + "\" style=\"position:absolute;left:" + left.ToString("0.##", CultureInfo.InvariantCulture) + "%;top:" + top.ToString("0.##", CultureInfo.InvariantCulture) + "%;\" />");
            }
            writer.Write("</div><ul>");
            foreach (Shape shape in _shapes)
            {
                writer.Write("<li><img src=\"" + HttpUtility.HtmlAttributeEncode(shape.CustomIcon) + "\" alt=\"\" /> <b>" + shape.Title + "</b> (" + shape.Point.Latitude.ToString(CultureInfo.InvariantCulture) + ", " + shape.Point.Longitude.ToString(CultureInfo.InvariantCulture) + "): " + shape.Description + "</li>");
            }
            writer.Write("</ul></div>");
        }

        private string Pan(double latitude, double longitude)
        {
            return "pan|" + (Center.Latitude + latitude).ToString(CultureInfo.InvariantCulture) + "|" + (Center.Longitude + longitude).ToString(CultureInfo.InvariantCulture);
        }

        private void WriteLink(HtmlTextWriter writer, string argument, string text)
        {
            writer.Write("<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, argument)) + "\">" + text + "</a> ");
        }
    }
}
