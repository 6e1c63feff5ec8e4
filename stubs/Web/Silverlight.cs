// Stand-in for the Silverlight host server control (System.Web.UI.SilverlightControls.Silverlight),
// which is not served and whose plug-in no browser here runs. It renders the object tag the plug-in
// would load, with the init parameters, and shows them as plain text inside it.
namespace System.Web.UI.SilverlightControls
{
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class Silverlight : WebControl
    {
        public string Source { get; set; }

        public string InitParameters
        {
            get { return (string)ViewState["InitParameters"] ?? string.Empty; }
            set { ViewState["InitParameters"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<object id=\"" + ClientID + "\" data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"" + Width + "\" height=\"" + Height + "\">");
            writer.Write("<param name=\"source\" value=\"" + HttpUtility.HtmlAttributeEncode(Source) + "\" />");
            writer.Write("<param name=\"initParams\" value=\"" + HttpUtility.HtmlAttributeEncode(InitParameters) + "\" />");
            writer.WriteEncodedText(InitParameters);
            writer.Write("</object>");
        }
    }
}
