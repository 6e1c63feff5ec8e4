/*
 * Chooses whether red or green marks the highest value; RedIsHighest is 0, the default.
 */
namespace Obdetec.Cubed.UI.WebControls.TrafficLightsGaugeObjects
{
    using System.Web.UI.WebControls;

    public enum TrafficLightsGaugeDisplayStyle
    {
        RedIsHighest,
        GreenIsHighest
    }
}
