/*
 * Hosts CommandService as a single shared instance over TCP, with a ServiceAutenticator that
 * blocks the listed maintenance commands unless the poller is started and leaves every other
 * command open.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host.Authentication;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Command;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host
{
    internal class CommandHost : ULServiceHost
    {
        private List<string> m_CheckListMethods;

        public CommandHost()
        {
            InstanceMode = InstanceContextMode.Single;
            InitCheckListMethods();
        }
        void InitCheckListMethods()
        {
            // Names must stay lowercase: MethodValidatorCheckList lowercases only the incoming
            // action name, so an entry such as "SetPollingActive" would never match.
            m_CheckListMethods = new List<string>
                                 {
                                     "setpollingactive",
                                     "maintaindatabase",
                                     "emptydatabase",
                                 };
        }
        protected override void CreateService()
        {
            m_Host = new ServiceHost(typeof(CommandService), new[] { m_HostUri });

            ApplyDefaultBehavior();
            m_Host.AddServiceEndpoint(typeof(ICommandService), TcpBinding, m_HostUri.ToString());
            // Must be set before the host opens; ULServiceHost.DoOpen opens only after
            // CreateService returns.
            m_Host.Authorization.ServiceAuthorizationManager = new ServiceAutenticator(new MethodValidatorCheckList(m_CheckListMethods));

        }
    }
}
