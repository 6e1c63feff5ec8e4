/*
 * Keeps a grid's default x and y axis names and its decimal places, saved the same way as chart
 * settings but without a chart type: Base64 of the UTF-16 text "x;y;places". A new instance starts
 * with empty axes and 2 places. FromString overwrites these only when the decoded text has two or
 * three items.
 */
using System;
using System.Text;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    [Serializable]
    public class GridDisplaySettings
    {
        private const char SettingsSeperator = ';';

        private string _defaultxaxis;
        private string _defaultyaxis;
        private int _decimalplaces;

        public GridDisplaySettings()
        {
            _defaultxaxis = string.Empty;
            _defaultyaxis = string.Empty;
            _decimalplaces = 2;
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
            string lSettingsText = Encoding.Unicode.GetString
                (Convert.FromBase64String(settings));
            string[] lItems = lSettingsText.Split(
                new char[]{SettingsSeperator}     );


            // Any other item count leaves all fields unchanged. This includes an axis name
            // containing ';', because names are not escaped.
            if (lItems.Length == 3)
            {
                this._defaultxaxis = lItems[0];
                this._defaultyaxis = lItems[1];
                int lDecimalPlaces = 2;
                // TryParse writes 0 on failure, so the value is reset here and "abc" gives 2. Any
                // integer, such as "-1", is accepted as it is.
                if (!int.TryParse(lItems[2], out lDecimalPlaces))
                    lDecimalPlaces = 2;
                this._decimalplaces = lDecimalPlaces;
            }
            else if (lItems.Length == 2)
            {
                this._defaultxaxis = lItems[0];
                this._defaultyaxis = lItems[1];
                this._decimalplaces = 2;
            }


        }


        public override string ToString()
        {
            // Empty axes with 2 places build ";;2", which splits back into three items.
            string lSettingsString = _defaultxaxis + SettingsSeperator;
            lSettingsString += _defaultyaxis + SettingsSeperator;
            lSettingsString += _decimalplaces.ToString();

            return Convert.ToBase64String(Encoding.Unicode.GetBytes(lSettingsString));


        }

    }
}
