/*
 * Internal disposable engine for timed tasks. Tasks are added, removed and checked for execution
 * by token, and can be invoked on demand. Finished reports a token and a bool.
 */
using System;
using Syvoto.UniLock.Common.Types.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
    interface ITimedTaskEngine : IDisposable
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
