/*
 * Chooses between the raw value and a percentage display; OriginalValue is 0, the default.
 */
namespace Obdetec.Cubed.UI.WebControls.VerticalGaugeObjects
{
    public enum VerticalGaugeDisplayFormat
    {
        OriginalValue,
        Percentage
    }
}
