/*
 * Times a 100 ms sleep with IntervalInfo and checks that the traced lap is recorded as its longest
 * interval.
 */
using System;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Xunit;

namespace UniLock.Tests.SharedLibrary
{
    public class IntervalInfoTests
    {
        [Fact]
        public void RecordedLapIsTheTracedLap()
        {
            using (var timer = new IntervalInfo(true))
            {
                Thread.Sleep(100);
                timer.TraceInterval("load");

                // The bound is 80 ms rather than 100 to leave room for a sleep that wakes slightly
                // early.
                Assert.True(timer.GetLongestInterval().Interval >= TimeSpan.FromMilliseconds(80));
            }
        }
    }
}
