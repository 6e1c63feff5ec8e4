/*
 * Builds the members of a dimension from a stored range definition: the distinct values of one
 * column of a supplied DataTable, a stepped run of integers, or a calendar hierarchy of years,
 * quarters, months, weeks and days between two dates. The constructors fill default settings and
 * then call GetDefaultDateFormat, which picks a date format to suit the range type.
 * GenerateMembers reads those fields, walks the range and adds each member to one collection right
 * after the members of the levels above it, so higher levels come first. Each member carries a
 * filter: either a list of accepted values, or a lower and upper bound written as date text.
 * Quarter bounds come from QuarterLowerBound and QuarterUpperBound, which shift the year around
 * YearStartMonth.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Structures
{
    /// <summary>
    /// Defines a range of values that that should be calculated 
    /// using the defined parameters
    /// </summary>
    [Serializable]
    [DataContract]
    public class RangeGenerator
    {
        //Fields
        private Guid _id;
        /// <summary>
        /// Selects which branch of GenerateMembers runs. At construction it also selects which
        /// default date format GetDefaultDateFormat stores.
        /// </summary>
        private RangeTypes _rangetype;
        private string _table;
        /// <summary>
        /// Column of the table passed to GenerateMembers whose distinct values become member names
        /// for UniqueValues ranges; it is also written as the filter field of those members.
        /// </summary>
        private string _namefield;
        /// <summary>
        /// Optional column copied into each unique-value member's description. It is skipped when
        /// it is null, empty, or not a column of the table.
        /// </summary>
        private string _descriptionfield;
        /// <summary>
        /// Start of a date range. The month types read only its year and month, so every month is
        /// generated whole; the week and day types start from the start of the week that holds it.
        /// </summary>
        private DateTime _datelowerrange;
        /// <summary>
        /// End of a date range. The month types run through its month and year; the week and day
        /// types run through the end of the week that holds it, but never into a later year than
        /// its own.
        /// </summary>
        private DateTime _dateupperrange;
        /// <summary>
        /// First month of the year used for quarters; it is handed to ExtendedFormatter for quarter
        /// numbers, quarter bounds and formatted names. Year-level filters ignore it and cover
        /// January to December in every case.
        /// </summary>
        private int _yearstartmonth;
        /// <summary>
        /// Format for date-based member names. GenerateMembers strips the letters M, Q, W and d
        /// from it to name the higher levels, so one string drives the names of the whole
        /// hierarchy.
        /// </summary>
        private string _dateformatstring;
        /// <summary>
        /// Inclusive start of a SeededNumber range.
        /// </summary>
        private int _numberlowerrange;
        /// <summary>
        /// Inclusive end of a SeededNumber range; a start above it yields no members.
        /// </summary>
        private int _numberupperrange;
        /// <summary>
        /// Step between seeded numbers; with a step of zero the SeededNumber loop never ends.
        /// </summary>
        private int _numberseed;
        /// <summary>
        /// Numeric format applied to each seeded number. The formatted text, not the raw integer,
        /// becomes both the member name and its accepted filter value, so "N0" names 1000 as
        /// "1,000" under a culture that groups digits with commas.
        /// </summary>
        private string _numberformatstring;

        //Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeGenerator"/> class.
        /// </summary>
        public RangeGenerator()
        {
            // A new identity is drawn for every instance; the ID setter can replace it, for
            // example when restoring a stored definition.
            _id = Guid.NewGuid();
            _rangetype = RangeTypes.UniqueValues;
            _table = string.Empty;
            _namefield = string.Empty;
            _descriptionfield = string.Empty;
            // Default dates span five years: if the current year is Y, the range runs from January
            // 1 of Y-3 to January 1 of Y+2. A MonthYear range with these defaults yields 61 month
            // members under six year members.
            _datelowerrange = new DateTime(DateTime.Now.AddYears(-3).Year, 1, 1);
            _dateupperrange = _datelowerrange.AddYears(5);
            _yearstartmonth = 1;
            _numberlowerrange = 1;
            _numberupperrange = 1000;
            _numberseed = 1;
            _numberformatstring = "N0";
            // Must run after _rangetype is set, because it chooses the format from that field; it
            // is also the only place the constructor assigns _dateformatstring.
            GetDefaultDateFormat();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeGenerator"/> class.
        /// </summary>
        /// <param name="rangetype">The rangetype.</param>
        public RangeGenerator(RangeTypes rangetype)
        {
            // Same defaults as the parameterless constructor; only the range type, and so the
            // default date format, differs.
            _id = Guid.NewGuid();
            _rangetype = rangetype;
            _table = string.Empty;
            _namefield = string.Empty;
            _descriptionfield = string.Empty;
            _datelowerrange = new DateTime(DateTime.Now.AddYears(-3).Year, 1, 1);
            _dateupperrange = _datelowerrange.AddYears(5);
            _yearstartmonth = 1;
            _numberlowerrange = 1;
            _numberupperrange = 1000;
            _numberseed = 1;
            _numberformatstring = "N0";
            GetDefaultDateFormat();
        }

        //Properties
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Gets or sets the type of the range.
        /// </summary>
        /// <value>The type of the range.</value>
        [DataMember]
        public RangeTypes RangeType
        {
            get { return _rangetype; }
            // Assigning a type here does not rerun GetDefaultDateFormat, so DateFormatString keeps
            // the format chosen for the earlier type until it is set too.
            set { _rangetype = value; }
        }
        /// <summary>
        /// Gets or sets the table.
        /// </summary>
        /// <value>The table.</value>
        [DataMember]
        public string Table
        {
            get { return _table; }
            set { _table = value; }
        }
        /// <summary>
        /// Gets or sets the name field.
        /// </summary>
        /// <value>The name field.</value>
        [DataMember]
        public string NameField
        {
            get { return _namefield; }
            set { _namefield = value; }
        }
        /// <summary>
        /// Gets or sets the description field.
        /// </summary>
        /// <value>The description field.</value>
        [DataMember]
        public string DescriptionField
        {
            get { return _descriptionfield; }
            set { _descriptionfield = value; }
        }
        /// <summary>
        /// Gets or sets the date lower range.
        /// </summary>
        /// <value>The date lower range.</value>
        [DataMember]
        public DateTime DateLowerRange
        {
            get { return _datelowerrange; }
            set { _datelowerrange = value; }
        }
        /// <summary>
        /// Gets or sets the date upper range.
        /// </summary>
        /// <value>The date upper range.</value>
        [DataMember]
        public DateTime DateUpperRange
        {
            get { return _dateupperrange; }
            set { _dateupperrange = value; }
        }
        /// <summary>
        /// Gets or sets the year start month.
        /// </summary>
        /// <value>The year start month.</value>
        [DataMember]
        public int YearStartMonth
        {
            get { return _yearstartmonth; }
            set { _yearstartmonth = value; }
        }
        /// <summary>
        /// Gets or sets the date format string.
        /// </summary>
        /// <value>The date format string.</value>
        [DataMember]
        public string DateFormatString
        {
            get { return _dateformatstring; }
            set { _dateformatstring = value; }
        }
        /// <summary>
        /// Gets or sets the number lower range.
        /// </summary>
        /// <value>The number lower range.</value>
        [DataMember]
        public int NumberLowerRange
        {
            get { return _numberlowerrange; }
            set { _numberlowerrange = value; }
        }
        /// <summary>
        /// Gets or sets the number upper range.
        /// </summary>
        /// <value>The number upper range.</value>
        [DataMember]
        public int NumberUpperRange
        {
            get { return _numberupperrange; }
            set { _numberupperrange = value; }
        }
        /// <summary>
        /// Gets or sets the number seed.
        /// </summary>
        /// <value>The number seed.</value>
        [DataMember]
        public int NumberSeed
        {
            get { return _numberseed; }
            set { _numberseed = value; }
        }
        /// <summary>
        /// Gets or sets the number format string.
        /// </summary>
        /// <value>The number format string.</value>
        [DataMember]
        public string NumberFormatString
        {
            get { return _numberformatstring; }
            set { _numberformatstring = value; }
        }

        //Methods
        //Private
        /// <summary>
        /// Gets the default date format.
        /// </summary>
        private void GetDefaultDateFormat()
        {
            // Unique values, seeded numbers and month-year ranges all end with this month-and-year
            // format. QQ and WW are not standard .NET date specifiers; in these defaults they
            // reach only ExtendedFormatter.FormatDate, while the names built with plain
            // DateTime.ToString have them stripped first.
            string result = "MMMM yyyy";

            switch (_rangetype)
            {
                case RangeTypes.MonthYear:
                    result = "MMMM yyyy";
                    break;
                case RangeTypes.MonthQuarterYear:
                    result = "MMM QQ yyyy";
                    break;
                case RangeTypes.WeekMonthYear:
                    result = "WW MMM yyyy";
                    break;
                case RangeTypes.WeekMonthQuarterYear:
                    result = "WW MMM QQ yyyy";
                    break;
                case RangeTypes.DayWeekMonthYear:
                    result = "dd WW MMM yyyy";
                    break;
                case RangeTypes.DayWeekMonthQuarterYear:
                    result = "dd WW MMM QQ yyyy";
                    break;
                default:
                    break;
            }

            _dateformatstring = result;
        }

        /// <summary>
        /// Gets the first day of the given quarter that holds the date.
        /// </summary>
        private DateTime QuarterLowerBound(DateTime date, int quarter)
        {
            // A start month later than the date's month means the quarter began in the previous
            // year. With a quarter starting in month 11 and a January date, the bound is November
            // 1 of the year before. The test only gives a sensible answer when the date lies
            // inside that quarter.
            int month = ExtendedFormatter.QuarterStartMonth(quarter, this._yearstartmonth);
            return new DateTime(month > date.Month ? date.Year - 1 : date.Year, month, 1);
        }

        /// <summary>
        /// Gets the last second of the given quarter that holds the date.
        /// </summary>
        private DateTime QuarterUpperBound(DateTime date, int quarter)
        {
            // An end month earlier than the date's month means the quarter ends in the next year.
            // A quarter ending in month 1, checked with a December date, ends on January 31 of the
            // following year; the 23:59:59 time makes the bound cover the whole last day.
            int month = ExtendedFormatter.QuarterEndMonth(quarter, this._yearstartmonth);
            int year = month < date.Month ? date.Year + 1 : date.Year;
            return new DateTime(year, month, DateTime.DaysInMonth(year, month), 23, 59, 59);
        }

        /// <summary>
        /// Generates the members of this range.
        /// </summary>
        /// <param name="dimension">Member is to belong to this dimension</param>
        /// <param name="tablevalues">Table holding the values used for unique value ranges</param>
        /// <returns>The generated members</returns>
        public GenericKeyCollection<Guid, Member> GenerateMembers(Dimension dimension, DataTable tablevalues)
        {
            // Members are added top level first, so in the collection each member follows the
            // member passed as its second constructor argument.
            GenericKeyCollection<Guid, Member> result = new GenericKeyCollection<Guid, Member>();
            // These are declared once because all case sections of a switch share one scope; each
            // date case assigns them before it reads them. The same scope rule is why weekindex is
            // declared in one case and reused in the later ones.
            int seedmonth;
            DateTime seedweek;
            int seedyear;
            DateTime endweek;
            int endyear;
            int seedquarter;

            #region Top & Mid Definitions
            // Current member at each level above the one being generated. A null means the next
            // step must create a fresh member for that level, which is how crossing a boundary
            // starts a new year, quarter, month or week. The roles shift by case: assignedmid is
            // the quarter in the quarter cases and the month otherwise, and assignednew is the
            // month in the week-quarter case and the week in the day cases.
            Member assignedtop = null;
            Member assignedmid = null;
            Member assignednew = null;
            Member tempmember = null;
            #endregion

            // A range type with no case here leaves the collection empty.
            switch (_rangetype)
            {
                case RangeTypes.UniqueValues:
                    // If the name column is missing, the result is empty. A null table fails when
                    // its columns are read here, while every other case never touches the table,
                    // so they accept null.
                    bool found;
                    Member memberuniquevalue;
                    //Test table column name
                    if (tablevalues.Columns.Contains(_namefield))
                    {
                        foreach (DataRow row in tablevalues.Rows)
                        {
                            found = false;
                            // Scans every member made so far and compares names in upper case.
                            // Rows that differ only in case therefore map to one member, which
                            // keeps the first row's spelling and description. The work grows with
                            // the square of the number of distinct values.
                            foreach (Member member in result)
                            { //Check if member name already exists
                                if (member.Name.ToUpper().Equals(row[_namefield].ToString().ToUpper()))
                                {
                                    found = true;
                                }
                            }
                            if (!found)
                            { //Add new member and filter for range
                                // A DBNull cell converts to an empty string, so all empty cells
                                // fall into one member with an empty name.
                                memberuniquevalue = new Member(row[_namefield].ToString(), null, dimension);
                                // The description is copied only when a description column is
                                // named and the table has it; otherwise the member keeps whatever
                                // the Member constructor gave it.
                                if (_descriptionfield != null && _descriptionfield != string.Empty)
                                {
                                    if (tablevalues.Columns.Contains(_descriptionfield))
                                    {
                                        memberuniquevalue.Description = row[_descriptionfield].ToString();
                                    }
                                }
                                // Each unique-value member filters the name column for exactly its
                                // own value, in the casing of the first row that produced it.
                                memberuniquevalue.Filter.FilterType = FilterTypes.List;
                                memberuniquevalue.Filter.FieldName = _namefield;
                                memberuniquevalue.Filter.AcceptableValues.Add(row[_namefield].ToString());
                                result.Add(memberuniquevalue);
                            }
                        }
                    }
                    break;
                case RangeTypes.SeededNumber:
                    // Walks from NumberLowerRange in steps of NumberSeed while the number is not
                    // past NumberUpperRange. With a lower bound of 1, an upper bound of 10 and a
                    // seed of 3, the members are 1, 4, 7 and 10.
                    int i = _numberlowerrange;
                    Member memberseedednumber;
                    while (i <= _numberupperrange)
                    {
                        memberseedednumber = new Member(i.ToString(_numberformatstring), null, dimension);
                        memberseedednumber.Filter.FilterType = FilterTypes.List;
                        // The accepted value is the formatted name, so the filter matches the text
                        // that NumberFormatString produces rather than the raw integer.
                        memberseedednumber.Filter.AcceptableValues.Add(memberseedednumber.Name);
                        result.Add(memberseedednumber);
                        i += _numberseed;
                    }
                    break;
                case RangeTypes.MonthYear:
                    // Only the years and months of the two bounds are read here. endweek simply
                    // holds the upper date in this case.
                    seedmonth = _datelowerrange.Month;
                    seedyear = _datelowerrange.Year;
                    endweek = this._dateupperrange;
                    endyear = _dateupperrange.Year;
                    int yearmonthindex = seedmonth;
                    int yearindex = seedyear;
                    Member tempyrmtotmember = null;
                    // Runs while the year is before the end year, or is the end year and the month
                    // has not passed the end month. From March of one year to February two years
                    // later this makes 24 month members.
                    while (yearindex < endyear || ((yearmonthindex <= endweek.Month) && (yearindex <= endyear)))
                    {
                        DateTime dateyrmtot = new DateTime(yearindex, yearmonthindex, 1);
                        // A year member is made on the first month visited in each year, including
                        // a partial first year, and its filter still covers the whole calendar
                        // year.
                        if (tempyrmtotmember == null)
                        {
                            // Deleting every M leaves only the year part of the format to name the
                            // year member.
                            string formatstringyrmtot = this._dateformatstring.Replace("M", string.Empty);
                            Member yrmtotmember = new Member(dateyrmtot.ToString(formatstringyrmtot), null, dimension);
                            yrmtotmember.Filter.FilterType = FilterTypes.Range;
                            // Bounds are stored as text from DateTime.ToString() with no format,
                            // so their text depends on the culture in effect when the members are
                            // generated.
                            yrmtotmember.Filter.LowerValue = new DateTime(dateyrmtot.Year, 1, 1).ToString();
                            yrmtotmember.Filter.UpperValue = new DateTime(dateyrmtot.Year, 12, DateTime.DaysInMonth(dateyrmtot.Year, 12), 23, 59, 59).ToString();
                            tempyrmtotmember = yrmtotmember;
                            result.Add(yrmtotmember);
                        }
                        // Each month member hangs under the current year member and filters from
                        // the first of its month to 23:59:59 on the last day.
                        Member monthmember = new Member(dateyrmtot.ToString(this._dateformatstring), tempyrmtotmember, dimension);
                        monthmember.Filter.FilterType = FilterTypes.Range;
                        monthmember.Filter.LowerValue = new DateTime(dateyrmtot.Year, dateyrmtot.Month, 1).ToString();
                        monthmember.Filter.UpperValue = new DateTime(dateyrmtot.Year, dateyrmtot.Month, DateTime.DaysInMonth(dateyrmtot.Year, dateyrmtot.Month), 23, 59, 59).ToString();
                        result.Add(monthmember);
                        // December rolls over to January of the next year and clears the year
                        // member, so the next pass creates the member for the new year.
                        if (yearmonthindex < 12)
                        {
                            yearmonthindex = yearmonthindex + 1;
                        }
                        else
                        {
                            yearmonthindex = 1;
                            yearindex = yearindex + 1;
                            tempyrmtotmember = null;
                        }
                    }
                    break;
                case RangeTypes.MonthQuarterYear:
                    seedmonth = this._datelowerrange.Month;
                    seedyear = _datelowerrange.Year;
                    endweek = this._dateupperrange;
                    endyear = _dateupperrange.Year;
                    yearmonthindex = seedmonth;
                    // seedquarter is the quarter of the start date under YearStartMonth.
                    // quarterindex then always holds the quarter of the month about to be
                    // processed, so the first quarter member gets the first month's bounds.
                    seedquarter = ExtendedFormatter.QuarterOfYear(this._datelowerrange, this._yearstartmonth);
                    int quarterindex = seedquarter;
                    yearindex = seedyear;
                    assignedtop = null;
                    assignedmid = null;

                    while (yearindex < endyear || ((yearmonthindex <= endweek.Month) && (yearindex <= endyear)))
                    {
                        DateTime dateyrmqtot = new DateTime(yearindex, yearmonthindex, 1);
                        // The year member is built from the format with both the month and quarter
                        // letters removed and covers the full calendar year.
                        if (assignedtop == null)
                        {
                            string formatstringyrmqtot = this._dateformatstring.Replace("M", string.Empty);
                            formatstringyrmqtot = formatstringyrmqtot.Replace("Q", string.Empty);
                            Member yrmqtotmember = new Member(dateyrmqtot.ToString(formatstringyrmqtot), null, dimension);
                            yrmqtotmember.Filter.FilterType = FilterTypes.Range;
                            yrmqtotmember.Filter.LowerValue = new DateTime(dateyrmqtot.Year, 1, 1).ToString();
                            yrmqtotmember.Filter.UpperValue = new DateTime(dateyrmqtot.Year, 12, DateTime.DaysInMonth(dateyrmqtot.Year, 12), 23, 59, 59).ToString();
                            assignedtop = yrmqtotmember;
                            result.Add(yrmqtotmember);
                        }
                        // A quarter member is made whenever none is current and is named by
                        // FormatDate from the format with the month letters removed.
                        if (assignedmid == null)
                        {
                            string formatstringyrmqtot = this._dateformatstring.Replace("M", string.Empty);
                            Member yrmqtotmember = new Member(ExtendedFormatter.FormatDate(dateyrmqtot, formatstringyrmqtot, YearStartMonth), assignedtop, dimension);
                            yrmqtotmember.Filter.FilterType = FilterTypes.Range;
                            // Quarter bounds take their years relative to the current month, so a
                            // quarter that crosses a year boundary spans both years.
                            yrmqtotmember.Filter.LowerValue = QuarterLowerBound(dateyrmqtot, quarterindex).ToString();
                            yrmqtotmember.Filter.UpperValue = QuarterUpperBound(dateyrmqtot, quarterindex).ToString();
                            assignedmid = yrmqtotmember;
                            result.Add(yrmqtotmember);
                        }
                        // The month member keeps the full format, so FormatDate can fill the
                        // quarter part using YearStartMonth.
                        Member monthmember = new Member(ExtendedFormatter.FormatDate(dateyrmqtot, this._dateformatstring, YearStartMonth), assignedmid, dimension);
                        monthmember.Filter.FilterType = FilterTypes.Range;
                        monthmember.Filter.LowerValue = new DateTime(dateyrmqtot.Year, dateyrmqtot.Month, 1).ToString();
                        monthmember.Filter.UpperValue = new DateTime(dateyrmqtot.Year, dateyrmqtot.Month, DateTime.DaysInMonth(dateyrmqtot.Year, dateyrmqtot.Month), 23, 59, 59).ToString();
                        result.Add(monthmember);
                        // On a rollover out of December, both the year and quarter members are
                        // cleared. A quarter spanning two calendar years therefore appears under
                        // each year: if it starts in month 11 and ends in month 1, both its
                        // November member and its January member get bounds from November 1 to
                        // January 31 of the next year.
                        if (yearmonthindex < 12)
                        {
                            yearmonthindex = yearmonthindex + 1;
                        }
                        else
                        {
                            yearmonthindex = 1;
                            quarterindex = 1;
                            assignedmid = null;
                            yearindex = yearindex + 1;
                            assignedtop = null;
                        }
                        // checkquarter keeps the quarter of the month just processed. quarterindex
                        // becomes the next month's quarter, and any change clears the quarter
                        // member so that the next month starts a new one.
                        int checkquarter = Convert.ToInt32(quarterindex);
                        quarterindex = ExtendedFormatter.QuarterOfYear(dateyrmqtot.AddMonths(1), this._yearstartmonth);
                        if (quarterindex != checkquarter)
                        {
                            assignedmid = null;
                        }
                    }
                    break;
                case RangeTypes.WeekMonthYear:
                    // Week walk: it starts at the start of the week holding DateLowerRange, steps
                    // seven days at a time and ends with the week holding DateUpperRange.
                    seedweek = ExtendedFormatter.StartOfWeek(this._datelowerrange);
                    seedyear = _datelowerrange.Year;
                    endweek = ExtendedFormatter.EndOfWeek(this._dateupperrange);
                    endyear = _dateupperrange.Year;
                    DateTime weekindex = seedweek;
                    yearindex = seedyear;
                    assignedtop = null;
                    assignedmid = null;

                    // Runs while the current year is before the end year, or is the end year and
                    // the week start has not passed the end week. No week that starts after
                    // DateUpperRange's year is generated, even when the end week reaches into that
                    // year.
                    while (yearindex < endyear || ((weekindex <= endweek) && (yearindex <= endyear)))
                    {
                        if (assignedtop == null)
                        {
                            string formatstringwmytot = this._dateformatstring.Replace("M", string.Empty);
                            formatstringwmytot = formatstringwmytot.Replace("W", string.Empty);
                            // The year name and calendar-year bounds come from the week start. If
                            // StartOfWeek moves the first date back into December, the first year
                            // member is that earlier year.
                            Member wmytotmember = new Member(weekindex.ToString(formatstringwmytot).Trim(), null, dimension);
                            wmytotmember.Filter.FilterType = FilterTypes.Range;
                            wmytotmember.Filter.LowerValue = new DateTime(weekindex.Year, 1, 1).ToString();
                            wmytotmember.Filter.UpperValue = new DateTime(weekindex.Year, 12, DateTime.DaysInMonth(weekindex.Year, 12), 23, 59, 59).ToString();
                            assignedtop = wmytotmember;
                            result.Add(wmytotmember);
                        }
                        // The month member comes from the week start's month. A week that crosses
                        // into a new month therefore sits under the month it starts in, while its
                        // own bounds run into the next month.
                        if (assignedmid == null)
                        {
                            string formatstringwmytot = this._dateformatstring.Replace("W", string.Empty);
                            // Removing W from the default "WW MMM yyyy" leaves a month-and-year
                            // format; the trim drops the space left in front.
                            Member wmytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringwmytot, YearStartMonth).Trim(), assignedtop, dimension);
                            wmytotmember.Filter.FilterType = FilterTypes.Range;
                            wmytotmember.Filter.LowerValue = new DateTime(weekindex.Year, weekindex.Month, 1).ToString();
                            wmytotmember.Filter.UpperValue = new DateTime(weekindex.Year, weekindex.Month, DateTime.DaysInMonth(weekindex.Year, weekindex.Month), 23, 59, 59).ToString();
                            assignedmid = wmytotmember;
                            result.Add(wmytotmember);
                        }
                        // Each week member filters from StartOfWeek to EndOfWeek of its start
                        // date.
                        Member weekmember = new Member(ExtendedFormatter.FormatDate(weekindex, this._dateformatstring, YearStartMonth).Trim(), assignedmid, dimension);
                        weekmember.Filter.FilterType = FilterTypes.Range;
                        weekmember.Filter.LowerValue = ExtendedFormatter.StartOfWeek(weekindex).ToString();
                        weekmember.Filter.UpperValue = ExtendedFormatter.EndOfWeek(weekindex).ToString();
                        result.Add(weekmember);
                        // checkweekindex keeps the previous week start so that month and year can
                        // be compared across the step. A month change clears only the month
                        // member; a year change clears the month and year members.
                        DateTime checkweekindex = new DateTime(weekindex.Ticks);
                        weekindex = weekindex.AddDays(7);
                        seedmonth = weekindex.Month;
                        // yearindex follows the new week start, and this is what ends the loop
                        // once a week starts after DateUpperRange's year.
                        yearindex = weekindex.Year;
                        if (weekindex.Month != checkweekindex.Month)
                        {
                            assignedmid = null;
                        }
                        if (weekindex.Year != checkweekindex.Year)
                        {
                            assignedmid = null;
                            assignedtop = null;
                        }
                    }
                    break;
                case RangeTypes.WeekMonthQuarterYear:
                    // Same seven-day walk as the week-month-year case, with a quarter level
                    // between year and month: assignedmid holds the quarter and assignednew holds
                    // the month.
                    seedweek = ExtendedFormatter.StartOfWeek(this._datelowerrange);
                    seedyear = _datelowerrange.Year;
                    endweek = ExtendedFormatter.EndOfWeek(this._dateupperrange);
                    endyear = _dateupperrange.Year;
                    weekindex = seedweek;
                    yearindex = seedyear;
                    assignedtop = null;
                    assignedmid = null;
                    assignednew = null;

                    while (yearindex < endyear || ((weekindex <= endweek) && (yearindex <= endyear)))
                    {
                        if (assignedtop == null)
                        {
                            string formatstringwmqytot = this._dateformatstring.Replace("M", string.Empty);
                            formatstringwmqytot = formatstringwmqytot.Replace("Q", string.Empty);
                            formatstringwmqytot = formatstringwmqytot.Replace("W", string.Empty);
                            Member wmytotmember = new Member(weekindex.ToString(formatstringwmqytot).Trim(), null, dimension);
                            wmytotmember.Filter.FilterType = FilterTypes.Range;
                            wmytotmember.Filter.LowerValue = new DateTime(weekindex.Year, 1, 1).ToString();
                            wmytotmember.Filter.UpperValue = new DateTime(weekindex.Year, 12, DateTime.DaysInMonth(weekindex.Year, 12), 23, 59, 59).ToString();
                            assignedtop = wmytotmember;
                            result.Add(wmytotmember);
                        }
                        if (assignedmid == null)
                        {
                            // The quarter name strips the week and month letters; its bounds come
                            // from the quarter that holds the week start, using YearStartMonth.
                            string formatstringwmqytot = this._dateformatstring.Replace("W", string.Empty);
                            formatstringwmqytot = formatstringwmqytot.Replace("M", string.Empty);
                            Member wmqytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringwmqytot, YearStartMonth).Trim(), assignedtop, dimension);
                            wmqytotmember.Filter.FilterType = FilterTypes.Range;
                            wmqytotmember.Filter.LowerValue = QuarterLowerBound(weekindex, ExtendedFormatter.QuarterOfYear(weekindex, this._yearstartmonth)).ToString();
                            wmqytotmember.Filter.UpperValue = QuarterUpperBound(weekindex, ExtendedFormatter.QuarterOfYear(weekindex, this._yearstartmonth)).ToString();
                            assignedmid = wmqytotmember;
                            result.Add(wmqytotmember);
                        }
                        // The month member sits under the current quarter and covers the calendar
                        // month of the week start.
                        if (assignednew == null)
                        {
                            string formatstringwmqytot = this._dateformatstring.Replace("W", string.Empty);
                            Member wmqytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringwmqytot, YearStartMonth).Trim(), assignedmid, dimension);
                            wmqytotmember.Filter.FilterType = FilterTypes.Range;
                            wmqytotmember.Filter.LowerValue = new DateTime(weekindex.Year, weekindex.Month, 1).ToString();
                            wmqytotmember.Filter.UpperValue = new DateTime(weekindex.Year, weekindex.Month, DateTime.DaysInMonth(weekindex.Year, weekindex.Month), 23, 59, 59).ToString();
                            assignednew = wmqytotmember;
                            result.Add(wmqytotmember);
                        }
                        Member weekmember = new Member(ExtendedFormatter.FormatDate(weekindex, this._dateformatstring, YearStartMonth).Trim(), assignednew, dimension);
                        weekmember.Filter.FilterType = FilterTypes.Range;
                        weekmember.Filter.LowerValue = ExtendedFormatter.StartOfWeek(weekindex).ToString();
                        weekmember.Filter.UpperValue = ExtendedFormatter.EndOfWeek(weekindex).ToString();
                        result.Add(weekmember);
                        DateTime checkweekindex = new DateTime(weekindex.Ticks);
                        weekindex = weekindex.AddDays(7);
                        seedmonth = weekindex.Month;
                        yearindex = weekindex.Year;
                        // The boundary checks go from the smallest level up. Each one clears its
                        // own level and every level below it, so crossing a quarter starts both a
                        // new quarter and a new month.
                        if (weekindex.Month != checkweekindex.Month)
                        {
                            assignednew = null;
                        }
                        if (ExtendedFormatter.QuarterOfYear(checkweekindex, this._yearstartmonth) != ExtendedFormatter.QuarterOfYear(weekindex, this._yearstartmonth))
                        {
                            assignednew = null;
                            assignedmid = null;
                        }
                        if (weekindex.Year != checkweekindex.Year)
                        {
                            assignednew = null;
                            assignedmid = null;
                            assignedtop = null;
                        }
                    }
                    break;
                case RangeTypes.DayWeekMonthYear:
                    // Day walk: one member per day, from the start of the week holding
                    // DateLowerRange to the end of the week holding DateUpperRange, placed under
                    // week, month and year members. Here assignedmid is the month and assignednew
                    // is the week.
                    seedweek = ExtendedFormatter.StartOfWeek(this._datelowerrange);
                    seedyear = _datelowerrange.Year;
                    endweek = ExtendedFormatter.EndOfWeek(this._dateupperrange);
                    endyear = _dateupperrange.Year;

                    weekindex = seedweek;
                    yearindex = seedyear;
                    assignedtop = null;
                    assignedmid = null;
                    assignednew = null;
                   
                    while (yearindex < endyear || ((weekindex <= endweek) && (yearindex <= endyear)))
                    {
                        if (assignedtop == null)
                        {
                            // Stripping M, W and d leaves only the year part for the year member's
                            // name.
                            string formatstringdwmytot = this._dateformatstring.Replace("M", string.Empty);
                            formatstringdwmytot = formatstringdwmytot.Replace("W", string.Empty);
                            formatstringdwmytot = formatstringdwmytot.Replace("d", string.Empty);
                            Member dwmytotmember = new Member(weekindex.ToString(formatstringdwmytot).Trim(), null, dimension);
                            dwmytotmember.Filter.FilterType = FilterTypes.Range;
                            dwmytotmember.Filter.LowerValue = new DateTime(weekindex.Year, 1, 1).ToString();
                            dwmytotmember.Filter.UpperValue = new DateTime(weekindex.Year, 12, DateTime.DaysInMonth(weekindex.Year, 12), 23, 59, 59).ToString();
                            assignedtop = dwmytotmember;
                            result.Add(dwmytotmember);
                        }
                        if (assignedmid == null)
                        {
                            string formatstringdwmytot = this._dateformatstring.Replace("W", string.Empty);
                            formatstringdwmytot = formatstringdwmytot.Replace("d", string.Empty);
                            Member dwmytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringdwmytot, YearStartMonth).Trim(), assignedtop, dimension);
                            dwmytotmember.Filter.FilterType = FilterTypes.Range;
                            dwmytotmember.Filter.LowerValue = new DateTime(weekindex.Year, weekindex.Month, 1).ToString();
                            dwmytotmember.Filter.UpperValue = new DateTime(weekindex.Year, weekindex.Month, DateTime.DaysInMonth(weekindex.Year, weekindex.Month), 23, 59, 59).ToString();
                            assignedmid = dwmytotmember;
                            result.Add(dwmytotmember);
                        }
                        // A week member is made whenever none is current. Because a month change
                        // also clears it, a week that spans two months is made twice, once under
                        // each month, and both copies carry the full week's bounds from
                        // StartOfWeek and EndOfWeek.
                        if (assignednew == null)
                        {
                            string formatstringdwmytot = this._dateformatstring.Replace("d", string.Empty);
                            Member dwmytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringdwmytot, YearStartMonth).Trim(), assignedmid, dimension);
                            dwmytotmember.Filter.FilterType = FilterTypes.Range;
                            dwmytotmember.Filter.LowerValue = ExtendedFormatter.StartOfWeek(weekindex).ToString();
                            dwmytotmember.Filter.UpperValue = ExtendedFormatter.EndOfWeek(weekindex).ToString();
                            assignednew = dwmytotmember;
                            result.Add(dwmytotmember);
                        }
                        Member daymember = new Member(ExtendedFormatter.FormatDate(weekindex, this._dateformatstring, YearStartMonth).Trim(), assignednew, dimension);
                        daymember.Filter.FilterType = FilterTypes.Range;
                        // The day's filter runs from the current date value to 23:59:59 on that
                        // same day.
                        daymember.Filter.LowerValue = weekindex.ToString();
                        daymember.Filter.UpperValue = new DateTime(weekindex.Year, weekindex.Month, weekindex.Day, 23, 59, 59).ToString();
                        result.Add(daymember);
                        DateTime checkweekindex = new DateTime(weekindex.Ticks);
                        weekindex = weekindex.AddDays(1);
                        seedmonth = weekindex.Month;
                        yearindex = weekindex.Year;
                        // A new week is detected when ExtendedFormatter.WeekOfYear changes between
                        // consecutive days, so week members break where that method's numbering
                        // breaks.
                        if (ExtendedFormatter.WeekOfYear(weekindex) != ExtendedFormatter.WeekOfYear(checkweekindex))
                        {
                            assignednew = null; //So a new date's week would exist
                        }

                        if (weekindex.Month != checkweekindex.Month)
                        {
                            assignednew = null; //So a new date's week would exist
                            assignedmid = null;
                        }

                        if (weekindex.Year != checkweekindex.Year)
                        {
                            assignednew = null; //So a new date's week would exist
                            assignedmid = null;
                            assignedtop = null;
                        }
                    }
                    break;
                case RangeTypes.DayWeekMonthQuarterYear:
                    // Day walk with five levels: year in assignedtop, quarter in assignedmid,
                    // month in tempmember and week in assignednew. Each day creates whatever
                    // levels are missing, from the top down, and then its own day member.
                    seedweek = ExtendedFormatter.StartOfWeek(this._datelowerrange);
                    seedyear = _datelowerrange.Year;
                    endweek = ExtendedFormatter.EndOfWeek(this._dateupperrange);
                    endyear = _dateupperrange.Year;

                    weekindex = seedweek;
                    yearindex = seedyear;
                    assignedtop = null;
                    assignedmid = null;
                    tempmember = null;
                    assignednew = null;

                    while (yearindex < endyear || ((weekindex <= endweek) && (yearindex <= endyear)))
                    {
                        if (assignedtop == null)
                        {
                            string formatstringdwmqytot = this._dateformatstring.Replace("M", string.Empty);
                            formatstringdwmqytot = formatstringdwmqytot.Replace("W", string.Empty);
                            formatstringdwmqytot = formatstringdwmqytot.Replace("Q", string.Empty);
                            formatstringdwmqytot = formatstringdwmqytot.Replace("d", string.Empty);
                            Member dwmqytotmember = new Member(weekindex.ToString(formatstringdwmqytot).Trim(), null, dimension);
                            dwmqytotmember.Filter.FilterType = FilterTypes.Range;
                            dwmqytotmember.Filter.LowerValue = new DateTime(weekindex.Year, 1, 1).ToString();
                            dwmqytotmember.Filter.UpperValue = new DateTime(weekindex.Year, 12, DateTime.DaysInMonth(weekindex.Year, 12), 23, 59, 59).ToString();
                            assignedtop = dwmqytotmember;
                            result.Add(dwmqytotmember);
                        }
                        // The quarter name strips the week, month and day letters; its bounds come
                        // from the quarter that holds the current day.
                        if (assignedmid == null)
                        {
                            string formatstringdwmqytot = this._dateformatstring.Replace("W", string.Empty);
                            formatstringdwmqytot = formatstringdwmqytot.Replace("M", string.Empty);
                            formatstringdwmqytot = formatstringdwmqytot.Replace("d", string.Empty);
                            Member dwmqytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringdwmqytot, YearStartMonth).Trim(), assignedtop, dimension);
                            dwmqytotmember.Filter.FilterType = FilterTypes.Range;
                            dwmqytotmember.Filter.LowerValue = QuarterLowerBound(weekindex, ExtendedFormatter.QuarterOfYear(weekindex, this._yearstartmonth)).ToString();
                            dwmqytotmember.Filter.UpperValue = QuarterUpperBound(weekindex, ExtendedFormatter.QuarterOfYear(weekindex, this._yearstartmonth)).ToString();
                            assignedmid = dwmqytotmember;
                            result.Add(dwmqytotmember);
                        }
                        // The month member sits under the current quarter and covers the calendar
                        // month of the current day.
                        if (tempmember == null)
                        {
                            string formatstringdwmqytot = this._dateformatstring.Replace("W", string.Empty);
                            formatstringdwmqytot = formatstringdwmqytot.Replace("d", string.Empty);
                            Member dwmqytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringdwmqytot, YearStartMonth).Trim(), assignedmid, dimension);
                            dwmqytotmember.Filter.FilterType = FilterTypes.Range;
                            dwmqytotmember.Filter.LowerValue = new DateTime(weekindex.Year, weekindex.Month, 1).ToString();
                            dwmqytotmember.Filter.UpperValue = new DateTime(weekindex.Year, weekindex.Month, DateTime.DaysInMonth(weekindex.Year, weekindex.Month), 23, 59, 59).ToString();
                            tempmember = dwmqytotmember;
                            result.Add(dwmqytotmember);
                        }
                        // The week member hangs under the month, so a week split by a month or
                        // quarter boundary appears once under each side.
                        if (assignednew == null)
                        {
                            string formatstringdwmqytot = this._dateformatstring.Replace("d", string.Empty);
                            Member dwmqytotmember = new Member(ExtendedFormatter.FormatDate(weekindex, formatstringdwmqytot, YearStartMonth).Trim(), tempmember, dimension);
                            dwmqytotmember.Filter.FilterType = FilterTypes.Range;
                            dwmqytotmember.Filter.LowerValue = ExtendedFormatter.StartOfWeek(weekindex).ToString();
                            dwmqytotmember.Filter.UpperValue = ExtendedFormatter.EndOfWeek(weekindex).ToString();
                            assignednew = dwmqytotmember;
                            result.Add(dwmqytotmember);
                        }
                        Member daymember = new Member(ExtendedFormatter.FormatDate(weekindex, this._dateformatstring, YearStartMonth).Trim(), assignednew, dimension);
                        daymember.Filter.FilterType = FilterTypes.Range;
                        daymember.Filter.LowerValue = weekindex.ToString();
                        daymember.Filter.UpperValue = new DateTime(weekindex.Year, weekindex.Month, weekindex.Day, 23, 59, 59).ToString();
                        result.Add(daymember);
                        DateTime checkweekindex = new DateTime(weekindex.Ticks);
                        weekindex = weekindex.AddDays(1);
                        seedmonth = weekindex.Month;
                        yearindex = weekindex.Year;
                        // These checks run from week up to year, and each larger boundary clears
                        // its own level and every level below it. Crossing into a new year
                        // therefore starts new year, quarter, month and week members on the next
                        // day.
                        if (ExtendedFormatter.WeekOfYear(weekindex) != ExtendedFormatter.WeekOfYear(checkweekindex))
                        {
                            assignednew = null;
                        }
                        if (weekindex.Month != checkweekindex.Month)
                        {
                            assignednew = null;
                            tempmember = null;
                        }
                        if (ExtendedFormatter.QuarterOfYear(checkweekindex, this._yearstartmonth) != ExtendedFormatter.QuarterOfYear(weekindex, this._yearstartmonth))
                        {
                            assignednew = null;
                            tempmember = null;
                            assignedmid = null;
                        }
                        if (weekindex.Year != checkweekindex.Year)
                        {
                            assignednew = null;
                            tempmember = null;
                            assignedmid = null;
                            assignedtop = null;
                        }
                    }
                    break;
            }
            // The collection holds the members of every level in creation order. It is empty for a
            // type with no case, for a missing name column, and for a range whose start lies past
            // its end.
            return result;
        }
    }
}
