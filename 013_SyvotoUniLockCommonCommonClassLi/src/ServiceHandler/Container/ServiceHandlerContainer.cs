/*
 * Builds client-to-server channels for the ping, command, data and event services against the
 * current session's host address and exposes each service's contract. The event handler's
 * server-stopped, status and state-thread notifications are relayed as this container's own
 * events, and status updates are unwrapped to their SystemStatusInfo first. The ping, command and
 * event handlers report connection state and connects to the base, where a connect triggers the
 * event subscription. The Ping property resets its channel when it is not open before returning
 * the contract.
 */
#region Directives
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.CommFoundation;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container {
	/// <summary>Extends <see cref="ServiceHandlerContainerBase"/> with the ping, command, data and event services.</summary>
	public class ServiceHandlerContainer : ServiceHandlerContainerBase {
		/// <summary>
		/// Must be assigned before the event handler is created, because
		/// CreateEventServiceHandlerAndSubscribe passes it into that handler.
		/// </summary>
		private readonly ClientIdentity m_ClientIdentity;

		#region Construction
		/// <summary>Constructor.</summary>
		public ServiceHandlerContainer(ClientIdentity clientIdentity, bool useUniLockUser) {
			m_ClientIdentity = clientIdentity;
			// The base constructor has already run, so DefaultTcpBinding is set when these factory
			// methods read it.
			AddServiceHandler(ULServiceType.Ping, CreatePingServiceHandler(useUniLockUser));
			AddServiceHandler(ULServiceType.Command, CreateCommandServiceHandler(useUniLockUser));
			AddServiceHandler(ULServiceType.Data, CreateDataServiceHandler(useUniLockUser));
			AddServiceHandler(ULServiceType.Event, CreateEventServiceHandlerAndSubscribe(useUniLockUser));
		}
		#endregion

		#region Actions

		/// <summary>
		/// The server stopped event args
		/// </summary>
		public event Action<ULPollerServerEventArgs> ServerStopped;
		public event Action<SystemStatusInfo> SystemStatusUpdated;
		public event Action<PollerStateChangedEventArgs> StateThreadChanged;
		#endregion

		#region Membership access properties

		public IPingService Ping {
			get {
				// Test connection before taking on new service
				// If fail, reset and try again.
				if (!GetServiceHandler(ULServiceType.Ping).IsOpen()) {

					SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Ping Service is faulted. The channel is being re-initialized"));
					// Reset disposes, reopens and tests the ping channel. The test result is
					// discarded, so the contract below is returned even if the channel is still
					// down.
					Reset(ULServiceType.Ping);
				}

				// This is null if the ping slot does not hold a handler for IPingService.
				return GetContract<IPingService>(ULServiceType.Ping) as IPingService;
			}
		}
		public ICommandService Command => GetContract<ICommandService>(ULServiceType.Command) as ICommandService;

		public IDataService Data => GetContract<IDataService>(ULServiceType.Data) as IDataService;

		public IEventService Event => GetContract<IEventService>(ULServiceType.Event) as IEventService;

		/// <summary>
		/// This is null when the event slot holds something other than an EventServiceHandler.
		/// </summary>
		public ULClientEventDispatcher EventDispatcher => (((GetServiceHandler(ULServiceType.Event)) as EventServiceHandler)?.Dispatcher);

		public void UnsubscribeFromEventService() {
			(((GetServiceHandler(ULServiceType.Event)) as EventServiceHandler))?.UnsubscribeFromEventService();
		}
		#endregion

		#region Implementation
		/// <summary>Stops the services.</summary>
		public void Stop() {
			// Disposes every registered handler through the base class.
			Dispose();
		}
		private IServiceHandler CreateCommandServiceHandler(bool useUnilockUser) {
			var retVal = new ServiceHandler<ICommandService>(DefaultTcpBinding, useUnilockUser, Types.ServiceClientType.ClientToServer, ULServiceType.Command, ULServiceHostUri.Private.GetCommandEndpoint(GetServiceHost()));
			HookServiceHandlerEvents(retVal);

			return retVal;
		}

		/// <summary>
		/// Unlike the other factories, this one hooks no events on the data handler. Its
		/// connection-state changes therefore never reach NewConnectionState, and its connects
		/// never trigger the event subscription.
		/// </summary>
		private IServiceHandler CreateDataServiceHandler(bool useUnilockUser) {
			return new DataServiceHandler(DefaultTcpBinding, useUnilockUser, Types.ServiceClientType.ClientToServer, ULServiceType.Data, ULServiceHostUri.Private.GetDataEndpoint(GetServiceHost()));
		}

		private IServiceHandler CreatePingServiceHandler(bool useUnilockUser) {
			var retVal = new PingServiceHandler(DefaultTcpBinding, useUnilockUser, Types.ServiceClientType.ClientToServer, ULServiceType.Ping, ULServiceHostUri.Private.GetPingEndpoint(GetServiceHost()));			HookServiceHandlerEvents(retVal);

			return retVal;
		}

		private IServiceHandler CreateEventServiceHandlerAndSubscribe(bool useUnilockUser) {
			var retVal = new EventServiceHandler(DefaultTcpBinding, useUnilockUser, Types.ServiceClientType.ClientToServer, ULServiceType.Event, ULServiceHostUri.Private.GetEventEndpoint(GetServiceHost()), m_ClientIdentity);
			// The event handler is hooked twice. The base hooks route connection state and
			// subscribe when the channel connects. The second set relays the server's
			// notifications.
			HookServiceHandlerEvents(retVal);
			HookEventServiceHandlerEvents(retVal);

			return retVal;
		}

	private void HookEventServiceHandlerEvents(EventServiceHandler serviceHandler) {
			serviceHandler.ServerStopped += OnServerStopped;
			serviceHandler.SystemInfoUpdated += OnSystemStatusUpdated;
			serviceHandler.StateThreadChanged += OnStateThreadChanged;
		}

		private void OnServerStopped(ULPollerServerEventArgs args) {
			ServerStopped?.Invoke(args);
		}

		private void OnSystemStatusUpdated(ULPollerServerEventArgs args) {
			// The server sends the system status wrapped in its event data.
			if (args?.PollerData is SystemStatusEventArgs statusArgs) {
				SystemStatusUpdated?.Invoke(statusArgs.SystemStatus);
			}
		}

		private void OnStateThreadChanged(PollerStateChangedEventArgs args) {
			StateThreadChanged?.Invoke(args);
		}
		/// <summary>
		/// Passes the subscription state to the event handler. It does nothing when no event
		/// handler is registered.
		/// </summary>
		public void HandleIsSubscribed(bool isSubscribed) {
			(((GetServiceHandler(ULServiceType.Event)) as EventServiceHandler))?.HandleIsSubscribed(isSubscribed);
		}

		#endregion
	}
}
