/*
 * Holds a chart's saved X axis, Y axis and chart type, and converts them to and from a compact
 * string: ToString joins the three values with ';' and Base64-encodes their UTF-16 bytes, and
 * FromString reverses that.
 */
using System;
using System.Text;
using Obdetec.Cubed.UI.WebControls;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    [Serializable()]
    public class ChartDisplaySettings
    {
        private ChartType _chart;
        private string _defaultxaxis;
        private string _defaultyaxis;

        public ChartDisplaySettings()
        {
            _defaultxaxis = string.Empty;
            _defaultyaxis = string.Empty;
            _chart = ChartType.ColumnChart;
        }

        public ChartType Chart
        {
            get { return _chart; }
            set { _chart = value; }
        }

        public string DefaultXAxis
        {
            get { return _defaultxaxis; }
            set { _defaultxaxis = value; }
        }

        public string DefaultYAxis
        {
            get { return _defaultyaxis; }
            set { _defaultyaxis = value; }
        }

        public void FromString(string settings)
        {
            string realsettings = ASCIIEncoding.Unicode.GetString(Convert.FromBase64String(settings));
            string[] settingsarray = realsettings.Split(';');
            // Only an exact three-part string is applied; e.g. an axis name containing ';' yields
            // more parts and the current values are kept.
            if (settingsarray.Length == 3)
            {
                _defaultxaxis = settingsarray[0];
                _defaultyaxis = settingsarray[1];
                _chart = (ChartType)Enum.Parse(typeof(ChartType), settingsarray[2]);
            }
        }

        /// <summary>
        /// E.g. X "A", Y "B" and ColumnChart give the text "A;B;ColumnChart" before encoding.
        /// </summary>
        public override string ToString()
        {
            string value = this.DefaultXAxis + ";";
            value += this.DefaultYAxis + ";";
            value += this.Chart.ToString();
            return Convert.ToBase64String(ASCIIEncoding.Unicode.GetBytes(value));
        }
    }
}
