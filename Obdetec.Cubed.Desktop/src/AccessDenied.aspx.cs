using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Obdetec.Cubed.Desktop
{/// <summary>
/// This page is shown to users that attempt to access a restricted page while not
/// having the required credentials.
/// </summary>
    public partial class AccessDenied : System.Web.UI.Page
    {

    }
}
