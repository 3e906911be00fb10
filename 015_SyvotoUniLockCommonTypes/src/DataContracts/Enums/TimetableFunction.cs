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
		BySpecialDay = UseSpecialday,
		ByTimetable = OtherTimeTable,
		[EnumMember]
		NA = 7,
		Off = ConstantOff,
		On = ConstantOn,
		OnDuringPeriod = ConstantOn,
		Other = OtherTimeTable,
		SpecialCalendarDay = UseSpecialday,
		SpecialDay = UseSpecialday,
		Spl_Day = UseSpecialday,
		UseOtherTimetable = OtherTimeTable,
		UsePeriodInAnotherTimetable = OtherTimeTable,
		UsePeriodInGatewayTimetable = ConstantOn,
		[EnumMember]
		UsePeriodInSecurityLevelTimetable = 18,
		UseSpecialDayCalendar = UseSpecialday,
		UseSpecialDayCalendarPeriod = UseSpecialday,
		// Other spelling that callers use for a member above.
		SwitchToOtherTimetable = UseOtherTimetable,
	};


}
