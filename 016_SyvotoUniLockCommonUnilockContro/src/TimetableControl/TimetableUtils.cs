namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    using System;
    using UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;

    public static class TimetableUtils
    {
        /// <summary>
        /// this method return the period date is not locked or
        /// if the current week is between 2 years,
        /// (the remaining period is on the second year)
        /// return the first period major than the begin period date
        /// else the first period minor than the begin period date
        /// </summary>
        public static DateTime GetSpecialDayCalendarPeriodDate(
            SpecialDayCalendarPeriod specialDayCalendarPeriod,
            TimetableWeek currentWeek)
        {
            if (specialDayCalendarPeriod.LockedType ==
                CalendarPeriodLockedType.None)
            {
                return specialDayCalendarPeriod.PeriodBegin;
            }

            // A yearly Feb 29 has no date in a year that is not a leap year; the period's own date
            // is returned then, which lies outside the current week, so no special day is shown
            // that year.
            if (specialDayCalendarPeriod.PeriodBegin.Month == 2
                && specialDayCalendarPeriod.PeriodBegin.Day == 29
                && !DateTime.IsLeapYear(currentWeek.End.Year))
            {
                return specialDayCalendarPeriod.PeriodBegin;
            }

            // For a week spanning New Year, December dates take the year of Begin and all other
            // months the year of End; a week from Dec 29 2025 places Dec 31 in 2025 and Jan 2 in
            // 2026.
            if (currentWeek.Begin.Year != currentWeek.End.Year)
            {
                return specialDayCalendarPeriod.PeriodBegin.Month == 12
                    ? new DateTime(
                        currentWeek.Begin.Year,
                        specialDayCalendarPeriod.PeriodBegin.Month,
                        specialDayCalendarPeriod.PeriodBegin.Day)
                    : new DateTime(
                        currentWeek.End.Year,
                        specialDayCalendarPeriod.PeriodBegin.Month,
                        specialDayCalendarPeriod.PeriodBegin.Day);
            }

            return new DateTime(
                currentWeek.End.Year,
                specialDayCalendarPeriod.PeriodBegin.Month,
                specialDayCalendarPeriod.PeriodBegin.Day);
        }
    }
}
