using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// AllwaysValid = 0 is the default. Use the name exactly as spelled, since the member name
	/// appears in the data contract.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ValidityPeriodType
	{
		[EnumMember]
		AllwaysValid,

		[EnumMember]
		ExceptionPeriods,

		[EnumMember]
		SharedExceptionsPeriod,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Custom = 3,
		[EnumMember]
		Inactive = 4,
		[EnumMember]
		Individual = 5,
		[EnumMember]
		None = 6,
		[EnumMember]
		OtherValidityPeriods = 7,
		[EnumMember]
		PersonalValidityExceptionPeriods = 8,
		[EnumMember]
		Shared = 9,
		[EnumMember]
		SharedValidityExceptionPeriod = 10,
		[EnumMember]
		UsesSharedExceptionDay = 11,
	}
}
