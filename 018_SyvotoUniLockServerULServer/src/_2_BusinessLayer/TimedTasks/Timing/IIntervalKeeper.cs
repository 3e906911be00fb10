/*
 * Timing that advances its own next due time, with no argument.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing
{
    public interface IIntervalKeeper : ITimingBase
    {
        void SetNextDueTime();
    }
}
