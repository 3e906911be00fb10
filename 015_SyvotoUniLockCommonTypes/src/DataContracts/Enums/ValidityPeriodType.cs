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
		SharedExceptionsPeriod
	}
}
