/*
 * Lists four time table exception functions numbered 1 to 4. No member has the value 0, so
 * default(TimeTableExceptionFunction) is not a named member.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Declares the TimeTableExceptionFunction enumeration type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public enum TimeTableExceptionFunction
	{
		[EnumMember]
		ConstantOn = 1,
		[EnumMember]
		ConstantOff = 2,
		[EnumMember]
		OtherTimeTable = 3,
		[EnumMember]
		UseSpecialday = 4
	}
}
