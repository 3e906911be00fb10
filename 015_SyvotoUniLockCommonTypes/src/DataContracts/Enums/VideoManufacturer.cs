using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// None = 0 means no video manufacturer is chosen, and it is also the default value.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum VideoManufacturer
	{
		[EnumMember]
		None,
		[EnumMember]
		Milestone,
		[EnumMember]
		Onvif,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Axis = 3,
	}
}
