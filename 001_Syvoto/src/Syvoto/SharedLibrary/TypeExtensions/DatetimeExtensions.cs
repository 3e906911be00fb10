using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Syvoto.SharedLibrary.Conversion;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Class: DateTime type extensions
    /// </summary>
    public static class DatetimeExtensions
    {
        /// <summary>
        /// Lowest date a SQL Server datetime column holds.
        /// </summary>
        public static readonly DateTime MinValueDB = new DateTime(1753, 1, 1);

        /// <summary>
        /// Highest date a SQL Server datetime column holds.
        /// </summary>
        public static readonly DateTime MaxValueDB = new DateTime(9999, 12, 31, 23, 59, 59);

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// The lowest database date with the given time of day.
        /// </summary>
        public static DateTime GetMinValueDb(int hour, int minute, int second)
        {
            return new DateTime(MinValueDB.Year, MinValueDB.Month, MinValueDB.Day, hour, minute, second);
        }

        /// <summary>
        /// The value moved into the range a database datetime holds.
        /// </summary>
        public static DateTime GetValidValueDb(this DateTime value)
        {
            if (value < MinValueDB)
            {
                return MinValueDB;
            }

            return value > MaxValueDB ? MaxValueDB : value;
        }

        public static int GetDatePartValue(DateTime value, DatePart part)
        {
            switch (part)
            {
                case DatePart.Year:
                    return value.Year;
                case DatePart.Month:
                    return value.Month;
                case DatePart.Week:
                    return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(value, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                case DatePart.Day:
                    return value.Day;
                case DatePart.Hour:
                    return value.Hour;
                case DatePart.Minute:
                    return value.Minute;
                case DatePart.Second:
                    return value.Second;
                case DatePart.Millisecond:
                    return value.Millisecond;
                default:
                    throw new ArgumentOutOfRangeException(nameof(part));
            }
        }

        public static DateTime ResetSeconds(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0, value.Kind);
        }

        public static DateTime ResetMinutesAndSeconds(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, 0, 0, value.Kind);
        }

        /// <summary>
        /// Sets the given parts of the time of day to zero.
        /// </summary>
        public static DateTime ResetTimeElement(this DateTime value, params TimePart[] parts)
        {
            var reset = new HashSet<TimePart>(parts ?? new TimePart[0]);
            return new DateTime(value.Year, value.Month, value.Day,
                                reset.Contains(TimePart.Hours) ? 0 : value.Hour,
                                reset.Contains(TimePart.Minutes) ? 0 : value.Minute,
                                reset.Contains(TimePart.Seconds) ? 0 : value.Second,
                                reset.Contains(TimePart.Milliseconds) ? 0 : value.Millisecond,
                                value.Kind);
        }

        public static DateTime SetTimeToStartOfDay(this DateTime value)
        {
            return value.Date;
        }

        /// <summary>
        /// The last second of the day.
        /// </summary>
        public static DateTime SetTimeToEndOfDay(this DateTime value)
        {
            return value.Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// The date of the first value with the time of day of the second.
        /// </summary>
        public static DateTime CombineWithTime(this DateTime date, DateTime time)
        {
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, date.Kind);
        }

        public static IEnumerable<byte> TimeToSecondsSince1970(this DateTime value)
        {
            return ConvertUtil.TimeToSecondsSince1970(value);
        }

        public static DateTime UnixTimeToDateTime(long secondsSince1970)
        {
            return UnixEpoch.AddSeconds(secondsSince1970);
        }

        public static string ToLogTimeFormat(this DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shown in place of a control point time that lies in the same minute as the PC time.
        /// </summary>
        public const string SameTimeSymbol = "=";

        /// <summary>
        /// A control point time in log format. Control points keep time to the minute, so when it
        /// lies in the same minute as the PC time, the same-time symbol is shown instead.
        /// </summary>
        public static string GetLogFormatWithSameTimeCheck(this DateTime value, DateTime pcTime)
        {
            return value.ResetSeconds() == pcTime.ResetSeconds() ? SameTimeSymbol : value.ToLogTimeFormat();
        }

        /// <summary>
        /// True when a control point time text is the same-time symbol.
        /// </summary>
        public static bool IsSameTimeSymbol(this string value)
        {
            return value == SameTimeSymbol;
        }

        /// <summary>
        /// The date (and time) as text, or an empty string for the "no value" constants
        /// (DateTime.MinValue/MaxValue and the database limits).
        /// </summary>
        public static string FormatWithEmptyConstantValues(this DateTime value, bool includeTime)
        {
            if (value == DateTime.MinValue || value == DateTime.MaxValue || value <= MinValueDB || value >= MaxValueDB)
            {
                return string.Empty;
            }

            return value.ToString(includeTime ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Class: object type extensions
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsEnum(this object value)
        {
            return value != null && value.GetType().IsEnum;
        }
    }

    /// <summary>
    /// Class: dictionary type extensions
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the key, or replaces its value when it is there already.
        /// </summary>
        public static void SetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
