#region Directives
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler {
	/// <summary>
	/// Holds the WCF channel of one service contract to the server's endpoint. Open creates and
	/// opens the channel; Test pings it; Dispose closes it, after which Open may open a new one.
	/// </summary>
	public abstract class ServiceHandlerBase<T> : IServiceHandler, IServerHandlerEvents where T : class, IULService {
		private readonly Binding m_Binding;
		private readonly bool m_UseUniLockUser;
		private ChannelFactory<T> m_Factory;
		private bool m_IsConnected;

		protected ServiceHandlerBase(Binding binding, bool useUniLockUser, ServiceClientType clientType, ULServiceType serviceType, string endpoint) {
			m_Binding = binding;
			m_UseUniLockUser = useUniLockUser;
			ClientType = clientType;
			ServiceType = serviceType;
			Endpoint = endpoint;
			IsDisposed = true;
		}

		public event Action<ULServiceType, bool> NewConnectionState;
		public event EventHandler ConnectionStateChanged;
		public event Action<ULServiceType> ChannelIsConnected;

		public ServiceClientType ClientType { get; }
		public ULServiceType ServiceType { get; }
		public string Endpoint { get; }

		/// <summary>
		/// The channel; null until Open has run.
		/// </summary>
		public T Contract { get; private set; }

		public bool IsDisposed { get; private set; }

		/// <summary>
		/// A handler that was never opened reads as Created.
		/// </summary>
		public CommunicationState State => (Contract as ICommunicationObject)?.State ?? CommunicationState.Created;

		/// <summary>
		/// A failed security negotiation or sign-in is thrown to the caller, who may retry without
		/// the UniLock user; a server that cannot be reached leaves the channel faulted, for the
		/// ping threads to reset later.
		/// </summary>
		public void Open() {
			CloseChannel();
			m_Factory = CreateChannelFactory(m_Binding, CreateEndpointAddress());
			Contract = m_Factory.CreateChannel();
			var channel = (ICommunicationObject)Contract;
			channel.Opened += OnChannelStateChanged;
			channel.Closed += OnChannelStateChanged;
			channel.Faulted += OnChannelFaulted;
			IsDisposed = false;
			try {
				channel.Open();
			}
			catch (SecurityNegotiationException) {
				channel.Abort();
				throw;
			}
			catch (CommunicationException ex) {
				SyvotoTrace.Tracer.TraceWarning("ServiceHandler::{0}  {1}  Exception  {2}", "Open", ServiceType, ex.Message);
				channel.Abort();
			}
			catch (TimeoutException ex) {
				SyvotoTrace.Tracer.TraceWarning("ServiceHandler::{0}  {1}  Exception  {2}", "Open", ServiceType, ex.Message);
				channel.Abort();
			}
		}

		/// <summary>
		/// Pings the server through the channel; a channel not yet opened opens on the call.
		/// </summary>
		public bool Test() {
			var retVal = false;
			if (Contract != null && (State == CommunicationState.Created || State == CommunicationState.Opened)) {
				try {
					Contract.Ping();
					retVal = true;
				}
				catch (Exception ex) {
					SyvotoTrace.Tracer.TraceWarning("ServiceHandler::{0}  {1}  Exception  {2}", "Test", ServiceType, ex.Message);
				}
			}
			SetConnected(retVal);
			return retVal;
		}

		public bool IsOpen() {
			return State == CommunicationState.Opened;
		}

		public virtual void Dispose(SystemStopReason reason = SystemStopReason.ClientClosed) {
			CloseChannel();
			IsDisposed = true;
			SetConnected(false);
		}

		protected virtual ChannelFactory<T> CreateChannelFactory(Binding binding, EndpointAddress address) {
			return new ChannelFactory<T>(binding, address);
		}

		/// <summary>
		/// With the UniLock user the client signs in as its Windows user, negotiated with the
		/// server; without it an empty SPN identity makes the negotiation fall back to NTLM.
		/// </summary>
		private EndpointAddress CreateEndpointAddress() {
			return m_UseUniLockUser
				? new EndpointAddress(Endpoint)
				: new EndpointAddress(new Uri(Endpoint), new SpnEndpointIdentity(string.Empty));
		}

		protected virtual void OnChannelFaulted(object sender, EventArgs e) {
			SetConnected(false);
			OnChannelStateChanged(sender, e);
		}

		private void OnChannelStateChanged(object sender, EventArgs e) {
			ConnectionStateChanged?.Invoke(this, e);
		}

		private void SetConnected(bool connected) {
			if (m_IsConnected != connected) {
				m_IsConnected = connected;
				NewConnectionState?.Invoke(ServiceType, connected);
				if (connected) {
					ChannelIsConnected?.Invoke(ServiceType);
				}
			}
		}

		private void CloseChannel() {
			var channel = Contract as ICommunicationObject;
			if (channel != null) {
				channel.Opened -= OnChannelStateChanged;
				channel.Closed -= OnChannelStateChanged;
				channel.Faulted -= OnChannelFaulted;
				CloseOrAbort(channel);
			}
			if (m_Factory != null) {
				CloseOrAbort(m_Factory);
				m_Factory = null;
			}
		}

		private static void CloseOrAbort(ICommunicationObject communicationObject) {
			try {
				if (communicationObject.State == CommunicationState.Opened) {
					communicationObject.Close();
				}
				else {
					communicationObject.Abort();
				}
			}
			catch (Exception) {
				communicationObject.Abort();
			}
		}
	}

	/// <summary>A handler of one service contract.</summary>
	public class ServiceHandler<T> : ServiceHandlerBase<T> where T : class, IULService {
		public ServiceHandler(Binding binding, bool useUniLockUser, ServiceClientType clientType, ULServiceType serviceType, string endpoint)
			: base(binding, useUniLockUser, clientType, serviceType, endpoint) {
		}
	}

	/// <summary>The handler of the ping service.</summary>
	public class PingServiceHandler : ServiceHandler<IPingService> {
		public PingServiceHandler(Binding binding, bool useUniLockUser, ServiceClientType clientType, ULServiceType serviceType, string endpoint)
			: base(binding, useUniLockUser, clientType, serviceType, endpoint) {
		}
	}
}
