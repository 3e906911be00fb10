/*
 * Numeric log value kinds for the Web API, written as names in JSON. The numbers are implicit and
 * follow declared order, from Unknown at 0 to WebAPIPort at 28, so inserting a member shifts every
 * later value for code that stores or casts the integer.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPILogNumberType 
	{
		[EnumMember] Unknown,
		[EnumMember] ProgramBuild,
		[EnumMember] ProgramVersion,
		[EnumMember] ControlPointIdNumber,
		[EnumMember] KeyCode,
		[EnumMember] ControlPointSecurityLevel,
		/// <summary>
		/// This member is 6 and is separate from ArmTimeMinutesSinceMidnight at 15. The two names
		/// differ only by the ControlPoint prefix.
		/// </summary>
		[EnumMember] ControlPointArmTimeMinutesSinceMidnight,
		[EnumMember] ChecksumPC,
		[EnumMember] ChecksumControlPoint,
		[EnumMember] LogCount,	
		[EnumMember] ControlPointInputNumber,
								
		[EnumMember] ControlPointOutputNumber,
		[EnumMember] NumberOfOverflows,
		[EnumMember] ChecksumValueBefore,
		[EnumMember] ChecksumValueAfter,
		[EnumMember] ArmTimeMinutesSinceMidnight,
		/// <summary>
		/// WebServerPort (16) and WebAPIPort (28) are distinct members, and each is matched only by
		/// its own value.
		/// </summary>
		[EnumMember] WebServerPort,
		[EnumMember] Minutes,
		[EnumMember] NumberOfDisarmedAlarms,
		[EnumMember] KeysChangedInControlPoint,
		[EnumMember] NumberOfImportHandled,
		[EnumMember] NumberOfImportErrors,
		[EnumMember] NumberOfImportWarnings,
		[EnumMember] MaxAlarms,
		[EnumMember] AsteriskNumber,
		[EnumMember] RarelyUsedKey,
		[EnumMember] LogCleanupNumberDeleted,
		[EnumMember] KeyNumber,
		[EnumMember] WebAPIPort
	}
}
