/*
 * Declares the callback signature for handlers that receive a DashboardItemActionArgs describing
 * an action on a dashboard item.
 */
namespace Obdetec.Cubed.Desktop
{
    using Obdetec.Cubed.Engine.Desktop;
    using Obdetec.Cubed.Structures;
    using System.Web.UI.WebControls;
    using System.Web.UI;
    using Obdetec.Cubed.Utilities.Logging;
    using Obdetec.Cubed.AddIns;


    public delegate void DashboardItemEventDelegate(DashboardItemActionArgs args);
}
