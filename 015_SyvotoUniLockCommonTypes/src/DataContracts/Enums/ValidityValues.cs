using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// AlwaysValid = 0 is the default. Append new values at the end only.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ValidityValues
	{
		[EnumMember]
		AlwaysValid,
		[EnumMember]
		NeverValid,
		[EnumMember]
		UserControlled
	}
}
