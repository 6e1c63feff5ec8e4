using System;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Obdetec.Cubed.AddIns {
    ///<summary>extends a user control to create a search addin</summary>
    [Serializable]
    public abstract class CubedSearch : System.Web.UI.UserControl {

        ///<summary>blank constructor</summary>
        public CubedSearch() {
            // InitialiseProperties in this class returns true without reading its arguments, so
            // neither constructor applies any configuration.
            this.InitialiseProperties(string.Empty, 1);
        }

        ///<summary>constructor that reads configuration and initialises</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        public CubedSearch(string configurationstring, double configurationversion) {
            this.InitialiseProperties(configurationstring, configurationversion);
        }

        #region IAddIn Members

        ///<summary>Guid of this AddIn</summary>
        public abstract Guid AddInID { get; }

        ///<summary>user defined name of this AddIn</summary>
        public abstract string Name { get; }

        ///<summary>user defined description of this AddIn</summary>
        public abstract string Description { get; }

        ///<summary>current version of this addin</summary>
        public abstract double CurrentVersion { get; }

        ///<summary>path and name of the UserControl that will render this web search in ASP.NET form</summary>
        public abstract string UserControlName { get; }

        ///<summary>type of this addin</summary>
        public AddInType Type {
            // This is always DesktopSearch and matches CubedSearchDescription.Type.
            get { return AddInType.DesktopSearch; }
        }

        ///<summary>configuration control instance for this addin</summary>
        public IAddInConfiguration ConfigurationControl {
            // Searches expose no configuration control here. This is always null, so callers must
            // not dereference it.
            get { return null; }
        }

        ///<summary>stores the configuration string</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool WriteConfiguration(string configurationstring) {
            // Any string, including null, is discarded and success is reported.
            return true;
        }

        ///<summary>decrypts and writes a configuration string from an encrypted format (used by safepoint is writing back an encrypted model)</summary>
        ///<param name="configurationstring">encrypted configuration string</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool SetConfiguration(string configurationstring) {
            // No decryption happens. The argument is ignored and true is returned.
            return true;
        }

        /// <summary>
        /// encrypts and saves the current web search
        /// </summary>
        /// <returns>encrypted configuration string</returns>
        public abstract string SaveWebSearch();

        /// <summary>
        /// reads and loads the passed in web search
        /// </summary>
        /// <param name="searchdetails">encrypted search details</param>
        /// <returns>true for success, falkse for failure</returns>
        public abstract bool LoadWebSearch(string searchdetails);
        
        ///<summary>gets and Cubed resultsviewer to run this search with</summary>
        ///<returns>results</returns>
        public abstract object GetWebResults();

        ///<summary>initialises an object based on a configuration string and configuration string version</summary>
        ///<param name="configurationstring">configuration string</param>
        ///<param name="configurationversion">configuration string version</param>
        ///<returns>true for success, falkse for failure</returns>
        public bool InitialiseProperties(string configurationstring, double configurationversion) {
            // Always true, whatever configuration string or version is given.
            return true;
        }

        ///<summary>updates configurations stored as strings to the latest version</summary>
        ///<param name="currentconfiguration">configuration string</param>
        ///<param name="configurationversion">version of the configuration string</param>
        ///<returns>updated configuration string</returns>
        public string UpdateConfiguration(string currentconfiguration,double configurationversion) {
            // Every input comes back as an empty string, so configuration passed through here is
            // lost.
            return string.Empty;
        }

        ///<summary>gets and Windows Forms resultsviewer to run this search with</summary>
        ///<returns>results</returns>
        public object GetWindowsResults() {
            // Always null. Results come only from the abstract GetWebResults.
            return null;
        }

        ///<summary>connection string to Cubed database</summary>
        public abstract string ConnectionString { set; get; }

        ///<summary>names of windows resultviewers to run this search with - is only used when calling from a web page</summary>
        public abstract List<CubedResult> ResultsViewers { get; }
        #endregion
    }
}
