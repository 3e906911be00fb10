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
		// Values that callers use and the list above lacks.
		[EnumMember]
		ConstantSecurityLevel = 5,
		ConstantValue = ConstantLevel,
		OtherTimetableValue = OtherTimeTable,
		[EnumMember]
		SecurityTimetable = 8,
		[EnumMember]
		SpecialDay = 9,
		[EnumMember]
		SpecialDayCalendar = 10,
		SpecialDayCalendarValue = UseSpecialday,
		[EnumMember]
		UseOther = 12,
		[EnumMember]
		UseOtherSecurityTimetable = 13,
		[EnumMember]
		UsePeriodInTimetable = 14,
		[EnumMember]
		UseSecurityLevel = 15,
		[EnumMember]
		UseSpecialDayCalendar = 16,
		[EnumMember]
		UseSpecialDayCalendarPeriod = 17,
	};


}
