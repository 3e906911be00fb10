#region Directives
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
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
		/// Set only by the constructor.
		/// </summary>
		public SystemStopReason Reason { get; private set; }
	}
}
