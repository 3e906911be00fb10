using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Numbering starts at 1, so the default value 0 is not a defined function. Values 3 and 4
	/// match SecurityTimetableFunction.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum TimetableFunction
	{
		[EnumMember]
		ConstantOn = 1,
		[EnumMember]
		ConstantOff = 2,
		[EnumMember]
		OtherTimeTable = 3,
		[EnumMember]
		UseSpecialday = 4,
		// Other spellings that callers use for the members above.
		OtherTimetable = OtherTimeTable,
		// Values that callers use and the list above lacks.
		[EnumMember]
		BySpecialDay = 5,
		[EnumMember]
		ByTimetable = 6,
		[EnumMember]
		NA = 7,
		[EnumMember]
		Off = 8,
		[EnumMember]
		On = 9,
		[EnumMember]
		OnDuringPeriod = 10,
		[EnumMember]
		Other = 11,
		[EnumMember]
		SpecialCalendarDay = 12,
		[EnumMember]
		SpecialDay = 13,
		[EnumMember]
		Spl_Day = 14,
		UseOtherTimetable = OtherTimeTable,
		[EnumMember]
		UsePeriodInAnotherTimetable = 16,
		[EnumMember]
		UsePeriodInGatewayTimetable = 17,
		[EnumMember]
		UsePeriodInSecurityLevelTimetable = 18,
		UseSpecialDayCalendar = UseSpecialday,
		[EnumMember]
		UseSpecialDayCalendarPeriod = 20,
		// Other spelling that callers use for a member above.
		SwitchToOtherTimetable = UseOtherTimetable,
	};


}
