using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// Functions to aggregate values
    /// </summary>
    [DataContract]
    [Serializable]
    public enum AggregationTypes
    {
        /// <summary>
        /// Adds values of elements at a given index
        /// </summary>
        [EnumMember]
        Sum = 1,
        /// <summary>
        /// Averages the values of a given index
        /// </summary>
        [EnumMember]
        Average = 2,
        /// <summary>
        /// Finds the smallest item at a given index
        /// </summary>
        [EnumMember]
        Minimum = 3,
        /// <summary>
        /// Finds the largest item at a given index
        /// </summary>
        [EnumMember]
        Maximum = 4,
        /// <summary>
        /// Counts the number of items at a given index
        /// </summary>
        [EnumMember]
        Count = 5,
        /// <summary>
        /// Writesback the item at a specific index (used for lists).
        /// </summary>
        [EnumMember]
        Writeback = 6,
        [EnumMember]
        Product = 7,
        [EnumMember]
        MatrixResults = 8,
        [EnumMember]
        CalculateHierarchical = 9
    }


    /// <summary>
    /// How will the value(s) of an attribute be interpreted?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum AttributeValueTypes
    {
        /// <summary>
        /// A single string value
        /// </summary>
        [EnumMember]
        Text = 1,
        /// <summary>
        /// A list of string values
        /// </summary>
        [EnumMember]
        List = 2,
        /// <summary>
        /// Numeric value
        /// </summary>
        [EnumMember]
        Number = 3,
        /// <summary>
        /// Boolean Value
        /// </summary>
        [EnumMember]
        Boolean = 4,
        /// <summary>
        /// A list which allows the selection of multiple items.
        /// </summary>
        [EnumMember]
        MultiSelectList = 5,
        /// <summary>
        /// DateTime values
        /// </summary>
        [EnumMember]
        DateTime = 6
    }

    /// <summary>
    /// How should data be consolidated?  How will values be combined?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum ConsolidationTypes
    {
        /// <summary>
        /// By default only an aggregation is performed.
        /// </summary>
        [EnumMember]
        AggregateOnly = 1,
        /// <summary>
        /// Only calculations are used (typically performed by plugins)
        /// </summary>
        [EnumMember]
        CalculateOnly = 2,
        /// <summary>
        /// An aggregation is performed, then every cube element is processed for calculations
        /// </summary>
        [EnumMember]
        AggregateAndCalculate = 3,
        [EnumMember]
        Constant = 4,
        [EnumMember]
        Always = 5,
        [EnumMember]
        Never = 6,
        [EnumMember]
        CalculateFromSumOfChildren = 7
    }

    /// <summary>
    /// Types of Actions the Service can perform on a saved dashboard item
    /// </summary>
    [DataContract]
    [Serializable]
    public enum DashboardItemActionTypes
    {
        /// <summary>
        /// Remove this item from the dashboard
        /// </summary>
        [EnumMember]
        Remove = 1,
        /// <summary>
        /// Move this item to the left.
        /// </summary>
        [EnumMember]
        MoveLeft = 2,
        /// <summary>
        /// Move this item to the right.
        /// </summary>
        [EnumMember]
        MoveRight = 3,
        /// <summary>
        /// Refresh the service object if method is called.
        /// </summary>
        [EnumMember]
        ChangeRefresh = 4,
        /// <summary>
        /// Open the service function if that function supports opening.
        /// </summary>
        [EnumMember]
        Open = 5
    }

    /// <summary>
    /// Used to identify the type of editing the user is restricted too
    /// </summary>
    [DataContract]
    [Serializable]
    public enum DataCreationTypes
    {
        /// <summary>
        /// A unique identifier string value. Used for ID fields 
        /// </summary>
        [EnumMember]
        UniqueIdentifier = 1,
        /// <summary>
        /// A value associated with a dimension member and a Layer.
        /// </summary>
        [EnumMember]
        ValueField = 2,
        /// <summary>
        /// A var binary value.  Used for image or complex data types
        /// </summary>
        [EnumMember]
        Binary = 3,
        /// <summary>
        /// A variable length string value
        /// </summary>
        [EnumMember]
        StringField = 4,
        /// <summary>
        /// A number like 21356.6953
        /// </summary>
        [EnumMember]
        NumberField = 5,
        /// <summary>
        /// A DateTime value like "3/21/2008 3:54:35 PM"
        /// </summary>
        [EnumMember]
        DateTimeField = 6,
        /// <summary>
        /// A value that will return true or false
        /// </summary>
        [EnumMember]
        YesNoField = 7,
        /// <summary>
        /// Large user-defined string value
        /// </summary>
        [EnumMember]
        LargeStringField = 8
    }

    /// <summary>
    /// How will data be represented?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum DataTypes
    {
        /// <summary>
        /// Integer values.  Never will render as float or decimal.
        /// </summary>
        [EnumMember]
        Number = 1,
        /// <summary>
        /// Number with up to 4 decimals.
        /// </summary>
        [EnumMember]
        Decimal = 2,
        /// <summary>
        /// Number formatted as currency with up to 2 decimals.
        /// </summary>
        [EnumMember]
        Money = 3,
        /// <summary>
        /// Number formatted as a percentage between 0%-100%
        /// </summary>
        [EnumMember]
        Percentage = 4
    }

    /// <summary>
    /// What type of filter is this?
    /// </summary>
    [Serializable]
    [DataContract]
    public enum FilterTypes
    {
        /// <summary>
        /// Filter by selecting a list of items
        /// </summary>
        [EnumMember]
        List = 1,
        /// <summary>
        /// Filter my selecting a range of items
        /// </summary>
        [EnumMember]
        Range = 2
    }

    /// <summary>
    /// What level of logging is desired?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum LoggingLevels
    {
        /// <summary>
        /// Logging is disabled.
        /// </summary>
        [EnumMember]
        Disabled = 1,
        /// <summary>
        /// Only Major Errors are logged.
        /// </summary>
        [EnumMember]
        Low = 2,
        /// <summary>
        /// Minor Errors and Events are also logged via the EventLog in addition to file logging.
        /// </summary>
        [EnumMember]
        Medium = 3,
        /// <summary>
        /// A message is returned for each method as lightweight SOAP messages.
        /// </summary>
        [EnumMember]
        High = 4
    }

    /// <summary>
    /// What type of logging event is this?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum LoggingTypes
    {
        /// <summary>
        /// Something happened that, if it continues to occur, the database structure might be affected.
        /// </summary>
        [EnumMember]
        MinorError = 1,
        /// <summary>
        /// A noteable event occurred. This event warrants logging, but not because it has been deemed undesirable.
        /// </summary>
        [EnumMember]
        Event = 2,
        /// <summary>
        /// Something happened that should be guarded against in future versions of Cubed.  Such an error
        /// could result in loss of data or structural changes being made to a database.  This event type is
        /// automatically logged in the Windows Event Log.
        /// </summary>
        [EnumMember]
        MajorError = 3
    }

    /// <summary>
    /// What type of membership is this?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum MemberTypes
    {
        /// <summary>
        /// This membership should be handled by normal foreign key lookups
        /// </summary>
        [EnumMember]
        Identifier = 1,
        /// <summary>
        /// A conditional Sql clause will filter items within a cube according to the logic behind this membership.
        /// </summary>
        [EnumMember]
        Filter = 2
    }

    /// <summary>
    /// What type of range members are rendered?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum RangeTypes
    {
        /// <summary>
        /// Represents the distinct list of values
        /// </summary>
        [EnumMember]
        UniqueValues = 1,
        /// <summary>
        /// Represents Day->Week->Month->Year levels
        /// </summary>
        [EnumMember]
        DayWeekMonthYear = 2,
        /// <summary>
        /// RepresentsDay->Week->Month->Quarter->Year levels
        /// </summary>
        [EnumMember]
        DayWeekMonthQuarterYear = 3,
        /// <summary>
        /// Represents Week->Month->Year levels
        /// </summary>
        [EnumMember]
        WeekMonthYear = 4,
        /// <summary>
        /// Represents week->month->quarter->year levels
        /// </summary>
        [EnumMember]
        WeekMonthQuarterYear = 5,
        /// <summary>
        /// Represents Month->Year levels
        /// </summary>
        [EnumMember]
        MonthYear = 6,
        /// <summary>
        /// Represents Month->Quarter->Year levels
        /// </summary>
        [EnumMember]
        MonthQuarterYear = 7,
        /// <summary>
        /// Represents seeded numbers like Number->100->1000.
        /// </summary>
        [EnumMember]
        SeededNumber = 8
    }

    /// <summary>
    /// Indicates what type of function is to be used over a field
    /// </summary>
    [DataContract]
    [Serializable]
    public enum SQLFieldFunctionTypes
    {
        /// <summary>
        /// Sum Function
        /// </summary>
        [EnumMember]
        SUM = 1,
        /// <summary>
        /// Avg Function
        /// </summary>
        [EnumMember]
        AVG = 2,
        /// <summary>
        /// Min Function
        /// </summary>
        [EnumMember]
        MIN = 3,
        /// <summary>
        /// Max Function
        /// </summary>
        [EnumMember]
        MAX = 4,
        /// <summary>
        /// Count Function
        /// </summary>
        [EnumMember]
        COUNT = 5,
        /// <summary>
        /// Group By function
        /// </summary>
        [EnumMember]
        GROUP = 6,
        /// <summary>
        /// No function: the field is read as it is
        /// </summary>
        [EnumMember]
        None = 7,
        [EnumMember]
        PRODUCT = 8
    }

    /// <summary>
    /// What kind of function is this?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum SQLFunctionTypes
    {
        /// <summary>
        /// Returns a table object
        /// </summary>
        [EnumMember]
        InlineTable = 1,
        /// <summary>
        /// Returns a scalar object like a varchar or float.
        /// </summary>
        [EnumMember]
        Scalar = 2
    }

    /// <summary>
    /// What type of clause should we use to join these tables?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum SQLJoinTypes
    {
        /// <summary>
        /// Standard You Cross Left To Right SQL Joins
        /// </summary>
        [EnumMember]
        Inner = 1,
        /// <summary>
        /// All items from the left and only those that match from the right
        /// </summary>
        [EnumMember]
        LeftOuter = 2,
        /// <summary>
        /// All items from the right table and only those that match of the left
        /// </summary>
        [EnumMember]
        RightOuter = 3,
        /// <summary>
        /// All items whether they match of not.
        /// </summary>
        [EnumMember]
        FullOuter = 4
    }

    /// <summary>
    /// Members are numbered from 1, so an unset field of this type holds 0, which matches no named
    /// member. Because of the EnumMember attributes the members are sent by name, so renaming one
    /// changes what callers must send and receive.
    /// </summary>
    [DataContract]
    public enum ServiceEndPointType
    {
        /// <summary>
        /// Prefer .Net Proxy Creation via .Net Remoting and a custom protocol
        /// </summary>
        [EnumMember]
        NetTcp = 1,
        /// <summary>
        /// Prefer SOAP over TCP/IP for proxy generation
        /// </summary>
        [EnumMember]
        Soap = 2
    }

    /// <summary>
    /// What type of signage should be applied to this number?
    /// </summary>
    [DataContract]
    [Serializable]
    public enum Signage
    {
        /// <summary>
        /// A positive number is expected, all values will by absoluted
        /// </summary>
        [EnumMember]
        Positive = 1,
        /// <summary>
        /// Expect only to find negative numbers.
        /// </summary>
        [EnumMember]
        Negative = 2
    }
}
