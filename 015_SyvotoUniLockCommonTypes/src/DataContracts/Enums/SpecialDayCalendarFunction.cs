using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// SpecialDay = 4 matches UseSpecialday = 4 in the timetable function enums. The value should
	/// stay aligned with them.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SpecialDayCalendarFunction
	{
		[EnumMember]
		SpecialDay = 4,
		// Other spelling that callers use for the member above: the poller engine sends the period
		// of an ExceptionFunctionSpecialDayCalendar.Period function under this name.
		UseSpecialDayCalendarPeriod = SpecialDay,
	};
}
