/*
 * A timed task that can also be invoked on demand with a setup, returning an invoke result.
 */
using System;
using Syvoto.UniLock.Common.Types.TimedTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
    public interface ITimedTaskInvokeable : ITimedTask, IDisposable
    {
        ITimedTaskInvokeResult Invoke(TimedTaskInvokeSetup setup);
    }
}
