/*
 * A thread that can be started and stopped, with an adjustable sleep time.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads
{
    public interface IPingThread
    {
        int SleepTime { get; set; }

        void StopThread();
        void StartThread();
    }
}
