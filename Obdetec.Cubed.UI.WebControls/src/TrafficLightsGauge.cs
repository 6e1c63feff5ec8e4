namespace Obdetec.Cubed.UI.WebControls
{
    using System.Drawing;
    using System.Globalization;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Obdetec.Cubed.UI.WebControls.TrafficLightsGaugeObjects;

    /// <summary>
    /// Three lights, one lit for Value: a value at or above HiMinValue lights the highest colour, one
    /// at or below LowMaxValue the lowest, anything between the amber light. DisplayStyle says whether
    /// red or green is the highest colour.
    /// </summary>
    public class TrafficLightsGauge : WebControl
    {
        public TrafficLightsGaugeDisplayStyle DisplayStyle { get; set; }

        public double LowMaxValue { get; set; }

        public double HiMinValue { get; set; }

        public double Value { get; set; }

        /// <summary>
        /// 0 for the highest light, 1 for amber, 2 for the lowest.
        /// </summary>
        public int LitLight
        {
            get
            {
                if (Value >= HiMinValue) return 0;
                if (Value <= LowMaxValue) return 2;
                return 1;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string[] colours = DisplayStyle == TrafficLightsGaugeDisplayStyle.RedIsHighest
                ? new[] { "#e02020", "#f0a000", "#20b020" }
                : new[] { "#20b020", "#f0a000", "#e02020" };
            int size = (Width.IsEmpty ? 200 : (int)Width.Value) / 4;
            writer.Write("<div id=\"" + ClientID + "\" style=\"display:inline-block;text-align:center;padding:8px;background:" + ColorTranslator.ToHtml(BackColor) + ";\">");
            writer.Write("<div style=\"display:inline-block;background:#333;border-radius:" + (size / 2) + "px;padding:" + (size / 6) + "px;\">");
            for (int light = 0; light < 3; light++)
            {
                writer.Write("<div class=\"trafficlight" + (light == LitLight ? " lit" : string.Empty) + "\" style=\"width:" + size + "px;height:" + size + "px;margin:" + (size / 8) + "px;border-radius:50%;background:" + colours[light] + ";opacity:" + (light == LitLight ? "1" : "0.2") + ";\"></div>");
            }
            writer.Write("</div><div>" + Value.ToString(CultureInfo.CurrentCulture) + "</div></div>");
        }
    }
}
