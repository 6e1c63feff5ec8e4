/*
 * Describes the stored model as pairs of parallel arrays, one string array of column names and one
 * DataCreationTypes array of column types per table, so the entry at index i of a ...FieldNames
 * getter is typed by the entry at index i of the matching ...FieldTypes getter. Tables refer to
 * each other through columns ending in id, typed UniqueIdentifier like the id column of the table
 * they name, for example Datasource.cubeid and Cube.id. The class holds no state, and each
 * property builds its list from literals on every read. Two more getter pairs declare the names
 * and types of the parameters used by the T-SQL body from GetMemberAncestorCode, which climbs the
 * Members table through the id, parentid and level columns listed in MemberFieldNames.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obdetec.Cubed.Structures {
    /// <summary>
    /// Column names and column types of the tables that store the model. Each ...FieldNames array
    /// is paired with its ...FieldTypes array by index, so both must stay the same length and in
    /// the same order. Adding a column means inserting at the same position in both.
    /// </summary>
    public static class DataDefinitions {
        /// <summary>
        /// Every getter builds a new array on each call, so a caller may change the result without
        /// affecting other callers.
        /// </summary>
        public static string[] CubeFieldNames { get { return new List<string>() {
            "id",
            "name",
            "description",

            "consolidationinterval",
            "lastconsolidation",
            "consolidatinguser",
            "consolidationresult",
            "nextconsolidation",

            "startconsolidation",
            "consolidationstarted",
            "consolidationinprogress",
            "consolidationnodesprocessed",

            "notificationusers",
            "pointconsolidation"
                                           }.ToArray(); } }
        /// <summary>
        /// The blank lines group the entries the same way as in CubeFieldNames. Example: index 3
        /// "consolidationinterval" pairs with NumberField.
        /// </summary>
        public static DataCreationTypes[] CubeFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,

            DataCreationTypes.NumberField,
            DataCreationTypes.DateTimeField,
            DataCreationTypes.StringField,
            DataCreationTypes.LargeStringField,
            DataCreationTypes.DateTimeField,

            DataCreationTypes.YesNoField,
            DataCreationTypes.DateTimeField,
            DataCreationTypes.YesNoField,
            DataCreationTypes.NumberField,

            DataCreationTypes.StringField,
            DataCreationTypes.YesNoField
                                                              }.ToArray(); } }

        /// <summary>
        /// There are five columns. cubeid at index 2 and providerid at index 4 are typed
        /// UniqueIdentifier, the same type as the id column in CubeFieldTypes and
        /// DataProviderFieldTypes, which are the tables those names point to.
        /// </summary>
        public static string[] DatasourceFieldNames { get { return new List<string>() {
            "id",
            "name",
            "cubeid",
            "description",
            "providerid"
                                                        }.ToArray(); } }
        /// <summary>
        /// Read this index by index with DatasourceFieldNames: id, name, cubeid, description and
        /// providerid map to UniqueIdentifier, StringField, UniqueIdentifier, StringField and
        /// UniqueIdentifier. The blank line before the closing brace adds no entry.
        /// </summary>
        public static DataCreationTypes[] DatasourceFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier

                                                                       }.ToArray(); } }

        /// <summary>
        /// The configuration is stored as a string and the version as a ValueField.
        /// FormulaEvaluator and KPICalculator use the same four-column shape.
        /// </summary>
        public static string[] DataProviderFieldNames { get { return new List<string>() {
            "id", 
            "connectorid",
            "connectorconfiguration",
            "connectorversion"
                                                        }.ToArray(); } }
        /// <summary>
        /// Pairs id and connectorid with UniqueIdentifier, connectorconfiguration with StringField
        /// and connectorversion with ValueField. Every version column in this class (searchversion,
        /// resultversion, evaluatorversion, calculatorversion and this one) uses ValueField, so
        /// they all share one type.
        /// </summary>
        public static DataCreationTypes[] DataProviderFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.ValueField
                                                                       }.ToArray(); } }

        /// <summary>
        /// Matches Dimension's serialized fields plus cubeid. Collections such as members and
        /// levels are stored in their own tables, keyed by dimensionid.
        /// </summary>
        public static string[] DimensionFieldNames { get { return new List<string>() {
            "id",            
            "cubeid",
            "name",
            "description",
            "enabled",
            "membertype",
            "datasourceid",
            "addtotalmember"
                                                         }.ToArray(); } }
        /// <summary>
        /// membertype is stored as a StringField, not as a number.
        /// </summary>
        public static DataCreationTypes[] DimensionFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.YesNoField,
            DataCreationTypes.StringField,            
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.YesNoField

                                                                        }.ToArray(); } }

        /// <summary>
        /// Both valuetype and values are typed StringField at indexes 3 and 4. Whatever value type
        /// an attribute declares, this table keeps it as text. dimensionid ties each attribute to
        /// one dimension row.
        /// </summary>
        public static string[] AttributeFieldNames { get { return new List<string>() {
            "id",
            "name",
            "dimensionid",
            "valuetype",
            "values"
                                                     }.ToArray(); } }
        /// <summary>
        /// Five types for five names. Only id and dimensionid are UniqueIdentifier, and the other
        /// three columns are StringField.
        /// </summary>
        public static DataCreationTypes[] AttributeFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField
                                                                    }.ToArray(); } }

        /// <summary>
        /// A KPI row ties a dimension and a measure together through dimensionid and measureid. Its
        /// calculator settings are not in this table; they are in KPICalculator, keyed by kpiid.
        /// </summary>
        public static string[] KPIFieldNames { get { return new List<string>() {
            "id",
            "name",
            "dimensionid",
            "measureid"
                                                 }.ToArray(); } }
        /// <summary>
        /// name at index 1 is the only StringField, and the other three columns are
        /// UniqueIdentifier. The trailing spaces and the blank line inside the list add no entries.
        /// </summary>
        public static DataCreationTypes[] KPIFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,            
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier

                                                                }.ToArray(); } }

        /// <summary>
        /// This list has seven names and MemberGeneratorFieldTypes has seven types. The trailing
        /// comma after "signage" adds no entry.
        /// </summary>
        public static string[] MemberGeneratorFieldNames { get { return new List<string>() {
            "id",
            "name",
            "dimensionid",
            "rangegeneratorid",
            "overwrite",
            "aggregation",
            "signage",
                                                           }.ToArray(); } }
        /// <summary>
        /// overwrite is the only YesNoField. aggregation and signage are StringField here, the same
        /// types those two column names have in MemberFieldTypes at indexes 11 and 10.
        /// </summary>
        public static DataCreationTypes[] MemberGeneratorFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.YesNoField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField
                                                                      }.ToArray(); } }

        /// <summary>
        /// There are fifteen columns. The date bounds and number bounds are separate columns, and
        /// which set is used depends on rangetype.
        /// </summary>
        public static string[] RangeGeneratorFieldNames { get { return new List<string>() {
            "id",
            "rangetype",
            "membergeneratorid",
            "table",
            "namefield",
            "descriptionfield",
            
            "datelowerrange",
            "dateupperrange",
            "yearstartmonth",

            "numberlowerrange",
            "numberupperrange",
            "numberseed",
            
            "numberformatstring",
            "dateformatstring"
                                                          }.ToArray(); } }
        /// <summary>
        /// The grouping matches RangeGeneratorFieldNames. The first group holds the keys and the
        /// source-table text. Next come datelowerrange and dateupperrange as DateTimeField, with
        /// yearstartmonth as NumberField. Then numberlowerrange and numberupperrange are
        /// ValueField, with numberseed as NumberField. The two format strings come last. When an
        /// entry is moved within a group, its type must move with it so the pairing by index still
        /// holds.
        /// </summary>
        public static DataCreationTypes[] RangeGeneratorFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,

            DataCreationTypes.DateTimeField,
            DataCreationTypes.DateTimeField,
            DataCreationTypes.NumberField,

            DataCreationTypes.ValueField,
            DataCreationTypes.ValueField,
            DataCreationTypes.NumberField,

            DataCreationTypes.StringField,
            DataCreationTypes.StringField
                                                                     }.ToArray(); } }


        /// <summary>
        /// Has no dimensionid. A member table is reached through membergeneratorid.
        /// </summary>
        public static string[] MemberTableFieldNames { get { return new List<string>() {
            "id",
            "table",
            "membergeneratorid",
            "primarykey",
            "name",
            "description",
            "relatedtable",
            "relatedkey",
            "filterid"
                                                          }.ToArray(); } }
        /// <summary>
        /// Only id, membergeneratorid at index 2 and filterid at index 8 are UniqueIdentifier.
        /// table, primarykey, name, description, relatedtable and relatedkey are all StringField,
        /// so those columns are kept as text rather than as ids.
        /// </summary>
        public static DataCreationTypes[] MemberTableFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier
                                                                     }.ToArray(); } }

        /// <summary>
        /// Has no id column. Rows are tied to their member table through membertableid.
        /// </summary>
        public static string[] MemberTableParentFieldNames { get { return new List<string>() {
            "membertableid",
            "parenttable",
            "memberidfield",
            "parentidfield"
                                                                }.ToArray(); } }
        /// <summary>
        /// membertableid is the only UniqueIdentifier. The remaining three entries, parenttable,
        /// memberidfield and parentidfield, are StringField, in the same order as
        /// MemberTableParentFieldNames.
        /// </summary>
        public static DataCreationTypes[] MemberTableParentFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField
                                                                           }.ToArray(); } }

        /// <summary>
        /// This AttributeValueField table maps an attribute to a field of a member table. It is
        /// separate from AttributeValue below, which holds values per member.
        /// </summary>
        public static string[] AttributeValueFieldFieldNames { get { return new List<string>() {
            "id",
            "attributeid",
            "membertableid",
            "fieldname"
                                                                }.ToArray(); } }
        /// <summary>
        /// attributeid and membertableid at indexes 1 and 2 are UniqueIdentifier, so each row ties
        /// one attribute to one member table. fieldname at index 3 is the one text column.
        /// </summary>
        public static DataCreationTypes[] AttributeValueFieldFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField
                                                                           }.ToArray(); } }

        /// <summary>
        /// objectid is a UniqueIdentifier whose name does not say which table it refers to. members
        /// at index 4 is a StringField, so a role's members are held in a single text column.
        /// </summary>
        public static string[] RoleFieldNames { get { return new List<string>() {
            "id",
            "name",
            "objectid",
            "enabled",
            "members"
                                                  }.ToArray(); } }
        /// <summary>
        /// enabled is a YesNoField, the same type as the enabled column in DimensionFieldTypes.
        /// </summary>
        public static DataCreationTypes[] RoleFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.YesNoField,
            DataCreationTypes.StringField
                                                                 }.ToArray(); } }

        /// <summary>
        /// Column "level" stores Member.Level as a NumberField. The ancestor code below reads it
        /// together with parentid.
        /// </summary>
        public static string[] MemberFieldNames { get { return new List<string>() {
            "id",
            "name",
            "description",
            "dimensionid",            
            "filterid",
            "table",
            "primarykey",
            "parentid",
            "level",
            "rollup",
            "signage",
            "aggregation",
            "consolidation",
            "calculationid",
            "discovered"
                                                  }.ToArray(); } }
        /// <summary>
        /// Index 7 (parentid) is a UniqueIdentifier. An empty Guid there marks a top-level member,
        /// as in Dimension.RepairTree.
        /// </summary>
        public static DataCreationTypes[] MemberFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.NumberField,
            DataCreationTypes.YesNoField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.DateTimeField
                                                                 }.ToArray(); } }

        /// <summary>
        /// Every column after id is a StringField, including lowervalue and uppervalue, so the
        /// bounds of a filter are stored as text whatever their kind. The filterid columns of
        /// Member, MemberTable and Measure are UniqueIdentifier, the same type as this table's id.
        /// </summary>
        public static string[] ValueFilterFieldNames { get { return new List<string>() {
            "id",
            "fieldname",
            "filtertype",
            "acceptablevalues",
            "lowervalue",
            "uppervalue"
                                                           }.ToArray(); } }
        /// <summary>
        /// There are six entries: one UniqueIdentifier followed by five StringField, in the order
        /// fieldname, filtertype, acceptablevalues, lowervalue, uppervalue.
        /// </summary>
        public static DataCreationTypes[] ValueFilterFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField
                                                                       }.ToArray(); } }

        /// <summary>
        /// attributeid and memberid together tie one text values entry to one attribute of one
        /// member. Compare AttributeValueFieldFieldNames, whose third column is membertableid
        /// instead of memberid.
        /// </summary>
        public static string[] AttributeValueFieldNames { get { return new List<string>() {
            "id",
            "attributeid",
            "memberid",
            "values"
                                                                     }.ToArray(); } }
        /// <summary>
        /// The three id columns come first as UniqueIdentifier, and values is the one StringField.
        /// This is the same type layout as AttributeValueFieldFieldTypes, although the names
        /// differ.
        /// </summary>
        public static DataCreationTypes[] AttributeValueFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField
                                                                            }.ToArray(); } }

        /// <summary>
        /// Evaluator rows are keyed by their own id column, unlike KPICalculator rows, which have
        /// no id column and are keyed by kpiid.
        /// </summary>
        public static string[] FormulaEvaluatorFieldNames { get { return new List<string>() {
            "id",
            "evaluatorid",
            "evaluatorconfiguration",
            "evaluatorversion"
                                                               }.ToArray(); } }
        /// <summary>
        /// evaluatorversion at index 3 is a ValueField, not a NumberField, like every other version
        /// column in this class.
        /// </summary>
        public static DataCreationTypes[] FormulaEvaluatorFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.ValueField
                                                                      }.ToArray(); } }

        /// <summary>
        /// The first column is kpiid, a UniqueIdentifier that matches the id in KPIFieldNames, so a
        /// calculator row is found through its KPI rather than through an id of its own.
        /// </summary>
        public static string[] KPICalculatorFieldNames { get { return new List<string>() {
            "kpiid",
            "calculatorid",
            "calculatorconfiguration",
            "calculatorversion"
                                                               }.ToArray(); } }
        /// <summary>
        /// This type list is identical to FormulaEvaluatorFieldTypes and DataProviderFieldTypes;
        /// only the column names differ.
        /// </summary>
        public static DataCreationTypes[] KPICalculatorFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.ValueField
                                                                      }.ToArray(); } }

        /// <summary>
        /// "depth" pairs with Level.Depth, which CheckLevels compares with Member.Level.
        /// </summary>
        public static string[] LevelFieldNames { get { return new List<string>() {
            "id",
            "dimensionid",
            "name",
            "description",
            "depth"
                                                   }.ToArray(); } }
        /// <summary>
        /// depth is a NumberField, the same type as the level column at index 8 of
        /// MemberFieldTypes, so the two values compare as the same kind.
        /// </summary>
        public static DataCreationTypes[] LevelFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.NumberField
                                                                  }.ToArray(); } }


        /// <summary>
        /// Apart from the three ids, the five remaining columns hold text: a filter column, a
        /// member-id column of the measure table, and a linking table with its measure-link and
        /// member-id columns.
        /// </summary>
        public static string[] MeasureLinkFieldNames { get { return new List<string>() {
            "id",
            "dimensionid",
            "measureid",
            "filterfieldcolumn",
            "measuretablememberidcolumn",
            "linkingtable",
            "linkingtablemeasurelinkidcolumn",
            "linkingtablememberidcolumn"
                                                         }.ToArray(); } }
        /// <summary>
        /// Three UniqueIdentifier entries for id, dimensionid and measureid come first, then five
        /// StringField entries, in the same order as MeasureLinkFieldNames.
        /// </summary>
        public static DataCreationTypes[] MeasureLinkFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField
                                                                   }.ToArray(); } }

        /// <summary>
        /// There are twelve columns. The blank lines in MeasureFieldTypes only group entries; index
        /// 10 "calculatorid" is a UniqueIdentifier.
        /// </summary>
        public static string[] MeasureFieldNames { get { return new List<string>() {
            "id",
            "name",
            "type",
            "cubeid",
            "datasourceid",
            "table",
            "measurevaluefield",
            "filterid",
            "consolidation",
            "aggregation",
            "calculatorid",
            "pointconsolidationfield"
                                                   }.ToArray(); } }
        /// <summary>
        /// type at index 2 and consolidation and aggregation at indexes 8 and 9 pair with
        /// StringField. cubeid, datasourceid and filterid pair with UniqueIdentifier. Example:
        /// index 6 measurevaluefield and index 11 pointconsolidationfield both pair with
        /// StringField.
        /// </summary>
        public static DataCreationTypes[] MeasureFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,

            DataCreationTypes.UniqueIdentifier,            
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,

            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField
                                                                 }.ToArray(); } }

        /// <summary>
        /// Ten columns in three groups: identity and description text together with
        /// defaultresultid, then the search's own id, version and details, then the two supports
        /// flags. The blank lines in DesktopSearchFieldTypes follow the same grouping.
        /// </summary>
        public static string[] DesktopSearchFieldNames { get { return new List<string>() {
            "id",
            "name",
            "description",
            "keywords",
            "defaultresultid",

            "searchid",
            "searchversion",
            "searchdetails",

            "supportsweb",
            "supportswindows"
            }.ToArray(); } }
        /// <summary>
        /// searchdetails at index 7 is a LargeStringField, the only large text column in this
        /// table, while keywords is a plain StringField. searchversion is a ValueField, like the
        /// other version columns.
        /// </summary>
        public static DataCreationTypes[] DesktopSearchFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.StringField,
            DataCreationTypes.UniqueIdentifier,

            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.ValueField,
            DataCreationTypes.LargeStringField,

            DataCreationTypes.YesNoField,
            DataCreationTypes.YesNoField
                                                                      }.ToArray(); } }

        /// <summary>
        /// Each result row points back to its search through desktopsearchid and names a result by
        /// resultid. supportsweb and supportswindows repeat the flag pair of DesktopSearch in the
        /// same trailing positions.
        /// </summary>
        public static string[] DesktopSearchResultFieldNames { get { return new List<string>() {
            "id",
            "desktopsearchid",
            "resultid",
            "resultversion",
            "displaysettings",

            "supportsweb",
            "supportswindows"
            }.ToArray(); } }
        /// <summary>
        /// displaysettings is a LargeStringField, like searchdetails in DesktopSearchFieldTypes,
        /// and resultversion is a ValueField.
        /// </summary>
        public static DataCreationTypes[] DesktopSearchResultFieldTypes { get { return new List<DataCreationTypes>() {
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.UniqueIdentifier,
            DataCreationTypes.ValueField,
            DataCreationTypes.LargeStringField,

            DataCreationTypes.YesNoField,
            DataCreationTypes.YesNoField
                                                                      }.ToArray(); } }


        /// <summary>
        /// Each row ties one keyword string to a search through desktopsearchid and carries a
        /// weighting for that keyword.
        /// </summary>
        public static string[] DesktopSearchIndexFieldNames {
            get {
                return new List<string>() {
                    "id",
                    "desktopsearchid",
                    "keyword",
                    "weighting"
                }.ToArray();
            }
        }
        /// <summary>
        /// The two ids come first as UniqueIdentifier, then keyword as StringField, then weighting
        /// as NumberField.
        /// </summary>
        public static DataCreationTypes[] DesktopSearchIndexFieldTypes {
            get {
                return new List<DataCreationTypes>() {
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.StringField,
                    DataCreationTypes.NumberField
                }.ToArray();
            }
        }
        /// <summary>
        /// This is the smallest table here: a dashboard has only an id and a username.
        /// </summary>
        public static string[] DesktopDashboardFieldNames {
            get {
                return new List<string>() {
                    "id",
                    "username"
                }.ToArray();
            }
        }
        /// <summary>
        /// Two entries, UniqueIdentifier for id and StringField for username, matching
        /// DesktopDashboardFieldNames.
        /// </summary>
        public static DataCreationTypes[] DesktopDashboardFieldTypes {
            get {
                return new List<DataCreationTypes>() {
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.StringField
                }.ToArray();
            }
        }
        /// <summary>
        /// Places one item on a dashboard. desktopdashboardid names the dashboard, desktopsearchid
        /// and desktopresultid name what is shown, and column, row, width, height and
        /// refreshinterval hold its placement, size and refresh setting.
        /// </summary>
        public static string[] DesktopDashboardItemFieldNames {
            get {
                return new List<string>() {
                    "id",
                    "desktopdashboardid",
                    "desktopsearchid",
                    "desktopresultid",
                    "column",
                    "row",
                    "width",
                    "height",
                    "refreshinterval"
                }.ToArray();
            }
        }
        /// <summary>
        /// The four ids are UniqueIdentifier, and the five values from index 4 column to index 8
        /// refreshinterval are all NumberField.
        /// </summary>
        public static DataCreationTypes[] DesktopDashboardItemFieldTypes {
            get {
                return new List<DataCreationTypes>() {
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.NumberField,
                    DataCreationTypes.NumberField,
                    DataCreationTypes.NumberField,
                    DataCreationTypes.NumberField,
                    DataCreationTypes.NumberField
                }.ToArray();
            }
        }

        public static string[] GetMemberAncestorParameterNames {
            get {
                return new List<string>() {
                    "@member",
                    "@level"
                }.ToArray();
            }
        }
        public static DataCreationTypes[] GetMemberAncestorParameterTypes {
            get {
                return new List<DataCreationTypes>() {
                    DataCreationTypes.UniqueIdentifier,
                    DataCreationTypes.NumberField
                }.ToArray();
            }
        }
        public static string GetMemberAncestorCode {
            get {
                // The string holds only DECLARE statements, the loop and RETURN, with no header,
                // so the parameters it uses are not declared in it; their names and types are the
                // two GetMemberAncestorParameter pairs. The level is read again after each step to
                // a parent. If a lookup finds no row, the level becomes NULL, the comparison is
                // not true and the loop ends with the current @ascendant; when @member itself has
                // no row, that is @member.
                string returnvalue=@"
                    DECLARE @ascendant UNIQUEIDENTIFIER
	                SET @ascendant = @member

	                DECLARE @currentlevel INT 
	                SET @currentlevel =
		                (SELECT level FROM [Members]
		                WHERE id = @ascendant)

	                WHILE @currentlevel > @level
		            BEGIN
		            SET @ascendant =
			            (SELECT parentid FROM [Members]
            			 WHERE id = @ascendant)

		            SET @currentlevel =
			            (SELECT level FROM [Members]
			            WHERE id = @ascendant)	
		            END

	                RETURN @ascendant
                ";

                // The verbatim string is returned as built, including its leading newline and
                // indentation, which T-SQL treats as whitespace.
                return returnvalue;
            }
        }
    }
}
