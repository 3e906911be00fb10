using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel.Selectors;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;
using System.ServiceModel.Web;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web.Exceptions;

namespace Syvoto.SharedLibrary.Web
{
    /// <summary>
    /// A small web server: each added host is a WCF web (REST) service under BaseAddress plus its
    /// path. Operations returning IWebServerReply send the reply's bytes as they are, with its
    /// content type. OnInstanceOpened is called with the service instance before each operation
    /// runs, so a derived server can hand the instance what it needs.
    /// </summary>
    public class WebServer
    {
        private readonly List<Tuple<Type, Type, string>> m_HostSetups = new List<Tuple<Type, Type, string>>();
        private readonly List<ServiceHost> m_Hosts = new List<ServiceHost>();

        protected ServiceAuthorizationManager m_ServiceAuthorizationManager;
        protected UserNamePasswordValidator m_UserNamePasswordValidator;
        protected INonceHandler m_NonceHandler;
        protected ISessionHandler m_SessionHandler;

        public int Port { get; set; } = 80;

        /// <summary>
        /// Path of the server below the host, e.g. "" or "web/".
        /// </summary>
        public string Path { get; set; } = string.Empty;

        public bool UseHttps { get; set; }

        public string DocumentRoot { get; set; }

        /// <summary>
        /// E.g. http://localhost:8080/ (the server listens on every address of the machine).
        /// </summary>
        public string BaseAddress
        {
            get
            {
                string path = (Path ?? string.Empty).Trim('/');
                return string.Format("{0}://localhost:{1}/{2}", UseHttps ? "https" : "http", Port, path.Length > 0 ? path + "/" : string.Empty);
            }
        }

        public bool IsRunning
        {
            get { return m_Hosts.Count > 0; }
        }

        /// <summary>
        /// Serves TService (implementing TContract) at BaseAddress + relativeAddress once started.
        /// </summary>
        public void AddHost<TContract, TService>(string relativeAddress) where TService : TContract
        {
            m_HostSetups.Add(Tuple.Create(typeof(TContract), typeof(TService), relativeAddress ?? string.Empty));
        }

        public void SetCustomUserValidator(UserNamePasswordValidator validator)
        {
            m_UserNamePasswordValidator = validator;
        }

        public void SetServiceAuthorizationManager(ServiceAuthorizationManager authorizationManager)
        {
            m_ServiceAuthorizationManager = authorizationManager;
        }

        public void SetNonceHandler(INonceHandler nonceHandler)
        {
            m_NonceHandler = nonceHandler;
        }

        public void SetSessionHandler(ISessionHandler sessionHandler)
        {
            m_SessionHandler = sessionHandler;
        }

        /// <summary>
        /// Opens every host. When one cannot be opened, those opened are closed again and
        /// WebServerFailedToStartException is thrown.
        /// </summary>
        public void Start()
        {
            try
            {
                foreach (var setup in m_HostSetups)
                {
                    ServiceHost host = CreateHost(setup.Item1, setup.Item2, new Uri(BaseAddress + setup.Item3));
                    m_Hosts.Add(host);
                    host.Open();
                }

                SyvotoTrace.Tracer.TraceInformation("WebServer::Start  {0}", this);
            }
            catch (Exception ex) when (ex is CommunicationException || ex is InvalidOperationException || ex is TimeoutException)
            {
                Stop();
                throw new WebServerFailedToStartException(Port, ex);
            }
        }

        public void Stop()
        {
            foreach (ServiceHost host in m_Hosts)
            {
                try
                {
                    if (host.State == CommunicationState.Opened)
                    {
                        host.Close();
                    }
                    else
                    {
                        host.Abort();
                    }
                }
                catch (CommunicationException)
                {
                    host.Abort();
                }
                catch (TimeoutException)
                {
                    host.Abort();
                }
            }

            m_Hosts.Clear();
        }

        public override string ToString()
        {
            return string.Format("WebServer {0} ({1}): {2}", BaseAddress, IsRunning ? "running" : "stopped",
                                 string.Join(", ", m_HostSetups.Select(h => h.Item2.Name + " at '" + h.Item3 + "'")));
        }

        /// <summary>
        /// Called in the operation's context with the service instance (sender) before each
        /// operation runs.
        /// </summary>
        protected virtual void OnInstanceOpened(object sender, EventArgs e)
        {
        }

        private ServiceHost CreateHost(Type contract, Type service, Uri address)
        {
            var host = new WebServiceHost(service, address);
            var binding = new WebHttpBinding(UseHttps ? WebHttpSecurityMode.Transport : WebHttpSecurityMode.None);
            if (UseHttps && m_UserNamePasswordValidator != null)
            {
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
                host.Credentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
                host.Credentials.UserNameAuthentication.CustomUserNamePasswordValidator = m_UserNamePasswordValidator;
            }

            ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, binding, string.Empty);
            endpoint.Behaviors.Add(new ReplyWebHttpBehavior());

            if (m_ServiceAuthorizationManager != null)
            {
                host.Authorization.ServiceAuthorizationManager = m_ServiceAuthorizationManager;
            }

            host.Description.Behaviors.Add(new InstanceOpenedBehavior(this));
            return host;
        }

        #region WCF extensions

        /// <summary>
        /// webHttp behavior whose operations returning IWebServerReply send the reply raw.
        /// </summary>
        private sealed class ReplyWebHttpBehavior : WebHttpBehavior
        {
            /// <summary>
            /// Mono picks the first operation whose template matches, so the catch-all templates
            /// ("*", "{*name}") go last; .NET picks the most specific template in any order.
            /// </summary>
            public override void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                List<OperationDescription> operations = endpoint.Contract.Operations.OrderBy(o => IsCatchAll(o) ? 1 : 0).ToList();
                endpoint.Contract.Operations.Clear();
                foreach (OperationDescription operation in operations)
                {
                    endpoint.Contract.Operations.Add(operation);
                }

                base.ApplyDispatchBehavior(endpoint, endpointDispatcher);
            }

            private static bool IsCatchAll(OperationDescription operation)
            {
                string template = operation.Behaviors.Find<WebGetAttribute>()?.UriTemplate
                                  ?? operation.Behaviors.Find<WebInvokeAttribute>()?.UriTemplate ?? string.Empty;
                return template.Trim() == "*" || template.Contains("{*");
            }

            protected override IDispatchMessageFormatter GetReplyDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
            {
                Type returnType = operationDescription.SyncMethod?.ReturnType;
                if (returnType != null && typeof(IWebServerReply).IsAssignableFrom(returnType))
                {
                    return new ReplyFormatter();
                }

                return base.GetReplyDispatchFormatter(operationDescription, endpoint);
            }
        }

        private sealed class ReplyFormatter : IDispatchMessageFormatter
        {
            private static readonly Type MonoRawMessageType =
                typeof(WebHttpBehavior).Assembly.GetType("System.ServiceModel.Dispatcher.WebMessageFormatter+RawMessage");

            public void DeserializeRequest(Message message, object[] parameters)
            {
                throw new NotSupportedException("Only replies are formatted here.");
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                var reply = result as IWebServerReply ?? new HtmlReply(string.Empty);
                // Mono's web encoder writes raw bodies only from its own stream message type.
                Message message = MonoRawMessageType != null
                    ? (Message)Activator.CreateInstance(MonoRawMessageType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                                        null, new object[] { new MemoryStream(reply.Content) }, null)
                    : Message.CreateMessage(MessageVersion.None, null, new RawBodyWriter(reply.Content));
                message.Properties[WebBodyFormatMessageProperty.Name] = new WebBodyFormatMessageProperty(WebContentFormat.Raw);
                WebOperationContext.Current.OutgoingResponse.ContentType = reply.ContentType;
                // The operation's response (status, headers such as cache control) goes with the
                // message, with the reply's content type.
                OutgoingWebResponseContext response = WebOperationContext.Current.OutgoingResponse;
                var httpResponse = new HttpResponseMessageProperty { StatusCode = response.StatusCode };
                httpResponse.Headers.Add(response.Headers);
                httpResponse.Headers[System.Net.HttpResponseHeader.ContentType] = reply.ContentType;
                message.Properties[HttpResponseMessageProperty.Name] = httpResponse;
                return message;
            }
        }

        /// <summary>
        /// A raw message body: the bytes, sent as they are by the web encoder.
        /// </summary>
        private sealed class RawBodyWriter : BodyWriter
        {
            private readonly byte[] m_Content;

            public RawBodyWriter(byte[] content)
                : base(true)
            {
                m_Content = content;
            }

            protected override void OnWriteBodyContents(System.Xml.XmlDictionaryWriter writer)
            {
                writer.WriteStartElement("Binary");
                writer.WriteBase64(m_Content, 0, m_Content.Length);
                writer.WriteEndElement();
            }
        }

        private sealed class InstanceOpenedBehavior : IServiceBehavior, ICallContextInitializer
        {
            private readonly WebServer m_Server;

            public InstanceOpenedBehavior(WebServer server)
            {
                m_Server = server;
            }

            public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
            }

            public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
                                             Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
            {
            }

            public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
                foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers.OfType<ChannelDispatcher>())
                {
                    foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                    {
                        foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
                        {
                            operation.CallContextInitializers.Add(this);
                        }
                    }
                }
            }

            public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
            {
                // Mono gives the endpoint's address as Via; the handlers read the request's address
                // (path and query) from Via, as .NET gives it.
                if (message.Headers.To != null && OperationContext.Current != null)
                {
                    OperationContext.Current.IncomingMessageProperties.Via = message.Headers.To;
                }

                m_Server.OnInstanceOpened(instanceContext, EventArgs.Empty);
                return null;
            }

            public void AfterInvoke(object correlationState)
            {
            }
        }

        #endregion
    }
}

namespace Syvoto.SharedLibrary.Web.Exceptions
{
    /// <summary>
    /// The web server could not listen on its port (in use, or no right to listen).
    /// </summary>
    public class WebServerFailedToStartException : Exception
    {
        public WebServerFailedToStartException(int port, Exception innerException)
            : base(string.Format("The web server could not start on port {0}: {1}", port, innerException?.Message), innerException)
        {
            Port = port;
        }

        public int Port { get; }
    }
}
