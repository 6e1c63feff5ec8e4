/*
 * Renders the matches of a desktop keyword search as grid rows with up to ten viewer buttons each,
 * and records a chosen viewer as an opened search. The page assigns Results. In PreRender,
 * GetResults flattens each search into a DataTable row whose slot 1 is the default viewer and
 * whose later slots hold the other viewers. A viewer command carries "searchID|resultID", which
 * ResultViewer_Command passes to OpenSearch for the current user, and the page later turns that
 * into a tab. Errors are logged when logging settings exist and otherwise dropped.
 */
namespace Obdetec.Cubed.Desktop
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Obdetec.Cubed.Engine.Desktop;
    using Obdetec.Cubed.AddIns;
    using Obdetec.Cubed.Structures;
    using System.Data;
    using Obdetec.Cubed.Utilities.Logging;
    using System.Configuration;
    using System.Linq;

    /// <summary>
    /// user control code for the search results
    /// </summary>
    public class SearchResultsControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Set by the page's search button handler. It stays null on requests without a search, and
        /// PreRender then leaves the grid untouched.
        /// </summary>
        public GenericKeyCollection<Guid, DesktopSearch> Results;

        protected GridView ResultsView;

        /// <summary>
        /// Binding happens here so it sees Results set by the page's button handler, which runs
        /// earlier in the same request.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // see if we have results
            try
            {
                if (Results != null)
                {
                    ResultsView.DataSource = GetResults();
                    ResultsView.DataBind();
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
        /// The command argument is split on '|' and each half parsed as a Guid. An argument without
        /// the separator, or with non-GUID text, throws and is only logged, so nothing is opened.
        /// </summary>
        protected void ResultViewer_Command(object sender, CommandEventArgs e)
        {
            try
            {
                // get the user name
                string UserName = HttpContext.Current.User.Identity.Name;

                // split up the command argument
                Guid SearchID = new Guid(e.CommandArgument.ToString().Split('|')[0]);

                WebDesktopManager.OpenSearch(UserName, SearchID, new Guid(e.CommandArgument.ToString().Split('|')[1]));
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
        /// Get's the datatable of search results that we want to show
        /// </summary>
        /// <returns></returns>
        private DataTable GetResults()
        {
            // Builds a fixed-shape table: six search columns, plus three columns for each of ten
            // viewer slots. Each slot has an ID holding the "searchID|resultID" command argument,
            // an image URL and a bool visibility flag, so the grid can bind a fixed set of
            // buttons.
            DataTable Table = new DataTable();

            // create our columns
            // the search info
            Table.Columns.Add("ID");
            Table.Columns.Add("SearchName");
            Table.Columns.Add("SearchAddInName");
            Table.Columns.Add("SearchDescription");
            Table.Columns.Add("EditSearch");
            Table.Columns.Add("DeleteSearch");

            // the ten viewers that we can have in a search
            // Viewer 1
            Table.Columns.Add("Result1ID");
            Table.Columns.Add("Result1ImageUrl");
            Table.Columns.Add("Result1Visible", typeof(bool));

            // Viewer 2
            Table.Columns.Add("Result2ID");
            Table.Columns.Add("Result2ImageUrl");
            Table.Columns.Add("Result2Visible", typeof(bool));

            // Viewer 3
            Table.Columns.Add("Result3ID");
            Table.Columns.Add("Result3ImageUrl");
            Table.Columns.Add("Result3Visible", typeof(bool));

            // Viewer 4
            Table.Columns.Add("Result4ID");
            Table.Columns.Add("Result4ImageUrl");
            Table.Columns.Add("Result4Visible", typeof(bool));

            // Viewer 5
            Table.Columns.Add("Result5ID");
            Table.Columns.Add("Result5ImageUrl");
            Table.Columns.Add("Result5Visible", typeof(bool));

            // Viewer 6
            Table.Columns.Add("Result6ID");
            Table.Columns.Add("Result6ImageUrl");
            Table.Columns.Add("Result6Visible", typeof(bool));

            // Viewer 7
            Table.Columns.Add("Result7ID");
            Table.Columns.Add("Result7ImageUrl");
            Table.Columns.Add("Result7Visible", typeof(bool));

            // Viewer 8
            Table.Columns.Add("Result8ID");
            Table.Columns.Add("Result8ImageUrl");
            Table.Columns.Add("Result8Visible", typeof(bool));

            // Viewer 9
            Table.Columns.Add("Result9ID");
            Table.Columns.Add("Result9ImageUrl");
            Table.Columns.Add("Result9Visible", typeof(bool));

            // Viewer 10
            Table.Columns.Add("Result10ID");
            Table.Columns.Add("Result10ImageUrl");
            Table.Columns.Add("Result10Visible", typeof(bool));

            // Searches whose default result is not among their viewers are left out, since slot 1 needs a default viewer.
            foreach (DesktopSearch ThisSearch in Results)
            {
                if (ThisSearch.AvailableViewers.Count > 0 && (from DesktopSearchResult testsearch in ThisSearch.AvailableViewers where testsearch.ResultID == ThisSearch.DefaultResult select testsearch).Any())
                {
                    DataRow Row = Table.NewRow();
                    Row["ID"] = ThisSearch.ID;
                    Row["SearchName"] = ThisSearch.Name;
                    // The add-in name is looked up in the search add-in registry by the search's
                    // SearchID, not by its ID.
                    Row["SearchAddInName"] = AddInManager.SearchControls[ThisSearch.SearchID].Name;
                    Row["SearchDescription"] = ThisSearch.Description;
                    // The default viewer is known to be among the available viewers here.
                    Row["Result1ID"] = ThisSearch.ID + "|" + (from DesktopSearchResult testsearch in ThisSearch.AvailableViewers where testsearch.ResultID == ThisSearch.DefaultResult select testsearch).FirstOrDefault().ResultID;
                    // The logo file name comes from the result add-in's instance and is placed
                    // under ./images/.
                    Row["Result1ImageUrl"] = "./images/" + AddInManager.ResultControls[(from DesktopSearchResult testsearch in ThisSearch.AvailableViewers where testsearch.ResultID == ThisSearch.DefaultResult select testsearch).FirstOrDefault().ResultID].ResultInstance.SearchLogo;
                    Row["Result1Visible"] = true;
                    int i = 2;
                    // Non-default viewers fill slots from 2 in list order. For example, viewers
                    // [V1, V2, V3] with default V2 give slot 1 = V2, slot 2 = V1 and slot 3 = V3.
                    foreach (DesktopSearchResult ThisResult in (from DesktopSearchResult testresult in ThisSearch.AvailableViewers where testresult.ResultID != ThisSearch.DefaultResult select testresult))
                    {
                        Row["Result" + i.ToString() + "ID"] = ThisSearch.ID + "|" + ThisResult.ResultID;
                        Row["Result" + i.ToString() + "ImageUrl"] = "./images/" + AddInManager.ResultControls[ThisResult.ResultID].ResultInstance.SearchLogo;
                        Row["Result" + i.ToString() + "Visible"] = true;
                        i++;
                    }

                    // Slots after the filled ones are hidden: with 3 viewers, i runs 3 to 9 and
                    // sets Result4Visible through Result10Visible to false. The viewer count must
                    // not exceed ten, since columns stop at Result10.
                    for (i = ThisSearch.AvailableViewers.Count; i < 10; i++)
                    {
                        Row["Result" + (i + 1).ToString() + "Visible"] = false;
                    }

                    Table.Rows.Add(Row);
                }
            }

            return Table;
        }

        protected void DeleteSearch_Click(object sender, EventArgs e)
        {
        }
    }
}
