using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The values are consecutive numbers from 8734 to 8739, one per channel. A new channel would
	/// take the next free number after 8739.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ULServiceType
	{
		[EnumMember]
		Data = 8734,
		[EnumMember]
		Command = 8735,
		[EnumMember]
		Event = 8736,
		[EnumMember]
		Admin = 8737,
		[EnumMember]
		Ping = 8738,
		[EnumMember]
		Export = 8739,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Editor = 8740,
		[EnumMember]
		POLLER_CALLBACK = 8741,
		[EnumMember]
		POLLER_DATA = 8742,
		[EnumMember]
		POLLER_PING = 8743,
		[EnumMember]
		Poller = 8744,
		[EnumMember]
		ServiceWebServerName = 8745,
		[EnumMember]
		ULDatabase = 8746,
		[EnumMember]
		ULServiceEventChannel = 8747,
		[EnumMember]
		UlAdmin = 8748,
		[EnumMember]
		UlData = 8749,
		[EnumMember]
		UlLog = 8750,
		[EnumMember]
		UlSystem = 8751,
		[EnumMember]
		UlUser = 8752,
		[EnumMember]
		WS = 8753,
		[EnumMember]
		cULPollerWCF = 8754,
	}
}
