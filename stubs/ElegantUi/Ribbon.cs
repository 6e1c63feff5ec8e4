// Stand-in for the Elegant.Ui ribbon used by the designer: plain WinForms controls with only the
// members the designer uses. The ribbon draws an application button and one header per tab page in a
// strip at its top and shows the current tab page below; groups and buttons keep the positions the
// designer code gives them. The licence key is only held: the stand-in has nothing to unlock.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elegant.Ui
{
    public enum PopupPlacementMode
    {
        RightDown
    }

    public enum SeparatorOrientation
    {
        Horizontal,
        Vertical
    }

    public static class RibbonLicenser
    {
        public static string LicenseKey { get; set; }
    }

    /// <summary>An image for one state of a control ("Normal", "Default"...).</summary>
    public class ControlImage
    {
        public ControlImage(string state, Image image)
        {
            State = state;
            Image = image;
        }

        public string State { get; private set; }
        public Image Image { get; private set; }
    }

    /// <summary>The images of a control, one per state.</summary>
    public class ControlImages
    {
        private readonly List<ControlImage> images = new List<ControlImage>();

        public List<ControlImage> Images { get { return images; } }

        internal Image Normal
        {
            get
            {
                ControlImage normal = images.Find(delegate (ControlImage i) { return i.State == "Normal"; });
                return normal == null ? null : normal.Image;
            }
        }
    }

    /// <summary>Lets a form take the ribbon's frame look; the stand-in leaves the form's frame as it is.</summary>
    public class FormFrameSkinner : Component
    {
        public Form Form { get; set; }
    }

    public class Panel : System.Windows.Forms.Panel
    {
        public string Id { get; set; }
    }

    public class Button : System.Windows.Forms.Button
    {
        private readonly ControlImages largeImages = new ControlImages();

        public Button()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public string Id { get; set; }
        public ControlImages LargeImages { get { return largeImages; } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Image == null) Image = largeImages.Normal;
        }
    }

    public class Separator : Control
    {
        public string Id { get; set; }
        public SeparatorOrientation Orientation { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Orientation == SeparatorOrientation.Horizontal)
                e.Graphics.DrawLine(SystemPens.ControlDark, 2, Height / 2, Width - 3, Height / 2);
            else
                e.Graphics.DrawLine(SystemPens.ControlDark, Width / 2, 2, Width / 2, Height - 3);
        }
    }

    /// <summary>A page of ribbon groups; each group is made as tall as the page.</summary>
    public class RibbonTabPage : Control, ISupportInitialize
    {
        public string Id { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (Control group in Controls)
                group.Height = Math.Max(0, ClientSize.Height - group.Top - 3);
        }
    }

    /// <summary>A framed group of ribbon buttons, laid out side by side, with its caption along the bottom.</summary>
    public class RibbonGroup : Control, ISupportInitialize
    {
        private const int CaptionHeight = 18;

        public RibbonGroup()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public string Id { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (Controls.Count == 0) return;
            int width = (Width - 4) / Controls.Count;
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Bounds = new Rectangle(2 + i * width, 2, width, Height - CaptionHeight - 4);
                Button button = Controls[i] as Button;
                if (button != null) button.TextImageRelation = TextImageRelation.ImageAboveText;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, Height - CaptionHeight, Width, CaptionHeight), SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>The menu shown under the application button: the controls in Items at their positions.</summary>
    public class ApplicationMenu : Control, ISupportInitialize
    {
        private readonly ControlImages exitButtonImages = new ControlImages();

        public string ExitButtonAccessibleDescription { get; set; }
        public string ExitButtonAccessibleName { get; set; }
        public string ExitButtonCommandName { get; set; }
        public ControlImages ExitButtonImages { get { return exitButtonImages; } }
        public bool ExitButtonVisible { get; set; }
        public ControlCollection Items { get { return Controls; } }
        public string OptionsButtonAccessibleDescription { get; set; }
        public string OptionsButtonAccessibleName { get; set; }
        public string OptionsButtonCommandName { get; set; }
        public bool OptionsButtonVisible { get; set; }
        public PopupPlacementMode PlacementMode { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Ribbon : Control, ISupportInitialize
    {
        private const int HeaderHeight = 24;
        private const int ApplicationButtonWidth = 40;
        private readonly RibbonTabPageCollection tabPages;
        private readonly ControlImages applicationButtonImages = new ControlImages();
        private readonly ControlImages largeImages = new ControlImages();
        private RibbonTabPage currentTabPage;
        private ToolStripDropDown menuDropDown;

        public Ribbon()
        {
            tabPages = new RibbonTabPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler CurrentTabPageChanged;

        public string ApplicationButtonAccessibleDescription { get; set; }
        public string ApplicationButtonAccessibleName { get; set; }
        public ControlImages ApplicationButtonImages { get { return applicationButtonImages; } }
        public ApplicationMenu ApplicationButtonPopup { get; set; }
        public string HelpButtonAccessibleDescription { get; set; }
        public string HelpButtonAccessibleName { get; set; }
        public string HelpButtonCommandName { get; set; }
        public string Id { get; set; }
        public ControlImages LargeImages { get { return largeImages; } }
        public Size LargeImageSize { get; set; }
        public RibbonTabPageCollection TabPages { get { return tabPages; } }

        public RibbonTabPage CurrentTabPage
        {
            get { return currentTabPage; }
            set
            {
                if (value == currentTabPage) return;
                currentTabPage = value;
                ShowCurrentTabPage();
                if (CurrentTabPageChanged != null) CurrentTabPageChanged(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The area below the header strip, where the current tab page is docked.</summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight)); }
        }

        internal void ShowCurrentTabPage()
        {
            foreach (RibbonTabPage page in tabPages) page.Visible = page == currentTabPage;
            Invalidate();
        }

        private Rectangle HeaderBounds(int index)
        {
            return new Rectangle(ApplicationButtonWidth + 4 + index * 100, 0, 100, HeaderHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, ApplicationButtonWidth, HeaderHeight);
            Image image = applicationButtonImages.Normal;
            if (image != null) g.DrawImage(image, (ApplicationButtonWidth - 16) / 2, (HeaderHeight - 16) / 2, 16, 16);
            for (int i = 0; i < tabPages.Count; i++)
            {
                Rectangle header = HeaderBounds(i);
                if (tabPages[i] == currentTabPage)
                {
                    g.FillRectangle(SystemBrushes.ControlLightLight, header);
                    g.DrawRectangle(SystemPens.ControlDark, header.X, header.Y, header.Width - 1, header.Height);
                }
                TextRenderer.DrawText(g, tabPages[i].Text, Font, header, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, Width, HeaderHeight - 1);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y >= HeaderHeight) return;
            if (e.X < ApplicationButtonWidth)
            {
                ShowApplicationMenu();
                return;
            }
            for (int i = 0; i < tabPages.Count; i++)
                if (HeaderBounds(i).Contains(e.Location)) CurrentTabPage = tabPages[i];
        }

        private void ShowApplicationMenu()
        {
            if (ApplicationButtonPopup == null) return;
            if (menuDropDown == null)
            {
                Size size = Size.Empty;
                foreach (Control item in ApplicationButtonPopup.Items)
                {
                    size = new Size(Math.Max(size.Width, item.Right), Math.Max(size.Height, item.Bottom));
                    item.Click += delegate { menuDropDown.Close(); };
                }
                ApplicationButtonPopup.Size = size;
                menuDropDown = new ToolStripDropDown { Padding = Padding.Empty };
                menuDropDown.Items.Add(new ToolStripControlHost(ApplicationButtonPopup) { AutoSize = false, Size = size, Margin = Padding.Empty, Padding = Padding.Empty });
            }
            menuDropDown.Show(this, new Point(0, HeaderHeight));
        }
    }

    public class RibbonTabPageCollection : List<RibbonTabPage>
    {
        private readonly Ribbon owner;

        internal RibbonTabPageCollection(Ribbon owner)
        {
            this.owner = owner;
        }

        public new void AddRange(IEnumerable<RibbonTabPage> pages)
        {
            base.AddRange(pages);
            foreach (RibbonTabPage page in pages) owner.Controls.Add(page);
            owner.ShowCurrentTabPage();
        }
    }
}
