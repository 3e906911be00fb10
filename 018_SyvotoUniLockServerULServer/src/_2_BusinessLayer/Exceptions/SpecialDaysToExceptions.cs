namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using JetBrains.Annotations;


    /// <summary>
    /// Builds sorted, merged exception periods from special-day calendar entries.
    /// </summary>
    public static class SpecialDaysToExceptions
    {
        /// <summary>
        /// Converts the special day periods to exceptions. DbOid is the oid of the special day period in the db
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="specialDays">The special days.</param>
        /// <returns></returns>
        public static List<dbException> ToExceptions(DateTime startDate, [NotNull] IEnumerable<SpecialDayCalendarPeriod> specialDays)
        {
            List<dbException> exceptions = new List<dbException>();

            foreach (SpecialDayCalendarPeriod s in specialDays)
            {
                // A yearly locked day already past is moved to startDate's year as a one-day
                // period, e.g. a day ending 2 Jan of an earlier year becomes 2 Jan to 3 Jan of
                // this year. The input objects are changed in place.
                if (s.PeriodEnd < startDate && s.LockedType == CalendarPeriodLockedType.LOCKED_YEARLY)
                {
                    s.PeriodBegin = new DateTime(startDate.Year, s.PeriodBegin.Month, Math.Min(s.PeriodBegin.Day, DateTime.DaysInMonth(startDate.Year, s.PeriodBegin.Month)), 0, 0, 0); // shift it to current year
                    s.PeriodEnd = s.PeriodBegin.AddDays(1);
                }

                exceptions.Add(new dbException { PeriodBegin = s.PeriodBegin, PeriodEnd = s.PeriodEnd, OwnerFunction = ExceptionFunctionSpecialDayCalendar.Period(s.PeriodType) });
            }

            exceptions.Sort(ExceptionSorting);
            // Merging runs before filtering so that a merged period still reaching past startDate
            // is kept whole.
            return PackExceptions(exceptions).Where(x => x.PeriodEnd > startDate).ToList();
        }

        /// <summary>
        /// Orders by PeriodBegin with nulls last; equal begins compare as equal and their order is
        /// not defined.
        /// </summary>
        private static int ExceptionSorting(dbException exception1, dbException exception2)
        {
            if (exception1 == exception2)
            {
                return 0;
            }

            if (exception1 == null)
            {
                return 1;
            }

            if (exception2 == null)
            {
                return -1;
            }

            if (exception1.PeriodBegin == exception2.PeriodBegin)
            {
                return 0;
            }

            if (exception1.PeriodBegin < exception2.PeriodBegin)
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Pack exceptions if they are the same.
        ///
        /// Exceptions are Packed in order to slice periods not exactly on a day but on other periods. Because if the Period lunch break start 12:05 it can be a whole day.
        ///
        /// </summary>
        /// <param name="exceptions">The exceptions.</param>
        /// <returns></returns>
        private static List<dbException> PackExceptions(List<dbException> exceptions)
        {
            List<dbException> packedExceptions = new List<dbException>();

            for (int currentException = 0; currentException < exceptions.Count; currentException++)
            {
                // First we add all exceptions to the list. We start with position 0.
                if (packedExceptions.Count > 0)
                {
                    dbException exception = packedExceptions.Last();

                    // If the last exception that we have is not the same function (for example lunch break ) and does not start when this exception start (12:05 in current example)
                    // then we add the new exception to the list
                    if (packedExceptions.Last().PeriodEnd == exceptions[currentException].PeriodBegin && exception.OwnerFunction.IsSame(exceptions[currentException].OwnerFunction))
                    {
                        // The first list entry is widened in place, so the input objects are also
                        // changed.
                        exception.PeriodEnd = exceptions[currentException].PeriodEnd;
                    }
                    else
                    {
                        packedExceptions.Add(exceptions[currentException]);
                    }
                }
                else
                {
                    packedExceptions.Add(exceptions[currentException]); // first one, never touch
                }
            } // end for currentException

            return packedExceptions;
        }
    }
}
