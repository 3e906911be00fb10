/*
 * Exposes a read-only Running flag.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public interface IThreadState
    {
        bool Running { get; }
    }
}
