/*
 * Keeps one ping thread per service type, creates it on the first StartPing and reuses it
 * afterwards. It also holds the set of subscribed window numbers that derived containers use.
 * Threads without their own main method run DoPing. DoPing asks the service handler container to
 * reset a service that fails its test while the user service still passes.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads
{
    public abstract class PingThreadContainerBase
    {
        /// <summary>
        /// Threads are added but never removed, so StopPing followed by StartPing restarts the same
        /// thread.
        /// </summary>
        readonly Dictionary<ULServiceType, IPingThread> m_PingThreads;
        readonly ServiceHandlerContainerBase m_ServiceHandlerContainer;

        public abstract void Start();
        public abstract void Stop();

        protected readonly HashSet<int> m_PingSubscribers = new HashSet<int>();

        public PingThreadContainerBase(ServiceHandlerContainerBase serviceHandlerContainer)
        {
            m_ServiceHandlerContainer = serviceHandlerContainer;
            PingResult = new PingPollerServiceResult();
            m_PingThreads = new Dictionary<ULServiceType, IPingThread>();
        }

        public PingPollerServiceResult PingResult { get; set; }

        protected void StartPing(ULServiceType serviceType, MainMethodDelegate mainMethod = null)
        {
            IPingThread thread = GetThread(serviceType);
            if(thread == null)
            {
                if(mainMethod == null)
                {
                    mainMethod = DoPing;
                }
                thread = new PingThread(mainMethod, serviceType);
                // The GetThread check above keeps Add from meeting a duplicate key.
                m_PingThreads.Add(serviceType, thread);
            }
            thread.StartThread();
        }

        protected void StopPing(ULServiceType serviceType)
        {
            var thread = GetThread(serviceType);
            // An unknown service type is ignored.
            thread?.StopThread();
        }

        private void DoPing(ULServiceType serviceType, int sleepTime)
        {
            // Example: if the log service fails its test and the user service passes, the log
            // service is reset. If the user service also fails, nothing is reset.
            if(!m_ServiceHandlerContainer.Test(serviceType)
               && m_ServiceHandlerContainer.Test(ULServiceType.UlUser))
            {
                try
                {
                    // A failed reset is only traced, so the ping loop keeps running.
                    m_ServiceHandlerContainer.Reset(serviceType, true);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"{serviceType}: {ex.Message}"));
                }
            }

            // Zero or negative values leave the current SleepTime unchanged.
            if(sleepTime > 0)
            {
                GetThread(serviceType).SleepTime = sleepTime;
            }
        }

        protected IPingThread GetThread(ULServiceType serviceType)
        {
            return m_PingThreads.TryGetValue(serviceType, out var pingThread) ? pingThread : null;
        }
    }
}
