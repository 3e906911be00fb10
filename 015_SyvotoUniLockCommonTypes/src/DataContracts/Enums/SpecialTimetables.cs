using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The values are bit flags, so they can be combined, for example AlwaysTimetable |
	/// NoneTimetable = 0x05. Zero means no flag is set, and any new member needs a bit of its own.
	/// </summary>
	[Flags]
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SpecialTimetables
	{
		[EnumMember]
		NoSpecialTimetable = 0x00,
		[EnumMember]
		AlwaysTimetable = 0x01,
		[EnumMember]
		NeverTimetable = 0x02,
		[EnumMember]
		NoneTimetable = 0x04,
	};
}
