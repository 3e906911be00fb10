/*
 * Checks SpecialDaysToExceptions.ToExceptions against a start date. Two touching periods of the
 * same type merge into one. An unlocked period from an earlier year is dropped. A LOCKED_YEARLY
 * period from an earlier year moves into the start's year with its month and day kept. The results
 * come out ordered by begin.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Exceptions;
using Xunit;

namespace UniLock.Tests.Server
{
    public class SpecialDaysToExceptionsTests
    {
        [Fact]
        public void AdjacentDaysMergeAndAPastYearlyDayMovesToTheStartYear()
        {
            var start = new DateTime(2026, 6, 1);
            // The later of the two touching periods is listed first, so the expected order also
            // shows that the output is sorted.
            var days = new[]
            {
                new SpecialDayCalendarPeriod { PeriodBegin = new DateTime(2026, 12, 25), PeriodEnd = new DateTime(2026, 12, 26), PeriodType = CalendarPeriodType.SpecialDayA, LockedType = CalendarPeriodLockedType.NotLocked },
                new SpecialDayCalendarPeriod { PeriodBegin = new DateTime(2026, 12, 24), PeriodEnd = new DateTime(2026, 12, 25), PeriodType = CalendarPeriodType.SpecialDayA, LockedType = CalendarPeriodLockedType.NotLocked },
                new SpecialDayCalendarPeriod { PeriodBegin = new DateTime(2020, 1, 1), PeriodEnd = new DateTime(2020, 1, 2), PeriodType = CalendarPeriodType.SpecialDayA, LockedType = CalendarPeriodLockedType.NotLocked },
                new SpecialDayCalendarPeriod { PeriodBegin = new DateTime(2019, 8, 15), PeriodEnd = new DateTime(2019, 8, 16), PeriodType = CalendarPeriodType.SpecialDayA, LockedType = CalendarPeriodLockedType.LOCKED_YEARLY },
            };

            var exceptions = SpecialDaysToExceptions.ToExceptions(start, days);

            // The merged period runs from the earlier period's begin to the later one's end,
            // because the earlier one ends on the day the later one begins.
            Assert.Equal(new[] { new DateTime(2026, 8, 15), new DateTime(2026, 12, 24) }, exceptions.Select(e => e.PeriodBegin));
            Assert.Equal(new[] { new DateTime(2026, 8, 16), new DateTime(2026, 12, 26) }, exceptions.Select(e => e.PeriodEnd));
        }
    }
}
