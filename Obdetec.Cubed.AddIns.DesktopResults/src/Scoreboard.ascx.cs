/*
 * Shows one number, the first cell of the results, in a Silverlight scoreboard with a font family
 * and size the viewer chooses, kept for each control instance in session state. ResultsScore
 * reduces whatever is stored in Results to that number. OnPreRender passes it, together with the
 * font settings, to the host as init parameters. PrepareSettingsOptions fills the font drop-downs
 * from the installed font families and a fixed list of sizes and matches them to DisplaySettings;
 * it runs only from LoadWebDisplaySettings, and only when a list is empty. The save method and
 * both handlers write the drop-down choices back into DisplaySettings.
 */
using System;
using System.Data;
using System.Drawing;

using Obdetec.Cubed.UI.WebControls;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.AddIns.DesktopResults
{
    public class Scoreboard : CubedResult
    {
        protected System.Web.UI.HtmlControls.HtmlTable GridTable;
        protected System.Web.UI.HtmlControls.HtmlTableRow SettingsChooserRow;
        protected System.Web.UI.WebControls.Label FontFamilyLabel;
        protected System.Web.UI.WebControls.DropDownList FontName;
        protected System.Web.UI.WebControls.Label FontSizeLabel;
        protected System.Web.UI.WebControls.DropDownList FontSize;
        protected System.Web.UI.HtmlControls.HtmlTableRow SettingsChooserSpacerRow;
        protected System.Web.UI.SilverlightControls.Silverlight ScoreboardHost;

        #region Properties

        /// <summary>
        /// Setting the ID renames the Silverlight host to match. Every session key here starts with
        /// ID, so instances with different IDs keep separate state.
        /// </summary>
        public override string ID
        {
            get
            {
                return base.ID;
            }
            set
            {
                base.ID = value;
                ScoreboardHost.ID = this.ID + "_ScoreboardControl";
            }
        }

        public override Guid AddInID
        {
            get { return new Guid("A0F39557-E20A-4362-8C23-67589265EE9D"); }
        }

        public override string Name
        {
            get { return "Scoreboard"; }
        }

        public override string Description
        {
            get { return "Allows for displaying of results in a single item scoreboard"; }
        }

        public override double CurrentVersion
        {
            get { return 1.0; }
        }

        public override string UserControlName
        {
            get { return "Scoreboard.ascx"; }
        }

        public override string SearchLogo
        {
            get { return "scoreboard_preview.png"; }
        }

        public override bool DashboardMode
        {
            get
            {
                if (Session[this.ID + "_ScoreboardDashboardMode"] == null) { Session[this.ID + "_ScoreboardDashboardMode"] = false; }
                return (bool)Session[this.ID + "_ScoreboardDashboardMode"];
            }
            set
            {
                Session[this.ID + "_ScoreboardDashboardMode"] = value;
            }
        }

        /// <summary>
        /// When the session entry is null, the getter first stores an empty DataTable, so it never
        /// returns null.
        /// </summary>
        public override object Results
        {
            get
            {
                if (Session[this.ID + "_ScoreboardResults"] == null) { Session[this.ID + "_ScoreboardResults"] = new DataTable(); }
                return Session[this.ID + "_ScoreboardResults"];
            }
            set
            {
                Session[this.ID + "_ScoreboardResults"] = value;
            }
        }

        /// <summary>
        /// Chooses the table the same way the other result views do, then reads row 0, column 0. An
        /// empty table, a DataSet with no tables, or cell text that is not a number gives 0. For
        /// example, a first cell of "42.5" gives 42.5, and a DBNull cell gives 0 because its text
        /// is empty.
        /// </summary>
        public double ResultsScore
        {
            get
            {
                double score = 0;
                DataTable results = new DataTable();
                if (Results is DataTable)
                {
                    results = (DataTable)Results;
                }
                else if (Results is DataSet && ((DataSet)(Results)).Tables.Count > 0)
                {
                    results = ((DataSet)Results).Tables[0];
                }
                else if (Results is MDDataSet)
                {
                    results = ((MDDataSet)Results).ToDataSet().Tables[0];
                }
                if (results.Rows.Count > 0 && results.Columns.Count > 0 && results.Rows[0][0] != null)
                {
                    double.TryParse(results.Rows[0][0].ToString(), out score);
                }
                return score;
            }
        }

        /// <summary>
        /// The object is created on the first read and then held in the session, so the handlers'
        /// changes carry over to later requests.
        /// </summary>
        public ScoreboardDisplaySettings DisplaySettings
        {
            get
            {
                if (Session[this.ID + "_ScoreboardDisplaySettings"] == null) { Session[this.ID + "_ScoreboardDisplaySettings"] = new ScoreboardDisplaySettings(); }
                return (ScoreboardDisplaySettings)Session[this.ID + "_ScoreboardDisplaySettings"];
            }
            set
            {
                Session[this.ID + "_ScoreboardDisplaySettings"] = value;
            }

        }

        #endregion

        #region Server Events

        /// <summary>
        /// When both drop-downs have a selection, the font is built from the chosen name and the
        /// size is parsed; the size list holds only whole numbers, so int.Parse gets valid text.
        /// Otherwise the settings fall back to the first installed family and size 16.
        /// </summary>
        public override string SaveWebDisplaySettings()
        {
            if (FontName != null && FontSize != null && FontName.SelectedIndex > -1 && FontSize.SelectedIndex > -1)
            {
                DisplaySettings.FontFamily = new System.Drawing.FontFamily(FontName.Text);
                DisplaySettings.FontSize = int.Parse(FontSize.Text);
            }
            else
            {
                DisplaySettings.FontFamily = new System.Drawing.FontFamily(System.Drawing.FontFamily.Families[0].Name);
                DisplaySettings.FontSize = 16;
            }
            return DisplaySettings.ToString();
        }

        /// <summary>
        /// Loaded font choices show up in the drop-downs only through PrepareSettingsOptions, which
        /// runs here only when either list is still empty. The method returns true in every case.
        /// </summary>
        public override bool LoadWebDisplaySettings(string settings)
        {
            DisplaySettings.FromString(settings);
            if (FontName.Items.Count < 1 || FontSize.Items.Count < 1)
            { PrepareSettingsOptions(); }
            return true;
        }

        #endregion

        #region Universal Methods

        /// <summary>
        /// The init parameters are rebuilt on every render from the current score and settings,
        /// with each value in double quotes; the score's text follows current-culture formatting.
        /// There is no branch for empty results, so they show a score of 0. The settings rows
        /// appear only outside dashboard mode.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ScoreboardHost.InitParameters = "Score=\"" + ResultsScore.ToString() + "\" FontFamily=\"" + DisplaySettings.FontFamily.Name + "\" FontSize=\"" + DisplaySettings.FontSize.ToString() + "\"";
            if (!DashboardMode)
            {
                SettingsChooserRow.Visible = true;
                SettingsChooserSpacerRow.Visible = true;
            }
            else
            {
                SettingsChooserRow.Visible = false;
                SettingsChooserSpacerRow.Visible = false;
            }
            ScoreboardHost.DataBind();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Font names come from the installed families, so building a FontFamily from the selected
        /// name finds a matching family.
        /// </summary>
        protected void FontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FontName.SelectedIndex > -1)
            {
                DisplaySettings.FontFamily = new System.Drawing.FontFamily(FontName.Text);
            }
        }

        protected void FontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FontSize.SelectedIndex > -1)
            {
                DisplaySettings.FontSize = int.Parse(FontSize.Text);
            }
        }

        #endregion

        private void PrepareSettingsOptions()
        {
            FontName.Items.Clear();
            foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
            {
                FontName.Items.Add(family.Name);
            }
            FontSize.Items.Clear();
            // Sizes run from 8 to 120 in steps of 2, giving 57 entries; the fallback size of 16 is
            // among them.
            for (int i = 8; i < 122; i += 2)
            {
                FontSize.Items.Add(i.ToString());
            }

            // A saved font or size is selected when the list contains it. Otherwise the first
            // entry is selected and written back; for example, a saved size of 15 is not in the
            // list, so the size becomes 8.
            if (FontName.Items.FindByText(DisplaySettings.FontFamily.Name) != null)
            { FontName.Text = DisplaySettings.FontFamily.Name; }
            else if (FontName.Items.Count > 0)
            { FontName.SelectedIndex = 0; DisplaySettings.FontFamily = new System.Drawing.FontFamily(FontName.Text); }
            if (FontSize.Items.FindByText(DisplaySettings.FontSize.ToString()) != null)
            { FontSize.Text = DisplaySettings.FontSize.ToString();}
            else if (FontSize.Items.Count > 0) 
            { FontSize.SelectedIndex = 0; DisplaySettings.FontSize = int.Parse(FontSize.Text); }
        }
    }
}
