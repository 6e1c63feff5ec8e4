using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obdetec.Cubed.Desktop
{/// <summary>
/// This is the Web Control that provides the user interface for the banner and
/// logo at the top of the WEBSITE
/// </summary>
    public partial class HeaderControl : System.Web.UI.UserControl
    {
    }
}
