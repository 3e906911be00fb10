/*
 * Computes when an activation period that started at a given moment ends under a timetable,
 * joining periods that follow one another into one end time. The public entry point keeps asking
 * the atomic step for the end of the period that contains the current end. It stops when no period
 * follows or the end stops moving. The atomic step first checks the timetable's active exceptions,
 * which can switch it off, force it on, substitute a special-day type or pass the question to
 * another timetable. Without a matching exception it classifies the day by weekday or special-day
 * calendar. The matched weekly period gives a raw end, which is then pulled earlier by any special
 * day or exception period starting before it; timetables, shared exception periods and calendars
 * are loaded through the injected manipulators on every use.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers
{
    public class CalendarCalculator : ICalendarCalculator
    {
        /// <summary>
        /// Loads timetables by oid: the one given to CalculatePeriodEndTime and any timetable an
        /// exception redirects to.
        /// </summary>
        private readonly ITimetableManipulator m_TimetableManipulator;
        /// <summary>
        /// Loads exception periods for exceptions whose IsShared is set, keyed by the exception's
        /// PeriodOid.
        /// </summary>
        private readonly ISharedExceptionPeriodManipulator m_SharedExceptionPeriodManipulator;
        /// <summary>
        /// Loads the special-day calendar named by a timetable's SpecialDayCalendarOid.
        /// </summary>
        private readonly ISpecialDayCalendarManipulator m_SpecialDayCalendarManipulator;

        public CalendarCalculator(
            ITimetableManipulator timetableManipulator,
            ISharedExceptionPeriodManipulator sharedExceptionPeriodManipulator,
            ISpecialDayCalendarManipulator specialDayCalendarManipulator)
        {
            // All three collaborators are required, so a null one fails here at construction
            // instead of in the middle of a calculation.
            m_TimetableManipulator = timetableManipulator ?? throw new ArgumentNullException(nameof(timetableManipulator));
            m_SharedExceptionPeriodManipulator = sharedExceptionPeriodManipulator ?? throw new ArgumentNullException(nameof(sharedExceptionPeriodManipulator));
            m_SpecialDayCalendarManipulator = specialDayCalendarManipulator ?? throw new ArgumentNullException(nameof(specialDayCalendarManipulator));
        }

        /// <summary>
        /// Returns eventTime unchanged when no oid is given, when the timetable fails to load, or
        /// when eventTime falls in no active period.
        /// </summary>
        public DateTime CalculatePeriodEndTime(DateTime eventTime, long? timeTableOid = null)
        {
            // Should ONLY be used when Person/Card has activated period, END is considered relative from there.

            DateTime periodEndTime = eventTime;
            if (timeTableOid != null)
            {
                if (m_TimetableManipulator.Load(out Timetable timeTable, timeTableOid.Value) == UniLockDBResultEnums.LoadOk)
                {
                    bool periodInvalidated = true;
                    // Each pass feeds the last end back in as the check time, so a period that
                    // begins exactly where the previous one ends can push the result further; a
                    // pass that returns null or the same time ends the loop.
                    while (periodInvalidated)
                    {
                        var result = CalculateAtomicPeriodEndTimeRecursive(timeTable, periodEndTime, 0);
                        if (result.HasValue && result != periodEndTime)
                        {
                            periodEndTime = result.Value;
                        }
                        else
                        {
                            periodInvalidated = false;
                        }
                    }
                }
            }
            return periodEndTime;
        }

        /// <summary>
        /// Returns null when checkTime is covered by a ConstantOff exception, by no enclosing
        /// timetable period, or by a redirection that cannot be followed; recursionCount limits
        /// chains of UseOtherTimetable redirections.
        /// </summary>
        private DateTime? CalculateAtomicPeriodEndTimeRecursive(Timetable timeTable, DateTime checkTime, int recursionCount)
        {
            DateTime? periodEndTime = null;

            // 1. is there a timeTableException?
            var exception = GetTimeTableExceptionMatch(checkTime, timeTable);
            if (exception != null)
            {
                // 2. we have an active exception -> get the period the event falls in
                var exceptionPeriodMatch = GetExceptionPeriodMatch(checkTime, exception);
                // A Function that is null or not an ExceptionFunctionTimetable is handled as
                // ConstantOff, which makes the result null.
                var exceptionFunction = exception.Function as ExceptionFunctionTimetable ?? ExceptionFunctionTimetable.ConstantOff;
                switch (exceptionFunction.FunctionType)
                {
                    case TimetableFunction.ConstantOff:
                        return null;
                    case TimetableFunction.ConstantOn:
                        // The time stays active until the exception period itself ends, whatever
                        // the weekly periods say.
                        periodEndTime = exceptionPeriodMatch.PeriodEnd;
                        break;
                    case TimetableFunction.UseSpecialDayCalendar:
                        // The exception's PeriodType replaces the day's own type, so the base
                        // timetable's periods for that type decide the end.
                        var calendarEventType = exceptionFunction.PeriodType;
                        var eventTimeOfDay = checkTime.TimeOfDay;
                        periodEndTime = CalculateActivePeriodEndTime(timeTable, checkTime, calendarEventType, eventTimeOfDay);
                        break;
                    case TimetableFunction.UseOtherTimetable:
                        // Redirection is followed only while recursionCount is below 3: calls run
                        // with 0, 1, 2 and 3, and the call at 3 returns null for its own
                        // UseOtherTimetable exception, so at most three nested redirections
                        // happen; a failed load also leaves null.
                        if (m_TimetableManipulator.Load(out Timetable otherTimeTable, exceptionFunction.OtherTimetableOid) == UniLockDBResultEnums.LoadOk && recursionCount < 3)
                        {
                            recursionCount++;
                            var otherPeriodEnd = CalculateAtomicPeriodEndTimeRecursive(otherTimeTable, checkTime, recursionCount);
                            if (otherPeriodEnd.HasValue)
                            {
                                // The other timetable cannot outlast the exception: if it ends at
                                // 20:00 and the exception period ends at 18:00, the result is
                                // 18:00.
                                periodEndTime = otherPeriodEnd < exceptionPeriodMatch.PeriodEnd ? otherPeriodEnd : exceptionPeriodMatch.PeriodEnd;
                            }
                        }
                        break;
                }
            }
            else
            {
                // No Exception -> use the base-timetable...
                var curSpecialDayCalendar = LoadSpecialDayCalendar(timeTable);
                // A matching special-day entry overrides the weekday, so the base timetable's
                // periods for that day type are used.
                CalendarPeriodType calendarEventType = GetCalendarPeriodTypeFromDateTime(checkTime, curSpecialDayCalendar);
                var eventTimeOfDay = checkTime.TimeOfDay;
                periodEndTime = CalculateActivePeriodEndTime(timeTable, checkTime, calendarEventType, eventTimeOfDay);
            }
            return periodEndTime;
        }

        /// <summary>
        /// Null when no period of the timetable encloses evenTimeOfDay on the given day type;
        /// otherwise the end of that period after both limiting steps.
        /// </summary>
        private DateTime? CalculateActivePeriodEndTime(Timetable timeTable, DateTime eventTime, CalendarPeriodType eventDayOfWeek, TimeSpan evenTimeOfDay)
        {
            DateTime? result = null;

            // Step 1: Find timePeriod for event
            var eventTimePeriod = FindTimetablePeriodEnclosingEventTime(timeTable, eventDayOfWeek, evenTimeOfDay);
            if (eventTimePeriod != null)
            {
                result = CalculateEventPeriodEndTimeFromEventTimePeriod(timeTable, eventTime, eventDayOfWeek, eventTimePeriod);
            }

            return result;
        }

        private DateTime CalculateEventPeriodEndTimeFromEventTimePeriod(Timetable timeTable, DateTime eventTime,
            CalendarPeriodType eventDayOfWeek, TimetablePeriod eventTimePeriod)
        {
            // Step 2: Create periodEnd upfront from eventTime's DateTime-Datepart + (eventPeriod's endTime's) TimeSpan
            var endDayDifference = (int) eventTimePeriod.EndDay - (int) eventDayOfWeek;

            // ReSharper disable once AssignNullToNotNullAttribute
            DateTime periodEndTime = eventTime.Date.AddDays(endDayDifference).Add(eventTimePeriod.EndTime.TimeOfDay); // Careful with SundayMode!

            // Step 3: Limit end-time by specialDays in period...
            var curSpecialDayCalendar = LoadSpecialDayCalendar(timeTable);
            // Days after the event's date are checked, so a special day inside the period ends it
            // at that day's midnight.
            periodEndTime = LimitPeriodEndTimeBySpecialDays(curSpecialDayCalendar, eventTime, periodEndTime);

            // Step 4: Limit end-time by exceptions (active/inactive?) in period...
            periodEndTime = LimitPeriodEndTimeByExceptions(timeTable, eventTime, periodEndTime);
            return periodEndTime;
        }

        /// <summary>
        /// Receives the timetable through its ISpecialDayCalendarSetup side; when the calendar is
        /// switched off or the load result is neither OK nor empty, a new SpecialDayCalendar is
        /// returned so callers always get an instance.
        /// </summary>
        private SpecialDayCalendar LoadSpecialDayCalendar(ISpecialDayCalendarSetup setup)
        {

            SpecialDayCalendar result = !setup.UseSpecialDayCalendar
                ? new SpecialDayCalendar()
                : !m_SpecialDayCalendarManipulator.Load(out SpecialDayCalendar curSpecialDayCalendar, setup.SpecialDayCalendarOid).IsOkOrEmptyResult ? new SpecialDayCalendar() : curSpecialDayCalendar;

            return result;
        }

        private TimetableException GetTimeTableExceptionMatch(DateTime eventTime, Timetable timeTable)
        {
            TimetableException result = null;

            // The loop never breaks, so when several exceptions match, the last one in the list
            // wins.
            foreach (var exception in timeTable.TimetableExceptions)
            {
                if (GetExceptionPeriodMatch(eventTime, exception) != null)
                {
                    result = exception;
                }
            }

            return result;
        }

        /// <summary>
        /// Inactive exceptions, and shared ones whose period fails to load, never match; periods
        /// are half-open, so an event exactly at PeriodEnd lies outside.
        /// </summary>
        private dbException GetExceptionPeriodMatch(DateTime eventTime, TimetableException exception)
        {
            dbException result = null;

            if (exception.Active)
            {
                if (!exception.IsShared)
                {
                    result = exception.ExceptionContainer.Elements.FirstOrDefault(p => p.PeriodBegin <= eventTime && p.PeriodEnd > eventTime);
                }
                else if (m_SharedExceptionPeriodManipulator.Load(out dbSharedExceptionPeriod sharedExceptionPeriod, exception.PeriodOid) == UniLockDBResultEnums.LoadOk)
                {
                    result = sharedExceptionPeriod.ExceptionContainer.Elements.FirstOrDefault(p => p.PeriodBegin <= eventTime && p.PeriodEnd > eventTime);
                }

            }

            return result;
        }


        private TimetablePeriod FindTimetablePeriodEnclosingEventTime(Timetable timeTable, CalendarPeriodType eventDayOfWeek, TimeSpan evenTimeOfDay)
        {
            TimetablePeriod result = null;

            // REMARK! if multiple timetable-periods: "the last one counts"
            foreach (var timetablePeriod in timeTable.TimePeriods)
            {
                // Both bounds are inclusive and compared by enum order: a period from Monday 08:00
                // to Friday 17:00 encloses any Wednesday time and Friday 17:00 exactly, but not
                // Friday 17:01.
                if (timetablePeriod.BeginDay < eventDayOfWeek || (timetablePeriod.BeginDay == eventDayOfWeek && timetablePeriod.BeginTime.TimeOfDay <= evenTimeOfDay))
                {
                    if (timetablePeriod.EndDay > eventDayOfWeek || (timetablePeriod.EndDay == eventDayOfWeek && timetablePeriod.EndTime.TimeOfDay >= evenTimeOfDay))
                    {
                        result = timetablePeriod; // if multiple timeTablePeriods: the last one counts...
                    }
                }
            }
            return result;
        }

        private DateTime LimitPeriodEndTimeBySpecialDays(SpecialDayCalendar specialDayCalendar, DateTime periodStartTime, DateTime periodEndTime)
        {
            // The start day itself is never checked; each later date up to and including
            // periodEndTime's date is. Example: start Monday 09:00, end Wednesday 18:00, Tuesday
            // special gives Tuesday 00:00. When both times share a date, the loop does not run.
            DateTime nextDayWithTime = periodStartTime.Date;
            while (nextDayWithTime < periodEndTime.Date)
            {
                nextDayWithTime = nextDayWithTime.AddDays(1);
                if (IsDateTimeSpecialDay(nextDayWithTime, specialDayCalendar))
                {
                    periodEndTime = nextDayWithTime;
                    break;
                }
            }

            return periodEndTime;
        }

        private DateTime LimitPeriodEndTimeByExceptions(Timetable timeTable, DateTime eventTime, DateTime periodEndTime)
        {
            // Each exception that finds a period lowers periodEndTime, and the lambdas read the
            // updated value, so later exceptions search a narrower window and the result is the
            // earliest such begin across all active exceptions.
            foreach (var exception in timeTable.TimetableExceptions)
            {
                // Get Exceptions effecting periodEndTime of timetable
                // In theory there could be multiple exceptions overlapping periodEndTime -> however, logically that should not be configured...
                // We will try to find the first exceptionPeriodPeriodBegin after eventTime, but only look till periodEndTime for this ExceptionChange-Event.

                if (exception.Active)
                {
                    dbException exceptionPeriod = null;
                    if (!exception.IsShared)
                    {
                        // Own exceptions take the earliest period that begins strictly after
                        // eventTime and before the current end.
                        exceptionPeriod = exception.ExceptionContainer.Elements
                            .OrderBy(p => p.PeriodBegin)
                            // ReSharper disable AccessToModifiedClosure
                            .FirstOrDefault(p => p.PeriodBegin > eventTime && p.PeriodBegin < periodEndTime);
                        // ReSharper restore AccessToModifiedClosure
                    }
                    else if (m_SharedExceptionPeriodManipulator.Load(out dbSharedExceptionPeriod sharedExceptionPeriod, exception.PeriodOid) == UniLockDBResultEnums.LoadOk)
                    {
                        // Shared periods use the same window and ordering as own periods.
                        exceptionPeriod = sharedExceptionPeriod.ExceptionContainer.Elements
                            .OrderBy(p => p.PeriodBegin)
                            // ReSharper disable AccessToModifiedClosure
                            .FirstOrDefault(p => p.PeriodBegin > eventTime && p.PeriodBegin < periodEndTime);
                        // ReSharper restore AccessToModifiedClosure
                    }

                    if (exceptionPeriod != null)
                    {
                        periodEndTime = exceptionPeriod.PeriodBegin;
                    }
                }
            }

            return periodEndTime;
        }


        /// <summary>
        /// Maps DayOfWeek onto the matching CalendarPeriodType, then lets the first matching
        /// special-day entry replace it with that entry's PeriodType.
        /// </summary>
        private CalendarPeriodType GetCalendarPeriodTypeFromDateTime(DateTime timeStamp, SpecialDayCalendar specialDayCalendar)
        {
            var result = CalendarPeriodType.Unknown;

            if (timeStamp.DayOfWeek == DayOfWeek.Monday)
            {
                result = CalendarPeriodType.Monday;
            }

            if (timeStamp.DayOfWeek == DayOfWeek.Tuesday)
            {
                result = CalendarPeriodType.Tuesday;
            }

            if (timeStamp.DayOfWeek == DayOfWeek.Wednesday)
            {
                result = CalendarPeriodType.Wednesday;
            }

            if (timeStamp.DayOfWeek == DayOfWeek.Thursday)
            {
                result = CalendarPeriodType.Thursday;
            }

            if (timeStamp.DayOfWeek == DayOfWeek.Friday)
            {
                result = CalendarPeriodType.Friday;
            }

            if (timeStamp.DayOfWeek == DayOfWeek.Saturday)
            {
                result = CalendarPeriodType.Saturday;
            }

            if (timeStamp.DayOfWeek == DayOfWeek.Sunday)
            {
                result = CalendarPeriodType.Sunday;
            }

            // Only PeriodBegin's date is compared: entries marked ReoccurringYearly match the same
            // month and day in any year, others need the exact year, and PeriodEnd and time of day
            // are ignored.
            var pd = specialDayCalendar.Periods.FirstOrDefault(p =>
                p.PeriodBegin.Month == timeStamp.Month && p.PeriodBegin.Day == timeStamp.Day &&
                (p.PeriodBegin.Year == timeStamp.Year || p.LockedType == CalendarPeriodLockedType.ReoccurringYearly));

            if (pd != null)
            {
                return pd.PeriodType;
            }

            return result;
        }

        private bool IsDateTimeSpecialDay(DateTime timeStamp, SpecialDayCalendar specialDayCalendar)
        {
            // Uses the same match as GetCalendarPeriodTypeFromDateTime, so any date that an entry
            // reclassifies also cuts a period short in LimitPeriodEndTimeBySpecialDays.
            var isSpecialDay = specialDayCalendar.Periods.Any(p =>
                p.PeriodBegin.Month == timeStamp.Month && p.PeriodBegin.Day == timeStamp.Day &&
                (p.PeriodBegin.Year == timeStamp.Year || p.LockedType == CalendarPeriodLockedType.ReoccurringYearly));
            return isSpecialDay;
        }
    }
}
