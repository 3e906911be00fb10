/*
 * Checks that the high-load handler raises Updated with true only once the added activities pass
 * its threshold, and stays silent below it.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Xunit;

namespace UniLock.Tests.Common
{
    public class HighLoadHandlerTests
    {
        [Fact]
        public void HighLoadIsReportedOnlyAboveTheThreshold()
        {
            // Set up as the poller client cache does: a 100 activities per second threshold.
            var handler = new HighLoadHandler(new ActivityCounter(1000, 100), 100, 500);
            var reports = new List<bool>();
            handler.Updated += reports.Add;

            // 60 activities stay below the threshold of 100, so no report is raised yet.
            handler.AddActivities(60);
            Assert.Empty(reports);

            // A second 60 brings the total to 120, over 100, so exactly one true report follows.
            handler.AddActivities(60);
            Assert.Equal(new[] { true }, reports);
        }
    }
}
