/*
 * Names eleven colour choices, numbered implicitly from Blue as 0 to Green as 10.
 */
namespace Obdetec.Cubed.UI.WebControls
{
    public enum GaugeColors
    {
        Blue,
        Gray,
        Black,
        Brown,
        CornflowerBlue,
        Violet,
        Magenta,
        Yellow,
        Red,
        Orange,
        Green
    }
}
