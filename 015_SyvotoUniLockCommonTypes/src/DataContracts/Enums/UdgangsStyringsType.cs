/*
 * How an output is driven: None is 0, ForcedOFF 1, ForcedON 2 and Timetable 3. Alarm-driven values
 * 4, 6 and 11 follow, and the aliases map other spellings onto these.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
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
		NoControl = None,
		afbrudt = None,
		/// <summary>
		/// Off equals None (0), not ForcedOFF (1). The forced-off spellings are ForceDisabled,
		/// tvaengsstyring_deaktiveret and TvangSlukket.
		/// </summary>
		Off = None,
		TimetableControl = Timetable,
		tidsstyring = Timetable,
		TidsStyring = Timetable,
		Tidsfunktion = Timetable,
		ForceEnabled = ForcedON,
		tvaengsstyring_aktiveret = ForcedON,
		ForceDisabled = ForcedOFF,
		tvaengsstyring_deaktiveret = ForcedOFF,
		TvangSlukket = ForcedOFF,
		TvangTændt = ForcedON,
		// Values that callers use and the list above lacks.
		[EnumMember]
		ActiveByAlarm = 4,
		/// <summary>
		/// ActiveByAlarmAndTE equals Timetable (3), so code comparing values cannot tell the two
		/// apart.
		/// </summary>
		ActiveByAlarmAndTE = Timetable,
		[EnumMember]
		ActiveByAlarmAndTimer = 6,
		[EnumMember]
		SkaltFastStyres = 11,
	};

}
