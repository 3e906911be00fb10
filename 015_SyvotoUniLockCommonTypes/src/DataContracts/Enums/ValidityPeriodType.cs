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
		// Other spellings that callers use for the members above: the editor's validity period form,
		// the Web API person mapper and the imports set and read a membership's validity type under
		// these names (no periods, its own periods, a shared exception period).
		Inactive = AllwaysValid,
		None = AllwaysValid,
		Custom = ExceptionPeriods,
		Individual = ExceptionPeriods,
		OtherValidityPeriods = ExceptionPeriods,
		PersonalValidityExceptionPeriods = ExceptionPeriods,
		Shared = SharedExceptionsPeriod,
		SharedValidityExceptionPeriod = SharedExceptionsPeriod,
		UsesSharedExceptionDay = SharedExceptionsPeriod,
	}
}
