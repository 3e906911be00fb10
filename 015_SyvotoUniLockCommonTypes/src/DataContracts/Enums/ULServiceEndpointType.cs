/*
 * Endpoint visibility: Public is 1 and Private 2. No member is 0, so the default value cannot be
 * serialized.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ULServiceEndpointType
	{
		[EnumMember]
		Public = 1,
		[EnumMember]
		Private = 2
	}
}
