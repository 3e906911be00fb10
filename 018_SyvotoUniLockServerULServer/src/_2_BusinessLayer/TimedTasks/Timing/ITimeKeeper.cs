/*
 * Timing whose next due time the caller sets explicitly.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing
{
    public interface ITimeKeeper : ITimingBase
    {
        void SetNextDueTime(DateTime nextDueTime);
    }
}
