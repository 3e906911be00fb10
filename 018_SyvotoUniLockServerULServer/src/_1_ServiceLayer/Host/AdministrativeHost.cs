/*
 * Hosts AdminService as one shared instance behind a single TCP endpoint at the host URI; unlike
 * CommandHost and DataHost it installs no ServiceAutenticator, so its calls skip the poller-state
 * check.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Admin;
using System;
using System.ServiceModel;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host
{
    internal class AdministrativeHost : ULServiceHost
    {

        internal AdministrativeHost()
        {
            InstanceMode = InstanceContextMode.Single;
        }
        protected override void CreateService()
        {
            m_Host = new ServiceHost(typeof(AdminService), new[] { m_HostUri });

            ApplyDefaultBehavior();
            m_Host.AddServiceEndpoint(typeof(IAdminService), TcpBinding, m_HostUri.ToString());
        }
    }
}
