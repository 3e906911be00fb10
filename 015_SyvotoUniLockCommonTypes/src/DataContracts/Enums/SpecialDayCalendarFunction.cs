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
		// Values that callers use and the list above lacks.
		[EnumMember]
		UseSpecialDayCalendarPeriod = 5,
	};
}
