/*
 * Service channels numbered 8734 to 8739, plus aliases that map other channel names onto them. No
 * member is 0.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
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
		UlUser = Ping,
		UlAdmin = Command,
		UlLog = Event,
		UlData = Data,
		UlSystem = Admin,
		POLLER_PING = Ping,
		POLLER_CALLBACK = Event,
		POLLER_DATA = Data,
		Poller = Event,
		cULPollerWCF = Event,
		WS = Data,
		/// <summary>
		/// ServiceWebServerName resolves through WS to Data, so it is 8734. Chained aliases like
		/// this resolve at compile time.
		/// </summary>
		ServiceWebServerName = WS,
		// Values that callers use and the list above lacks.
		Editor = Event,
		ULDatabase = Event,
		ULServiceEventChannel = Event,
	}
}
