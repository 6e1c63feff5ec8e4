/*
 * Answers a property discovery request with a DataSet holding one table named Properties, one row
 * per supported property. Each row gives the property's name, description, type label, access
 * type, whether it is required, and its current value as a string. Values come partly from the
 * request's PropertyList and partly from the connection parameters. The PropertyName restrictions
 * act as a filter: with none, every property is listed, and otherwise only the named ones are.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Structures.XMLA;

namespace Obdetec.Cubed.Engine.XMLA
{
    /// <summary>
    /// The Cubed PropertyManager class.
    /// </summary>
    public static class PropertyManager
    {
        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <param name="Restrictions">The restrictions.</param>
        /// <param name="Properties">The properties.</param>
        /// <param name="MySettings">My settings.</param>
        /// <param name="UserName">Name of the user.</param>
        /// <param name="AppPath">The app path.</param>
        /// <returns></returns>
        public static DataSet GetProperties(RestrictionList Restrictions, PropertyList Properties, ServerSettings MySettings, string UserName, string AppPath, ConnectionParameters MyConnection)
        {
            DataSet dataSet = new DataSet();

            #region Define table
            
            // Rows are added by position, so each Rows.Add call below must give its six values in
            // this column order.
            DataTable table = new DataTable("Properties");
            table.Columns.Add("PropertyName", typeof(string));
            table.Columns.Add("PropertyDescription", typeof(string));
            table.Columns.Add("PropertyType", typeof(string));
            // This column holds the enum value itself rather than its text, unlike Value, which is
            // always a string.
            table.Columns.Add("PropertyAccessType", typeof(PropertyAccessTypes));
            table.Columns.Add("IsRequired", typeof(bool));
            table.Columns.Add("Value", typeof(string));

            #endregion

            // Restriction names are upper-cased so the filter ignores case, because each check
            // below compares against an upper-case literal, e.g. a restriction of "axisFormat"
            // selects the AxisFormat row.
            List<string> myNames = new List<string>();
            foreach (string name in Restrictions.PropertyName)
            {
                myNames.Add(name.ToUpper());
            }

            // An empty restriction list selects every row, a name that matches no property adds
            // nothing, and a name given twice still adds its row once because each property is
            // tested once.
            if (myNames.Count == 0 || myNames.Contains("ADMIN"))
                table.Rows.Add("Admin", "Defines whether a user is connector as an administator or not", "Boolean", PropertyAccessTypes.ReadWrite, false, MyConnection.Admin.ToString());
            // AxisFormat is the only property marked as required.
            if (myNames.Count == 0 || myNames.Contains("AXISFORMAT"))
                table.Rows.Add("AxisFormat", "Defines the axis format to return query results in", "EnumString", PropertyAccessTypes.Write, true, Properties.AxisFormat.ToString());
            if (myNames.Count == 0 || myNames.Contains("BEGINRANGE"))
                table.Rows.Add("BeginRange", "Defines the start of the cell range to return", "Integer", PropertyAccessTypes.Write, false, Properties.BeginRange.ToString());
            // Catalog and Cube both report the same value, the connection's cube name.
            if (myNames.Count == 0 || myNames.Contains("CATALOG"))
                table.Rows.Add("Catalog", "The name of the cube which is currently connected", "String", PropertyAccessTypes.Read, false, MyConnection.Cube);
            if (myNames.Count == 0 || myNames.Contains("CONNECTIONSTRING"))
                table.Rows.Add("ConnectionString", "The connection string used to establish this connection", "String", PropertyAccessTypes.Read, false, MyConnection.ConnectionString);
            if (myNames.Count == 0 || myNames.Contains("CONTENT"))
                table.Rows.Add("Content", "The type of content requested", "EnumString", PropertyAccessTypes.Write, false, Properties.Content.ToString());
            if (myNames.Count == 0 || myNames.Contains("CUBE"))
                table.Rows.Add("Cube", "The cube which has been connected to", "String", PropertyAccessTypes.Read, false, MyConnection.Cube);
            if (myNames.Count == 0 || myNames.Contains("DATASOURCEINFO"))
                table.Rows.Add("DataSourceInfo", "The specific data source info for this cube", "String", PropertyAccessTypes.Read, false, Properties.DataSourceInfo.ToString());
            if (myNames.Count == 0 || myNames.Contains("ENDRANGE"))
                table.Rows.Add("EndRange", "Defines the end of the cell range to return", "Integer", PropertyAccessTypes.Write, false, Properties.EndRange.ToString());
            if (myNames.Count == 0 || myNames.Contains("FORMAT"))
                table.Rows.Add("Format", "The format of the returned result set", "EnumString", PropertyAccessTypes.Write, false, Properties.Format.ToString());
            if (myNames.Count == 0 || myNames.Contains("LOCALEIDENTIFIER"))
                table.Rows.Add("LocaleIdentifier", "The identifier of the current locale", "Integer", PropertyAccessTypes.Read, false, Properties.LocaleIdentifier.ToString());
            if (myNames.Count == 0 || myNames.Contains("MDXSUPPORT"))
                table.Rows.Add("MDXSupport", "The extent of MDX Support provided by this provider", "EnumString", PropertyAccessTypes.ReadWrite, false, Properties.MDXSupport.ToString());
            if (myNames.Count == 0 || myNames.Contains("PROVIDERNAME"))
                table.Rows.Add("ProviderName", "The name of the provider", "String", PropertyAccessTypes.ReadWrite, false, Properties.ProviderName);
            if (myNames.Count == 0 || myNames.Contains("PROVIDERVERSION"))
                table.Rows.Add("ProviderVersion", "The version of the provider", "String", PropertyAccessTypes.Write, false, Properties.ProviderVersion);
            if (myNames.Count == 0 || myNames.Contains("STATESUPPORT"))
                table.Rows.Add("StateSupport", "The level of state support provided", "EnumString", PropertyAccessTypes.ReadWrite, false, Properties.StateSupport.ToString());
            // Timeout comes from the connection parameters, like Admin, Catalog, Cube and
            // ConnectionString, while the other properties come from the request's PropertyList.
            if (myNames.Count == 0 || myNames.Contains("TIMEOUT"))
                table.Rows.Add("Timeout", "The number of seconds before a connection is ended", "Integer", PropertyAccessTypes.Read, false, MyConnection.Timeout.ToString());

            // The DataSet always holds exactly this one table, even when the filter selected no
            // rows.
            dataSet.Tables.Add(table);

            return dataSet;
        }
    }
}
