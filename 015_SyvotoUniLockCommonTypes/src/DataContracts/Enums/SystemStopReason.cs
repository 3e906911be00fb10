using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The backing type is ushort and the values are implicit, running 0 to 3. Append new reasons
	/// at the end only.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SystemStopReason : ushort
	{
		[EnumMember] Unknown,
		[EnumMember] Closing,
		[EnumMember] ForDBConnectionClose,
		[EnumMember] ForDBDetach,
		// Other spellings that callers use for the members above.
		None = Unknown,
		StopReasonNone = Unknown,
		ClientClosed = Closing,
		AdgangEditorFormClosing = Closing,
		ChangingDatabase = ForDBConnectionClose,
		DatabaseDetached = ForDBDetach,
		// Values that callers use and the list above lacks.
		[EnumMember]
		DeletingDB = 4,
		[EnumMember]
		ServerShutdown = 5,
		[EnumMember]
		Pause = 6,
		[EnumMember]
		UniLock = 7,
		[EnumMember]
		SyvotoAPI = 8,
		[EnumMember]
		RoutineDatabaseMaintenanceFailed = 9,
		[EnumMember]
		DatabaseNotAccessible = 10,
		[EnumMember]
		ServiceNotStarted = 11,
	}
}
