using System;
using System.Threading;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    /// Remembers the thread (and its synchronization context) it was created on, so that events
    /// can be raised on that thread, e.g. the UI thread.
    /// </summary>
    public class UICredentialsHandler
    {
        private readonly SynchronizationContext m_Context;
        private readonly int m_ThreadId;

        public UICredentialsHandler()
        {
            m_Context = SynchronizationContext.Current;
            m_ThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// True when called from another thread than the creating one and that thread has a
        /// synchronization context to post to.
        /// </summary>
        public bool InvokeRequired => m_Context != null && Thread.CurrentThread.ManagedThreadId != m_ThreadId;

        public object Invoke(Delegate method)
        {
            object result = null;
            m_Context.Send(_ => result = method.DynamicInvoke(null), null);
            return result;
        }
    }
}
