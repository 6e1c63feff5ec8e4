/*
 * Builds the DISCOVER_ENUMERATORS response as one fixed, hard-coded table in which each row is a
 * single element of one enumeration, with the enumeration's name, description and type repeated on
 * each of its element rows. The EnumName restrictions decide which enumeration blocks are written.
 * With none, every block is added; otherwise only blocks whose name exactly matches a restriction,
 * compared case-sensitively by List.Contains. Blocks appear in the order written here, whatever
 * the order of the restrictions. A restriction naming no block adds nothing, so the table can come
 * back with its columns but no rows.
 */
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
    /// Class for handling the XMLA Discover Enumerator Request Types
    /// </summary>
    public static class EnumerationManager
    {
        #region Methods (1) 
        /// <summary>
        /// Gets the enumerators.
        /// </summary>
        /// <param name="MySettings">My settings.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="AppPath">The app path.</param>
        /// <param name="Restrictions">The restrictions.</param>
        /// <param name="Properties">The properties.</param>
        /// <returns></returns>
        public static DataSet GetEnumerators(RestrictionList Restrictions, PropertyList Properties, ServerSettings MySettings, string UserName, string AppPath)
        {
            //Create the container
            DataSet ds = new DataSet();
            // The table name is what the caller finds in the returned DataSet, and it is the only
            // table added there.
            DataTable dt = new DataTable("Enumerators");
            //Add the columns
            dt.Columns.Add("EnumName", typeof(string));
            // Every dt.Rows.Add call below passes six values positionally, so they fill the
            // columns in the order they are added here. Because all six columns are strings,
            // reordering them would shift values into the wrong fields without raising any error.
            dt.Columns.Add("EnumDescription", typeof(string));
            // EnumType names the data type of ElementValue; every element row below uses "String".
            dt.Columns.Add("EnumType", typeof(string));
            dt.Columns.Add("ElementName", typeof(string));
            dt.Columns.Add("ElementDescription", typeof(string));
            // ElementValue holds numbers as text, such as "16", so a consumer comparing or
            // combining values has to parse them first.
            dt.Columns.Add("ElementValue", typeof(string));

            //Work out the enumeration request
            List<string> EnumRequests = new List<string>();
            // Copying the restriction values into a List gives the Contains checks below. An empty
            // EnumName collection leaves the count at zero, which each block treats as a request
            // for everything: no restriction yields all eleven blocks, 55 rows in total. A request
            // of just "FormatType" yields its 3 rows. Duplicate names do no harm, because each
            // block is tested once.
            foreach (string Restriction in Restrictions.EnumName) { EnumRequests.Add(Restriction); }
            //Add the Datasource enumeration object
            if (EnumRequests.Count == 0 || EnumRequests.Contains("ContentType"))
            {
                // The EnumName and EnumDescription strings are repeated verbatim on every element
                // row of a block. A change to one enumeration's description has to be made on each
                // of its rows to keep them consistent.
                dt.Rows.Add("ContentType", "The type of content returned from a Discover or Execute method", "String", "Schema", "Return only the schema of the request", "1");
                dt.Rows.Add("ContentType", "The type of content returned from a Discover or Execute method", "String", "Data", "Return only the data of the request", "2");
                dt.Rows.Add("ContentType", "The type of content returned from a Discover or Execute method", "String", "SchemaData", "Return both the schema and the data of the request", "3");
            }
            // Only an exact restriction of "AxisFormatType" selects this block. A shorter or
            // differently cased name such as "axisformattype" does not, unlike the substring
            // matching DatasourceManager applies to names.
            if (EnumRequests.Count == 0 || EnumRequests.Contains("AxisFormatType"))
            {
                // AxisFormatType values run 1 to 3 consecutively, not as separate bits like
                // TreeOpType further down.
                dt.Rows.Add("AxisFormatType", "The format of the axis for a Multi Dimensional dataset", "String", "TupleFormat", "The dataset includes Tuple elements", "1");
                dt.Rows.Add("AxisFormatType", "The format of the axis for a Multi Dimensional dataset", "String", "ClusterFormat", "The dataset includes CrossProduct elements", "2");
                dt.Rows.Add("AxisFormatType", "The format of the axis for a Multi Dimensional dataset", "String", "CustomFormat", "A custom dataset format", "3");
            }
            if (EnumRequests.Count == 0 || EnumRequests.Contains("FormatType"))
            {
                // FormatType describes the shape of results. The names are stored only as strings
                // in the table, so no enum conversion happens here.
                dt.Rows.Add("FormatType", "The format of the data to return", "String", "Tabular", "Returns a flat or hierarchical rowset", "1");
                dt.Rows.Add("FormatType", "The format of the data to return", "String", "Multidimensional", "Returns a multi-dimensional dataset", "2");
                dt.Rows.Add("FormatType", "The format of the data to return", "String", "Native", "Returns whatever is deemed to be the most appropriate for the query", "3");
            }
            // A block may hold just one element. It is still gated by the same name test, so
            // restricting to MDXSupportType returns exactly one row.
            if (EnumRequests.Count == 0 || EnumRequests.Contains("MDXSupportType"))
            {
                dt.Rows.Add("MDXSupportType", "Indicates the level of MDX Support", "String", "Core", "Indicates core level MDX Support", "1");
            }
            if (EnumRequests.Count == 0 || EnumRequests.Contains("StateSupportType"))
            {
                dt.Rows.Add("StateSupportType", "Indicates the level of State Support available", "String", "None", "No Support for saving state", "1");
                dt.Rows.Add("StateSupportType", "Indicates the level of State Support available", "String", "Sessions", "Indicates support for using sessions for saving state", "2");
            }
            if (EnumRequests.Count == 0 || EnumRequests.Contains("TreeOpType"))
            {
                // TreeOpType values double at each step from 1 to 32, so each element owns one
                // distinct bit. CHILDREN plus SELF, for example, sums to 9 without colliding with
                // any single element's value.
                dt.Rows.Add("TreeOpType", "Indicates the desired tree operation", "String", "MDTREEOP_CHILDREN", "Returns children of the selected member", "1");
                dt.Rows.Add("TreeOpType", "Indicates the desired tree operation", "String", "MDTREEOP_SIBLINGS", "Returns the siblings of the selected member", "2");
                dt.Rows.Add("TreeOpType", "Indicates the desired tree operation", "String", "MDTREEOP_PARENT", "Returns the parent of the selected member", "4");
                dt.Rows.Add("TreeOpType", "Indicates the desired tree operation", "String", "MDTREEOP_SELF", "Returns the selected member", "8");
                dt.Rows.Add("TreeOpType", "Indicates the desired tree operation", "String", "MDTREEOP_DESCENDANTS", "Returns the descendants of the selected member", "16");
                dt.Rows.Add("TreeOpType", "Indicates the desired tree operation", "String", "MDTREEOP_ANCESTORS", "Returns the ancestors of the selected member", "32");
            }
            // This block lists seventeen request names, but DiscoveryManager.Discover routes only
            // five of them. The rest, such as MDSCHEMA_MEMBERS, reach its default case and return
            // a DataSet with no tables.
            if (EnumRequests.Count == 0 || EnumRequests.Contains("RequestTypes"))
            {
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DISCOVER_DATASOURCES", "Returns the discover datasources rowset", "1");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DISCOVER_PROPERTIES", "Returns the discover properties rowset", "2");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DISCOVER_SCHEMA_ROWSETS", "Returns the discover schema rowsets rowset", "3");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DISCOVER_ENUMERATORS", "Returns the discover enumerators rowset", "4");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DISCOVER_KEYWORDS", "Returns the discover keywords rowset", "5");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DISCOVER_LITERALS", "Returns the discover literals rowset", "6");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DISCOVER_XML_METADATA", "Returns the discover XML Metadata rowset", "7");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "DBSCHEMA_CATALOGS", "Returns the DBSchema Catalogs rowset", "8");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_ACTIONS", "Returns the MDSchema Catalogs rowset", "9");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_CUBES", "Returns the MDSchema Cubes rowset", "10");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_DIMENSIONS", "Returns the MDSchema Dimensions rowset", "11");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_FUNCTIONS", "Returns the MDSchema Functions rowset", "12");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_HIERARCHIES", "Returns the MDSchema Hierarchies rowset", "13");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_MEASURES", "Returns the MDSchema Measures rowset", "14");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_MEMBERS", "Returns the MDSchema Members rowset", "15");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_PROPERTIES", "Returns the MDSchema Properties rowset", "16");
                dt.Rows.Add("RequestTypes", "Determines the returned rowset from an XMLA Discover method", "String", "MDSCHEMA_SETS", "Returns the MDSchema Sets rowset", "17");
            }
            if (EnumRequests.Count == 0 || EnumRequests.Contains("ProviderType"))
            {
                // DMP is advertised here. GetDatasources, however, fills its ProviderType column
                // with only MDP and TDP, and returns no rows at all when the ProviderType
                // restriction contains DMP.
                dt.Rows.Add("ProviderType", "The types of connection supported by this provider", "String", "TDP", "Indicates a Tabular Data Provider", "1");
                dt.Rows.Add("ProviderType", "The types of connection supported by this provider", "String", "MDP", "Indicates a Multi-Dimensional Data Provider", "2");
                dt.Rows.Add("ProviderType", "The types of connection supported by this provider", "String", "DMP", "Indicates a Data Mining Provider", "3");
            }
            if (EnumRequests.Count == 0 || EnumRequests.Contains("AuthenticationModeType"))
            {
                // Data source rows from GetDatasources always report Integrated. That method
                // leaves out every cube when the AuthenticationMode restriction is anything other
                // than Integrated.
                dt.Rows.Add("AuthenticationModeType", "The types of authentication mode supported by this provider", "String", "Unauthenticated", "The provider requires no username or password", "1");
                dt.Rows.Add("AuthenticationModeType", "The types of authentication mode supported by this provider", "String", "Authenticated", "The provider requires a plain username and password", "2");
                dt.Rows.Add("AuthenticationModeType", "The types of authentication mode supported by this provider", "String", "Integrated", "The provider requires integrated system authentication", "3");
            }
            if (EnumRequests.Count == 0 || EnumRequests.Contains("PropertyAccessType"))
            {
                // ReadWrite carries value 3, the sum of Read (1) and Write (2).
                dt.Rows.Add("PropertyAccessType", "The types of access a property supports", "String", "Read", "Permits Read-Only access", "1");
                dt.Rows.Add("PropertyAccessType", "The types of access a property supports", "String", "Write", "Permits Write-Only access", "2");
                dt.Rows.Add("PropertyAccessType", "The types of access a property supports", "String", "ReadWrite", "Permits both Read & Write Access", "3");
            }
            if (EnumRequests.Count == 0 || EnumRequests.Contains("SchemaRowsets"))
            {
                // SchemaRowsets runs to eleven entries, including MDSCHEMA_KPIS, which does not
                // appear in the RequestTypes block above. Its values 1 to 11 are positions in this
                // list, separate from the RequestTypes numbering; MDSCHEMA_CUBES, for instance, is
                // 3 here but 10 there.
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "DBSCHEMA_CATALOGS", "Returns a list of the Catalogs (Cubes) available on the server", "1");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_ACTIONS", "Returns a list of available actions on the server", "2");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_CUBES", "Returns a list of available cubes on the server (which in Cubed is the same as the catalogs)", "3");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_DIMENSIONS", "Returns a list of the dimensions in the selected cube", "4");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_FUNCTIONS", "Returns a list of the MDX and external functions available", "5");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_HIERARCHIES", "Returns a list of the hierarchies in the cube", "6");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_MEASURES", "Returns a list of the measures available in the selected cube", "7");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_MEMBERS", "Returns a list of the members available in the selected cube", "8");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_PROPERTIES", "Returns a list of the properties on the server", "9");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_SETS", "Returns a list of the sets available in the selected cube", "10");
                dt.Rows.Add("SchemaRowsets", "Contains the Schema Rowsets that can be returned through the DISCOVER_SCHEMA_ROWSETS option", "String", "MDSCHEMA_KPIS", "Returns a list of the KPIs available in the selected cube", "11");
            }
            //Add the datatable to the dataset and return it
            ds.Tables.Add(dt);
            // The DataSet carries exactly this one table, even when no block matched and the table
            // has no rows.
            return ds;
        }
        #endregion Methods 
    }
}
