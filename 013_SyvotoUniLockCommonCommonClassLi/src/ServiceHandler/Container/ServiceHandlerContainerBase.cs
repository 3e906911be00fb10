/*
 * Keeps one service handler per service type and gives derived containers shared plumbing. This
 * covers a transport-secured TCP binding built in the constructor, opening, testing, resetting and
 * disposing handlers, typed contract lookup, and relaying handler events. Derived constructors
 * register handlers with AddServiceHandler, and DefaultTcpBinding is already set by then. When a
 * hooked handler reports its channel connected, the event handler is asked to subscribe if it has
 * not already done so.
 */
#region Directives
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.CommFoundation;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container {
	public abstract class ServiceHandlerContainerBase {
		/// <summary>
		/// Keyed by service type. AddServiceHandler replaces an existing entry, so there is at most
		/// one handler per type.
		/// </summary>
		private readonly Dictionary<ULServiceType, IServiceHandler> m_ServiceHandlers;

		protected ServiceHandlerContainerBase() {
			m_ServiceHandlers = new Dictionary<ULServiceType, IServiceHandler>();
			InitializeEndpointConfiguration();
		}
		public Binding DefaultTcpBinding { get; set; }

		public event Action<FaultException> FaultException;
		public event Action<ULServiceType, bool> NewConnectionState;
		public event EventHandler SingleStateChanged;

		public bool Poke() {
			SyvotoTrace.Tracer.TraceInformation("ULServiceClient::PokeServices - Poking ...");

			var retVal = true;

			foreach (var pair in m_ServiceHandlers) {
				// Uses &= rather than && so every handler is still tested after one fails. For
				// example, ping true, command false and data true gives false, and all three are
				// tested.
				retVal &= pair.Value.Test();
			}
			return retVal;
		}
		public bool Poke(ULServiceType serviceToPoke) {

			return Test(serviceToPoke);
		}
		public bool Test(ULServiceType serviceType) {
			var retVal = GetServiceHandler(serviceType);

			return retVal != null && retVal.Test();
		}
		/// <summary>
		/// Every handler is disposed; the reason argument is not passed on to them.
		/// </summary>
		public void Dispose(SystemStopReason reason = SystemStopReason.UniLock) {
			foreach (var pair in m_ServiceHandlers) {
				pair.Value.Dispose();
			}
		}
		/// <summary>
		/// The same handler instance is disposed, opened again and tested, and the test result is
		/// discarded.
		/// </summary>
		public void Reset(ULServiceType serviceToReset, bool updateAppState = true) {
			var multiChannel = GetServiceHandler(serviceToReset);

			if (multiChannel != null) {
				multiChannel.Dispose();
				Open(multiChannel, serviceToReset);
				multiChannel.Test();
			}
		}
		public bool IsOpen(ULServiceType serviceType) {
			var retVal = GetServiceHandler(serviceType);

			return retVal != null && retVal.IsOpen();
		}

		public bool IsDisposed {
			get {
				// Starts as true, so an empty container counts as disposed; a single handler that
				// is not disposed makes it false.
				var retVal = true;

				foreach (var pair in m_ServiceHandlers) {
					retVal &= pair.Value.IsDisposed;
				}
				return retVal;
			}
		}

		public void Open() {
			foreach (var pair in m_ServiceHandlers) {
				Open(pair.Value, pair.Key);
			}
			// After every channel is opened, each one is tested; the combined result is discarded.
			Poke();
		}
		protected void Open(IServiceHandler serviceHandler, ULServiceType serviceType) {
			serviceHandler.Open();
		}
		protected IServiceHandler GetServiceHandler(ULServiceType serviceType) {
			
			// Returns null for an unregistered type. Test and IsOpen check for that null; the Ping
			// property does not.
			if (!m_ServiceHandlers.TryGetValue(serviceType, out var retVal)) {
				return null;
			}
			return retVal;
		}
		protected IULService GetContract<T>(ULServiceType serviceType) where T : class, IULService {
			var retVal = (GetServiceHandler(serviceType)) as ServiceHandlerBase<T>;
			// The cast fails for an absent handler or one with a different contract type. In both
			// cases the result is null, because T is a reference type.
			return retVal == null ? default(T) : retVal.Contract;
		}
		protected string GetServiceHost() {
			// Read on every call, so each handler uses the address of the session that is current
			// when it is created.
			var retVal = AESession.CurrentSession.ClientConfig.ServiceHostAddress;
			return retVal;
		}
		protected void OnFaultException(FaultException exception) {
			FaultException?.Invoke(exception);
		}
		protected void OnNewConnectionState(ULServiceType serviceType, bool serviceConnected) {
			NewConnectionState?.Invoke(serviceType, serviceConnected);
		}
		/// <summary>
		/// A connect on any hooked channel triggers this. The IsSubscribed check keeps repeated
		/// connects from subscribing again.
		/// </summary>
		private void OnChannelIsConnected(ULServiceType serviceType) {
			SubscribeToEventService();
		}
		private void SubscribeToEventService() {
			var retVal = (GetServiceHandler(ULServiceType.Event)) as EventServiceHandler;
			if (retVal != null && !retVal.IsSubscribed) {
				retVal.SubscribeToEventService();
			}
		}
		protected void OnSingleStateChanged(object sender, EventArgs e) {
			SingleStateChanged?.Invoke(sender, e);
		}

		protected void HookServiceHandlerEvents(IServerHandlerEvents serviceHandler) {
			serviceHandler.NewConnectionState += OnNewConnectionState;
			serviceHandler.ChannelIsConnected += OnChannelIsConnected;
		}

		protected void UnhookServiceHandlerEvents(IServerHandlerEvents serviceHandler) {
			serviceHandler.NewConnectionState -= OnNewConnectionState;
			serviceHandler.ChannelIsConnected -= OnChannelIsConnected;
		}

		#region Implementation
		private void InitializeEndpointConfiguration() {
			var tcpBinding = new NetTcpBinding(SecurityMode.Transport);
			// The binding is passed by ref, so whatever binding WCFSettings leaves in the variable
			// is the one stored.
			WCFSettings.ApplyDefaultsOnBinding(ref tcpBinding);

			DefaultTcpBinding = tcpBinding;
		}
		protected void AddServiceHandler(ULServiceType serviceType, IServiceHandler serviceHandler) {
			// The replaced handler is neither disposed nor unhooked here.
			if (m_ServiceHandlers.ContainsKey(serviceType)) {
				m_ServiceHandlers.Remove(serviceType);
			}
			m_ServiceHandlers.Add(serviceType, serviceHandler);
		}
		#endregion
	}
}
