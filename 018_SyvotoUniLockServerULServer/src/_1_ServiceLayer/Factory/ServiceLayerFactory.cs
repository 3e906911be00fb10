using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.CommFoundation;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event;
using Unity;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory
{
    /// <summary>
    /// Creates the server's WCF hosts (command, data, ping, events and admin) on this machine's
    /// private endpoints, net.tcp://host:8734/services/..., and opens and closes them together. The
    /// one event service instance is what the business layer fires client notifications through.
    /// </summary>
    public class ServiceLayerFactory : IServiceLayerFactory
    {
        private readonly EventService m_EventService = new EventService();
        private readonly List<ULServiceHost> m_Hosts;

        public ServiceLayerFactory(IUnityContainer unityContainer)
        {
            m_Hosts = new List<ULServiceHost>
            {
                new CommandHost { Uri = ULServiceHostUri.Private.GetCommandEndpoint() },
                new DataHost(unityContainer) { Uri = ULServiceHostUri.Private.GetDataEndpoint() },
                new PingHost { Uri = ULServiceHostUri.Private.GetPingEndpoint() },
                new EventHost { Uri = ULServiceHostUri.Private.GetEventEndpoint(), EventServiceInstance = m_EventService },
                new AdministrativeHost { Uri = ULServiceHostUri.Private.GetAdminEndpoint() }
            };
        }

        /// <summary>
        /// Opens the hosts not open yet; a restart after a pause finds them still open.
        /// </summary>
        public void Start()
        {
            m_EventService.Start();

            foreach (ULServiceHost host in m_Hosts)
            {
                if (!host.IsOpen)
                    host.Open();
            }
        }

        public void Stop()
        {
            m_EventService.Stop();

            foreach (ULServiceHost host in m_Hosts)
                host.Close();
        }

        public IEventService GetClientServiceEvents()
        {
            return m_EventService;
        }
    }
}
