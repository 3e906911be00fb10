using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The numbers are fixed identifiers and not positions in a sequence. PollerService = 12520
	/// breaks from the 1xx range, so a new entry must pick an unused number.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SoftwareNumber
	{
		[EnumMember]
		AdgangsEditor = 125,

		[EnumMember]
		AdgangsStatistik = 131,

		[EnumMember]
		CfgEdit = 134,

		[EnumMember]
		ULImport = 136,

		[EnumMember]
		AreaView = 137,

		[EnumMember]
		PollerService = 12520,

	}
}
