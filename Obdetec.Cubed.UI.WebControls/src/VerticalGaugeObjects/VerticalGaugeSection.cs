/*
 * Holds one value and colour pair as a plain mutable object. Value starts at 0 and Color at
 * Color.Empty until assigned.
 */
namespace Obdetec.Cubed.UI.WebControls.VerticalGaugeObjects
{
    using System.Drawing;

    public class VerticalGaugeSection
    {
        private double _value;
        private Color _color;

        public VerticalGaugeSection()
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
                // The inequality check only skips assigning an identical value; the outcome
                // matches a direct assignment.
                if (this._color != value)
                {
                    this._color = value;
                }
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
                if (this._value != value)
                {
                    this._value = value;
                }
            }
        }
    }
}
