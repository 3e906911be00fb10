/*
 * Serves as the base for the server's WCF hosts: a subclass builds its ServiceHost in
 * CreateService, while this class supplies default bindings, validation, shared behaviors,
 * optional metadata and retrying. Open runs DoOpen, which fills in missing bindings, validates,
 * calls CreateService, adds MEX when metadata and HTTP are both enabled, and then opens the host.
 * If opening throws or the host later faults, it is aborted and DoOpen reruns from a one-shot
 * timer a second later, building a new ServiceHost; Close cancels a pending retry.
 */
using Syvoto.UniLock.Common.Types.CommFoundation;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service;
using Syvoto.SharedLibrary.Tracing;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host
{
    internal abstract class ULServiceHost
    {
        #region members
        protected Uri m_HostUri;
        protected ServiceHost m_Host;
        private Timer m_Timer;
        public InstanceContextMode InstanceMode { get; set; }
        public Binding TcpBinding { get; set; }
        public BasicHttpBinding HttpBinding { get; set; }
        public bool ExposeHttpApi { get; set; }
        public bool EnableServiceMetadata { get; set; } 
        /// <summary>
        /// Setting null or empty leaves the current URI unchanged; a malformed URI is traced and
        /// rethrown. Reading returns an empty string while no URI is set.
        /// </summary>
        public string Uri
        {
            get
            {
                if (m_HostUri == null)
                    return String.Empty;

                return m_HostUri.ToString();
            }
            set
            {
                try
                {
                    if (!String.IsNullOrEmpty(value))
                        m_HostUri = new Uri(value);
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceError("ULServiceHost::Uri  Exception  {0} - Fejl ved set af Uri. Uri = {1}", exc.ToString(), value);
                    throw exc;
                }
            }
        }
        public bool IsOpen { get; private set; }
        #endregion

        #region Constructors
        protected ULServiceHost()
        {
            IsOpen = false;
            InstanceMode = InstanceContextMode.PerCall;
            m_HostUri = null;
            m_Host = null;
            ExposeHttpApi = false;
            EnableServiceMetadata = false;
        }
        #endregion
        #region Public methods
        public void Open()
        {
            DoOpen(null);
        }
        /// <summary>
        /// Disposing the timer first stops a scheduled retry from reopening the host after Close; a
        /// host that is not Opened, such as one already aborted, is left alone.
        /// </summary>
        public void Close()
        {
            DisposeTimer();
            if (m_Host?.State == CommunicationState.Opened)
                m_Host.Close();
        }
        #endregion
        #region Protected methods
        protected abstract void CreateService();
        protected virtual void Validate()
        {
            if (m_HostUri == null)
                throw new Exception("Host validation failed. The Host URI is empty");
        }

        /// <summary>
        /// Needs m_Host from CreateService. A ServiceBehaviorAttribute from the service type is
        /// reused if present; WCFSettings defaults are applied before InstanceMode, so InstanceMode
        /// overrides them.
        /// </summary>
        protected virtual void ApplyDefaultBehavior()
        {
            var behavior = m_Host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            var TraceServiceBehavior = new ServiceSecurityAuditBehavior()
            {
                MessageAuthenticationAuditLevel = AuditLevel.Failure,
                ServiceAuthorizationAuditLevel = AuditLevel.Failure,
                AuditLogLocation = AuditLogLocation.Application
            };

            m_Host.Description.Behaviors.Add(new ULServiceDispatchErrorHandler());
            m_Host.Description.Behaviors.Add(TraceServiceBehavior);
            if (behavior == null)
            {
                behavior = new ServiceBehaviorAttribute();
                m_Host.Description.Behaviors.Add(behavior);
            }

            WCFSettings.ApplyDefaultsOnBehavior(ref behavior);
            behavior.InstanceContextMode = InstanceMode;


            var throttle = m_Host.Description.Behaviors.Find<ServiceThrottlingBehavior>();

            if (throttle == null)
            {
                throttle = new ServiceThrottlingBehavior();
                m_Host.Description.Behaviors.Add(throttle);
            }
            WCFSettings.ApplyDefaultsOnThrottle(ref throttle);
        }
        #endregion
        #region Privat methods
        /// <summary>
        /// Also serves as the retry timer's callback, so its signature matches TimerCallback; it
        /// disposes that timer before rebuilding.
        /// </summary>
        private void DoOpen(object state)
        {
            DisposeTimer();

            // Bindings set by the caller are kept; defaults are created only when missing, so on a
            // retry the bindings from the first attempt are reused.
            if (TcpBinding == null)
            {
                var netTcpBinding = new NetTcpBinding(SecurityMode.Transport);
                WCFSettings.ApplyDefaultsOnBinding(ref netTcpBinding);
                this.TcpBinding = netTcpBinding;
            }
            if (ExposeHttpApi && HttpBinding == null)
            {
                var basicHttpBinding = new BasicHttpBinding();
                WCFSettings.ApplyDefaultsOnBinding(ref basicHttpBinding);
                this.HttpBinding = basicHttpBinding;
            }
            
            
            Validate();

            CreateService();

            if (EnableServiceMetadata && ExposeHttpApi)
            {
                ConfigureMex();               
            }

            try
            {
                m_Host.Open();
                IsOpen = true;
                // Subscribed only after a successful open, so a failed open retries through the
                // catch blocks rather than through the fault handler.
                m_Host.Faulted += OnServiceFaulted;
            }
            catch (AddressAlreadyInUseException addrInUseExc)
            {
                SyvotoTrace.Tracer.TraceError("ULServiceHost::Open - Address already in use: {0} - WCF Service={1}", addrInUseExc.ToString(), GetType().Name);
                AbortAndRetry();
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("ULServiceHost::Open  Exception  {0} - WCF Service={1}", exc.ToString(), GetType().Name);
                AbortAndRetry();
            }
        }
        private void AbortAndRetry()
        {
            m_Host.Abort();
            // A due time of 1000 ms and a period of 0 fire the timer once; each failed attempt
            // schedules the next, so retries repeat until an open succeeds or Close disposes the
            // timer.
            m_Timer = new Timer(DoOpen, null, 1000, 0);
        }
        private void OnServiceFaulted(object sender, EventArgs e)
        {
            // Unsubscribing before the retry means each host instance triggers at most one retry
            // from its fault.
            m_Host.Faulted -= OnServiceFaulted;
            SyvotoTrace.Tracer.TraceCritical("ULServiceHost::OnServiceInFaltedState  WCF Service={0}", GetType().Name);
            AbortAndRetry();
        }
        private void DisposeTimer()
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
        }
        private void ConfigureMex()
        {
            ServiceMetadataBehavior metaObj = m_Host.Description.Behaviors.Find<ServiceMetadataBehavior>();
            
            if (metaObj == null)
            {
                metaObj = new ServiceMetadataBehavior();
                // HTTP GET metadata is enabled only when the service declared no metadata behavior
                // of its own; an existing one is used as is.
                metaObj.HttpGetEnabled = true;
                metaObj.HttpsGetEnabled = false;
                m_Host.Description.Behaviors.Add(metaObj);
            }

            BindingElement httpTransportBindingElement = new HttpTransportBindingElement();
            CustomBinding mexCustomBinding = new CustomBinding(httpTransportBindingElement);

            // The relative address "MEX" resolves against the HTTP base address, which matches the
            // HTTP transport of this custom binding.
            m_Host.AddServiceEndpoint(typeof(IMetadataExchange), mexCustomBinding, "MEX");

            
        }
        #endregion
    }
}
