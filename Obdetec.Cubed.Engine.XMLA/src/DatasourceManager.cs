using System;
using System.Collections.Generic;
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
    /// Class for handling the XMLA Discover DataSource Request Types
    /// </summary>
    public static class DatasourceManager
    {
        #region Methods (2) 
        /// <summary>
        /// Gets the data sources.
        /// </summary>
        /// <param name="MySettings">My settings.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="AppPath">The app path.</param>
        /// <param name="Restrictions">The restrictions.</param>
        /// <param name="Properties">The properties.</param>
        /// <returns></returns>
        public static DataSet GetDatasources(RestrictionList Restrictions, PropertyList Properties, ServerSettings MySettings, string UserName, string AppPath)
        {
            //Create the container
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("DataSources");
            //Add the columns
            dt.Columns.Add("DataSourceName", typeof(string));
            dt.Columns.Add("DataSourceDescription", typeof(string));
            dt.Columns.Add("URL", typeof(string));
            dt.Columns.Add("DataSourceInfo", typeof(string));
            dt.Columns.Add("ProviderName", typeof(string));
            // The column holds the whole list object, so every added row refers to the same
            // SupportedProviders instance.
            dt.Columns.Add("ProviderType", typeof(List<ProviderTypes>));
            dt.Columns.Add("AuthenticationMode", typeof(AuthenticationModeTypes));

            //Work out the provider types
            List<ProviderTypes> SupportedProviders = new List<ProviderTypes>();
            SupportedProviders.Add(ProviderTypes.MDP);
            SupportedProviders.Add(ProviderTypes.TDP);
            
            //Add the Datasource object once per cube
            List<Obdetec.Cubed.Structures.Cube> Cubes = CubeManager.ReadCubes();
            bool ShouldntAdd;
            DataRow DataRow;
            // One data source row is produced for each stored cube that passes every restriction
            // below.
            foreach (Obdetec.Cubed.Structures.Cube Cube in Cubes)
            {
                ShouldntAdd = false;

                //Compare it to the restrictions
                if (Restrictions.DataSourceName != null && Restrictions.DataSourceName != string.Empty && !Cube.Name.Contains(Restrictions.DataSourceName)) ShouldntAdd = true;
                if (Restrictions.DataSourceDescription != null && Restrictions.DataSourceDescription != string.Empty && !Cube.Description.Contains(Restrictions.DataSourceDescription)) ShouldntAdd = true;
                // Any DMP entry in the requested provider types excludes every cube, as data
                // mining is not among the supported providers.
                foreach (ProviderTypes prov in Restrictions.ProviderType) { if (prov == ProviderTypes.DMP) { ShouldntAdd = true; } }
                // A cube is kept only when the requested authentication mode equals Integrated,
                // the single mode this server reports.
                if (Restrictions.AuthenticationMode != AuthenticationModeTypes.Integrated) ShouldntAdd = true;
                // The URL restriction is compared to the application path ignoring case, and must
                // match it whole.
                if (Restrictions.URL != null && Restrictions.URL != string.Empty && Restrictions.URL.ToUpper() != AppPath.ToUpper()) ShouldntAdd = true;

                //Add the datasource
                if (!ShouldntAdd)
                {
                    DataRow = dt.NewRow();
                    DataRow["DataSourceName"] = Cube.Name;
                    DataRow["DataSourceDescription"] = Cube.Description;
                    DataRow["URL"] = AppPath;
                    // DataSourceInfo names the cube as the initial catalog, so a client can
                    // connect straight to it; for example cube "Sales" gives "Initial
                    // Catalog=Sales;".
                    DataRow["DataSourceInfo"] = "Initial Catalog=" + Cube.Name + ";";
                    // The provider name comes from the connector registered for the configured
                    // storage provider, so an ID with no registered connector makes the indexer
                    // fail here.
                    DataRow["ProviderName"] = AddInManager.Connectors[MySettings.StorageProvider.ConnectorID].Name;
                    DataRow["ProviderType"] = SupportedProviders;
                    DataRow["AuthenticationMode"] = AuthenticationModeTypes.Integrated;
                    dt.Rows.Add(DataRow);
                }
            }
            //Add the datatable to the dataset and return it
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Gets the catalogs.
        /// </summary>
        /// <param name="MySettings">My settings.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="AppPath">The app path.</param>
        /// <param name="Restrictions">The restrictions.</param>
        /// <param name="Properties">The properties.</param>
        /// <returns></returns>
        public static DataSet GetCatalogs(RestrictionList Restrictions, PropertyList Properties, ServerSettings MySettings, string UserName, string AppPath)
        {
            //Create the container
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Catalogs");

            //Add the columns
            dt.Columns.Add("CatalogName", typeof(string));
            //Add the Catalog object once per cube
            List<Obdetec.Cubed.Structures.Cube> Cubes = CubeManager.ReadCubes();
            bool ShouldntAdd;
            DataRow DataRow;
            foreach (Obdetec.Cubed.Structures.Cube Cube in Cubes)
            {
                ShouldntAdd = false;

                //Compare it to the restrictions
                if (Restrictions.CatalogName != null && Restrictions.CatalogName != string.Empty && !Cube.Name.Contains(Restrictions.CatalogName)) ShouldntAdd = true;

                //Add the catalog
                if (!ShouldntAdd)
                {
                    DataRow = dt.NewRow();
                    DataRow["CatalogName"] = Cube.Name;
                    dt.Rows.Add(DataRow);
                }
            }
            //Add the datatable to the dataset and return it
            ds.Tables.Add(dt);
            // With no cubes or no match the dataset still holds one Catalogs table with no rows.
            return ds;
        }
        #endregion Methods 
    }
}
