/*
 * A unit that can be started and stopped, with no other members.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Triggers
{
    public interface ITrigger
    {
        void Start();
        void Stop();
    }
}
