namespace Syvoto.SharedLibrary.Threading
{
    /// <summary>
    /// A ThreadSleepResumeHandler that starts running or stopped; AbortSleep stops it and wakes a
    /// sleeping thread, which then reads Running as false.
    /// </summary>
    public class ThreadRunHandler : ThreadSleepResumeHandler
    {
        public ThreadRunHandler(bool running)
        {
            if (!running)
            {
                Stop();
            }
        }

        public void AbortSleep()
        {
            Stop();
        }
    }
}
