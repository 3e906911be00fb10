/*
 * Builds the list of timetable exception periods for one table, from a given date to the end of
 * the following year. Active exception periods are copied, with the contents of shared periods
 * substituted by PeriodOid. They are then flattened into single exceptions, each tagged with its
 * period's function, and sorted and filtered to the window. When more than one calendar exists,
 * special days from the calendar are merged in. The result is cut to the requested count, with
 * ends clamped to the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Exceptions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TableExceptions
{
    public class ExceptionsCalculator
    {
        /// <summary>
        /// Shared exception periods keyed by OID; they are substituted into periods whose PeriodOid
        /// matches.
        /// </summary>
        readonly Dictionary<long, dbSharedExceptionPeriod> m_SharedExceptionPeriods;
        readonly List<TimetableException> m_ExceptionPeriods;
        readonly SpecialDayCalendar m_SpecialDayCalendar;
        readonly ISpecialDayCalendarManipulator m_CalendarManipulator;
        /// <summary>
        /// Set by GetPeriodsSorted and read by SortTimes.
        /// </summary>
        DateTime m_SinceDate;
        
        /// <summary>
        /// Stamped as OwnerOid on special days merged into the list.
        /// </summary>
        long m_TableOid;


        public ExceptionsCalculator(List<TimetableException> periods, Dictionary<long, dbSharedExceptionPeriod> sharedExceptions, SpecialDayCalendar specialDayCalendar, ISpecialDayCalendarManipulator calendarManipulator, long tableOid)
        {
            m_ExceptionPeriods = periods;
            m_SharedExceptionPeriods = sharedExceptions;
            m_SpecialDayCalendar = specialDayCalendar;
            m_CalendarManipulator = calendarManipulator;
            m_TableOid = tableOid;
        }

        /// <summary>
        /// Returns at most maxNumberOfPeriods exceptions that touch the window from sinceDate to
        /// lastDateTime.
        /// </summary>
        public IEnumerable<dbException> GetNormalizedPeriods(int maxNumberOfPeriods, DateTime sinceDate)
        {
            IEnumerable<TimetableException> combinedExceptionPeriods = ReplaceSharedPeriods();

            // The window ends at 23:59:59 on 31 December of the year after sinceDate's year, so
            // sinceDate in year Y gives the end of Y+1.
            var lastDateTime = new DateTime(sinceDate.Year + 1, 12, 31, 23, 59, 59);
            var returnList = GetPeriodsSorted(combinedExceptionPeriods, sinceDate, lastDateTime);

            int numberOfCalendars;
            m_CalendarManipulator.LoadNumberOfCalendars(out numberOfCalendars);
            // Special days are merged only when more than one calendar is loaded.
            if (numberOfCalendars > 1)
            {
                returnList = AddSpecialDays(sinceDate, maxNumberOfPeriods, returnList);
            }

            var resultList = new List<dbException>();
            int index = 0;
            while (index < maxNumberOfPeriods && index < returnList.Count)
            {
                var exception = returnList[index++];

                // Exceptions running past the window are cut at its end; only the first
                // maxNumberOfPeriods are kept.
                if(exception.PeriodEnd > lastDateTime)
                    exception.PeriodEnd = lastDateTime;

                resultList.Add(exception);

            }

            return resultList;

        }

        /// <summary>
        /// Also stores sinceDate for SortTimes, so it must run before the sort. Setting
        /// OwnerFunction changes the copied exception objects.
        /// </summary>
        List<dbException> GetPeriodsSorted(IEnumerable<TimetableException> exceptionPeriods, DateTime sinceDate, DateTime lastDateTime)
        {
            m_SinceDate = sinceDate;
            var returnValue = new List<dbException>();
            foreach(var period in exceptionPeriods.Where(exc => exc.Active))
            {
                foreach(var exception in period.ExceptionContainer.Elements)
                {
                    exception.OwnerFunction = period.Function;
                    returnValue.Add(exception);
                }
            }

            returnValue.Sort(SortTimes);
            // Keeps every exception that overlaps the window, including ones that started before
            // sinceDate.
            returnValue = returnValue.Where(ex => ex.PeriodEnd >= sinceDate && ex.PeriodBegin <= lastDateTime).ToList();
            return returnValue;
        }

        IEnumerable<TimetableException> ReplaceSharedPeriods()
        {
            var retValue = new List<TimetableException>();
            foreach(var exceptionPeriod in m_ExceptionPeriods.Where(exc => exc.Active))
            {
                // Each active period is copied with CloneDeep. When PeriodOid is nonzero and found
                // in the shared dictionary, the copy's container is replaced by a CloneDeep of the
                // shared one; a PeriodOid of 0 never looks anything up.
                var newException = exceptionPeriod.CloneDeep();
                dbSharedExceptionPeriod exceptionPeriodValue;
                if (exceptionPeriod.PeriodOid != 0 && m_SharedExceptionPeriods.TryGetValue(exceptionPeriod.PeriodOid, out exceptionPeriodValue))
                {
                    newException.ExceptionContainer = exceptionPeriodValue.ExceptionContainer.CloneDeep();
                }

                retValue.Add(newException);
            }

            return retValue;
        }


        /// <summary>
        /// Each special day is placed by scanning from the start of the list: before the first
        /// exception that begins after the special day ends, or at index maxNumberOfPeriods - 1 if
        /// it begins before the exception there, which keeps it within the part the caller keeps.
        /// Example: with exceptions beginning on days 3 and 8 and a special day on days 5–6, index
        /// 0 fails (6 is not before 3) and index 1 succeeds, so it goes between them.
        /// </summary>
        private List<dbException> AddSpecialDays(DateTime sinceDate, int maxNumberOfPeriods, List<dbException> exceptionList)
        {
            var specialDaysList = SpecialDaysToExceptions.ToExceptions(sinceDate, m_SpecialDayCalendar.Periods);

            int specialDayIndex=0, nextSpecialDayIndex=0;

            for (; specialDayIndex < specialDaysList.Count; specialDayIndex++) {
                int exceptionIndex = 0;
                dbException specialDay = specialDaysList[specialDayIndex];

                for (; exceptionIndex < exceptionList.Count; exceptionIndex++)
                {
                    if (specialDay.PeriodEnd < exceptionList[exceptionIndex].PeriodBegin)
                    {
                        specialDay.OwnerOid = m_TableOid;
                        exceptionList.Insert(exceptionIndex, specialDay);
                        // The tail loop below resumes after the last special day inserted here;
                        // earlier special days that found no place are not appended.
                        nextSpecialDayIndex = specialDayIndex + 1;
                        break;
                    }

                    if (specialDay.PeriodBegin < exceptionList[exceptionIndex].PeriodBegin &&
                        exceptionIndex == maxNumberOfPeriods - 1)
                    {
                        specialDay.OwnerOid = m_TableOid;
                        exceptionList.Insert(exceptionIndex, specialDay);
                        nextSpecialDayIndex = specialDayIndex + 1;
                        break;
                    }
                }
            }

            // Appends the remaining special days while the list is shorter than
            // maxNumberOfPeriods. Without the MultiContact right, days with the six listed period
            // types are skipped; this check applies only to appended days, not to days inserted
            // above.
            while (exceptionList.Count < maxNumberOfPeriods && nextSpecialDayIndex < specialDaysList.Count)
            {
                var specialDayItem = specialDaysList[nextSpecialDayIndex++];
                specialDayItem.OwnerOid = m_TableOid;
                
                var functionType = specialDayItem.OwnerFunction.PeriodType;

                bool addItem = true;
                if (!ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.MultiContact))
                {
                    switch (functionType)
                    {
                        case CalendarPeriodType.OpenFrom:

                        case CalendarPeriodType.OpenAll:

                        case CalendarPeriodType.ExceptionOpenFrom:

                        case CalendarPeriodType.ExceptionOpenAll:

                        case CalendarPeriodType.CloseFrom:

                        case CalendarPeriodType.CloseTo:
                            addItem = false;
                            break;
                        default:
                            break;
                    }
                }

                if (addItem)
                {
                    exceptionList.Add(specialDayItem);
                }
            
            }


            return exceptionList;


        }

        /// <summary>
        /// Exceptions beginning before m_SinceDate are compared by their end, others by their
        /// begin, and equal begins compare by end. Example: with m_SinceDate on day 10, A running
        /// from day 5 to day 12 and B beginning on day 11 compare 12 against 11, so B sorts first.
        /// </summary>
        int SortTimes(dbException exception1, dbException exception2)
        {
            int retValue;

            if (exception1.PeriodBegin == exception2.PeriodBegin)
            {
                retValue = exception1.PeriodEnd.CompareTo(exception2.PeriodEnd);
            }
            else
            {
                if (exception1.PeriodBegin < m_SinceDate)
                {
                    if (exception2.PeriodBegin < m_SinceDate)
                    {
                        retValue= exception1.PeriodEnd.CompareTo(exception2.PeriodEnd);
                    }
                    else
                    {
                        retValue= exception1.PeriodEnd.CompareTo(exception2.PeriodBegin);
                    }


                }
                else
                {
                    if (exception2.PeriodBegin < m_SinceDate)
                    {
                        retValue= exception1.PeriodBegin.CompareTo(exception2.PeriodEnd);
                    }
                    else
                    {
                        retValue= exception1.PeriodBegin.CompareTo(exception2.PeriodBegin);
                    }



                }


            }

            return retValue;
        }
    }
}
