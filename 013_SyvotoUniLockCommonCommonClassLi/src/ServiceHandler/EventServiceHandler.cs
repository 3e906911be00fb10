#region Directives
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler {
	/// <summary>
	/// The duplex channel of the event service: the server's events arrive at the
	/// <see cref="Dispatcher"/>; this handler subscribes the client with its identity and relays
	/// the server stop, system status and poller thread state events.
	/// </summary>
	public class EventServiceHandler : ServiceHandlerBase<IEventService> {
		private readonly ClientIdentity m_ClientIdentity;

		public EventServiceHandler(Binding binding, bool useUniLockUser, ServiceClientType clientType, ULServiceType serviceType, string endpoint, ClientIdentity clientIdentity)
			: base(binding, useUniLockUser, clientType, serviceType, endpoint) {
			m_ClientIdentity = clientIdentity;
			Dispatcher = new ULClientEventDispatcher();
			Dispatcher.ServerStopped += OnServerStopped;
			Dispatcher.SystemInfoUpdatedEvent += OnSystemInfoUpdated;
			Dispatcher.PLStateThreadChanged += OnStateThreadChanged;
		}

		public event Action<ULPollerServerEventArgs> ServerStopped;
		public event Action<ULPollerServerEventArgs> SystemInfoUpdated;
		public event Action<PollerStateChangedEventArgs> StateThreadChanged;

		public ULClientEventDispatcher Dispatcher { get; }

		public bool IsSubscribed { get; private set; }

		/// <summary>
		/// Subscribes once; a failed call leaves the client unsubscribed, for the next ping to
		/// try again.
		/// </summary>
		public void SubscribeToEventService() {
			try {
				IsSubscribed = Contract != null && Contract.Subscribe(m_ClientIdentity);
			}
			catch (Exception ex) {
				IsSubscribed = false;
				SyvotoTrace.Tracer.TraceWarning("EventServiceHandler::SubscribeToEventService  Exception  {0}", ex.Message);
			}
		}

		public void UnsubscribeFromEventService() {
			try {
				if (IsSubscribed && IsOpen()) {
					Contract.Unsubscribe();
				}
			}
			catch (Exception ex) {
				SyvotoTrace.Tracer.TraceWarning("EventServiceHandler::UnsubscribeFromEventService  Exception  {0}", ex.Message);
			}
			IsSubscribed = false;
		}

		/// <summary>
		/// The server's answer, with each ping, whether it holds this client's subscription; one
		/// it lost (e.g. after a restart) is made again.
		/// </summary>
		public void HandleIsSubscribed(bool isSubscribed) {
			IsSubscribed = isSubscribed;
			if (!isSubscribed && IsOpen()) {
				SubscribeToEventService();
			}
		}

		public override void Dispose(SystemStopReason reason = SystemStopReason.ClientClosed) {
			UnsubscribeFromEventService();
			base.Dispose(reason);
		}

		protected override ChannelFactory<IEventService> CreateChannelFactory(Binding binding, EndpointAddress address) {
			return new DuplexChannelFactory<IEventService>(new InstanceContext(Dispatcher), binding, address);
		}

		protected override void OnChannelFaulted(object sender, EventArgs e) {
			IsSubscribed = false;
			base.OnChannelFaulted(sender, e);
		}

		private void OnServerStopped(ULPollerServerEventArgs args) {
			ServerStopped?.Invoke(args);
		}

		private void OnSystemInfoUpdated(ULPollerServerEventArgs args) {
			SystemInfoUpdated?.Invoke(args);
		}

		private void OnStateThreadChanged(PollerStateChangedEventArgs args) {
			StateThreadChanged?.Invoke(args);
		}
	}
}
