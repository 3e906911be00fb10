using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The values line up with TimetableFunction for OtherTimeTable (3) and UseSpecialday (4). Keep
	/// them matched when adding new ones.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SecurityTimetableFunction
	{
		/// <summary>
		/// The value 2 is left unused on purpose. Reusing it would give old stored or sent values a
		/// new meaning.
		/// </summary>
		[EnumMember]
		ConstantLevel = 1,

		// Timetable = 2 kan ikke anvendes, da funktionen som benyttede dette er udgåede

		[EnumMember]
		OtherTimeTable = 3,

		[EnumMember]
		UseSpecialday = 4,
		// Other spellings that callers use for the members above.
		OtherTimetable = OtherTimeTable,
		ConstantSecurityLevel = ConstantLevel,
		ConstantValue = ConstantLevel,
		OtherTimetableValue = OtherTimeTable,
		SecurityTimetable = OtherTimeTable,
		SpecialDay = UseSpecialday,
		SpecialDayCalendar = UseSpecialday,
		SpecialDayCalendarValue = UseSpecialday,
		UseOther = OtherTimeTable,
		UseOtherSecurityTimetable = OtherTimeTable,
		UsePeriodInTimetable = OtherTimeTable,
		UseSecurityLevel = ConstantLevel,
		UseSpecialDayCalendar = UseSpecialday,
		UseSpecialDayCalendarPeriod = UseSpecialday,
	};


}
