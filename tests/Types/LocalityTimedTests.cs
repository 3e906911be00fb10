using System;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Types
{
    public class LocalityTimedTests
    {
        // A time-polled site as the poller holds it, its window and pause set as Fill copies them from the gateway.
        private static DateTime PlannedAfter(DateTime now, string start, string stop, string pause)
        {
            var site = new LDLocalityTimed(InterfaceFake<ILocality>.Create((n, a) => n == "get_OID" ? (object)5L : null));
            site.TimeController = InterfaceFake<ITimeController>.Create((n, a) => n == "GetCurrentTime" ? (object)now : null);
            site.PollingStartTid = DateTime.Parse("2000-01-01 " + start);
            site.PollingStopTid = DateTime.Parse("2000-01-01 " + stop);
            site.PollingPauseTid = DateTime.Parse("2000-01-01 " + pause);

            site.CalculateNextPlannedPollingTime();

            return site.NextPlannedPollingTime;
        }

        [Fact]
        public void APauseSteppingPastMidnightWaitsForTomorrowsWindowStart()
        {
            // Window 08:00-23:00, pause 7 h, at 22:30: 22:00 is past, 05:00 tomorrow lies before the window.
            Assert.Equal(new DateTime(2024, 3, 6, 8, 0, 0), PlannedAfter(new DateTime(2024, 3, 5, 22, 30, 0), "08:00", "23:00", "07:00"));
        }

        [Fact]
        public void AWindowOverMidnightPlansTheNextStartNotTodaysPastOne()
        {
            // Window 22:00-06:00, pause 10 h, at 23:00: 08:00 tomorrow is outside, so the next start is tomorrow 22:00.
            Assert.Equal(new DateTime(2024, 3, 6, 22, 0, 0), PlannedAfter(new DateTime(2024, 3, 5, 23, 0, 0), "22:00", "06:00", "10:00"));
        }
    }
}
