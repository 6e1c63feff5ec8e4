/*
 * Splits a gauge scale running from zero to a maximum into four equal coloured bands for the image
 * gauge sub-control. GetRanges chooses the colour order by display type and copies the list into
 * an array. GetNormalRanges runs green, yellow, orange, red from low to high, and
 * GetReversedRanges runs red, orange, yellow, green. Both build their bands the same way, moving a
 * start value and an end value forward by a quarter of the maximum each time.
 */
using System;
using System.Drawing;

using Obdetec.Cubed.UI.WebControls;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public static class GaugeRangesHandler
    {
        /// <summary>
        /// Any display type other than Normal or Reversed falls back to the normal order. Either
        /// branch returns exactly four ranges.
        /// </summary>
        public static ImageGaugeSubControl.Range[] GetRanges(GaugeRangesDisplayType pType, double pMaxValue)
        {
            switch (pType)
            {
                case GaugeRangesDisplayType.Normal:
                    return GetNormalRanges(pMaxValue).ToArray();
                case GaugeRangesDisplayType.Reversed:
                    return GetReversedRanges(pMaxValue).ToArray();
                default:
                    return GetNormalRanges(pMaxValue).ToArray();
            }
        }

        private static System.Collections.Generic.List<ImageGaugeSubControl.Range> GetReversedRanges(double pMaxValue)
        {
            // The quarter step is computed as a double and then narrowed to float before any band
            // is built. For a pMaxValue of 100 the bands are 0–25, 25–50, 50–75 and 75–100; a
            // maximum of zero gives four empty bands at 0.
            float rangedist = (float)(pMaxValue / 4);
            float range1start = 0;
            float range1end = rangedist;
            System.Collections.Generic.List<ImageGaugeSubControl.Range> ranges = new System.Collections.Generic.List<ImageGaugeSubControl.Range>(4);
            ImageGaugeSubControl.Range range1 = new ImageGaugeSubControl.Range();
            range1.Color = Color.Red;
            range1.RangeStartValue = range1start;
            range1.RangeEndValue = range1end;

            // range1start and range1end are reused as the running bounds for all four bands, so
            // each band starts where the previous one ended. The last end comes from adding the
            // step four times, not from pMaxValue itself.
            range1start += rangedist;
            range1end += rangedist;
            ImageGaugeSubControl.Range range2 = new ImageGaugeSubControl.Range();
            range2.Color = Color.Orange;
            range2.RangeStartValue = range1start;
            range2.RangeEndValue = range1end;

            range1start += rangedist;
            range1end += rangedist;
            ImageGaugeSubControl.Range range3 = new ImageGaugeSubControl.Range();
            range3.Color = Color.Yellow;
            range3.RangeStartValue = range1start;
            range3.RangeEndValue = range1end;

            range1start += rangedist;
            range1end += rangedist;
            ImageGaugeSubControl.Range range4 = new ImageGaugeSubControl.Range();
            range4.Color = Color.Green;
            range4.RangeStartValue = range1start;
            range4.RangeEndValue = range1end;

            ranges.Add(range1);
            ranges.Add(range2);
            ranges.Add(range3);
            ranges.Add(range4);
            return ranges;
        }

        private static System.Collections.Generic.List<ImageGaugeSubControl.Range> GetNormalRanges(double pMaxValue)
        {
            // Uses the same stepping as the reversed list, with the colours in the opposite order,
            // so a low value falls in green here and in red there.
            float rangedist = (float)(pMaxValue / 4);
            float range1start = 0;
            float range1end = rangedist;
            System.Collections.Generic.List<ImageGaugeSubControl.Range> ranges = new System.Collections.Generic.List<ImageGaugeSubControl.Range>(4);
            ImageGaugeSubControl.Range range1 = new ImageGaugeSubControl.Range();
            range1.Color = Color.Green;
            range1.RangeStartValue = range1start;
            range1.RangeEndValue = range1end;

            range1start += rangedist;
            range1end += rangedist;
            ImageGaugeSubControl.Range range2 = new ImageGaugeSubControl.Range();
            range2.Color = Color.Yellow;
            range2.RangeStartValue = range1start;
            range2.RangeEndValue = range1end;

            range1start += rangedist;
            range1end += rangedist;
            ImageGaugeSubControl.Range range3 = new ImageGaugeSubControl.Range();
            range3.Color = Color.Orange;
            range3.RangeStartValue = range1start;
            range3.RangeEndValue = range1end;

            range1start += rangedist;
            range1end += rangedist;
            ImageGaugeSubControl.Range range4 = new ImageGaugeSubControl.Range();
            range4.Color = Color.Red;
            range4.RangeStartValue = range1start;
            range4.RangeEndValue = range1end;

            ranges.Add(range1);
            ranges.Add(range2);
            ranges.Add(range3);
            ranges.Add(range4);
            return ranges;
        }
    }
}
