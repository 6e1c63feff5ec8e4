/*
 * Fills the footer's version label on every load by joining three Utilities.Information values;
 * for example header "A", details "B" and version "C" show as "A - B (C)".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obdetec.Cubed.Desktop
{
    public partial class FooterControl : System.Web.UI.UserControl
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            VersionHeader.Text = Utilities.Information.ReleaseHeader + " - " + Utilities.Information.ReleaseDetails + " (" + Utilities.Information.TrueVersion + ")";
        }
    }
}
