/*
 * Camera-list choice for the data contract: Available is 0, InUse 1 and Undefined 2, numbered by
 * their order.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SelectedCameraList
	{
		[EnumMember]
		Available,

		[EnumMember]
		InUse,

		[EnumMember]
		Undefined
	}
}
