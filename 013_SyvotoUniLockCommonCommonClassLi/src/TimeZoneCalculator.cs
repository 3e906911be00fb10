/*
 * Derives, for the local time zone, whether daylight saving applies at a reference moment and, if
 * so, the offset and the DST start and end times in that moment's year. CreateLocalTimeZone fills
 * in defaults, sets the reference (now if none is given) and calls CalculateTimes once. That walks
 * the zone's adjustment rules and resolves fixed-date or week-of-month transitions, the latter
 * through DateFromWeekOfMonth.
 */
using System;

namespace Syvoto.UniLock.Common.CommonClassLib
{

    /// <summary>
    /// This class is per-se thread safe.
    /// Only reading fields, and never writing.
    /// </summary>
    public class TimeZoneCalculator
    {
        TimeZoneInfo m_TimeZoneInfo;
        DateTime m_ReferenceTime;

        public bool SupportsDaylightSavingTime { get; private set; }
        public DateTime DstStartTime { get; private set; }
        public DateTime DstEndTime { get; private set; }
        public TimeSpan DeltaTimeSpan { get; private set; }

        TimeZoneCalculator() { }

        public static TimeZoneCalculator CreateLocalTimeZone(DateTime? calculateTime = null)
        {
            // These defaults stand when no rule covers the reference time: no DST, start and end
            // on the same initial date, and a zero delta.
            var result = new TimeZoneCalculator
            {
                m_TimeZoneInfo = TimeZoneInfo.Local,
                SupportsDaylightSavingTime = false,
                DstStartTime = new DateTime(2001, 1, 1),
                DstEndTime = new DateTime(2001, 1, 1)
            };
            result.m_ReferenceTime = calculateTime ?? DateTime.Now;

            result.CalculateTimes();

            return result;
        }

        void CalculateTimes()
        {
            // A zone with no adjustment rules never observes DST, so the defaults are kept.
            var rules = m_TimeZoneInfo.GetAdjustmentRules();
            if (rules.Length == 0)
                return;

            // Every rule is checked with no break, so if several cover the reference time the last
            // one wins.
            foreach (var rule in rules)
            {
                if (rule.DateStart <= m_ReferenceTime &&
                    rule.DateEnd >= m_ReferenceTime)
                {
                    SupportsDaylightSavingTime = true;
                    // Seconds of the delta are dropped; a one-hour delta gives 01:00:00.
                    DeltaTimeSpan = new TimeSpan(rule.DaylightDelta.Hours, rule.DaylightDelta.Minutes, 0);

                    var beggining = rule.DaylightTransitionStart;
                    // A fixed rule gives month and day directly; the year always comes from the
                    // reference time.
                    if (beggining.IsFixedDateRule)
                        DstStartTime = new DateTime(m_ReferenceTime.Year, beggining.Month, beggining.Day, beggining.TimeOfDay.Hour, beggining.TimeOfDay.Minute, beggining.TimeOfDay.Second);
                    else
                    {
                        // A floating rule stores a week number and weekday, which
                        // DateFromWeekOfMonth turns into a day of the month.
                        var day = DateFromWeekOfMonth(m_ReferenceTime.Year, beggining.Month, beggining.Week, beggining.DayOfWeek);
                        DstStartTime = new DateTime(day.Year, day.Month, day.Day, beggining.TimeOfDay.Hour, beggining.TimeOfDay.Minute, beggining.TimeOfDay.Second);
                    }

                    var ending = rule.DaylightTransitionEnd;
                    if (ending.IsFixedDateRule)
                        DstEndTime = new DateTime(m_ReferenceTime.Year, ending.Month, ending.Day, ending.TimeOfDay.Hour, ending.TimeOfDay.Minute, ending.TimeOfDay.Second);
                    else
                    {
                        var day = DateFromWeekOfMonth(m_ReferenceTime.Year, ending.Month, ending.Week, ending.DayOfWeek);
                        DstEndTime = new DateTime(day.Year, day.Month, day.Day, ending.TimeOfDay.Hour, ending.TimeOfDay.Minute, ending.TimeOfDay.Second);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the month's days, counting matches of dayOfWeek, and stops at match number
        /// weekOfMonth. If the month has fewer matches, the last one found is returned, so
        /// weekOfMonth 5 yields the final such weekday. Example: if the month's first Sunday is day
        /// 3, weekOfMonth 2 stops at day 10.
        /// </summary>
        static DateTime DateFromWeekOfMonth(int year, int month, int weekOfMonth, DayOfWeek dayOfWeek)
        {
            var result = new DateTime(2011, 1, 1);
            var fromDay = 1;
            var foundWOM = 0;

            for (var i = fromDay; i <= DateTime.DaysInMonth(year, month); i++)
            {
                var dte = new DateTime(year, month, i);
                if (dte.DayOfWeek == dayOfWeek)
                {
                    result = new DateTime(year, month, i);
                    foundWOM++;
                    if (foundWOM == weekOfMonth)
                        break;
                }
            }

            return result;
        }

    }
}
