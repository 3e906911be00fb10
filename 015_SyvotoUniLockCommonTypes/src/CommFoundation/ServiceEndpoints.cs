using System;
using System.ServiceModel;
using System.ServiceModel.Description;

using Syvoto;
using Syvoto.UniLock;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Text;

namespace Syvoto.UniLock.Common.Types.CommFoundation
{
    #region Endpoint registry

    public static class ULServiceHostUri
    {
        public const string SERVICE_REFERENCE_RELATIVE_URI = "/services/";
        public const string COMMAND_SERVICENAME = "command";
        public const string DATA_SERVICENAME = "data";
        public const string PING_SERVICENAME = "ping";
        public const string CALLBACK_SERVICENAME = "events";
        public const string EXPORT_SERVICENAME = "export";
        public const string ADMIN_SERVICENAME = "admin";
        public const string LEGACY_ACCESS_SERVICE = "legacy";
						
		/// <summary>
		/// Both factories are built once here and hold only the endpoint type, so the host is
		/// chosen on each call. The default ports are settable, and a change applies to every URI
		/// built afterward.
		/// </summary>
		static ULServiceHostUri()
		{
			Public = new ULServiceUri( ULServiceEndpointType.Public );
			Private = new ULServiceUri( ULServiceEndpointType.Private );

            DefaultHttpPort = 7211;
            DefaultTcpPort = 8734;
		}

        /// <summary>
        /// 
        /// [Factory] Returns a public service uri
        /// 
        /// </summary>
        public static ULServiceUri Public { get; private set; }

        /// <summary>
        /// 
        /// [Factory] Returns a private service uri
        /// 
        /// </summary>
        public static ULServiceUri Private { get; private set; }

        /// <summary>
        /// 
        /// The default port to connect to when connecting via public service adapter (WCF over HTTP)
        /// 
        /// </summary>
        public static int DefaultHttpPort { get; set; }

        /// <summary>
        /// 
        /// The default port to connect to when connection via private service adapter (WCF over TCP)
        /// 
        /// </summary>
        public static int DefaultTcpPort { get; set; }

        /// <summary>
        /// 
        /// Creates the URI for an endpoint which services uses to deliver services to other clients on the network
        /// 
        /// </summary>
        /// <param name="ServiceType">The type of service, public or private</param>
        /// <param name="EndpointType">The endpoint type</param>
        /// <param name="Host">The hostname</param>
        /// <returns>A string containing the URI endpoint</returns>
        public static string CreateURIForEndPoint( ULServiceType ServiceType, ULServiceEndpointType EndpointType, string Host )
        {
            StringBuilder builder = new StringBuilder( );

            //{Service Type://}
            builder.AppendFormat( "{0}://", ( EndpointType == ULServiceEndpointType.Public ? "http" : "net.tcp" ) );

            //private endpoints use the TCP port, public endpoints the HTTP port
            if ( EndpointType == ULServiceEndpointType.Private )
            {
                //{Hostname:{Port	
                builder.AppendFormat( "{0}:{1}", Host, ULServiceHostUri.DefaultTcpPort );
            }
            else
            {
                //{Hostname:{Port	
                builder.AppendFormat( "{0}:{1}", Host, ULServiceHostUri.DefaultHttpPort );
            }

            //{/services/{service name}}
            string ServiceName = null;

            // No default branch: a ServiceType other than these six leaves ServiceName null.
            // Appending a null string adds nothing, so the URI then ends in "/services/" with no
            // service name.
            switch ( ServiceType )
            {
                case ULServiceType.Command:
                ServiceName = COMMAND_SERVICENAME;
                break;

                case ULServiceType.Data:
                ServiceName = DATA_SERVICENAME;
                break;

                case ULServiceType.Ping:
                ServiceName = PING_SERVICENAME;
                break;

                case ULServiceType.Event:
                ServiceName = CALLBACK_SERVICENAME;
                break;

                case ULServiceType.Export:
                ServiceName = EXPORT_SERVICENAME;
                break;

                case ULServiceType.Admin:
                ServiceName = ADMIN_SERVICENAME;
                break;
            }

            builder.Append( ULServiceHostUri.SERVICE_REFERENCE_RELATIVE_URI );
            builder.Append( ServiceName );
            return builder.ToString( );
        }

        public static StringBuilder GetBaseAddress( ULServiceType ServiceType, ULServiceEndpointType EndpointType, string Host )
        {
            StringBuilder builder = new StringBuilder( );

            //{Service Type://}
			builder.AppendFormat( "{0}://", ( EndpointType == ULServiceEndpointType.Public ? "http" : "net.tcp" ) );

            //private endpoints take the port from the service type, public endpoints use the HTTP port
            if ( EndpointType == ULServiceEndpointType.Private )
            {
                //{Hostname:{Port	
                builder.AppendFormat( "{0}:{1}", Host, (int) ServiceType );
            }
            else
            {
                //{Hostname:{Port	
                builder.AppendFormat( "{0}:{1}", Host, ULServiceHostUri.DefaultHttpPort );
            }

            return builder;
        }

		/// <summary>
		/// 
		/// Class which contains properties of services to assist in getting service endpoint uris
		/// 
		/// </summary>
		public sealed class ULServiceUri
		{
			/// <summary>
			/// Fixed at construction; it selects both scheme and port in every URI this instance
			/// returns.
			/// </summary>
			private ULServiceEndpointType m_endPointType;


			#region Private members

			internal ULServiceUri( ULServiceEndpointType EndpointType )
			{
				m_endPointType = EndpointType;
			}

			internal string GetUri( ULServiceType ServiceType, string Host )
            {
                return ULServiceHostUri.CreateURIForEndPoint( ServiceType, m_endPointType, Host );
			}

			#endregion

			#region Public

			/// <summary>
			/// 
			/// The command service endpoint, using the local machine host name
			/// 
			/// </summary>
			/// <returns>
			/// An instance of <see cref="T:System.String"/>
			/// </returns>
			public string GetCommandEndpoint()
            {
                // Environment.MachineName is the local NetBIOS name, not a fully qualified host
                // name.
                return GetUri( ULServiceType.Command, Environment.MachineName );
            }

            public string GetCommandEndpoint( string Host )
            {
                return GetUri( ULServiceType.Command, Host );
            }

            /// <summary>
            /// 
            /// The data service endpoint, using the local machine host name
            /// 
            /// </summary>
            /// <returns>
            /// An instance of <see cref="T:System.String"/>
            /// </returns>
            public string GetDataEndpoint( )
            {
                return GetUri( ULServiceType.Data, Environment.MachineName );
            }

            public string GetDataEndpoint( string Host )
            {
                return GetUri( ULServiceType.Data, Host );
            }

            /// <summary>
            /// 
            /// The ping service endpoint, using the local machine host name
            /// 
            /// </summary>
            /// <returns>
            /// An instance of <see cref="T:System.String"/>
            /// </returns>
            public string GetPingEndpoint( )
            {
                return GetUri( ULServiceType.Ping, Environment.MachineName );
            }

            public string GetPingEndpoint( string Host )
            {
                return GetUri( ULServiceType.Ping, Host );
            }

            /// <summary>
            /// 
            /// The callback service endpoint, using the local machine host name
            /// 
            /// </summary>
            /// <returns>
            /// An instance of <see cref="T:System.String"/>
            /// </returns>
            public string GetEventEndpoint( )
            {
                return GetUri( ULServiceType.Event, Environment.MachineName );
            }

            public string GetEventEndpoint( string Host )
            {
                return GetUri( ULServiceType.Event, Host );
            }

            public string GetExportEndpoint()
            {
                return GetUri( ULServiceType.Export, Environment.MachineName );
            }

            public string GetExportEndpoint( string Host )
            {
                return GetUri( ULServiceType.Export, Host );
            }

            public string GetAdminEndpoint()
            {
                return GetUri( ULServiceType.Admin, Environment.MachineName );
            }

            public string GetAdminEndpoint( string Host )
            {
                return GetUri( ULServiceType.Admin, Host );
            }

            public string GetBaseAddress( ULServiceType ServiceType )
            {
                // Always uses the local machine name; there is no overload taking a host.
                return ULServiceHostUri.GetBaseAddress( ServiceType, m_endPointType, Environment.MachineName ).ToString();
            }
            #endregion
        }

        #endregion
    }
}

namespace Syvoto.UniLock.Common.Types.CommFoundation
{
    /// <summary>
    /// 
    /// Sets predefined defaults for WCF service and client communications.
    /// 
    /// </summary>
    public static class WCFSettings
    {
        
		/// <summary>
		/// The ApplyDefaults methods read these objects when they are called, not when this
		/// constructor runs. The properties are settable, so replacing one with null makes the
		/// matching Apply method throw NullReferenceException.
		/// </summary>
		static WCFSettings()
		{
			ServiceBehaviorDefaults = new ServiceBehaviors();
			// Int32.MaxValue lifts the serializer's object-count limit, so large graphs are not
			// rejected.
			ServiceBehaviorDefaults.MaxItemsInObjectGraph = Int32.MaxValue;

			TcpBindingDefaults = new TcpBindings();
			TcpBindingDefaults.TimeoutValues = new WCFCommunicationTimeoutSettings();
			TcpBindingDefaults.ReaderQuota_MaxStringContentLength = Int32.MaxValue;
			TcpBindingDefaults.ReaderQuota_MaxArrayLength = Int32.MaxValue;
			TcpBindingDefaults.ReaderQuota_MaxBytesPerRead= Int32.MaxValue;
			TcpBindingDefaults.ReaderQuota_MaxDepth = Int32.MaxValue;
			TcpBindingDefaults.ReaderQuota_MaxNameTableCharCount = Int32.MaxValue;
			// MaxBufferSize and MaxReceivedMessageSize must stay equal: WCF rejects a buffered
			// binding where they differ.
			TcpBindingDefaults.Binding_MaxReceivedMessageSize = Int32.MaxValue;
			TcpBindingDefaults.Binding_MaxBufferSize = Int32.MaxValue;
			TcpBindingDefaults.Binding_MaxBufferPoolSize = Int32.MaxValue;

			SessionDefaults = new SessionSettings();
			// Reliable session is off. Ordered and InactivityTimeout are still copied onto the TCP
			// binding, but they have no effect while it stays disabled.
			SessionDefaults.IsEnabled = false;
			SessionDefaults.IsOrdered = true;			
			SessionDefaults.InactivityTimeout = TimeSpan.MaxValue;

			ServiceThrottlingDefaults = new ServiceThrottlingBehavior();
			// Per-host caps: calls, sessions and instances beyond 300, 150 and 200 are queued by
			// WCF rather than rejected.
			ServiceThrottlingDefaults.MaxConcurrentCalls = 300;
			ServiceThrottlingDefaults.MaxConcurrentSessions = 150;
			ServiceThrottlingDefaults.MaxConcurrentInstances = 200;
		}

        public class ServiceBehaviors
        {
            /// <summary>
            /// Getter only and always false, so ApplyDefaultsOnBehavior always turns exception
            /// detail in faults off.
            /// </summary>
            public bool IncludeExceptionDetailInFaults
            {
                get
                {
                    return false;
                }
            }

            public int MaxItemsInObjectGraph { get; set; }
        }

        public class TcpBindings
        {
            public int ReaderQuota_MaxStringContentLength { get; set; }
            public int ReaderQuota_MaxArrayLength { get; set; }
            public int ReaderQuota_MaxBytesPerRead { get; set; }
            public int ReaderQuota_MaxDepth { get; set; }
            public int ReaderQuota_MaxNameTableCharCount { get; set; }

            public int Binding_MaxReceivedMessageSize { get; set; }
            public int Binding_MaxBufferSize { get; set; }
            public int Binding_MaxBufferPoolSize { get; set; }
            /// <summary>
            /// Internal setter: code outside this assembly can change the timeout values but cannot
            /// replace the object.
            /// </summary>
            public WCFCommunicationTimeoutSettings TimeoutValues { get; internal set; }
        }

        public class SessionSettings
        {
            public bool IsOrdered { get; set; }
            public bool IsEnabled { get; set; }
            public TimeSpan InactivityTimeout { get; set; }
        }

        public class WCFCommunicationTimeoutSettings : IDefaultCommunicationTimeouts
        {
            public WCFCommunicationTimeoutSettings()
            {
                // Send, open, close and client operation get 60 seconds each. ReceiveTimeout is
                // TimeSpan.MaxValue, so an idle channel is not timed out while waiting for the
                // next message.
                double defaultTimeout = 60; //seconds;
                this.SendTimeout = TimeSpan.FromSeconds( defaultTimeout );
                this.ReceiveTimeout = TimeSpan.MaxValue;
                this.OpenTimeout = TimeSpan.FromSeconds( defaultTimeout );
                this.CloseTimeout = TimeSpan.FromSeconds( defaultTimeout );
                this.ClientOperationTimeout = TimeSpan.FromSeconds( defaultTimeout );
            }

            /// <summary>
            /// Gets and sets the SendTimeout property.
            /// </summary>
            public TimeSpan SendTimeout { get; set; }

            /// <summary>
            /// Gets and sets the ReceiveTimeout property.
            /// </summary>
            public TimeSpan ReceiveTimeout { get; set; }

            /// <summary>
            /// Gets and sets the OpenTimeout property.
            /// </summary>
            public TimeSpan OpenTimeout { get; set; }

            /// <summary>
            /// Gets and sets the CloseTimeout property.
            /// </summary>
            public TimeSpan CloseTimeout { get; set; }

            public TimeSpan ClientOperationTimeout { get; set; }
        }

        /// <summary>
        /// The service-side behaviors
        /// </summary>
        public static ServiceBehaviors ServiceBehaviorDefaults { get; set; }

        /// <summary>
        /// The TCP bindings defaults
        /// </summary>
        public static TcpBindings TcpBindingDefaults { get; set; }

        public static SessionSettings SessionDefaults { get; set; }

        public static ServiceThrottlingBehavior ServiceThrottlingDefaults { get; set; }

        /// <summary>
        /// 
        /// Applies the defaults set in this class to an HTTP binding
        /// 
        /// </summary>
        /// <param name="Binding">The binding to apply the defaults to</param>
        public static void ApplyDefaultsOnBinding( ref BasicHttpBinding Binding )
        {
            // The HTTP binding also takes its sizes and timeouts from TcpBindingDefaults, so a
            // change there affects both bindings. MaxBufferPoolSize and MaxReceivedMessageSize are
            // long, so the int values widen without loss.
            Binding.MaxBufferPoolSize = TcpBindingDefaults.Binding_MaxBufferPoolSize;
            Binding.MaxBufferSize = TcpBindingDefaults.Binding_MaxBufferSize;
            Binding.MaxReceivedMessageSize = TcpBindingDefaults.Binding_MaxReceivedMessageSize;

            Binding.ReaderQuotas.MaxArrayLength = TcpBindingDefaults.ReaderQuota_MaxArrayLength;
            Binding.ReaderQuotas.MaxBytesPerRead = TcpBindingDefaults.ReaderQuota_MaxBytesPerRead;
            Binding.ReaderQuotas.MaxDepth = TcpBindingDefaults.ReaderQuota_MaxDepth;
            Binding.ReaderQuotas.MaxNameTableCharCount = TcpBindingDefaults.ReaderQuota_MaxNameTableCharCount;
            Binding.ReaderQuotas.MaxStringContentLength = TcpBindingDefaults.ReaderQuota_MaxStringContentLength;

            Binding.ReceiveTimeout = TcpBindingDefaults.TimeoutValues.ReceiveTimeout;
            Binding.SendTimeout = TcpBindingDefaults.TimeoutValues.SendTimeout;
            Binding.OpenTimeout = TcpBindingDefaults.TimeoutValues.OpenTimeout;
            Binding.CloseTimeout = TcpBindingDefaults.TimeoutValues.CloseTimeout;
            Binding.Security.Mode = BasicHttpSecurityMode.None;

            Binding.AllowCookies = true; // This will allow clients to maintain connection state            
        }

        /// <summary>
        /// 
        /// Applies the defaults set in this class to a TCP binding
        /// 
        /// </summary>
        /// <param name="Binding">The binding to apply the defaults to</param>
        public static void ApplyDefaultsOnBinding( ref NetTcpBinding Binding )
        {
            // Set independently of the defaults objects, so every TCP binding passed here ends up
            // with Message security.
            Binding.Security.Mode = SecurityMode.Message;

            Binding.MaxBufferPoolSize = TcpBindingDefaults.Binding_MaxBufferPoolSize;
            Binding.MaxBufferSize = TcpBindingDefaults.Binding_MaxBufferSize;
            Binding.MaxReceivedMessageSize = TcpBindingDefaults.Binding_MaxReceivedMessageSize;

            Binding.ReaderQuotas.MaxArrayLength = TcpBindingDefaults.ReaderQuota_MaxArrayLength;
            Binding.ReaderQuotas.MaxBytesPerRead = TcpBindingDefaults.ReaderQuota_MaxBytesPerRead;
            Binding.ReaderQuotas.MaxDepth = TcpBindingDefaults.ReaderQuota_MaxDepth;
            Binding.ReaderQuotas.MaxNameTableCharCount = TcpBindingDefaults.ReaderQuota_MaxNameTableCharCount;
            Binding.ReaderQuotas.MaxStringContentLength = TcpBindingDefaults.ReaderQuota_MaxStringContentLength;

            Binding.ReceiveTimeout = TcpBindingDefaults.TimeoutValues.ReceiveTimeout;
            Binding.SendTimeout = TcpBindingDefaults.TimeoutValues.SendTimeout;
            Binding.OpenTimeout = TcpBindingDefaults.TimeoutValues.OpenTimeout;
            Binding.CloseTimeout = TcpBindingDefaults.TimeoutValues.CloseTimeout;

            // These two settings and Ordered only matter if SessionDefaults.IsEnabled is set true
            // before this call.
            Binding.ReliableSession.InactivityTimeout = SessionDefaults.InactivityTimeout;
            Binding.ReliableSession.Enabled = SessionDefaults.IsEnabled;
            Binding.ReliableSession.Ordered = SessionDefaults.IsOrdered;
        }

        /// <summary>
        /// 
        /// Applies the defaults to a service execution context
        /// 
        /// </summary>
        /// <param name="ServiceBehavior">The service behavior to apply the defaults to</param>
        public static void ApplyDefaultsOnBehavior( ref ServiceBehaviorAttribute ServiceBehavior )
        {
            // Only the referenced attribute's properties change; a null argument throws
            // NullReferenceException.
            ServiceBehavior.MaxItemsInObjectGraph = WCFSettings.ServiceBehaviorDefaults.MaxItemsInObjectGraph;
            ServiceBehavior.IncludeExceptionDetailInFaults = WCFSettings.ServiceBehaviorDefaults.IncludeExceptionDetailInFaults;
        }

        /// <summary>
        /// 
        /// Applies the defaults to a service throttler
        /// 
        /// </summary>
        /// <param name="ServiceThrottle">The service throttler to apply the defaults to</param>
        public static void ApplyDefaultsOnThrottle( ref ServiceThrottlingBehavior ServiceThrottle )
        {
            ServiceThrottle.MaxConcurrentCalls = ServiceThrottlingDefaults.MaxConcurrentCalls;
            ServiceThrottle.MaxConcurrentSessions = ServiceThrottlingDefaults.MaxConcurrentSessions;
            ServiceThrottle.MaxConcurrentInstances = ServiceThrottlingDefaults.MaxConcurrentInstances;
        }
    }
}
