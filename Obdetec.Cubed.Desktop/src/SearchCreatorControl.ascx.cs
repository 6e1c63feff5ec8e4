/*
 * Lets a user build a search from a search add-in and a result-viewer add-in, both loaded at run
 * time, run it and save it as a new desktop search. The search being built and its last results
 * live in Session under keys prefixed with this control's ID, so they survive postbacks while the
 * add-in controls are rebuilt in OnInit on each request. OnInit loads the search add-in and the
 * current default viewer and fills the viewer list. A click on execute stores the add-in's
 * results, and OnPreRender then hands them to the viewer and copies the viewer's display settings
 * back into the search. Saving gathers the form fields and add-in state into the search, passes it
 * to WebDesktopManager, then gives the search and its viewers new IDs. Each handler catches any
 * exception and logs it only when both the LoggingPath and LoggingLevel app settings exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

namespace Obdetec.Cubed.Desktop
{
    public partial class SearchCreatorControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// An empty DesktopSearch is created in Session on first read; a control with ID "Creator1"
        /// uses the key "Creator1_CurrentSearch", so two creator controls on a page keep separate
        /// searches.
        /// </summary>
        public Structures.DesktopSearch CurrentSearch {
            get {
                if (Session[ID + "_CurrentSearch"] == null)
                {
                    Session[ID + "_CurrentSearch"] = new Structures.DesktopSearch();
                }
                return (Session[ID + "_CurrentSearch"] as Structures.DesktopSearch);
            }
            set
            {
                Session[ID + "_CurrentSearch"] = value;
            }
        }
        /// <summary>
        /// Holds whatever the search add-in last returned, untyped; it stays null until
        /// ExecuteSearchButton_Click succeeds in this session.
        /// </summary>
        public object SearchResults {
            get { return Session[ID + "_CurrentSearchResults"]; }
            set { Session[ID + "_CurrentSearchResults"] = value; }
        }
        /// <summary>
        /// The backing field is not kept in Session or view state, so it is false on each new
        /// request, and OnInit is the only place it is read, so it must be set before OnInit to
        /// change the save button text.
        /// </summary>
        public bool IsEditing {
            get {
                return _isEditing;
            }
            set {
                if (_isEditing != value)
                {
                    _isEditing = value;
                }
            }
        }

        /// <summary>
        /// Both add-in instances are rebuilt on every request and stay null when their add-in ID is
        /// not registered; later uses then throw and the exception is caught and logged.
        /// </summary>
        private AddIns.CubedSearch searchcontrol;
        private AddIns.CubedResult resultcontrol;
        private bool _isEditing;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            try
            {
                if (_isEditing)
                {
                    SaveSearchButton.Text = "Save Edited Search";
                }
                else
                {
                    SaveSearchButton.Text = "Save New Search";
                }
                // The add-ins are added during OnInit with the same ID on each request, so they
                // exist again before ASP.NET applies view state and posted data to them.
                if (AddIns.AddInManager.SearchControls.Contains(CurrentSearch.SearchID))
                {
                    // The as-cast gives null if the loaded control is not a CubedSearch; setting
                    // ID then throws, and the rest of OnInit, including PopulateViewerList, is
                    // skipped.
                    searchcontrol = LoadControl("./bin/AddIns/" + AddIns.AddInManager.SearchControls[CurrentSearch.SearchID].SearchInstance.UserControlName) as AddIns.CubedSearch;
                    searchcontrol.ID = ID + "_SearchControlInstance";
                    // The add-in gets the connection string stored in Session under
                    // "ConnectionString", or null if none is stored.
                    searchcontrol.ConnectionString = Session["ConnectionString"] as string;
                    SearchControlPanel.Controls.Add(searchcontrol);
                }
                // DefaultResult decides which viewer is loaded;
                // ResultViewerList_SelectedIndexChanged changes it, so the next request's OnInit
                // loads the newly chosen viewer.
                if (AddIns.AddInManager.ResultControls.Contains(CurrentSearch.DefaultResult))
                {
                    resultcontrol = LoadControl("./bin/AddIns/" + AddIns.AddInManager.ResultControls[CurrentSearch.DefaultResult].ResultInstance.UserControlName) as AddIns.CubedResult;
                    resultcontrol.ID = ID + "_ResultControlInstance";
                    resultcontrol.DashboardMode = false;
                    ResultControlPanel.Controls.Add(resultcontrol);
                }
                PopulateViewerList();
            }
            catch (Exception ex)
            {
                // Without both settings the exception is discarded without a trace; a new
                // LoggingManager is created for each logged exception.
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
                    ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    Utilities.Logging.LoggingManager log = new Obdetec.Cubed.Utilities.Logging.LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, Structures.LoggingTypes.MinorError);
                }
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            try
            {
                // OnPreRender runs after the click handlers, so results stored by
                // ExecuteSearchButton_Click on this postback reach the viewer in the same
                // response.
                resultcontrol.Results = SearchResults;
                // The first viewer whose ResultID matches DefaultResult is found, and its ID
                // indexes AvailableViewers. If none matches, FirstOrDefault gives null, .ID
                // throws, and the settings are not copied, although the results were already
                // assigned.
                CurrentSearch.AvailableViewers[CurrentSearch.AvailableViewers.Where(thisviewer => thisviewer.ResultID == CurrentSearch.DefaultResult).FirstOrDefault().ID].DisplaySettings = resultcontrol.SaveWebDisplaySettings();
            }
            catch (Exception ex)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
                    ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    Utilities.Logging.LoggingManager log = new Obdetec.Cubed.Utilities.Logging.LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, Structures.LoggingTypes.MinorError);
                }
            }
        }

        protected void ExecuteSearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // If the add-in throws, SearchResults keeps its previous value.
                SearchResults = searchcontrol.GetWebResults();
            }
            catch (Exception ex)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
                    ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    Utilities.Logging.LoggingManager log = new Obdetec.Cubed.Utilities.Logging.LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, Structures.LoggingTypes.MinorError);
                }
            }
        }

        protected void ResultViewerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is the add-in ID string written by PopulateViewerList; the Guid
                // constructor throws FormatException for any other text.
                if (ResultViewerList.SelectedIndex > -1)
                {
                    CurrentSearch.DefaultResult = new Guid(ResultViewerList.SelectedValue);
                    // The old viewer is swapped out at once, and the new one gets the same ID so
                    // it takes the old one's place; if the chosen ID is not registered,
                    // resultcontrol stays null for the rest of the request.
                    ResultControlPanel.Controls.Remove(resultcontrol);
                    resultcontrol = null;
                    if (AddIns.AddInManager.ResultControls.Contains(CurrentSearch.DefaultResult))
                    {
                        resultcontrol = LoadControl("./bin/AddIns/" + AddIns.AddInManager.ResultControls[CurrentSearch.DefaultResult].ResultInstance.UserControlName) as AddIns.CubedResult;
                        resultcontrol.ID = ID + "_ResultControlInstance";
                        resultcontrol.DashboardMode = false;
                        ResultControlPanel.Controls.Add(resultcontrol);
                    }
                }
            }
            catch (Exception ex)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
                    ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    Utilities.Logging.LoggingManager log = new Obdetec.Cubed.Utilities.Logging.LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, Structures.LoggingTypes.MinorError);
                }
            }
        }

        protected void AddSearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                AddSearchPanel.Visible = true;
                // The add form is cleared each time it is opened, so a cancelled entry does not
                // reappear.
                AddNewSearch.NewSearchName = string.Empty;
                AddNewSearch.NewSearchDescription = string.Empty;
                AddNewSearch.NewSearchKeywords = new List<string>();
            }
            catch (Exception ex)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
                    ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    Utilities.Logging.LoggingManager log = new Obdetec.Cubed.Utilities.Logging.LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, Structures.LoggingTypes.MinorError);
                }
            }
        }

        protected void CancelSearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                AddSearchPanel.Visible = false;
            }
            catch (Exception ex)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
                    ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    Utilities.Logging.LoggingManager log = new Obdetec.Cubed.Utilities.Logging.LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, Structures.LoggingTypes.MinorError);
                }
            }
        }

        protected void SaveSearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                CurrentSearch.Name = AddNewSearch.NewSearchName;
                CurrentSearch.Description = AddNewSearch.NewSearchDescription;
                CurrentSearch.Keywords = AddNewSearch.NewSearchKeywords;
                CurrentSearch.SearchDetails = searchcontrol.SaveWebSearch();
                CurrentSearch.AvailableViewers[CurrentSearch.AvailableViewers.Where(thisviewer => thisviewer.ResultID == CurrentSearch.DefaultResult).FirstOrDefault().ID].DisplaySettings = resultcontrol.SaveWebDisplaySettings();
                Engine.Desktop.WebDesktopManager.AddNewSearch(CurrentSearch);
                // After AddNewSearch returns, the Session search and every viewer get new Guids,
                // so a later save from the same session sends IDs that differ from this one.
                CurrentSearch.ID = Guid.NewGuid();
                foreach (Structures.DesktopSearchResult thisviewer in CurrentSearch.AvailableViewers.List)
                {
                    CurrentSearch.AvailableViewers.Remove(thisviewer.ID);
                    thisviewer.ID = Guid.NewGuid();
                    CurrentSearch.AvailableViewers.Add(thisviewer);
                }
                // The panel is hidden and the form cleared only after a save that did not throw.
                AddSearchPanel.Visible = false;
                AddNewSearch.NewSearchName = string.Empty;
                AddNewSearch.NewSearchDescription = string.Empty;
                AddNewSearch.NewSearchKeywords = new List<string>();
            }
            catch (Exception ex)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") &&
                    ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    Utilities.Logging.LoggingManager log = new Obdetec.Cubed.Utilities.Logging.LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, Structures.LoggingTypes.MinorError);
                }
            }
        }

        private void PopulateViewerList()
        {
            // Items are added only when the list is empty, so calling this again on each OnInit
            // does not add the same viewers twice.
            if (ResultViewerList.Items.Count < 1)
            {
                foreach (Structures.DesktopSearchResult thisResult in CurrentSearch.AvailableViewers)
                {
                    // The ResultControls indexer is used with each viewer's ResultID without a
                    // Contains check, unlike in OnInit.
                    ResultViewerList.Items.Add(new ListItem(AddIns.AddInManager.ResultControls[thisResult.ResultID].Name, AddIns.AddInManager.ResultControls[thisResult.ResultID].ID.ToString()));
                }
            }
            // The first item is selected when nothing is selected; this changes only the list and
            // leaves CurrentSearch.DefaultResult as it is.
            if (ResultViewerList.SelectedIndex < 0)
            {
                ResultViewerList.SelectedIndex = 0;
            }
        }
    }
}
