/*
 * Shows one saved search, loading its search add-in and its chosen result add-in as user controls
 * from the AddIns folder and keeping all per-instance state in session under keys prefixed with
 * this control's ID. OnInit builds the controls, fills the viewer list and, on the first load
 * only, restores the result control's display settings. Postback events may then swap the result
 * viewer, add the search to the dashboard or close it. OnPreRender runs the search, hands the
 * results to the result control and stores its display settings back into CurrentSearch. Every
 * handler catches its exceptions and logs them only when both logging app settings exist.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using System.Xml.Serialization;
using Obdetec.Cubed.Engine.Desktop;
using Obdetec.Cubed.Utilities.Logging;

namespace Obdetec.Cubed.Desktop
{
    public partial class SearchItemControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set in OnInit only when the search add-in is registered, and never added to the page's
        /// control tree.
        /// </summary>
        CubedSearch searchcontrol;
        /// <summary>
        /// Stays null when the result add-in is not registered.
        /// </summary>
        CubedResult resultcontrol;
        #region Web Properties
        /// <summary>
        /// The ID prefix keeps the state of several instances apart within one session; the first
        /// read stores and returns true.
        /// </summary>
        public bool FirstLoad
        {
            get
            {
                if (Session[ID + "_FirstLoad"] == null)
                    Session[ID + "_FirstLoad"] = true;
                return (bool)Session[ID + "_FirstLoad"];
            }
            set
            {
                Session[ID + "_FirstLoad"] = value;
            }
        }
        /// <summary>
        /// Creates and stores an empty DesktopSearch on first read, so later reads return that same
        /// stored object.
        /// </summary>
        public DesktopSearch CurrentSearch
        {
            get
            {
                if (Session[ID + "_CurrentSearch"] == null)
                    Session[ID + "_CurrentSearch"] = new DesktopSearch();
                return (DesktopSearch)Session[ID + "_CurrentSearch"];
            }
            set
            {
                Session[ID + "_CurrentSearch"] = value;
            }
        }
        /// <summary>
        /// Has no default and stays null until OnPreRender first stores results.
        /// </summary>
        public object SearchResults
        {
            get
            {
                return Session[ID + "_CurrentSearchResults"];
            }
            set
            {
                Session[ID + "_CurrentSearchResults"] = value;
            }
        }
        #endregion
        #region Page Methods
        /// <summary>
        /// Dynamic controls are built during Init so the result control joins the tree before view
        /// state and postback events are processed.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            try
            {
                if (AddInManager.SearchControls.Contains(CurrentSearch.SearchID))
                {
                    searchcontrol = (CubedSearch)LoadControl("./bin/AddIns/" + AddInManager.SearchControls[CurrentSearch.SearchID].SearchInstance.UserControlName);
                    searchcontrol.ID = ID + "_SearchControlInstance";
                    // The connection string is read from the session key "ConnectionString".
                    searchcontrol.ConnectionString = (string)Session["ConnectionString"];
                }
                if (AddInManager.ResultControls.Contains(CurrentSearch.DefaultResult))
                {
                    resultcontrol = (CubedResult)LoadControl("./bin/AddIns/" + AddInManager.ResultControls[CurrentSearch.DefaultResult].ResultInstance.UserControlName);
                    resultcontrol.ID = ID + "_ResultControlInstance";
                    resultcontrol.DashboardMode = false;
                    ResultControlPanel.Controls.Add(resultcontrol);
                }
                // The list has to be filled before the first-load block sets its SelectedValue.
                PopulateViewerList();
                if (FirstLoad)
                {
                    FirstLoad = false;
                    // FirstOrDefault finds the viewer whose ResultID equals DefaultResult, and
                    // that viewer's ID is then used to index AvailableViewers for its saved
                    // display settings.
                    resultcontrol.LoadWebDisplaySettings(CurrentSearch.AvailableViewers[(CurrentSearch.AvailableViewers.FirstOrDefault(thisviewer => thisviewer.ResultID == CurrentSearch.DefaultResult)).ID].DisplaySettings);
                    ResultViewerList.SelectedValue = CurrentSearch.AvailableViewers[(CurrentSearch.AvailableViewers.FirstOrDefault(thisviewer => thisviewer.ResultID == CurrentSearch.DefaultResult)).ID].ResultID.ToString();
                }
            }
            catch (Exception error)
            {
                // Logs only when both LoggingPath and LoggingLevel are configured; otherwise the
                // exception is dropped and the page keeps rendering.
                if (Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingPath") && Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingLevel"))
                {
                    LoggingManager Log = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Log.Write(error, LoggingTypes.MinorError);
                }
            }
        }
        /// <summary>
        /// Runs after postback events, so a viewer chosen in ResultViewerList_SelectedIndexChanged
        /// is already loaded when the search reruns here on every request.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            try
            {
                searchcontrol.LoadWebSearch(CurrentSearch.SearchDetails);
                SearchResults = searchcontrol.GetWebResults();
                resultcontrol.Results = SearchResults;
                // Saving the settings into the matching viewer lets a later first load or viewer
                // switch restore them.
                CurrentSearch.AvailableViewers[CurrentSearch.AvailableViewers.FirstOrDefault(thisviewer => thisviewer.ResultID == CurrentSearch.DefaultResult).ID].DisplaySettings = resultcontrol.SaveWebDisplaySettings();
            }
            catch (Exception error)
            {
                if (Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingPath") && Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingLevel"))
                {
                    LoggingManager Log = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Log.Write(error, LoggingTypes.MinorError);
                }
            }
        }
        #endregion
        #region Control Events
        /// <summary>
        /// The selected value is the result add-in's ID as a Guid string, as written by
        /// PopulateViewerList.
        /// </summary>
        protected void ResultViewerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ResultViewerList.SelectedIndex > -1)
                {
                    CurrentSearch.DefaultResult = new Guid(ResultViewerList.SelectedValue);
                    // The old result control is removed before the replacement is added under the
                    // same ID, so the panel never holds two of them.
                    ResultControlPanel.Controls.Remove(resultcontrol);
                    resultcontrol = null;
                    if (AddInManager.ResultControls.Contains(CurrentSearch.DefaultResult))
                    {
                        resultcontrol = (CubedResult)LoadControl("./bin/AddIns/" + AddInManager.ResultControls[CurrentSearch.DefaultResult].ResultInstance.UserControlName);
                        resultcontrol.ID = ID + "_ResultControlInstance";
                        resultcontrol.DashboardMode = false;
                        ResultControlPanel.Controls.Add(resultcontrol);
                    }
                    resultcontrol.LoadWebDisplaySettings(CurrentSearch.AvailableViewers[(CurrentSearch.AvailableViewers.FirstOrDefault(thisviewer => thisviewer.ResultID == CurrentSearch.DefaultResult)).ID].DisplaySettings);
                    // A newly chosen viewer has not yet been added to the dashboard, so the button
                    // is reenabled and the confirmation is hidden.
                    AddDashboardButton.Enabled = true;
                    DashboardAddedLabel.Visible = false;
                }
            }
            catch (Exception error)
            {
                if (Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingPath") && Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingLevel"))
                {
                    LoggingManager Log = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Log.Write(error, LoggingTypes.MinorError);
                }
            }
        }
        protected void AddDashboardButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashboard item pairs this search's ID with the viewer currently chosen, for
                // the signed-in user's dashboard.
                DesktopDashboardItem Item = new DesktopDashboardItem(CurrentSearch.ID, CurrentSearch.DefaultResult, WebDesktopManager.ReadDashboard(HttpContext.Current.User.Identity.Name),0);
                WebDesktopManager.AddNewDashboardItem(Item, HttpContext.Current.User.Identity.Name);
                AddDashboardButton.Enabled = false;
                DashboardAddedLabel.Visible = true;
                Response.Redirect("Default.aspx");
            }
            catch (Exception error)
            {
                if (Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingPath") && Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingLevel"))
                {
                    LoggingManager Log = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Log.Write(error, LoggingTypes.MinorError);
                }
            }
        }
        protected void CloseItemButton_Click(object sender, EventArgs e)
        {
            try
            {
                // ID must start with two 36-character Guid strings joined by one separator
                // character: characters 0 to 35 give the dashboard item and characters 37 to 72
                // the search item. A shorter ID throws, and the error is logged like the others.
                Guid DashboardItem = new Guid(ID.Substring(0, 36));
                Guid SearchItem = new Guid(ID.Substring(37, 36));                
                WebDesktopManager.CloseSearch(HttpContext.Current.User.Identity.Name, DashboardItem, SearchItem);
            }
            catch (Exception error)
            {
                if (Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingPath") && Array.Exists<string>(ConfigurationManager.AppSettings.AllKeys, element => element == "LoggingLevel"))
                {
                    LoggingManager Log = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Log.Write(error, LoggingTypes.MinorError);
                }
            }
        }
        #endregion
        #region Presentation Methods
        /// <summary>
        /// Fills the list only when it is empty, so postbacks keep the existing items and
        /// selection; each item shows the add-in's Name and carries its ID as the value. With no
        /// selection, the first viewer is chosen.
        /// </summary>
        private void PopulateViewerList()
        {
            if (ResultViewerList.Items.Count < 1)
                foreach (DesktopSearchResult Result in CurrentSearch.AvailableViewers)
                    ResultViewerList.Items.Add(new ListItem(AddInManager.ResultControls[Result.ResultID].Name, AddInManager.ResultControls[Result.ResultID].ID.ToString()));
            if (ResultViewerList.SelectedIndex < 0)
                ResultViewerList.SelectedIndex = 0;
        }
        #endregion
    }
}
