// Stand-in for the Ascend.NET NavigationPane used by the designer: a plain WinForms panel with a
// caption showing the selected page's text, the selected page below it, and one button per page at the
// bottom. Clicking a button or calling SelectNavigationPage shows that page and raises Selected with its Key.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ascend.Windows.Forms
{
    public enum NavigationPaneAction
    {
        Selected
    }

    public class NavigationPaneEventArgs : EventArgs
    {
        public NavigationPaneEventArgs(NavigationPanePage navigationPanePage, int navigationPaneIndex, string navigationPanePageKey, NavigationPaneAction action)
        {
            NavigationPanePage = navigationPanePage;
            NavigationPaneIndex = navigationPaneIndex;
            NavigationPanePageKey = navigationPanePageKey;
            Action = action;
        }

        public NavigationPanePage NavigationPanePage { get; private set; }
        public int NavigationPaneIndex { get; private set; }
        public string NavigationPanePageKey { get; private set; }
        public NavigationPaneAction Action { get; private set; }
    }

    public class NavigationPanePage : Panel
    {
        public Color ActiveGradientHighColor { get; set; }
        public Color ActiveGradientLowColor { get; set; }
        public Font ButtonFont { get; set; }
        public Color ButtonForeColor { get; set; } = SystemColors.ControlText;
        public Color GradientHighColor { get; set; }
        public Color GradientLowColor { get; set; }
        public Color HighlightGradientHighColor { get; set; }
        public Color HighlightGradientLowColor { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public Image ImageFooter { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int ImageIndexFooter { get; set; } = -1;
        public string ImageKey { get; set; }
        public string ImageKeyFooter { get; set; }
        public ImageList ImageList { get; set; }
        public ImageList ImageListFooter { get; set; }
        public string Key { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public string ToolTipText { get; set; }

        /// <summary>The image shown on the page's button and in the caption: Image, else ImageList[ImageIndex].</summary>
        internal Image ButtonImage
        {
            get
            {
                if (Image != null) return Image;
                if (ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count) return ImageList.Images[ImageIndex];
                return null;
            }
        }
    }

    public class NavigationPane : Panel
    {
        private const int CaptionHeight = 26;
        private const int ButtonHeight = 30;
        private readonly List<NavigationPanePage> pages = new List<NavigationPanePage>();
        private int selectedIndex;

        public NavigationPane()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public event EventHandler<NavigationPaneEventArgs> Selected;

        public bool AntiAlias { get; set; }
        public Color ButtonActiveGradientHighColor { get; set; }
        public Color ButtonActiveGradientLowColor { get; set; }
        public Color ButtonBorderColor { get; set; } = SystemColors.ControlDark;
        public Font ButtonFont { get; set; }
        public Color ButtonForeColor { get; set; } = SystemColors.ControlText;
        public Color ButtonGradientHighColor { get; set; } = SystemColors.ButtonHighlight;
        public Color ButtonGradientLowColor { get; set; } = SystemColors.ButtonFace;
        public Color ButtonHighlightGradientHighColor { get; set; }
        public Color ButtonHighlightGradientLowColor { get; set; }
        public Color CaptionBorderColor { get; set; }
        public Font CaptionFont { get; set; }
        public Color CaptionForeColor { get; set; } = SystemColors.ActiveCaptionText;
        public Color CaptionGradientHighColor { get; set; } = SystemColors.GradientActiveCaption;
        public Color CaptionGradientLowColor { get; set; } = SystemColors.ActiveCaption;
        public Color FooterGradientHighColor { get; set; }
        public Color FooterGradientLowColor { get; set; }
        public int FooterHeight { get; set; }
        public Color FooterHighlightGradientHighColor { get; set; }
        public Color FooterHighlightGradientLowColor { get; set; }
        public bool ImageInCaption { get; set; }
        public ImageList ImageList { get; set; }
        public List<NavigationPanePage> NavigationPages { get { return pages; } }
        public int VisibleButtonCount { get; set; }

        public void SelectNavigationPage(int index)
        {
            selectedIndex = index;
            PerformLayout();
            Invalidate();
            if (Selected != null)
                Selected(this, new NavigationPaneEventArgs(pages[index], index, pages[index].Key, NavigationPaneAction.Selected));
        }

        private int ButtonsTop
        {
            get { return Height - FooterHeight - ButtonHeight * Math.Min(VisibleButtonCount, pages.Count); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Visible = i == selectedIndex;
                pages[i].Bounds = new Rectangle(1, CaptionHeight + 1, Width - 2, Math.Max(0, ButtonsTop - CaptionHeight - 2));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (pages.Count > selectedIndex)
                PaintBar(g, new Rectangle(0, 0, Width, CaptionHeight), CaptionGradientHighColor, CaptionGradientLowColor,
                    ImageInCaption ? pages[selectedIndex].ButtonImage : null, pages[selectedIndex].Text, CaptionFont ?? Font, CaptionForeColor);
            for (int i = 0; i < Math.Min(VisibleButtonCount, pages.Count); i++)
            {
                NavigationPanePage page = pages[i];
                bool active = i == selectedIndex;
                PaintBar(g, new Rectangle(0, ButtonsTop + i * ButtonHeight, Width, ButtonHeight),
                    active ? ButtonActiveGradientHighColor : ButtonGradientHighColor, active ? ButtonActiveGradientLowColor : ButtonGradientLowColor,
                    page.ButtonImage, page.Text, page.ButtonFont ?? ButtonFont ?? Font, page.ButtonForeColor);
            }
            if (FooterHeight > 0)
                PaintBar(g, new Rectangle(0, Height - FooterHeight, Width, FooterHeight), FooterGradientHighColor, FooterGradientLowColor, null, "", Font, ForeColor);
        }

        private void PaintBar(Graphics g, Rectangle area, Color high, Color low, Image image, string text, Font font, Color fore)
        {
            Gradient.Paint(g, area, high, low);
            using (Pen pen = new Pen(ButtonBorderColor))
                g.DrawRectangle(pen, area.X, area.Y, area.Width - 1, area.Height - 1);
            int x = area.X + 6;
            if (image != null)
            {
                g.DrawImage(image, x, area.Y + (area.Height - 16) / 2, 16, 16);
                x += 22;
            }
            TextRenderer.DrawText(g, text, font, new Rectangle(x, area.Y, area.Right - x, area.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < ButtonsTop) return;
            int index = (e.Y - ButtonsTop) / ButtonHeight;
            if (index < Math.Min(VisibleButtonCount, pages.Count))
                SelectNavigationPage(index);
        }
    }
}
