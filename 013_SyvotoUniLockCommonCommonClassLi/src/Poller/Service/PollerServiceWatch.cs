using System;
using System.ServiceProcess;
using System.Timers;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.Service
{
    /// <summary>
    /// Watches the local poller Windows service (on the install PC) and raises Unloaded once
    /// when it goes from running to stopped or is removed.
    /// </summary>
    public sealed class PollerServiceWatch : IDisposable
    {
        public const string POLLER_SERVICE_NAME = "PollerService";
        private const double CHECK_INTERVAL = 2000;

        private readonly Timer m_Timer;
        private bool m_WasRunning;

        public PollerServiceWatch()
        {
            m_Timer = new Timer(CHECK_INTERVAL) { AutoReset = true };
            m_Timer.Elapsed += OnElapsed;
        }

        public event Action Unloaded;

        public void Start()
        {
            m_WasRunning = IsRunning();
            m_Timer.Start();
        }

        /// <summary>
        /// Stops watching the poller service; Start watches again.
        /// </summary>
        public void Stop()
        {
            m_Timer.Stop();
        }

        public void Dispose()
        {
            m_Timer.Stop();
            m_Timer.Dispose();
        }

        private void OnElapsed(object sender, ElapsedEventArgs e)
        {
            bool isRunning = IsRunning();
            if (m_WasRunning && !isRunning)
            {
                Unloaded?.Invoke();
            }
            m_WasRunning = isRunning;
        }

        private static bool IsRunning()
        {
            try
            {
                using (var service = new ServiceController(POLLER_SERVICE_NAME))
                {
                    return service.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception ex)
            {
                // The service is not installed, or the service manager cannot be reached.
                SyvotoTrace.Tracer.TraceWarning("PollerServiceWatch::IsRunning  Exception  {0}", ex.Message);
                return false;
            }
        }
    }
}
