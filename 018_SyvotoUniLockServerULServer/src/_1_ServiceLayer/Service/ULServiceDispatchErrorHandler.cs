using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service
{
    /// <summary>
    /// Service behavior that ULServiceHost adds to every WCF host: it puts itself on each channel
    /// dispatcher as error handler, so an exception a service operation lets out is traced with the
    /// service it came from. The fault WCF builds for the client is left as it is.
    /// </summary>
    internal class ULServiceDispatchErrorHandler : IServiceBehavior, IErrorHandler
    {
        private string m_ServiceName = String.Empty;

        #region IServiceBehavior

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
            Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            m_ServiceName = serviceDescription.Name;

            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                var dispatcher = dispatcherBase as ChannelDispatcher;
                dispatcher?.ErrorHandlers.Add(this);
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        #endregion

        #region IErrorHandler

        public bool HandleError(Exception error)
        {
            // A client that goes away mid-call is no fault of the service.
            if (error is CommunicationException || error is TimeoutException)
                return false;

            SyvotoTrace.Tracer.TraceError("ULServiceDispatchErrorHandler::HandleError  WCF Service={0}  Exception  {1}", m_ServiceName, error.ToString());
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
        }

        #endregion
    }
}
