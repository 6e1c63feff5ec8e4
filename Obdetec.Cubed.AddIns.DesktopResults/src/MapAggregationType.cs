/*
 * Names two aggregation choices, numbered from 1, so default(MapAggregationType), which is 0,
 * matches no member.
 */
namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public enum MapAggregationType
    {
        Sum = 1,
        Average = 2
    }
}
