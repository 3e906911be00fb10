using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// None = 0 is the default. The other modes follow in declaration order, so append new ones at
	/// the end.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UdgangsStyringsType
	{
		[EnumMember]
		None,
		[EnumMember]
		ForcedOFF,
		[EnumMember]
		ForcedON,
		[EnumMember]
		Timetable
	};

}
