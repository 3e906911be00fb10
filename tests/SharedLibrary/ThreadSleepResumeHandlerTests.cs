/*
 * Checks that Sleep on an already stopped handler returns. It waits on a task for at most two
 * seconds, so a hang fails the test instead of blocking the run.
 */
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Threading;
using Xunit;

namespace UniLock.Tests.SharedLibrary
{
    public class ThreadSleepResumeHandlerTests
    {
        [Fact]
        public void SleepAfterStopReturnsSoTheWorkerCanEnd()
        {
            var handler = new ThreadSleepResumeHandler("worker");
            handler.Stop();

            var sleep = Task.Run(() => handler.Sleep());

            Assert.True(sleep.Wait(2000));
        }
    }
}
