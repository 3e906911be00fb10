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
		UseSpecialday = 4
	};


}
