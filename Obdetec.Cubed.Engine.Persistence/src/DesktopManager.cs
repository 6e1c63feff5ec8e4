using System;
using System.Collections.Generic;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Engine.Persistence {
    /// <summary>
    /// This class defines the methods that can be used to access Desktops on the Repository.
    /// </summary>
    public static class DesktopManager {

        #region Save Desktops

        /// <summary>
        /// Saves a Desktop Search to storage.
        /// </summary>
        /// <param name="search">Desktop Search to save.</param>
        public static bool SaveSearch(DesktopSearch search) {
            // A false result from storage is turned into an exception, so this method only ever
            // returns true.
            if(!StorageManager.SaveSearch(search))
                throw new DesktopManagerException("Error saving search: " + search.Name + ".", null, string.Empty);
            return true;
        }
        /// <summary>
        /// Saves a Desktop Dashboard to storage.
        /// </summary>
        /// <param name="dashboard">Desktop Dashboard to save.</param>
        public static bool SaveDashboard(DesktopDashboard dashboard) {
            // The message names the dashboard by its username, which is also the key
            // ReadDashboard(string) uses.
            if(!StorageManager.SaveDashboard(dashboard))
                throw new DesktopManagerException("Error saving dashboard: " + dashboard.Username + ".", null, string.Empty);
            return true;
        }
        #endregion
        #region Read Desktops

        /// <summary>
        /// Get a list of all the saved desktop searches matching the specified criteria.
        /// </summary>
        /// <param name="criteria">Criteria to match.</param>
        /// <returns>List of Desktop Searches.</returns>
        public static GenericKeyCollection<Guid, DesktopSearch> MatchSearches(List<string> criteria) {
            // Matching is left entirely to storage. The result is keyed by search ID.
            return StorageManager.MatchSearches(criteria);
        }
        /// <summary>
        /// Reads a Desktop Search from storage.
        /// </summary>
        /// <param name="searchid">ID of Search to read.</param>
        /// <returns>Desktop Search structure.</returns>
        public static DesktopSearch ReadSearch(Guid searchid) {
            // Reads pass straight through. Whatever storage returns for an unknown ID is returned
            // unchanged.
            return StorageManager.ReadSearch(searchid);
        }
        /// <summary>
        /// Reads a Desktop Dashboard from storage.
        /// </summary>
        /// <param name="username">Username of Dashboard to read.</param>
        /// <returns>Desktop Dashboard structure.</returns>
        public static DesktopDashboard ReadDashboard(string username) {
            // A dashboard can be read either by owner username or by ID.
            return StorageManager.ReadDashboard(username);
        }
        /// <summary>
        /// Reads a Desktop Dashboard from storage.
        /// </summary>
        /// <param name="dashboardid">ID of Dashboard to read.</param>
        /// <returns>Desktop Dashboard structure.</returns>
        public static DesktopDashboard ReadDashboard(Guid dashboardid) {
            return StorageManager.ReadDashboard(dashboardid);
        }
        #endregion
        #region Delete Desktops

        /// <summary>
        /// Deletes a Desktop Search from storage.
        /// </summary>
        /// <param name="searchid">ID of Search to delete.</param>
        public static bool DeleteSearch(Guid searchid) {
            // A false result from storage is turned into an exception, so callers only see true or
            // a throw.
            if(!StorageManager.DeleteSearch(searchid))
                throw new DesktopManagerException("Error deleting search: " + searchid.ToString(), null, string.Empty);
            return true;
        }
        /// <summary>
        /// Deletes a Desktop Dashboard from storage.
        /// </summary>
        /// <param name="dashboardid">ID of Dashboard to delete.</param>
        public static bool DeleteDashboard(Guid dashboardid) {
            // A false result from storage is turned into an exception, so callers only see true or
            // a throw.
            if(!StorageManager.DeleteDashboard(dashboardid))
                throw new DesktopManagerException("Error deleting dashboard: " + dashboardid.ToString(), null, string.Empty);
            return true;
        }
        #endregion
    }
}
