/*
 * Answers a schema rowset discovery request by listing the discover and schema rowsets this server
 * advertises in one DataSet table named SchemaRowsets. Each row gives the rowset name, the
 * restriction names it accepts as a string array, and a description. SchemaName restrictions
 * filter the list the same way as property discovery does: with none every row is returned,
 * otherwise only the named rowsets. The list is fixed in code, so a rowset must be added here to
 * be advertised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.Engine.XMLA
{
    /// <summary>
    /// The Cubed SchemaManager class.
    /// </summary>
    public static class SchemaManager
    {
        /// <summary>
        /// Gets the schema rowsets.
        /// </summary>
        /// <param name="Restrictions">The restrictions.</param>
        /// <param name="Properties">The properties.</param>
        /// <param name="MySettings">My settings.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="AppPath">The app path.</param>
        /// <returns></returns>
        public static DataSet GetSchemaRowsets(RestrictionList Restrictions, PropertyList Properties, ServerSettings MySettings, string UserName, string AppPath)
        {
            DataSet dataSet = new DataSet();

            #region Define table

            DataTable table = new DataTable("SchemaRowsets");
            table.Columns.Add("SchemaName", typeof(string));
            // The restriction names are stored as a string array object in a single cell rather
            // than as joined text, so readers of this column get an array.
            table.Columns.Add("Restrictions", typeof(string[]));
            table.Columns.Add("Description", typeof(string));

            #endregion

            // Names are upper-cased to match without regard to case, and because the literals
            // below are already upper case, a restriction of "mdschema_cubes" selects
            // MDSCHEMA_CUBES.
            List<string> myNames = new List<string>();
            foreach (string name in Restrictions.SchemaName)
            {
                myNames.Add(name.ToUpper());
            }

            // An empty filter lists all sixteen rowsets, while unknown names are ignored, so a
            // filter made only of unknown names gives an empty table.
            if (myNames.Count == 0 || myNames.Contains("DISCOVER_DATASOURCES"))
                table.Rows.Add("DISCOVER_DATASOURCES", new string[] { "DataSourceName", "DataSourceDescription", "URL", "ProviderName", "ProviderType", "AuthenticationMode" }, "Returns a list of the cubes on this server");
            if (myNames.Count == 0 || myNames.Contains("DISCOVER_PROPERTIES"))
                table.Rows.Add("DISCOVER_PROPERTIES", new string[] { "PropertyName" }, "Returns a list of properties supported by Cubed");
            if (myNames.Count == 0 || myNames.Contains("DISCOVER_SCHEMA_ROWSETS"))
                table.Rows.Add("DISCOVER_SCHEMA_ROWSETS", new string[] { "SchemaName" }, "Returns a list of the schema rowsets available through Cubed");
            if (myNames.Count == 0 || myNames.Contains("DISCOVER_ENUMERATORS"))
                table.Rows.Add("DISCOVER_ENUMERATORS", new string[] { "EnumName" }, "Returns a list of the enumerators supported by Cubed");
            if (myNames.Count == 0 || myNames.Contains("DISCOVER_KEYWORDS"))
                table.Rows.Add("DISCOVER_KEYWORDS", new string[] { "Keyword" }, "Returns a list of the keywords used by Cubed");
            if (myNames.Count == 0 || myNames.Contains("DISCOVER_LITERALS"))
                table.Rows.Add("DISCOVER_LITERALS", new string[] { "LiteralName" }, "Returns a list of the literals used by Cubed");

            // Rows follow the order of these checks, discover rowsets first, then catalogs, then
            // multidimensional rowsets, whatever order the restrictions were given in.
            if (myNames.Count == 0 || myNames.Contains("DBSCHEMA_CATALOGS"))
                table.Rows.Add("DBSCHEMA_CATALOGS", new string[] { "Catalog_Name" }, "Returns a list of the catalogs (cubes) available on the server");

            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_ACTIONS"))
                table.Rows.Add("MDSCHEMA_ACTIONS", new string[] { "Action_Name" }, "Returns a list of the actions supported by Cubed");
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_CUBES"))
                table.Rows.Add("MDSCHEMA_CUBES", new string[] { "Cube_Name" }, "Returns a list of the Cubes on the server");
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_DIMENSIONS"))
                table.Rows.Add("MDSCHEMA_DIMENSIONS", new string[] { "Dimension_Name", "Cube_Name" }, "Returns a list of the dimensions of cubes on the server");
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_FUNCTIONS"))
                table.Rows.Add("MDSCHEMA_FUNCTIONS", new string[] { "Function_Name" }, "Returns a list of the MDX functions available in Cubed");
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_HIERARCHIES"))
                table.Rows.Add("MDSCHEMA_HIERARCHIES", new string[] { "Hierarchy_Name", "Dimension_Name", "Cube_Name" }, "Returns a list of the hierarchies available");
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_MEASURES"))
                table.Rows.Add("MDSCHEMA_MEASURES", new string[] { "Measure_Name", "Cube_Name" }, "Returns a list of the measures available in the cubes");
            // The restriction lists differ per rowset: MDSCHEMA_MEMBERS names four, including
            // Level_Number, while most rowsets name only one.
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_MEMBERS"))
                table.Rows.Add("MDSCHEMA_MEMBERS", new string[] { "Member_Name", "Cube_Name", "Level_Number", "Dimension_Name" }, "Returns a list of the members available in the cubes");
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_PROPERTIES"))
                table.Rows.Add("MDSCHEMA_PROPERTIES", new string[] { "Property_Name", "Cube_Name", "Dimension_Name" }, "Returns a list of the properties available in the cubes");
            if (myNames.Count == 0 || myNames.Contains("MDSCHEMA_SETS"))
                table.Rows.Add("MDSCHEMA_SETS", new string[] { "Set_Name", "Cube_Name", "Dimension_Name" }, "Returns a list of the sets available in the cubes");

            // One table is always returned, possibly with no rows.
            dataSet.Tables.Add(table);

            return dataSet;
        }
    }
}
