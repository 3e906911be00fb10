/*
 * Base timing contract: the next due time and whether it is due now.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing
{
    public interface ITimingBase
    {
        DateTime NextDueTime { get; }
        bool IsDueNow();
    }
}
