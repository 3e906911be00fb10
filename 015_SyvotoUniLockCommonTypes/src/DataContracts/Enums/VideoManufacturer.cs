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
		// The video server window's name for the non-Onvif server it adds; its factory builds
		// that server as Milestone.
		Axis = Milestone,
	}
}
