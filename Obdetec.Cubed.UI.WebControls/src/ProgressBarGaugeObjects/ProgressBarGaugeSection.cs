namespace Obdetec.Cubed.UI.WebControls.ProgressBarGaugeObjects
{
    using System.Drawing;

    /// <summary>
    /// A value paired with a colour for one progress bar gauge section.
    /// </summary>
    public class ProgressBarGaugeSection
    {
        private double _value;
        private Color _color;

        public ProgressBarGaugeSection()
        {
        }

        public Color Color
        {
            get
            {
                return this._color;
            }
            set
            {
                this._color = value;
            }
        }

        public double Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }
}
