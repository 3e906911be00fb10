/*
 * Checks that a PingThread can be started again after being stopped. The ping callback sets an
 * event, and the test waits for one ping, stops the thread, and waits for its task to end. It then
 * clears the event and restarts the thread, expecting a fresh ping from the new run.
 */
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.PingThreads;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Common
{
    /// <summary>A ping thread (PingThread) as its container starts and stops it.</summary>
    public class PingThreadTests
    {
        /// <summary>After a stop, a later start pings again.</summary>
        [Fact]
        public void AStoppedPingThreadPingsAgainWhenStartedAgain()
        {
            var pinged = new AutoResetEvent(false);
            // A short SleepTime keeps pings frequent enough that each two-second wait should see
            // one.
            var thread = new PingThread((serviceType, sleepTime) => pinged.Set(), ULServiceType.UlUser) { SleepTime = 50 };

            thread.StartThread();
            Assert.True(pinged.WaitOne(2000));
            thread.StopThread();
            // Waiting for the task makes sure the first run has ended before the restart, so a
            // later ping cannot come from it.
            Assert.True(thread.m_Task.Wait(2000));
            // Clears any ping that arrived after the first wait, so the next WaitOne passes only
            // on a ping from the restarted thread.
            pinged.Reset();

            thread.StartThread();
            try
            {
                Assert.True(pinged.WaitOne(2000));
            }
            finally
            {
                // Stopping in finally keeps the thread from outliving the test when the assertion
                // fails.
                thread.StopThread();
            }
        }
    }
}
