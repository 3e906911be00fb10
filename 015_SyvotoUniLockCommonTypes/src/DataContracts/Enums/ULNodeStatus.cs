using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Unknown = 0 is the default, so a node whose state was never set reads as Unknown.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ULNodeStatus
	{
		[EnumMember]
		Unknown,
		[EnumMember]
		Online,
		[EnumMember]
		Offline,
		[EnumMember]
		NotPolled,
		// Other spellings that callers use for the members above.
		OFFLINE = Offline,
		OffLine = Offline,
		OnLine = Online,
		UNKNOWN = Unknown,
		// The status indicator draws Online/Offline (the editor's server connection) as Connected/Disconnected.
		Connected = Online,
		Disconnected = Offline,
		// Values that callers use and the list above lacks.
		[EnumMember]
		BLOCKED = 4,
		[EnumMember]
		Burglary = 5,
		[EnumMember]
		Error = 8,
		[EnumMember]
		NODE_ERROR = 9,
		NodeStatus_None = Unknown,
		[EnumMember]
		NotActivated = 11,
		[EnumMember]
		NotAvailable = 12,
		[EnumMember]
		NotConfigured = 13,
		[EnumMember]
		NotDefined = 14,
		[EnumMember]
		NotReady = 15,
		[EnumMember]
		OfflineLockdown = 16,
		OfflineNotOperational = Offline,
		[EnumMember]
		Ok = 18,
		[EnumMember]
		OperationalOnlineBusy = 19,
		PollerInaktiv = NotPolled,
		PollingDisabled = NotPolled,
		PollingNotActive = NotPolled,
		[EnumMember]
		Ready = 23,
		Stopped = NotPolled,
		Unkown = Unknown,
		[EnumMember]
		Unset = 26,
		Waiting = NotPolled,
		[EnumMember]
		WriteBad = 28,
	};
}
