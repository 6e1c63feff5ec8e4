using System;
using System.Xml.Serialization;

namespace Obdetec.Cubed.Utilities
{
    /// <summary>
    /// The custom formatter extensions to support quarters and weeks of the year in the date and time format.
    /// </summary>
    /// <remarks>The formatter can be used in almost exactly the same way as the .Net ToString formatter for any value that is a datetime type. The special cases are Week and Quarter which have special macros.</remarks>
    public static class ExtendedFormatter
    {
        #region "Format" methods.

        /// <summary>
        /// Formats the date.
        /// </summary>
        /// <param name="datetimevalue">The datetimevalue.</param>
        /// <param name="formatstring">The formatstring.</param>
        /// <param name="yearstartmonth">The yearstartmonth.</param>
        /// <returns></returns>
        public static String FormatDate(DateTime datetimevalue, String formatstring, Int32 yearstartmonth)
        {
            formatstring = formatstring.Replace("WWW", ("Week " + ExtendedFormatter.WeekOfYear(datetimevalue).ToString()));
            formatstring = formatstring.Replace("QQQ", ("'Quarter " + ExtendedFormatter.QuarterOfYear(datetimevalue, yearstartmonth).ToString() + "'"));
            formatstring = formatstring.Replace("WW", "W" + ExtendedFormatter.WeekOfYear(datetimevalue).ToString());
            formatstring = formatstring.Replace("QQ", "Q" + ExtendedFormatter.QuarterOfYear(datetimevalue, yearstartmonth).ToString());

            return datetimevalue.ToString(formatstring);
        }

        #endregion

        #region "Method for finding the week and the quarter"

        /// <summary>
        /// Worksout the week a date is in.
        /// </summary>
        /// <param name="datetimevalue">The datetimevalue.</param>
        /// <returns></returns>
        public static Int32 WeekOfYear(DateTime datetimevalue)
        {
            Int32 daysintoyear = datetimevalue.DayOfYear;
            Int32 whole = daysintoyear / 7;
            Int32 part = daysintoyear % 7;

            if (part == 0)
                return whole;

            return whole + 1;
        }

        /// <summary>
        /// Gets the start of a week based on a specified date.
        /// </summary>
        /// <param name="datetimevalue">The datetimevalue.</param>
        /// <returns></returns>
        public static DateTime StartOfWeek(DateTime datetimevalue)
        {
            DateTime sow = new DateTime(datetimevalue.Year, datetimevalue.Month, datetimevalue.Day);
            datetimevalue = sow;

            if (datetimevalue.DayOfWeek == DayOfWeek.Monday)
                sow = datetimevalue.AddDays(-1);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Tuesday)
                sow = datetimevalue.AddDays(-2);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Wednesday)
                sow = datetimevalue.AddDays(-3);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Thursday)
                sow = datetimevalue.AddDays(-4);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Friday)
                sow = datetimevalue.AddDays(-5);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Saturday)
                sow = datetimevalue.AddDays(-6);

            if (sow.Year != datetimevalue.Year)
                sow = new DateTime(datetimevalue.Year, 1, 1);

            return sow;
        }

        /// <summary>
        /// Gets the end of a week based on a specified date.
        /// </summary>
        /// <param name="datetimevalue">The datetimevalue.</param>
        /// <returns></returns>
        public static DateTime EndOfWeek(DateTime datetimevalue)
        {
            DateTime eow = new DateTime(datetimevalue.Year, datetimevalue.Month, datetimevalue.Day, 23, 59, 59);
            datetimevalue = eow;

            if (datetimevalue.DayOfWeek == DayOfWeek.Sunday)
                eow = datetimevalue.AddDays(6);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Monday)
                eow = datetimevalue.AddDays(5);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Tuesday)
                eow = datetimevalue.AddDays(4);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Wednesday)
                eow = datetimevalue.AddDays(3);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Thursday)
                eow = datetimevalue.AddDays(2);
            else if (datetimevalue.DayOfWeek == DayOfWeek.Friday)
                eow = datetimevalue.AddDays(1);

            if (eow.Year != datetimevalue.Year)
                eow = new DateTime(datetimevalue.Year, 12, 31, 23, 59, 59);

            return eow;
        }

        /// <summary>
        /// Finds out which quarter in the year the date falls into.
        /// </summary>
        /// <param name="datetimevalue">The datetimevalue.</param>
        /// <param name="yearstartmonth">The yearstartmonth.</param>
        /// <returns></returns>
        public static Int32 QuarterOfYear(DateTime datetimevalue, Int32 yearstartmonth)
        {
            if (yearstartmonth <= datetimevalue.Month && (yearstartmonth + 3) > datetimevalue.Month)
                return 1;
            else if (yearstartmonth <= datetimevalue.Month && (yearstartmonth + 6) > datetimevalue.Month)
                return 2;
            else if (yearstartmonth <= datetimevalue.Month && (yearstartmonth + 9) > datetimevalue.Month)
                return 3;
            else if (yearstartmonth <= datetimevalue.Month)
                return 4;
            else if (yearstartmonth > datetimevalue.Month && (yearstartmonth - 4) < datetimevalue.Month)
                return 4;
            else if (yearstartmonth > datetimevalue.Month && (yearstartmonth - 7) < datetimevalue.Month)
                return 3;
            else
                return 2;
        }

        /// <summary>
        /// Finds the month at the start of the specifed quarter.
        /// </summary>
        /// <param name="Quarter">The quarter.</param>
        /// <param name="yearstartmonth">The yearstartmonth.</param>
        /// <returns></returns>
        public static Int32 QuarterStartMonth(Int32 Quarter, Int32 yearstartmonth)
        {
            if (Quarter == 1)
                return yearstartmonth;
            else if (Quarter == 2)
                if ((yearstartmonth + 3) < 13)
                    return yearstartmonth + 3;
                else
                    return yearstartmonth - 9;
            else if (Quarter == 3)
                if ((yearstartmonth + 6) < 13)
                    return yearstartmonth + 6;
                else
                    return yearstartmonth - 6;
            else
                if ((yearstartmonth + 9) < 13)
                return yearstartmonth + 9;
            else
                return yearstartmonth - 3;
        }

        /// <summary>
        /// Returns the month number at the end of the quarter.
        /// </summary>
        /// <param name="Quarter">The quarter.</param>
        /// <param name="yearstartmonth">The yearstartmonth.</param>
        /// <returns></returns>
        public static Int32 QuarterEndMonth(Int32 Quarter, Int32 yearstartmonth)
        {
            if (Quarter == 1)
                if ((yearstartmonth + 2) < 13)
                    return yearstartmonth + 2;
                else
                    return yearstartmonth - 10;
            else if (Quarter == 2)
                if ((yearstartmonth + 5) < 13)
                    return yearstartmonth + 5;
                else
                    return yearstartmonth - 7;
            else if (Quarter == 3)
                if ((yearstartmonth + 8) < 13)
                    return yearstartmonth + 8;
                else
                    return yearstartmonth - 4;
            else
                if ((yearstartmonth + 11) < 13)
                return yearstartmonth + 11;
            else
                return yearstartmonth - 1;
        }

        #endregion

        #region "Timespan custom format overrides"

        /// <summary>
        /// Correctly formats a timespan object to HH:MM:SS format. The default .Net timespan formatter is not accurate for display proposes.
        /// </summary>
        /// <param name="timespan"></param>
        /// <returns></returns>
        public static String FormatTimeSpan(TimeSpan timespan)
        {
            return ((int)timespan.TotalHours).ToString("00") + ":" + timespan.Minutes.ToString("00") + ":" + timespan.Seconds.ToString("00");
        }

        #endregion
    }
}
