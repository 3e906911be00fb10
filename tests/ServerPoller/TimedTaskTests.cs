/*
 * Checks that TimedTaskPool refuses a second start of the same token and work while the first run
 * is going, and accepts it again once that run has ended. Two events hold the work open: m_Started
 * tells the test the work is running, and m_Release lets it finish.
 */
using System;
using System.Threading;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Xunit;

namespace UniLock.Tests.ServerPoller
{
    public class TimedTaskTests
    {
        private readonly ManualResetEventSlim m_Started = new ManualResetEventSlim();
        private readonly ManualResetEventSlim m_Release = new ManualResetEventSlim();

        private void Work()
        {
            m_Started.Set();
            // The 5-second cap lets the work end even if the test never sets m_Release.
            m_Release.Wait(5000);
        }

        [Fact]
        public void ATimedTaskIsNotStartedAgainWhileItRuns()
        {
            var pool = new TimedTaskPool();

            Assert.True(pool.StartTaskIfNotRunning(TimedTaskToken.CleanupLog, Work));
            Assert.True(m_Started.Wait(5000));
            Assert.False(pool.StartTaskIfNotRunning(TimedTaskToken.CleanupLog, Work));

            m_Release.Set();
            // Polls up to 100 times at 50 ms, about 5 seconds, until the pool no longer reports
            // the task as running.
            for (int i = 0; i < 100 && pool.HasRunningTask(TimedTaskToken.CleanupLog, Work); i++)
            {
                Thread.Sleep(50);
            }

            Assert.True(pool.StartTaskIfNotRunning(TimedTaskToken.CleanupLog, Work));
        }
    }
}
