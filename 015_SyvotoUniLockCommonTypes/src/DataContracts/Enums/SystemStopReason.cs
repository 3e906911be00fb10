using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The backing type is ushort and the values are implicit, running 0 to 3. Append new reasons
	/// at the end only.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SystemStopReason : ushort
	{
		[EnumMember] Unknown,
		[EnumMember] Closing,
		[EnumMember] ForDBConnectionClose,
		[EnumMember] ForDBDetach,
	}
}
