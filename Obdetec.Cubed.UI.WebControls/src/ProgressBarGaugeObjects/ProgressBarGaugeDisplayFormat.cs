/*
 * Chooses between showing the raw value and a percentage; OriginalValue is 0, the default.
 */
namespace Obdetec.Cubed.UI.WebControls.ProgressBarGaugeObjects
{
    using System.Web.UI.WebControls;

    public enum ProgressBarGaugeDisplayFormat
    {
        OriginalValue,
        Percentage
    }
}
