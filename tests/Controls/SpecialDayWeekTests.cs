using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.TimetableControl;
using Xunit;

namespace UniLock.Tests.Controls
{
    /// <summary>
    /// Where a yearly special day falls in the week a timetable shows.
    /// </summary>
    public class SpecialDayWeekTests
    {
        private static readonly SpecialDayCalendarPeriod LeapDay = new SpecialDayCalendarPeriod
        {
            PeriodBegin = new DateTime(2024, 2, 29),
            PeriodEnd = new DateTime(2024, 3, 1),
            LockedType = CalendarPeriodLockedType.ReoccurringYearly
        };

        [Theory]
        [InlineData(2026, 2, 25)]   // the week of Feb 28 in a year without Feb 29
        [InlineData(2025, 12, 31)]  // the week across New Year into such a year
        public void AYearlyLeapDayIsNotShownInAYearWithoutOne(int year, int month, int day)
        {
            var week = new TimetableWeek(new DateTime(year, month, day));

            var date = TimetableUtils.GetSpecialDayCalendarPeriodDate(LeapDay, week);

            Assert.False(week.Begin <= date && date < week.End);
        }

        [Fact]
        public void AYearlyLeapDayIsShownOnFeb29OfALeapYear()
        {
            var week = new TimetableWeek(new DateTime(2028, 2, 29));

            Assert.Equal(new DateTime(2028, 2, 29), TimetableUtils.GetSpecialDayCalendarPeriodDate(LeapDay, week));
        }
    }
}
