/*
 * String log value kinds for the Web API, written as names in JSON. The numbers are implicit and
 * follow declared order, from Unknown at 0 to OperatorGroupName at 43. Inserting or removing a
 * member renumbers everything after it for code that keeps the integer, and renaming one changes
 * the JSON string clients see.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[JsonConverter(typeof(StringEnumConverter))]
	public enum WebAPILogStringType 
	{
		[EnumMember] Unknown, 
		/// <summary>
		/// ProgramRevision is 1 here but 3 in WebAPILogDateTimeType, so the same name carries
		/// different numbers across these enums.
		/// </summary>
		[EnumMember] ProgramRevision,
		[EnumMember] ControlPointName,
		[EnumMember] PersonName,
		[EnumMember] TimeTableName,
		[EnumMember] SecurityLevelTimeTableName,
		[EnumMember] OperatorName,
		[EnumMember] DriveLetter, 
		[EnumMember] MemorySpace,
		[EnumMember] GatewayName,
		[EnumMember] AlarmDisarmOperatorName,
		[EnumMember] PersonGroupName,
		[EnumMember] ExchangeChannelName,
		[EnumMember] InputName,
		[EnumMember] OutputName,
		[EnumMember] ClientMachineAddress,
		[EnumMember] DelayedBackupTimeStr,
		[EnumMember] DeleteTimeTableName,
		[EnumMember] DASGroupName,
		[EnumMember] WindowsUser,
		[EnumMember] ImportPath,
		[EnumMember] AffectedObjectName,
		[EnumMember] IntegrationRoom,
		[EnumMember] ClientMachineName,
		[EnumMember] BackupUserMessage,
		/// <summary>
		/// Area is 25 here and 13 in WebAPILogObjectReferenceType, so convert between these enums
		/// by name, never by cast.
		/// </summary>
		[EnumMember] Area,
		[EnumMember] SharedFolderName,
		[EnumMember] WebAPIStartupErrorMessage,
		[EnumMember] WebAPICertificateName,
		[EnumMember] InstallationMachine,
		[EnumMember] OperatorLoginDomainName,
		[EnumMember] OperatorLoginUserName,
		[EnumMember] OperatorLoginRawErrorInformation,
		[EnumMember] TaskName,
		[EnumMember] ExchangeInfo,
		[EnumMember] SecurityLevel,
		[EnumMember] PreviousSecurityLevel,
		/// <summary>
		/// LicenseDemoReason (37) shares its name with the WebAPILicenseDemoReason flags type. Here
		/// it is a single plain value, not a combination of flags.
		/// </summary>
		[EnumMember] LicenseDemoReason,
		[EnumMember] OperatorLogObjectType,
		[EnumMember] LicenseState,
		[EnumMember] BackupProgressResult,
		[EnumMember] OperatorLoginAuthenticationType, 
		[EnumMember] OperatorLoginParsedErrorCode, 
		[EnumMember] OperatorGroupName
	}
}
