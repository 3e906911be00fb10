using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Unknown = 0 is the default, so a node whose state was never set reads as Unknown.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ULNodeStatus
	{
		[EnumMember]
		Unknown,
		[EnumMember]
		Online,
		[EnumMember]
		Offline,
		[EnumMember]
		NotPolled
	};
}
