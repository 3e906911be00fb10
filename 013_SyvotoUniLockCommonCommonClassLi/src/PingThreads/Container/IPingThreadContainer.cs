/*
 * Offers Start and Stop for a container of ping threads.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads.Container
{
    public interface IPingThreadContainer
    {
        void Start();
        void Stop();
    }
}
