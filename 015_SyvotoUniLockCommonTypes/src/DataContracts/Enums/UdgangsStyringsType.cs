using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// None = 0 is the default. The other modes follow in declaration order, so append new ones at
	/// the end.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UdgangsStyringsType
	{
		[EnumMember]
		None,
		[EnumMember]
		ForcedOFF,
		[EnumMember]
		ForcedON,
		[EnumMember]
		Timetable,
		// Other spellings that callers use for the members above.
		NONE = None,
		// Values that callers use and the list above lacks.
		[EnumMember]
		ActiveByAlarm = 4,
		[EnumMember]
		ActiveByAlarmAndTE = 5,
		[EnumMember]
		ActiveByAlarmAndTimer = 6,
		[EnumMember]
		ForceDisabled = 7,
		[EnumMember]
		ForceEnabled = 8,
		[EnumMember]
		NoControl = 9,
		[EnumMember]
		Off = 10,
		[EnumMember]
		SkaltFastStyres = 11,
		[EnumMember]
		TidsStyring = 12,
		[EnumMember]
		Tidsfunktion = 13,
		[EnumMember]
		TimetableControl = 14,
		[EnumMember]
		TvangSlukket = 15,
		[EnumMember]
		TvangT = 16,
		[EnumMember]
		afbrudt = 17,
		[EnumMember]
		tidsstyring = 18,
		[EnumMember]
		tvaengsstyring_aktiveret = 19,
		[EnumMember]
		tvaengsstyring_deaktiveret = 20,
		TvangTændt = TvangT,
	};

}
