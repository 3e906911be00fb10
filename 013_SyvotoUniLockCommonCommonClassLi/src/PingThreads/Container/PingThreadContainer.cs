/*
 * Runs background pings for the user, admin, log and data services and turns the user-service ping
 * into a system-status poll. The user ping thread calls RequestSystemStatus. That method times a
 * GetSystemStatus call, stores the duration in PingResult, raises the poller-time, status and
 * connection events, and passes on the subscription flag. Any exception raises a disconnected
 * event instead. The other three services use the base class's default ping. Window numbers in
 * m_PingSubscribers set the flag sent with each status request and how often the user thread
 * polls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;

namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads.Container
{
    public class PingThreadContainer : PingThreadContainerBase, IPingThreadContainer
    {
        public PingThreadContainer(ServiceHandlerContainerBase serviceHandlerContainer)
            : base(serviceHandlerContainer)
        {
        }

        public event Action<DateTime> PollerTimeReceived;
        public event Action<SystemStatusInfo> SystemStatusReceived;
        public event Action<bool> PingServiceConnected;

        public override void Start()
        {
            try
            {
                // Only the user service gets a custom main method, and the other services fall
                // back to the base DoPing.
                StartPing(ULServiceType.UlUser, RequestSystemStatus);
                StartPing(ULServiceType.UlAdmin);
                StartPing(ULServiceType.UlLog);
                StartPing(ULServiceType.UlData);
            }
            catch (Exception ex)
            {
                // An exception from one StartPing skips the services after it, because it is only
                // traced here.
                SyvotoTrace.Tracer.TraceCritical("ULServiceClient::StartPings  Exception  {0}", ex);
            }
        }

        public override void Stop()
        {
            try
            {
                StopPing(ULServiceType.UlUser);
                StopPing(ULServiceType.UlAdmin);
                StopPing(ULServiceType.UlLog);
                StopPing(ULServiceType.UlData);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceCritical("ULServiceClient::StopPings  Exception  {0}", ex);
            }
        }

        public void SubscribePingWindow(int windowNumber)
        {
            lock(m_PingSubscribers)
            {
                // The HashSet already ignores duplicates, so this check only skips a redundant
                // Add.
                if(!m_PingSubscribers.Contains(windowNumber))
                {
                    m_PingSubscribers.Add(windowNumber);
                }
            }
        }

        public void UnsubscribePingWindow(int windowNumber)
        {
            lock(m_PingSubscribers)
            {
                // Removing a window number that was never subscribed does nothing.
                m_PingSubscribers.Remove(windowNumber);
            }
        }

        private void RequestSystemStatus(ULServiceType serviceType, int sleepTime)
        {
            // Created here so the catch can report how long the failed call had run.
            Stopwatch sw = new Stopwatch();
            try
            {
                RequestSystemStatus_exe(sw);
            }
            catch(Exception ex)
            {
                sw.Stop();
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Exception {0}, Connection lost, Ping duration={1}ms", ex.Message, sw.ElapsedMilliseconds));
                OnPingServiceConnected(false);
            }
            var thread = GetThread(ULServiceType.UlUser);
            if(thread != null)
            {
                // Runs after both success and failure, so the user thread polls every 1000 ms
                // while any window is subscribed and every 5000 ms otherwise.
                thread.SleepTime = m_PingSubscribers.Count > 0 ? 1000 : 5000;
            }
        }

        private void RequestSystemStatus_exe(Stopwatch sw)
        {
            // When the singleton is null, nothing is polled and no connection event is raised.
            if (ULServiceClient.ULServiceClientSingleton.Singleton != null)
            {
                SystemStatusContainer container = GetSystemStatus(sw);

                OnPollerTimeReceived(container.PollerTime);
                OnSystemStatusReceived(container.SystemStatus);
                HandleIsSubscribed(container.IsSubscribed);
                OnPingServiceConnected(true);
            }
        }

        private void HandleIsSubscribed(bool isSubscribed)
        {
            ULServiceClient.UniqueInstance.HandleIsSubscribed(isSubscribed);
        }

        private SystemStatusContainer GetSystemStatus(Stopwatch sw)
        {
            sw.Start();
            // Passes true when at least one window is subscribed.
            SystemStatusContainer container = ULServiceClient.UniqueInstance.Ping.GetSystemStatus(m_PingSubscribers.Count > 0);
            sw.Stop();
            // Only successful calls reach this line, so a throwing call leaves CurrentPollingTime
            // unchanged.
            PingResult.CurrentPollingTime = sw.ElapsedMilliseconds;
            return container;
        }

        private void OnPingServiceConnected(bool connected)
        {
            PingServiceConnected?.Invoke(connected);
        }

        private void OnSystemStatusReceived(SystemStatusInfo info)
        {
            SystemStatusReceived?.Invoke(info);
        }

        private void OnPollerTimeReceived(DateTime pollerTime)
        {
            PollerTimeReceived?.Invoke(pollerTime);
        }
    }
}
