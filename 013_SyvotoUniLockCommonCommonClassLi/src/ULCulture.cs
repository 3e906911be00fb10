/*
 * Holds process-wide culture settings in public static fields: culture, calendar, week rule, first
 * weekday and date format. Either Set overload replaces all five together. The class also produces
 * capitalized weekday names by formatting fixed dates with the full day-name pattern for a chosen
 * culture.
 */
using Syvoto.SharedLibrary.Formatting;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    #region Szczegóły Klasy "ULCulture"
    public class ULCulture
    {
        /// <summary>
        /// Only this field has a starting value. The calendar and format fields stay null, and the
        /// week rule and first day stay at their enum defaults (FirstDay, Sunday), until Set runs.
        /// </summary>
        public static CultureInfo SdCultureInfo = CultureInfo.CreateSpecificCulture("da-DK");

        #region Ustawianie Daty i Czasu 
        /// <summary>
        /// Ustawia kalander kultura, przesunięcie tygodni aka.
        /// </summary>
        public static Calendar SdCalendar;
        public static CalendarWeekRule SdCalendarWeekRule;
        public static DayOfWeek SdFirstDayOfWeek;
        public static DateTimeFormatInfo SdDateTimeFormatInfo;

        public static void Set()
        {
            // Uses the calling thread's UI culture rather than CurrentCulture, so formats follow
            // the UI language.
            SdCultureInfo = Thread.CurrentThread.CurrentUICulture;
            SdCalendar = SdCultureInfo.Calendar;
            SdCalendarWeekRule = SdCultureInfo.DateTimeFormat.CalendarWeekRule;
            SdFirstDayOfWeek = SdCultureInfo.DateTimeFormat.FirstDayOfWeek;
            SdDateTimeFormatInfo = SdCultureInfo.DateTimeFormat;
        }

        public static void Set(CultureInfo cultureInfo)
        {
            // A null argument throws on the next line, after SdCultureInfo has already been
            // replaced.
            SdCultureInfo = cultureInfo;
            SdCalendar = SdCultureInfo.Calendar;
            SdCalendarWeekRule = SdCultureInfo.DateTimeFormat.CalendarWeekRule;
            SdFirstDayOfWeek = SdCultureInfo.DateTimeFormat.FirstDayOfWeek;
            SdDateTimeFormatInfo = SdCultureInfo.DateTimeFormat;
        }
        #endregion

        #region Obsolete
        /// <summary>
        /// The seven dates are consecutive days starting on a Monday, so each weekday is covered
        /// exactly once.
        /// </summary>
        protected static DateTime Monday = new DateTime(2007, 1, 1);
        protected static DateTime Tuesday = new DateTime(2007, 1, 2);
        protected static DateTime Wednesday = new DateTime(2007, 1, 3);
        protected static DateTime Thursday = new DateTime(2007, 1, 4);
        protected static DateTime Friday = new DateTime(2007, 1, 5);
        protected static DateTime Saturday = new DateTime(2007, 1, 6);
        protected static DateTime Sunday = new DateTime(2007, 1, 7);

        public static string DayName(DayOfWeek dayOfWeek, CultureInfo cultureInfo)
        {
            string returnString;
            switch (dayOfWeek)
            {
                // Monday is the default branch, so DayOfWeek.Monday and any out-of-range value
                // both yield Monday's name.
                default:
                    returnString = Monday.ToString("dddd", cultureInfo);
                    break;
                case DayOfWeek.Tuesday:
                    returnString = Tuesday.ToString("dddd", cultureInfo);
                    break;
                case DayOfWeek.Wednesday:
                    returnString = Wednesday.ToString("dddd", cultureInfo);
                    break;
                case DayOfWeek.Thursday:
                    returnString = Thursday.ToString("dddd", cultureInfo);
                    break;
                case DayOfWeek.Friday:
                    returnString = Friday.ToString("dddd", cultureInfo);
                    break;
                case DayOfWeek.Saturday:
                    returnString = Saturday.ToString("dddd", cultureInfo);
                    break;
                case DayOfWeek.Sunday:
                    returnString = Sunday.ToString("dddd", cultureInfo);
                    break;
            }
            // Culture day names may start in lower case; only the first character is raised.
            return Capitalize(returnString);
        }

        public static string DayName(DayOfWeek dayOfWeek)
        {
            return DayName(dayOfWeek, SdCultureInfo);
        }
        #endregion

        #region Capitalize
        public static string Capitalize(string inputstring)
        {
            // Upper-cases the whole string, keeps its first character and appends the rest
            // unchanged: "abc" gives "A" + "bc". An empty or null string throws.
            return inputstring.ToUpper().Substring(0, 1) + inputstring.Substring(1, inputstring.Length - 1);
        }
        #endregion

        #region int TimePos
        /// <summary>
        /// Public mutable static shared by all callers in the process.
        /// </summary>
        public static int TimePos = -2;
        #endregion
    }
    #endregion
}
