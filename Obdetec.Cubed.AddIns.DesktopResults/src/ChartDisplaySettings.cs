/*
 * Holds a chart's default x and y axis names, chart type and decimal places, and turns them into
 * one opaque string and back. ToString joins the four values with semicolons and encodes the text.
 * FromString decodes such a string and overwrites the fields, so a string from ToString restores
 * the same settings. A new instance starts with empty axes, a Line chart and 2 decimal places.
 */
using System;
using System.Text;



using Obdetec.Cubed.UI.WebControls;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    /// <summary>
    /// Saved as Base64 of the UTF-16 text "x;y;chart;places", e.g. "Year;Region;Line;2". The
    /// chart is stored by member name, so renaming a ChartType member stops saved strings from
    /// loading.
    /// </summary>
    [Serializable]
    public class ChartDisplaySettings
    {
        private const char SettingsSeperator = ';';

        private ChartType _chart;
        private string _defaultxaxis;
        private string _defaultyaxis;
        private int _decimalplaces;

        public ChartDisplaySettings()
        {
            _defaultxaxis = string.Empty;
            _defaultyaxis = string.Empty;
            _chart = ChartType.Line;
            _decimalplaces = 2;
        }

        public ChartType Chart
        {

            get
            {
                return _chart;
            }

            set
            {
                _chart = value;
            }
        }

        public string DefaultXAxis
        {
            get
            {
                return _defaultxaxis;
            }
            set
            {
                _defaultxaxis = value;
            }
        }

        public string DefaultYAxis
        {
            get
            {
                return _defaultyaxis;
            }
            set
            {
                _defaultyaxis = value;
            }
        }
        public int DecimalPlaces
        {
            get
            {
                return _decimalplaces;
            }
            set
            {
                _decimalplaces = value;
            }
        }
        
        public void FromString(string settings)
        {

            // Convert.FromBase64String throws FormatException on text that is not valid Base64, so
            // a corrupt saved value fails here before any field changes.
            string lSettingsText = Encoding.Unicode.GetString
                (Convert.FromBase64String(settings));
            // Axis names are not escaped. A name containing ';' splits into extra items, so the
            // count matches neither branch and every field keeps its previous value.
            string[] lItems = lSettingsText.Split(
                new char[]{SettingsSeperator}     );


            if (lItems.Length == 4)
            {
                this._defaultxaxis = lItems[0];
                this._defaultyaxis = lItems[1];
                // Enum.Parse is case-sensitive and throws ArgumentException for an unknown name.
                // By then both axis fields have already been overwritten.
                this._chart = 
                    (ChartType) Enum.Parse(typeof(ChartType), lItems[2]);

                int lDecimalPlaces = 2;
                // On failure TryParse writes 0 to its out argument, so a non-numeric fourth item
                // gives 0 decimal places, not the 2 set above.
                int.TryParse(lItems[3], out lDecimalPlaces);
                this._decimalplaces = lDecimalPlaces;
            }
            else if (lItems.Length == 3)
            {
                this._defaultxaxis = lItems[0];
                this._defaultyaxis = lItems[1];
                this._chart = 
                    (ChartType) Enum.Parse(typeof(ChartType), lItems[2]);
                this._decimalplaces = 2;
            }


        }

        public override string ToString()
        {
            // With empty axes and defaults this builds ";;Line;2". That still splits into four
            // items, because empty items are kept.
            string lSettingsString = _defaultxaxis + SettingsSeperator;
            lSettingsString += _defaultyaxis + SettingsSeperator;
            lSettingsString += _chart.ToString() + SettingsSeperator;
            lSettingsString += _decimalplaces.ToString();

            // FromString must decode with the same Encoding.Unicode (UTF-16) or the text will not
            // match.
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(lSettingsString));

        }

    }
}
