using System;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.PollerCommunication.ClientCommunication
{
    /// <summary>
    /// Runs Method on a worker thread, so a form can finish loading meanwhile, and raises
    /// InvokeComplete on that thread once Method has returned (also when it threw).
    /// </summary>
    public class UIInvoker
    {
        public Action Method { get; set; }

        public event Action InvokeComplete;

        public void Begin()
        {
            Action method = Method;
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    method?.Invoke();
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
                }
                InvokeComplete?.Invoke();
            });
        }
    }
}
