/*
 * Hosts PingService with a new instance per call over TCP and, with ExposeHttpApi, also over basic
 * HTTP at the public ping endpoint; no ServiceAutenticator is installed, so pings are not held
 * back by the poller state.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.CommFoundation;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Ping;
using System;
using System.ServiceModel;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host
{
    internal class PingHost : ULServiceHost
    {
        public PingHost()
        {
            InstanceMode = InstanceContextMode.PerCall;
        }

        public Uri ULServiceClientUri { get; set; }
        protected override void CreateService()
        {
            // The public HTTP base address is included only when HTTP is exposed, matching the
            // optional HTTP endpoint added below.
            Uri[] serviceBaseAddresses = ExposeHttpApi
                ? new Uri[] { m_HostUri, new Uri(ULServiceHostUri.Public.GetPingEndpoint()) }
                : new Uri[] { m_HostUri };

            m_Host = new ServiceHost(typeof(PingService), serviceBaseAddresses);

            ApplyDefaultBehavior();
            if (ExposeHttpApi) m_Host.AddServiceEndpoint(typeof(IPingService), HttpBinding, ULServiceHostUri.Public.GetPingEndpoint());
            m_Host.AddServiceEndpoint(typeof(IPingService), TcpBinding, m_HostUri.ToString());


        }

    }
}
