/*
 * Holds a grid's saved X and Y axis names and converts them to and from a string: ToString writes
 * "X;Y;" and Base64-encodes its UTF-16 bytes, and FromString decodes and splits it back.
 */
using System;
using System.Text;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    [Serializable()]
    public class GridDisplaySettings
    {
        private string _defaultxaxis;
        private string _defaultyaxis;

        public GridDisplaySettings()
        {
            _defaultxaxis = string.Empty;
            _defaultyaxis = string.Empty;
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
            // The trailing ';' gives three parts, e.g. "A;B;" splits into A, B and an empty part;
            // any string with at least two parts is applied and extra parts are ignored.
            if (settingsarray.Length >= 2)
            {
                _defaultxaxis = settingsarray[0];
                _defaultyaxis = settingsarray[1];
            }
        }

        public override string ToString()
        {
            string value = this.DefaultXAxis + ";";
            value += this.DefaultYAxis + ";";
            return Convert.ToBase64String(ASCIIEncoding.Unicode.GetBytes(value));
        }
    }
}
