/*
 * Has the same member list as ITimedTaskEngine (start, stop, add, remove, execution check by
 * token, on-demand invoke and Finished) but is public and not disposable.
 */
using System;
using Syvoto.UniLock.Common.Types.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
    public interface ITimedTaskHandler
    {
        event Action<TimedTaskToken, bool> Finished;
        void Start();
        void Stop();

        bool Add(ITimedTask task);
        bool Remove(TimedTaskToken token);
        bool IsExecuting(TimedTaskToken token);

        ITimedTaskInvokeResult Invoke(TimedTaskInvokeSetup setup);
    }
}
