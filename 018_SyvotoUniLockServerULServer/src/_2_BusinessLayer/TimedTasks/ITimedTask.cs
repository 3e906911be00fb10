/*
 * A disposable task identified by a token: it reports whether it is due, runs on Execute, and
 * raises Finished with its token and a bool.
 */
using System;
using Syvoto.UniLock.Common.Types.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
    public interface ITimedTask : IDisposable
    {
        event Action<TimedTaskToken, bool> Finished;
        TimedTaskToken Token { get; }
        bool IsDueNow();
        void Execute();
    }
}
