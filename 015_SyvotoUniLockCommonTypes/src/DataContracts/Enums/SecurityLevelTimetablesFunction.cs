/*
 * Lists three security level time table functions with the explicit values 0 to 2.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Declares the SecurityLevelTimetablesFunction enumeration type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public enum SecurityLevelTimetablesFunction
	{
		[EnumMember]
		ConstantLevel = 0,
		[EnumMember]
		OtherTimeTable = 1,
		[EnumMember]
		UseSpecialday = 2
	}
}
