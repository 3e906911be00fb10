using System.Threading.Tasks;
using Syvoto.SharedLibrary.Threading;
using Xunit;

namespace UniLock.Tests.Mends49.Shared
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
