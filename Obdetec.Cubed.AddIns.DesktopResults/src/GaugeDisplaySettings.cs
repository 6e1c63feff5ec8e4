/*
 * Stores a gauge's maximum, step, value type and ranges display, and converts them to and from
 * Base64 of UTF-16 text separated by semicolons. Both doubles are written and read with the
 * invariant culture, so a saved string parses the same under any locale. The enums are stored as
 * their integer values, not their names. Without FromString, an instance has a maximum of 0, a
 * step of 100, OriginalValue and Normal.
 */
using System;
using System.Text;


namespace Obdetec.Cubed.AddIns.DesktopResults
{
    [Serializable]
    public class GaugeDisplaySettings
    {
        private const char SettingsSeperator = ';';

        private double _maxValue;
        /// <summary>
        /// FromString overwrites this default whenever the string has at least three items.
        /// </summary>
        private double _stepValue = 100;
        private GaugeValueType _valueType;
        private GaugeRangesDisplayType _rangesDisplay;

        public double MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                if (this._maxValue != value)
                {
                    _maxValue = value;
                }
            }
        }

        public double StepValue
        {
            get
            {
                return _stepValue;
            }
            set
            {
                if (this._stepValue != value)
                {
                    _stepValue = value;
                }
            }
        }
               
        public GaugeValueType ValueType
        {
            get
            {
                return _valueType;
            }
            set
            {
                if (this._valueType != value)
                {
                    _valueType = value;
                }
            }
        }

        public GaugeRangesDisplayType RangesDisplay
        {
            get
            {
                return _rangesDisplay;
            }
            set
            {
                if (this._rangesDisplay != value)
                {
                    _rangesDisplay = value;
                }
            }
        }

        #region Methods

        public void FromString(string pSettings)
        {
            string lSettingsText = Encoding.Unicode.GetString
                (Convert.FromBase64String(pSettings));
            string[] lItems =
                lSettingsText.Split(new char[] { SettingsSeperator });


            // With fewer than three items nothing changes. With exactly three, the current
            // RangesDisplay is kept. Items after the fourth are ignored.
            if (lItems.Length >= 3)
            {
                // double.Parse throws FormatException on bad text. Fields assigned before the
                // failing item stay updated.
                this._maxValue  = double.Parse(lItems[0], System.Globalization.CultureInfo.InvariantCulture);
                this._stepValue = double.Parse(lItems[1], System.Globalization.CultureInfo.InvariantCulture);
                // Enum.ToObject does not check the number, so "5" yields a GaugeValueType value
                // that matches no named member.
                this._valueType = (GaugeValueType)
                    Enum.ToObject(typeof(GaugeValueType), int.Parse(lItems[2]));
                if (lItems.Length >= 4)
                {
                    this._rangesDisplay = (GaugeRangesDisplayType)
                        Enum.ToObject(typeof(GaugeRangesDisplayType), int.Parse(lItems[3]));
                }
            }
        }


        public override string ToString()
        {
            // Maximum 1500.5, step 100, PercentageValue and Reversed give "1500.5;100;1;1". The
            // invariant culture writes '.' as the decimal mark.
            string lSettingsString = 
                _maxValue.ToString((System.IFormatProvider) System.Globalization.CultureInfo.InvariantCulture) + SettingsSeperator;
            lSettingsString += 
                _stepValue.ToString((System.IFormatProvider) System.Globalization.CultureInfo.InvariantCulture) + SettingsSeperator;
            lSettingsString +=
                ((int)_valueType).ToString((System.IFormatProvider) System.Globalization.CultureInfo.InvariantCulture) + SettingsSeperator;
            // No separator follows the last item, so the text splits into exactly four items.
            lSettingsString +=
                ((int)_rangesDisplay).ToString((System.IFormatProvider) System.Globalization.CultureInfo.InvariantCulture);

            return Convert.ToBase64String(Encoding.Unicode.GetBytes(lSettingsString));
        }

        #endregion
    }

    /// <summary>
    /// ToString writes these numbers, so changing them changes how saved strings load.
    /// </summary>
    public enum GaugeValueType
    {
        OriginalValue = 0,
        PercentageValue = 1
    }

    /// <summary>
    /// These numbers are stored as the fourth item of GaugeDisplaySettings strings.
    /// </summary>
    public enum GaugeRangesDisplayType
    {
        Normal   = 0,
        Reversed = 1
    }
}
