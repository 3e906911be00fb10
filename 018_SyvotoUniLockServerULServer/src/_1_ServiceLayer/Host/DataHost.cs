/*
 * Hosts DataService with a new instance per call, built through the Unity container, over TCP and,
 * when ExposeHttpApi is set, also over basic HTTP at the public data endpoint. A
 * ServiceAutenticator with a whitelist lets the listed logging, ping and buffer methods run in any
 * poller state and holds all other calls until the poller is started. Generic type resolution is
 * added last and is optional: a failure to install it is swallowed or traced, and the host still
 * opens.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.CommFoundation;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host.Authentication;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Data;
using Syvoto.SharedLibrary.Tracing;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Unity;
using Unity.Wcf;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host
{
    internal class DataHost : ULServiceHost
    {
        private readonly IUnityContainer m_UnityContainer;
        private List<string> m_WhiteListedMethods;

        public DataHost(IUnityContainer unityContainer)
        {
            m_UnityContainer = unityContainer;

            InstanceMode = InstanceContextMode.PerCall;
            InitWhiteListedMethods();
        }
        void InitWhiteListedMethods()
        {
            // Case does not matter here because MethodValidatorWhiteList lowercases every entry; a
            // name missing from this list is refused while the poller is not started.
            m_WhiteListedMethods = new List<string>
                                       {
                                           "ping", //Ping can always be called
                                           "GetLogFileIds",
                                           "LoadFromLogFile",
                                           "NameEqualsLogFileName",
                                           "StartLogFile",
                                           "CloseLogFile",
                                           "WriteToLog",
                                           "EmptyPollerMessageBuffer",
                                           "LoadHexData"
                                       };
        }
        protected override void CreateService()
        {
            // The public HTTP base address is added only with ExposeHttpApi; ConfigureMex's
            // relative "MEX" endpoint and HTTP metadata rely on it.
            Uri[] serviceBaseAddresses = ExposeHttpApi
                ? new[] { m_HostUri, new Uri(ULServiceHostUri.Public.GetDataEndpoint()) }
                : new[] { m_HostUri };

            // UnityServiceHost lets the container supply DataService's dependencies for each
            // per-call instance.
            m_Host = new UnityServiceHost(m_UnityContainer, typeof(DataService), serviceBaseAddresses);

            ApplyDefaultBehavior();
            if (ExposeHttpApi) m_Host.AddServiceEndpoint(typeof(IDataService), HttpBinding, ULServiceHostUri.Public.GetDataEndpoint());
            m_Host.AddServiceEndpoint(typeof(IDataService), TcpBinding, m_HostUri.ToString());
            m_Host.Authorization.ServiceAuthorizationManager = new ServiceAutenticator(new MethodValidatorWhiteList(m_WhiteListedMethods));

            try
            {
                Syvoto.SharedLibrary.WCF.GenericResolverInstaller.AddGenericResolver(m_Host);
            }
            catch (System.Reflection.ReflectionTypeLoadException)
            {
                //Missing assemblies are unfort common on client and DAS side
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning("DataHost::CreateService - Failed AddGenericResolver: " + exc.Message);
            }
        }

        public Uri ULServiceClientUri { get; set; }
    }
}
