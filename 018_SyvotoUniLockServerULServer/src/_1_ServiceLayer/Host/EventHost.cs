/*
 * Hosts one EventService object that the caller supplies before Open, over a single TCP endpoint,
 * and then tries to add generic type resolution without letting a failure there stop the host.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event;
using Syvoto.SharedLibrary.Tracing;
using System;
using System.Reflection;
using System.ServiceModel;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host
{
    internal class EventHost : ULServiceHost
    {
        internal EventService EventServiceInstance { get; set; }


        internal EventHost()
        {
            InstanceMode = InstanceContextMode.Single;
        }
        /// <summary>
        /// Extends the base URI check: CreateService passes EventServiceInstance straight to
        /// ServiceHost, so a missing instance is rejected here before any host is built.
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if (EventServiceInstance == null)
            {
                throw new NullReferenceException("property::EventServiceInstance must be set to a valid instance before calling Open!");
            }
        }

        protected override void CreateService()
        {
            // Passing an object makes WCF use that instance for every call, and WCF accepts a
            // supplied instance only with InstanceContextMode.Single, which the constructor sets.
            m_Host = new ServiceHost(EventServiceInstance, new[] { m_HostUri });
            ApplyDefaultBehavior();
            m_Host.AddServiceEndpoint(typeof(IEventService), TcpBinding, Uri);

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
                SyvotoTrace.Tracer.TraceWarning("EventHost::CreateService - Failed AddGenericResolver: " + exc.Message);
            }
        }
    }
}
