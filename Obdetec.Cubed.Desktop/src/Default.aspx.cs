/*
 * Serves the desktop page. It builds a per-session connection string from application settings and
 * admits the user only when that connection opens and lists at least one cube. It then adds tabs
 * dynamically. During Init, CheckAccess runs first and caches the connection string and an
 * Authenticated flag in session. LoadControls then adds one tab per search add-in and one per
 * search the user has opened. PreRender repeats the opened-search pass, so searches opened by
 * later postback events gain tabs, and it drops tabs the user no longer has. Errors in each stage
 * are logged when logging settings exist, then swallowed.
 */
namespace Obdetec.Cubed.Desktop
{
    using Obdetec.Cubed.Utilities.Logging;
    using Obdetec.Cubed.Connect;
    using Obdetec.Cubed.AddIns;
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI;
    using Obdetec.Cubed.Engine.Desktop;
    using Obdetec.Cubed.Structures;
    using AjaxControlToolkit;
    using System.Web.UI.WebControls;

    public class Default : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are bound by name to server controls declared in the page markup.
        /// DesktopTabs receives the dynamically created search and item tabs.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager MainScriptManager;
        protected UpdatePanel MainUpdatePanel;
        protected HeaderControl MainHeaderControl;
        protected TabContainer DesktopTabs;
        protected TabPanel SearchTab;
        protected Literal SearchPanelStyleControl;
        protected UpdatePanel SearchPanel;
        protected Label SearchLabel;
        protected TextBox SearchBox;
        protected Button SearchButton;
        protected Panel ResultsHeaderPanel;
        protected Label SearchResultsLabel;
        protected Label SearchResultsCountLabel;
        protected SearchResultsControl SearchResults;
        protected TabPanel DashboardTab;
        protected UpdatePanel DashboardPanel;
        protected Label DashboardLabel;
        protected Panel DashboardHeaderPanel;
        protected Label DashboardHeaderLabel;
        protected DesktopDashboardControl DashboardControl;
        protected FooterControl MainFooterControl;

        /// <summary>
        /// Returns the session's cached string if it is non-empty. Otherwise it builds one from
        /// AppSettings, stores it in session and returns it. It returns null, caching nothing, when
        /// the IntegratedAuthentication key is absent or the chosen mode lacks a setting it needs.
        /// A null result is what makes CheckAccess refuse the user.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (Session["ConnectionString"] == null || Session["ConnectionString"].ToString() == string.Empty)
                {
                    // check the integrated auth flag
                    if (ConfigurationManager.AppSettings.AllKeys.Contains("IntegratedAuthentication"))
                    {
                        // TryParse fails on any value other than "true" or "false"
                        // (case-insensitive) and then sets integrated to false. A value such as
                        // "yes" therefore selects the explicit-credential branch below, not
                        // integrated security.
                        bool integrated = true;
                        bool.TryParse(ConfigurationManager.AppSettings["IntegratedAuthentication"], out integrated);
                        if (integrated == false)
                        {
                            // Explicit-credential mode needs all eight keys. If any one is absent,
                            // null is returned and nothing is stored, so the whole check repeats
                            // on the next read.
                            if (ConfigurationManager.AppSettings.AllKeys.Contains("Server")
                                && ConfigurationManager.AppSettings.AllKeys.Contains("Port")
                                && ConfigurationManager.AppSettings.AllKeys.Contains("Protocol")
                                && ConfigurationManager.AppSettings.AllKeys.Contains("Certificate")
                                && ConfigurationManager.AppSettings.AllKeys.Contains("CertificateDNS")
                                && ConfigurationManager.AppSettings.AllKeys.Contains("CertificatePassword")
                                && ConfigurationManager.AppSettings.AllKeys.Contains("CubedUser")
                                && ConfigurationManager.AppSettings.AllKeys.Contains("CubedPassword"))
                            {
                                // create a connection string
                                Session["ConnectionString"] = "Server=" + ConfigurationManager.AppSettings["Server"] +
                                                             ";Protocol=" + ConfigurationManager.AppSettings["Protocol"] +
                                                             ";Port=" + ConfigurationManager.AppSettings["Port"] +
                                                             ";User ID=" + ConfigurationManager.AppSettings["CubedUser"] +
                                                             ";Password=" + ConfigurationManager.AppSettings["CubedPassword"] +
                                                             ";Integrated Security=false" +
                                                             ";Certificate=" + ConfigurationManager.AppSettings["Certificate"] +
                                                             ";CertificateDNS=" + ConfigurationManager.AppSettings["CertificateDNS"] +
                                                             ";CertificatePassword=" + ConfigurationManager.AppSettings["CertificatePassword"] +
                                                             ";Admin=true";
                                return (string)Session["ConnectionString"];
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            if (ConfigurationManager.AppSettings.AllKeys.Contains("Server")
                               && ConfigurationManager.AppSettings.AllKeys.Contains("Port")
                               && ConfigurationManager.AppSettings.AllKeys.Contains("Protocol"))
                            {
                                // create a connection string
                                Session["ConnectionString"] = "Server=" + ConfigurationManager.AppSettings["Server"] +
                                                             ";Protocol=" + ConfigurationManager.AppSettings["Protocol"] +
                                                             ";Port=" + ConfigurationManager.AppSettings["Port"] +
                                                             ";User ID=" + System.Web.HttpContext.Current.User.Identity.Name +
                                                             ";Integrated Security=true" +
                                                             ";Admin=true";
                                return (string)Session["ConnectionString"];
                            }
                            else return null;
                        }

                    }
                    else
                    {
                        return null;
                    }
                }
                else return (string)Session["ConnectionString"];
            }
            set
            {
                // set the connection string for saving
                Session["ConnectionString"] = value;
            }
        }

        /// <summary>
        /// The access check runs before base.OnInit and before any tab is built. Response.Redirect
        /// ends the request by throwing ThreadAbortException, so a refused user reaches the catch
        /// below with that exception, and neither base.OnInit nor LoadControls runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // check connection and access level
            try
            {
                if (CheckAccess() == false)
                {
                    
                        Response.Redirect("AccessDenied.aspx");
                    
                }
                else
                {

                    // make sure we have a connection string
                    if ((string)Session["ConnectionString"] == null || (string)Session["ConnectionString"] == string.Empty)
                    {
                        Session["ConnectionString"] = ConnectionString;
                    }

                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);

                    // keep passwords out of the log
                    string LoggedConnectionString = (string)Session["ConnectionString"];
                    if (LoggedConnectionString != null)
                    {
                        // The match runs to the next semicolon or the end of the string. The
                        // pattern also matches inside CertificatePassword, so
                        // ";Password=p1;CertificatePassword=c1" is logged as
                        // ";Password=*****;CertificatePassword=*****".
                        LoggedConnectionString = Regex.Replace(LoggedConnectionString, "Password=[^;]*", "Password=*****", RegexOptions.IgnoreCase);
                    }

                    Logger.Write("User Connection String", LoggedConnectionString, LoggingTypes.Event);

                    
                }
            }
            catch (Exception error)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") && ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Logger.Write(error, LoggingTypes.MinorError);
                }
                // An access check that could not finish lets no one in; the redirect's own abort
                // passes on by itself.
                if (!(error is System.Threading.ThreadAbortException) && !(Session["Authenticated"] is bool && (bool)Session["Authenticated"]))
                {
                    Response.Redirect("AccessDenied.aspx");
                }
            }

            // Tabs are created during Init, before view state and posted data are processed, so
            // the recreated controls can restore their state and raise their postback events.
            base.OnInit(e);
            try
            {
                LoadControls();
            }
            catch (Exception error)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") && ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Logger.Write(error, LoggingTypes.MinorError);
                }
            }
        }

        /// <summary>
        /// Adds one tab per registered search add-in, each holding a SearchCreatorControl for that
        /// add-in, and then adds tabs for the user's opened searches. An exception stops the
        /// remaining additions and is only logged, and tabs added before the failure stay.
        /// </summary>
        protected void LoadControls()
        {
            // load the custom controls
            try
            {
                foreach (CubedSearchDescription Search in AddInManager.SearchControls)
                {
                    // load a search tab

                    SearchCreatorControl SearchControl = (SearchCreatorControl)LoadControl("SearchCreatorControl.ascx");
                    // Control and tab IDs derive from the add-in ID, so they come out the same on
                    // every request. Controls recreated on each request need this for view state
                    // and event routing.
                    SearchControl.ID = Search.ID + "_SearchControl";
                    SearchControl.CurrentSearch.SearchID = Search.ID;
                    SearchControl.CurrentSearch.SearchVersion = Search.CurrentVersion;
                    SearchControl.SearchHeaderLabel.Text = Search.Name;
                    SearchControl.SearchDescriptionLabel.Text = Search.Description;
                    // Viewers are filled only when the control has none yet, one per result viewer
                    // the add-in exposes, and the first becomes the default. When the add-in
                    // exposes no viewers, DefaultResult is left as it was.
                    if (SearchControl.CurrentSearch.AvailableViewers.Count < 1)
                    {
                        foreach (CubedResult Result in Search.SearchInstance.ResultsViewers)
                        {
                            SearchControl.CurrentSearch.AvailableViewers.Add(new DesktopSearchResult(Result.AddInID, Result.CurrentVersion, string.Empty, true, false));
                        }

                        if (SearchControl.CurrentSearch.AvailableViewers.Count > 0)
                        {
                            SearchControl.CurrentSearch.DefaultResult = SearchControl.CurrentSearch.AvailableViewers[0].ResultID;
                        }
                    }

                    TabPanel SearchTab = new TabPanel();

                    SearchTab.HeaderText = Search.Name;
                    SearchTab.ID = Search.ID + "_Tab";
                    SearchTab.Controls.Add(SearchControl);
                    // Inserting at index 1 keeps the tab at index 0 first and puts each later
                    // add-in before the earlier ones. For add-ins A then B, the order becomes
                    // [tab0, B, A, ...].
                    DesktopTabs.Tabs.AddAt(1, SearchTab);
                }

                LoadItemTabs();
            }
            catch (Exception error)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") && ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Logger.Write(error, LoggingTypes.MinorError);
                }
            }
        }

        /// <summary>
        /// This runs after postback events. A search opened during this request, for instance by
        /// the results grid's viewer command calling OpenSearch, gets its tab here. Tabs already
        /// added during Init are matched by ID and not added again.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // load the tabs again - in the off chance that we have some ajax postback
            try
            {
                LoadItemTabs();
            }
            catch (Exception error)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") && ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Logger.Write(error, LoggingTypes.MinorError);
                }
            }

        }

        /// <summary>
        /// Splits the box text on single spaces into the terms for MatchSearches, so two adjacent
        /// spaces add an empty term to the list. The matches are kept in session and handed to
        /// SearchResultsControl, which builds its grid from them in its own PreRender.
        /// </summary>
        protected void SearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // split the search box up
                GenericKeyCollection<Guid, DesktopSearch> Results = WebDesktopManager.MatchSearches(SearchBox.Text.Split(' ').ToList<string>());
                Session["SearchResults"] = Results;
                SearchResults.Results = Results;
                SearchResults.DataBind();

                // hide and show the label
                if (Results.Count > 0)
                {
                    ResultsHeaderPanel.Visible = true;
                    // The search text is HTML-encoded because the label renders its text as
                    // markup, which the bold tags need. For example, 3 matches for "a<b" show "(3
                    // results found for <b>a&lt;b</b>.)".
                    SearchResultsCountLabel.Text = "(" + Results.Count + " results found for <b>" + HttpUtility.HtmlEncode(SearchBox.Text) + "</b>.)";

                }
                else
                {
                    ResultsHeaderPanel.Visible = false;
                }
            }
            catch (Exception error)
            {
                if (ConfigurationManager.AppSettings.AllKeys.Contains("LoggingPath") && ConfigurationManager.AppSettings.AllKeys.Contains("LoggingLevel"))
                {
                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Logger.Write(error, LoggingTypes.MinorError);
                }
            }
        }

        /// <summary>
        /// Decides access in this order. A null connection string denies. A session already flagged
        /// Authenticated is admitted without contacting the server. Otherwise a connection is
        /// opened, and the user is admitted and flagged only if the server lists at least one cube
        /// header. Exceptions other than CubeConnectionException propagate to the handler in
        /// OnInit.
        /// </summary>
        private bool CheckAccess()
        {
            if (ConnectionString == null)
            {
                LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                Logger.Write("Failed user access attempt detected", "User: " + HttpContext.Current.User.Identity.Name + " attempted to access Cubed Desktop but the could not authenticate to the server.", LoggingTypes.MinorError);
                return false;
            }
            else
            {
                // see if we already have been authenticated
                if (Session["Authenticated"] != null && Session["Authenticated"] is bool && (bool)Session["Authenticated"])
                {
                    return true;
                }

                // connect to the the cubes
                CubedConnection Connection = new CubedConnection(ConnectionString);
                // The server refuses a user it does not accept by failing the open.
                try
                {
                    Connection.Open();
                }
                catch (CubeConnectionException)
                {
                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Logger.Write("Failed user access attempt detected", "User: " + HttpContext.Current.User.Identity.Name + " attempted to access Cubed Desktop but the server refused the connection.", LoggingTypes.MinorError);
                    return false;
                }

                // An open connection is not enough: a user who sees zero cube headers is refused.
                if (Connection.Administration.CubeHeaders.Count < 1)
                {

                    LoggingManager Logger = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    Logger.Write("Failed user access attempt detected", "User: " + HttpContext.Current.User.Identity.Name + " attempted to access Cubed Desktop but had no rights to any cubes.", LoggingTypes.MinorError);

                    return false;
                }
                else
                {
                    // The flag lets later requests in this session skip the server round trip.
                    // Nothing in this class sets it back to false.
                    Session["Authenticated"] = true;
                    return true;
                }
            }
        }


        /// <summary>
        /// Makes the item tabs match the user's opened searches. It adds a tab for each opened
        /// search that is not shown yet, then removes item tabs whose search and result pair is no
        /// longer in the list. UserSearches is queried anew for the count, for the loop and for
        /// each tab checked.
        /// </summary>
        private void LoadItemTabs()
        {
            if (WebDesktopManager.UserSearches(HttpContext.Current.User.Identity.Name).Count > 0)
            {
                foreach (UserSearchResult UserSearch in WebDesktopManager.UserSearches(HttpContext.Current.User.Identity.Name))
                {
                    // load a tab for this
                    DesktopSearch TempSearch = WebDesktopManager.ReadSearch(UserSearch.Search);
                    // The user's chosen result overrides the stored default, and the tab ID pairs
                    // the search ID with that result. One search opened with two different viewers
                    // therefore gets two tabs.
                    TempSearch.DefaultResult = UserSearch.Result;

                    // very important check
                    // make sure that this tab has not been loaded yet.
                    // it will be simpler to match on the ID
                    if ((from TabPanel thistab in DesktopTabs.Tabs.Cast<TabPanel>() where thistab.ID == TempSearch.ID.ToString() + "_" + TempSearch.DefaultResult.ToString() + "_ItemTab" select thistab).FirstOrDefault() == null)
                    {
                        SearchItemControl ItemControl = (SearchItemControl)LoadControl("SearchItemControl.ascx");
                        // Guid.ToString() gives the 36-character hyphenated form, so IDs look like
                        // "<36 chars>_<36 chars>_ItemControl". The removal loop below relies on
                        // that fixed layout when it reads tab IDs back.
                        ItemControl.ID = TempSearch.ID.ToString() + "_" + TempSearch.DefaultResult.ToString() + "_ItemControl";
                        ItemControl.CurrentSearch = TempSearch;
                        ItemControl.SearchItemNameLabel.Text = TempSearch.Name;
                        ItemControl.SearchItemDescriptionLabel.Text = TempSearch.Description;

                        TabPanel ItemTab = new TabPanel();

                        ItemTab.HeaderText = TempSearch.Name;
                        ItemTab.ID = TempSearch.ID.ToString() + "_" + TempSearch.DefaultResult.ToString() + "_ItemTab";
                        ItemTab.Controls.Add(ItemControl);
                        DesktopTabs.Tabs.Add(ItemTab);
                        // Each newly added tab becomes the active one, so when several are added
                        // in one pass the last one wins. Update asks the main update panel to
                        // re-render during an asynchronous postback.
                        DesktopTabs.ActiveTab = ItemTab;
                        MainUpdatePanel.Update();
                    }
                }
            }

            // cycle through all existing tabs and eliminate any that are not in the users rights
            for (int i = DesktopTabs.Tabs.Count - 1; i > -1; i--)
            {
                // Walking the tabs backwards lets RemoveAt drop a tab without shifting the
                // positions still to be visited. Only tabs whose ID contains _ItemTab are
                // examined, so add-in search tabs always stay.
                if (DesktopTabs.Tabs[i].ID.Contains("_ItemTab"))
                {
                    // The search ID is characters 0 to 35 and the result ID characters 37 to 72,
                    // skipping the underscore at 36. For "S_R_ItemTab" with 36-character S and R,
                    // these recover S and R.
                    Guid ItemSearchID = new Guid(DesktopTabs.Tabs[i].ID.Substring(0, 36));
                    Guid ItemResultID = new Guid(DesktopTabs.Tabs[i].ID.Substring(37, 36));

                    bool Found = false;

                    if (WebDesktopManager.UserSearches(HttpContext.Current.User.Identity.Name).Exists(testsearch => testsearch.Search == ItemSearchID && testsearch.Result == ItemResultID))
                    {
                        Found = true;
                    }

                    if (Found == false)
                    {

                        DesktopTabs.Tabs.RemoveAt(i);
                        MainUpdatePanel.Update();
                        // When the removed tab was the last one in the list, the page is reloaded
                        // through a redirect, which ends the current request.
                        if (i >= DesktopTabs.Tabs.Count)
                        {
                            Response.Redirect("Default.aspx");
                        }
                    }
                }
            }

        }
    }
}
