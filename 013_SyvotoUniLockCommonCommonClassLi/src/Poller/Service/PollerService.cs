using System;
using System.Linq;
using System.ServiceProcess;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.Service
{
    /// <summary>
    /// The poller Windows service on this PC: whether it is installed and running.
    /// </summary>
    public sealed class PollerService : IDisposable
    {
        private ServiceController m_Controller;

        public PollerService()
        {
            ServiceController[] services;
            try
            {
                services = ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                // No Windows service manager (Mono on Unix): the service is not installed here.
                return;
            }

            if (services.Any(s => string.Equals(s.ServiceName, PollerServiceWatch.POLLER_SERVICE_NAME, StringComparison.OrdinalIgnoreCase)))
            {
                m_Controller = new ServiceController(PollerServiceWatch.POLLER_SERVICE_NAME);
            }
        }

        public bool Exists => m_Controller != null;

        public bool Running
        {
            get
            {
                if (m_Controller == null)
                {
                    return false;
                }
                m_Controller.Refresh();
                return m_Controller.Status == ServiceControllerStatus.Running;
            }
        }

        public void Dispose()
        {
            m_Controller?.Dispose();
            m_Controller = null;
        }
    }
}
