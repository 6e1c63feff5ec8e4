/*
 * Holds a traffic-lights display style and two thresholds, a low maximum and a high minimum.
 * ToString packs them into a separated string and base64-encodes it. FromString reverses that step
 * so the settings can be stored as text and restored later.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Text;
using Obdetec.Cubed.UI.WebControls.TrafficLightsGaugeObjects;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    [Serializable]
    public class TrafficLightsDisplaySettings
    {
        #region Private Properties

        private double _loMaxValue = 0;
        private double _hiMinValue = 0;
        private TrafficLightsGaugeDisplayStyle _displayStyle = TrafficLightsGaugeDisplayStyle.RedIsHighest;

        #endregion

        #region Public Constructor

        public TrafficLightsDisplaySettings()
        {

        }

        #endregion

        #region Public Properties

        public TrafficLightsGaugeDisplayStyle DisplayStyle
        {
            get { return _displayStyle; }
            set
            {
                if (_displayStyle != value)
                {
                    _displayStyle = value;
                }
            }
        }

        public double LoMaxValue
        {
            get { return _loMaxValue; }
            set
            {
                if (_loMaxValue != value)
                {
                    _loMaxValue = value;
                }
            }
        }

        public double HiMinValue
        {
            get { return _hiMinValue; }
            set
            {
                if (_hiMinValue != value)
                {
                    _hiMinValue = value;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Decodes base64 to UTF-16 text, then reads the style number, LoMaxValue and HiMinValue in
        /// that order. Fewer than three fields leaves every value unchanged, and a malformed number
        /// makes int.Parse or double.Parse throw.
        /// </summary>
        public void FromString(string settings)
        {
            string settings_unencoded = System.Text.ASCIIEncoding.Unicode.GetString(System.Convert.FromBase64String(settings));
            string[] settings_split = settings_unencoded.Split(';');
            if (settings_split.Length >= 3)
            {
                _displayStyle = (TrafficLightsGaugeDisplayStyle)Enum.ToObject(typeof(TrafficLightsGaugeDisplayStyle), int.Parse(settings_split[0]));
                _loMaxValue = double.Parse(settings_split[1]);
                _hiMinValue = double.Parse(settings_split[2]);
            }
        }

        /// <summary>
        /// Example: style value 1, LoMaxValue 10 and HiMinValue 90 give "1;10;90;" before encoding.
        /// The trailing separator adds an empty fourth field that FromString ignores. Numbers are
        /// written and read in the current culture.
        /// </summary>
        public override string ToString()
        {
            string settings = ((int)_displayStyle).ToString() + ";";
            settings += _loMaxValue.ToString() + ";";
            settings += _hiMinValue.ToString() + ";";
            return System.Convert.ToBase64String(System.Text.ASCIIEncoding.Unicode.GetBytes(settings));
        }

        #endregion
    }

}
