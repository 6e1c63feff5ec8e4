/*
 * Chooses horizontal or vertical layout; Horizontal is 0 and so the default value.
 */
namespace Obdetec.Cubed.UI.WebControls.ProgressBarGaugeObjects
{
    using System.Web.UI.WebControls;

    public enum ProgressBarGaugeOrientation
    {
        Horizontal,
        Vertical
    }
}
