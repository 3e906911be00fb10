/*
 * Fault reasons for the data contract. The only member is 1, so 0 has no name and cannot be
 * serialized.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ULFaultReason
	{
		[EnumMember]
		ManualBackupFailed = 1
	}
}
