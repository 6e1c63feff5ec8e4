/*
 * Dispatches an XMLA Discover call to the manager that builds the rowset for its request type, and
 * hands that DataSet straight back. The restrictions, properties, settings, user name and
 * application path pass through unchanged. Only the properties handler also receives the
 * connection parameters.
 */
using System;
using System.Data;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;
using Obdetec.Cubed.Engine.Persistence;
using Obdetec.Cubed.Utilities.Logging;
using System.Security.Principal;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Engine.Databases;
using Obdetec.Cubed.Engine.Query;

namespace Obdetec.Cubed.Engine.XMLA
{
    /// <summary>
    /// Class deals with XMLA Discover.
    /// </summary>
    public static class DiscoveryManager
    {
        #region Methods (1) 

        /// <summary>
        /// Discovers the specified request type..
        /// </summary>
        /// <param name="MySettings">My settings.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="AppPath">The app path.</param>
        /// <param name="Restrictions">The restrictions.</param>
        /// <param name="Properties">The properties.</param>
        /// <param name="RequestType">Type of the request.</param>
        /// <returns></returns>
        public static DataSet Discover(RequestTypes RequestType, RestrictionList Restrictions, PropertyList Properties, ServerSettings MySettings, string UserName, string AppPath, ConnectionParameters MyConnection)
        {
            // Five request types are routed. Each branch returns directly, so no case falls
            // through and nothing is added to the result here.
            switch (RequestType)
            {
                case RequestTypes.DISCOVER_DATASOURCES:
                    return DatasourceManager.GetDatasources(Restrictions, Properties, MySettings, UserName, AppPath);
                case RequestTypes.DISCOVER_ENUMERATORS:
                    return EnumerationManager.GetEnumerators(Restrictions, Properties, MySettings, UserName, AppPath);
                case RequestTypes.DISCOVER_PROPERTIES:
                    return PropertyManager.GetProperties(Restrictions, Properties, MySettings, UserName, AppPath, MyConnection);
                case RequestTypes.DISCOVER_SCHEMA_ROWSETS:
                    return SchemaManager.GetSchemaRowsets(Restrictions, Properties, MySettings, UserName, AppPath);
                // Catalogs are built by the data source manager, one row per cube name that passes
                // the CatalogName substring test.
                case RequestTypes.DBSCHEMA_CATALOGS:
                    return DatasourceManager.GetCatalogs(Restrictions, Properties, MySettings, UserName, AppPath);
                // Any other request type, such as MDSCHEMA_CUBES or DISCOVER_KEYWORDS, gets a
                // DataSet with no tables rather than an exception.
                default:
                    return new System.Data.DataSet();
            }
        }

        #endregion Methods 
    }
}
