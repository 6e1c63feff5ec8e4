namespace Obdetec.Cubed.UI.WebControls
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// A half-dial gauge drawn as an SVG image: coloured ranges along the arc, major scale lines every
    /// ScaleLinesMajorStepValue with ScaleLinesMinorNumOf minor lines between, and one needle per entry
    /// of Needles, from 0 at the left to MaxValue at the right.
    /// </summary>
    public class ImageGaugeSubControl : WebControl
    {
        public enum NeedleColorEnum
        {
            Black,
            Blue,
            Red,
            Green,
            Orange,
            Violet,
            Brown,
            Magenta,
            CornflowerBlue,
            Gray
        }

        public class Needle
        {
            public enum NeedleTypeEnum
            {
                Default
            }

            public NeedleColorEnum NeedleColor { get; set; }
            public float Value { get; set; }
            public NeedleTypeEnum NeedleType { get; set; }
            public string NeedleText { get; set; }
            public int NeedleWidth { get; set; }
        }

        public class Range
        {
            public Color Color { get; set; }
            public float RangeStartValue { get; set; }
            public float RangeEndValue { get; set; }
        }

        public ImageGaugeSubControl()
        {
            Needles = new Needle[0];
            Ranges = new Range[0];
            MaxValue = 100;
            ScaleLinesMajorStepValue = 10;
        }

        public Needle[] Needles { get; set; }
        public Range[] Ranges { get; set; }
        public float MaxValue { get; set; }
        public float ScaleLinesMajorStepValue { get; set; }
        public int ScaleLinesMinorNumOf { get; set; }

        /// <summary>
        /// The point at the given radius for a value, clamped to the scale.
        /// </summary>
        private double[] Point(double value, double cx, double cy, double radius)
        {
            double max = MaxValue > 0 ? MaxValue : 1;
            double angle = Math.PI * (1 - Math.Max(0, Math.Min(value, max)) / max);
            return new[] { cx + radius * Math.Cos(angle), cy - radius * Math.Sin(angle) };
        }

        /// <summary>
        /// A radial line for a value between two radii.
        /// </summary>
        private void AppendLine(StringBuilder svg, double value, double cx, double cy, double inner, double outer, string colour, double width)
        {
            double[] from = Point(value, cx, cy, inner);
            double[] to = Point(value, cx, cy, outer);
            svg.AppendFormat(CultureInfo.InvariantCulture, "<line x1=\"{0:0.#}\" y1=\"{1:0.#}\" x2=\"{2:0.#}\" y2=\"{3:0.#}\" stroke=\"{4}\" stroke-width=\"{5}\" />", from[0], from[1], to[0], to[1], colour, width);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            double width = Width.IsEmpty ? 415 : Width.Value;
            double height = Height.IsEmpty ? 200 : Height.Value;
            double cx = width / 2;
            double cy = height - 30;
            double radius = Math.Min(width / 2, cy) - 20;
            StringBuilder svg = new StringBuilder();
            svg.AppendFormat(CultureInfo.InvariantCulture, "<svg id=\"{0}\" xmlns=\"http://www.w3.org/2000/svg\" width=\"{1}\" height=\"{2}\" style=\"background:{3}\">", ClientID, width, height + 20 * Needles.Length, ColorTranslator.ToHtml(BackColor));
            foreach (Range range in Ranges)
            {
                double[] from = Point(range.RangeStartValue, cx, cy, radius);
                double[] to = Point(range.RangeEndValue, cx, cy, radius);
                svg.AppendFormat(CultureInfo.InvariantCulture, "<path d=\"M{0:0.#},{1:0.#} A{2:0.#},{2:0.#} 0 0,1 {3:0.#},{4:0.#}\" fill=\"none\" stroke=\"{5}\" stroke-width=\"12\" />", from[0], from[1], radius, to[0], to[1], ColorTranslator.ToHtml(range.Color));
            }
            if (ScaleLinesMajorStepValue > 0)
            {
                // At most 100 major lines are drawn, so a small step on a large scale stays legible.
                for (int major = 0; major * ScaleLinesMajorStepValue <= MaxValue && major <= 100; major++)
                {
                    double value = major * ScaleLinesMajorStepValue;
                    AppendLine(svg, value, cx, cy, radius - 8, radius + 8, "black", 2);
                    double[] label = Point(value, cx, cy, radius - 20);
                    svg.AppendFormat(CultureInfo.InvariantCulture, "<text x=\"{0:0.#}\" y=\"{1:0.#}\" font-size=\"10\" text-anchor=\"middle\">{2}</text>", label[0], label[1], value.ToString(CultureInfo.CurrentCulture));
                    for (int minor = 1; minor <= ScaleLinesMinorNumOf && value < MaxValue; minor++)
                    {
                        AppendLine(svg, value + minor * ScaleLinesMajorStepValue / (ScaleLinesMinorNumOf + 1), cx, cy, radius - 4, radius + 4, "black", 1);
                    }
                }
            }
            for (int i = 0; i < Needles.Length; i++)
            {
                Needle needle = Needles[i];
                // Rows past the last colour start the colours over.
                string colour = ((NeedleColorEnum)((int)needle.NeedleColor % Enum.GetValues(typeof(NeedleColorEnum)).Length)).ToString();
                AppendLine(svg, needle.Value, cx, cy, 0, radius - 10, colour, Math.Max(1, needle.NeedleWidth));
                svg.AppendFormat(CultureInfo.InvariantCulture, "<text x=\"10\" y=\"{0}\" font-size=\"12\" fill=\"{1}\">{2}: {3}</text>", height + 20 * i + 5, colour, HttpUtility.HtmlEncode(needle.NeedleText), needle.Value.ToString(CultureInfo.CurrentCulture));
            }
            svg.AppendFormat(CultureInfo.InvariantCulture, "<circle cx=\"{0:0.#}\" cy=\"{1:0.#}\" r=\"5\" fill=\"black\" /></svg>", cx, cy);
            writer.Write(svg.ToString());
        }
    }
}
