#region Directives
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients {
	/// <summary>
	/// Carries why the system stopped; UniLock when no reason is given.
	/// </summary>
	public class SystemStopEventArgs : EventArgs {
		public SystemStopEventArgs(SystemStopReason reason = SystemStopReason.UniLock) {
			Reason = reason;
		}
		/// <summary>
		/// Takes the reason from the server's stop notification; UniLock when it carries none.
		/// </summary>
		public SystemStopEventArgs(ULPollerServerEventArgs serverEventArgs)
			: this(serverEventArgs?.PollerData is ClientNotification
				? ((ClientNotification) serverEventArgs.PollerData).Reason
				: SystemStopReason.UniLock) {
		}
		/// <summary>
		/// Set only by the constructor.
		/// </summary>
		public SystemStopReason Reason { get; private set; }
	}
}
