/*
 * Prepares a storage repository in one pass through a single database connector taken from the
 * configured storage provider. It opens the connector, creates the database, creates twenty-six
 * tables whose names all start with settings.StructuresTableName, defines one scalar SQL function
 * and then commits. Every create call reports success as a bool; on false the code calls Rollback
 * and throws an ApplicationException, and the outer catch turns that, or any other exception
 * raised inside the try, into a StorageAccessException. With the default prefix written by
 * SettingsManager, "Cubed_Structures", the first table is "Cubed_Structures_Cubes". The steps must
 * run in this order because Open starts the work that Commit and Rollback finish.
 */
using System;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Engine.Databases;

namespace Obdetec.Cubed.Engine.Persistence {
    /// <summary>
    /// This class contains the functionality used to prepare a storage repository.
    /// </summary>
    public static class StorageCreator {
        /// <summary>
        /// Initialisese a set of tables ready to be used as a Cubed Storage Repository.
        /// </summary>
        /// <param name="settings">Server Settings settings</param>
        public static bool PrepareStorage(ServerSettings settings) {
            // Every failure below rolls back and throws. The catch wraps it, so callers only ever
            // see a StorageAccessException.
            try {
                // The connector comes from the configured storage provider. If no connector add-in
                // was available when defaults were built, that provider is unset.
                DatabaseManager manager = new DatabaseManager(settings.StorageProvider);
                // The connector is read once into a local, so Open, every create call, Commit and
                // Rollback all go to this same instance. Any exception from building the
                // DatabaseManager or reading the connector is caught below and wrapped, and no
                // Rollback is called for it, since nothing has been opened yet.
                CubedDatabaseConnector connector = manager.Provider.ConnectorInstance;
                //First create a new empty transaction
                connector.Open();
                //Now start laying the groundworks...
                 if(!connector.CreateDatabase(true)) {
                    // CreateDatabase returned false. Rollback is asked to undo the work done since
                    // Open before the throw, so a failed run does not end with a database and no
                    // tables under one commit.
                    connector.Rollback();
                    // This exception never reaches the caller directly: the catch at the end wraps
                    // it, and its text, including the type name and this message, is appended to
                    // "Error preparing storage media." with no space between them.
                    throw new ApplicationException("Error creating Cubed Storage Database.");
                }
                //Cubes
                if(!connector.CreateTable(settings.StructuresTableName + "_Cubes",DataDefinitions.CubeFieldNames,DataDefinitions.CubeFieldTypes,DataDefinitions.CubeFieldNames[0],true)) {
                    // The Cubes table failed. The field names, field types and key argument all
                    // come from DataDefinitions, and the key argument is always the first entry of
                    // that table's own field-name list, so reordering one of those lists changes
                    // which field is passed.
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Datasources
                if(!connector.CreateTable(settings.StructuresTableName + "_Datasources",DataDefinitions.DatasourceFieldNames,DataDefinitions.DatasourceFieldTypes,DataDefinitions.DatasourceFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Datasource Providers
                if(!connector.CreateTable(settings.StructuresTableName + "_DatasourceProviders",DataDefinitions.DataProviderFieldNames,DataDefinitions.DataProviderFieldTypes,DataDefinitions.DataProviderFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Dimensions
                if(!connector.CreateTable(settings.StructuresTableName + "_Dimensions",DataDefinitions.DimensionFieldNames,DataDefinitions.DimensionFieldTypes,DataDefinitions.DimensionFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Attributes
                if(!connector.CreateTable(settings.StructuresTableName + "_Attributes",DataDefinitions.AttributeFieldNames,DataDefinitions.AttributeFieldTypes,DataDefinitions.AttributeFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Kpis
                if(!connector.CreateTable(settings.StructuresTableName + "_KPIs",DataDefinitions.KPIFieldNames,DataDefinitions.KPIFieldTypes,DataDefinitions.KPIFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //MemberGenerators
                if(!connector.CreateTable(settings.StructuresTableName + "_MemberGenerators",DataDefinitions.MemberGeneratorFieldNames,DataDefinitions.MemberGeneratorFieldTypes,DataDefinitions.MemberGeneratorFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //RangeGenerators
                if(!connector.CreateTable(settings.StructuresTableName + "_RangeGenerators",DataDefinitions.RangeGeneratorFieldNames,DataDefinitions.RangeGeneratorFieldTypes,DataDefinitions.RangeGeneratorFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //MemberTables
                if(!connector.CreateTable(settings.StructuresTableName + "_MemberTables",DataDefinitions.MemberTableFieldNames,DataDefinitions.MemberTableFieldTypes,DataDefinitions.MemberTableFieldNames[0], true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //MemberTableParents
                if(!connector.CreateTable(settings.StructuresTableName + "_MemberTableParents",DataDefinitions.MemberTableParentFieldNames,DataDefinitions.MemberTableParentFieldTypes,DataDefinitions.MemberTableParentFieldNames[0], true)) {
                    // Only this table, among the earlier ones, has its own error message; the
                    // other failures up to here share "Error creating Cubed storage tables.", so
                    // the wrapped message alone does not say which of them failed.
                    connector.Rollback();
                    throw new ApplicationException("Error creating Member Table Parents table.");
                }
                //AttributeValueFields
                if(!connector.CreateTable(settings.StructuresTableName + "_AttributeValueFields",DataDefinitions.AttributeValueFieldFieldNames,DataDefinitions.AttributeValueFieldFieldTypes,DataDefinitions.AttributeValueFieldFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Roles
                if(!connector.CreateTable(settings.StructuresTableName + "_Roles",DataDefinitions.RoleFieldNames,DataDefinitions.RoleFieldTypes,DataDefinitions.RoleFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //WritebackRoles
                if(!connector.CreateTable(settings.StructuresTableName + "_WritebackRoles",DataDefinitions.RoleFieldNames,DataDefinitions.RoleFieldTypes,DataDefinitions.RoleFieldNames[0],true)) {
                    // WritebackRoles reuses RoleFieldNames and RoleFieldTypes, so it always has
                    // the same fields as the Roles table, and a change to those definitions alters
                    // both tables.
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Members
                if(!connector.CreateTable(settings.StructuresTableName + "_Members",DataDefinitions.MemberFieldNames,DataDefinitions.MemberFieldTypes,DataDefinitions.MemberFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //ValueFilters
                if(!connector.CreateTable(settings.StructuresTableName + "_ValueFilters",DataDefinitions.ValueFilterFieldNames,DataDefinitions.ValueFilterFieldTypes,DataDefinitions.ValueFilterFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //AttributeValues
                if(!connector.CreateTable(settings.StructuresTableName + "_AttributeValues",DataDefinitions.AttributeValueFieldNames,DataDefinitions.AttributeValueFieldTypes,DataDefinitions.AttributeValueFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //FormulaEvaluators
                if(!connector.CreateTable(settings.StructuresTableName + "_FormulaEvaluators",DataDefinitions.FormulaEvaluatorFieldNames,DataDefinitions.FormulaEvaluatorFieldTypes,DataDefinitions.FormulaEvaluatorFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //KPICalculators
                if(!connector.CreateTable(settings.StructuresTableName + "_KPICalculators",DataDefinitions.KPICalculatorFieldNames,DataDefinitions.KPICalculatorFieldTypes,DataDefinitions.KPICalculatorFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Levels
                if(!connector.CreateTable(settings.StructuresTableName + "_Levels",DataDefinitions.LevelFieldNames,DataDefinitions.LevelFieldTypes,DataDefinitions.LevelFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Measure Links
                if(!connector.CreateTable(settings.StructuresTableName + "_MeasureLinks",DataDefinitions.MeasureLinkFieldNames,DataDefinitions.MeasureLinkFieldTypes,DataDefinitions.MeasureLinkFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Measures
                if(!connector.CreateTable(settings.StructuresTableName + "_Measures",DataDefinitions.MeasureFieldNames,DataDefinitions.MeasureFieldTypes,DataDefinitions.MeasureFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables.");
                }
                //Desktop Searches
                if(!connector.CreateTable(settings.StructuresTableName + "_DesktopSearches",DataDefinitions.DesktopSearchFieldNames,DataDefinitions.DesktopSearchFieldTypes,DataDefinitions.DesktopSearchFieldNames[0],true)) {
                    // From the Desktop Searches table onward each failure message names its table,
                    // so the wrapped StorageAccessException message shows exactly which step
                    // stopped the run.
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables: Desktop Search table");
                }
                //Desktop Search Results
                if(!connector.CreateTable(settings.StructuresTableName + "_DesktopSearchResults",DataDefinitions.DesktopSearchResultFieldNames,DataDefinitions.DesktopSearchResultFieldTypes,DataDefinitions.DesktopSearchResultFieldNames[0], true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables: Desktop Search Results table");
                }
                //Desktop Search Indexes
                if(!connector.CreateTable(settings.StructuresTableName + "_DesktopSearchIndexes",DataDefinitions.DesktopSearchIndexFieldNames,DataDefinitions.DesktopSearchIndexFieldTypes,DataDefinitions.DesktopSearchIndexFieldNames[0], true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables: Desktop Search Indexes table");
                }
                //Desktop Dashboards
                if(!connector.CreateTable(settings.StructuresTableName + "_DesktopDashboards",DataDefinitions.DesktopDashboardFieldNames,DataDefinitions.DesktopDashboardFieldTypes,DataDefinitions.DesktopDashboardFieldNames[0],true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables: Desktop Dashboards table");
                }
                //Desktop Dashboard Items
                if(!connector.CreateTable(settings.StructuresTableName + "_DesktopDashboardItems",DataDefinitions.DesktopDashboardItemFieldNames,DataDefinitions.DesktopDashboardItemFieldTypes,DataDefinitions.DesktopDashboardItemFieldNames[0], true)) {
                    connector.Rollback();
                    throw new ApplicationException("Error creating Cubed storage tables: Desktop Dashboard Items table");
                }
                //Functions
                if(!connector.CreateFunction(settings.StructuresTableName + "_GetMemberAncestor",SQLFunctionTypes.Scalar,DataDefinitions.GetMemberAncestorParameterNames,DataDefinitions.GetMemberAncestorParameterTypes,System.Text.RegularExpressions.Regex.Replace(DataDefinitions.GetMemberAncestorCode,"Members",settings.StructuresTableName + "_Members",System.Text.RegularExpressions.RegexOptions.IgnoreCase),"[","]",null,DataCreationTypes.UniqueIdentifier,true)) {
                    // The function body in the condition above has every case-insensitive match of
                    // "Members" replaced with the prefixed table name, e.g. "members" becomes
                    // "Cubed_Structures_Members" with the default prefix. The match has no word
                    // boundaries, so "Members" inside a longer word is replaced too. The function
                    // is defined after all tables, so the Members table it refers to has already
                    // been created in this run.
                    connector.Rollback();
                    // As with the tables, this message is carried inside the wrapped exception
                    // rather than thrown to the caller on its own.
                    throw new ApplicationException("Error created Cubed storage functions: GetMemberAncestor function");
                }
                //Return Values
                if(!connector.Commit()) {
                    // A failed Commit still gets a Rollback, so a partial commit is not left in
                    // place when the connector reports failure.
                    connector.Rollback();
                    // Wrapped like the other failures, giving a message such as "Error preparing
                    // storage media.System.ApplicationException: Error saving records to
                    // Database." followed by the stack trace.
                    throw new ApplicationException("Error saving records to Database.");
                }
                // The only return in the method; every failure path throws instead, so callers
                // either get true or catch a StorageAccessException, and false is never returned.
                return true;
            }
            catch(Exception e) {
                // The full text of the caught exception, including its stack trace, is appended to
                // the message, and the exception is also kept as the inner exception.
                throw new StorageAccessException("Error preparing storage media." + e.ToString(),e,string.Empty);
            }
        }
    }
}
