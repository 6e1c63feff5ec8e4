// Stand-in for the Ascend.NET gradient controls used by the designer: BorderColor, GradientPanel,
// GradientCaption and GradientAnimation, drawn as plain WinForms controls with a linear gradient.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend
{
    /// <summary>The colour of a control's border (one colour for all four sides).</summary>
    public class BorderColor
    {
        public BorderColor(Color color) { Color = color; }

        public Color Color { get; set; }
    }
}

namespace Ascend.Windows.Forms
{
    /// <summary>A panel painted with a vertical gradient and an optional border.</summary>
    public class GradientPanel : Panel
    {
        public GradientPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public BorderColor BorderColor { get; set; }
        public Color GradientHighColor { get; set; } = SystemColors.ButtonHighlight;
        public Color GradientLowColor { get; set; } = SystemColors.GradientActiveCaption;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Gradient.Paint(e.Graphics, ClientRectangle, GradientHighColor, GradientLowColor);
            if (BorderColor != null)
                using (Pen pen = new Pen(BorderColor.Color))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>A gradient bar with an image and a line of text.</summary>
    public class GradientCaption : Control
    {
        public GradientCaption()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color GradientHighColor { get; set; } = SystemColors.GradientActiveCaption;
        public Color GradientLowColor { get; set; } = SystemColors.ActiveCaption;
        public Image Image { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Gradient.Paint(e.Graphics, ClientRectangle, GradientHighColor, GradientLowColor);
            int x = 4;
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, x, (Height - Image.Height) / 2, Image.Width, Image.Height);
                x += Image.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    /// <summary>A thin decorative bar; the stand-in paints it in its back colour without animating.</summary>
    public class GradientAnimation : Control
    {
    }

    internal static class Gradient
    {
        public static void Paint(Graphics g, Rectangle area, Color high, Color low)
        {
            if (area.Width <= 0 || area.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(area, high, low, LinearGradientMode.Vertical))
                g.FillRectangle(brush, area);
        }
    }
}
