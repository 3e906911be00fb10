/*
 * Notification kinds. The first thirty members are numbered 0 to 29 by their order, later kinds
 * run from 30 to 46, and the aliases reuse the first thirty numbers. Only marked names are in the
 * data contract; an alias value is sent under the marked member with the same number.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum ULNotificationType
	{
		/// <summary>
		/// These values come from position, so inserting a member above shifts every later number
		/// by one.
		/// </summary>
		[EnumMember] ActivityLog,
		[EnumMember] AlarmLog,
		[EnumMember] PollingEventString,
		[EnumMember] PollerAction,
		[EnumMember] PollingResult,
		[EnumMember] PollingTime,
		[EnumMember] OnlineStateChanged,
		[EnumMember] SystemInfoUpdated,
		[EnumMember] ConnectionStateChanged,
		[EnumMember] ObjectChanged,
		[EnumMember] AllObjectsChanged,
		[EnumMember] PollingStateChanged,
		[EnumMember] LicenseFileDownloadStarted,
		[EnumMember] LicenseFileDownloadResult,
		[EnumMember] LicenseFileUpdateResult,
		[EnumMember] ServiceCommand,
		[EnumMember] ServerStopped,
		[EnumMember] ServerStarted,
		[EnumMember] ResetAlarmLog,
		[EnumMember] ExportTestResult,
		[EnumMember] AsyncTaskProgressChanged,
		[EnumMember] AsyncTaskCompleted,
		[EnumMember] FirmwareUpdateStatus,
		[EnumMember] DatabaseMaintenanceProgress,
		[EnumMember] DatabaseMaintenanceFailed,
		[EnumMember] AreaViewChanged,
		[EnumMember] PersonInAreaChanged,
		[EnumMember] AvailableLogFilesMessage,
		[EnumMember] LogFileWriteMessage,
		[EnumMember] SqlServerObsolete,
		// Other spellings that callers use for the members above.
		AvailableLogfilesMessage = AvailableLogFilesMessage,
		// Values that callers use and the list above lacks.
		[EnumMember]
		AlarmLogReset = 30,
		/// <summary>
		/// AlarmLogReset (30) is a separate value from ResetAlarmLog (18). Likewise this member
		/// (31) is separate from PersonInAreaChanged (26), and ExportDriverTestResult (32) from
		/// ExportTestResult (19), so a handler for one name never sees the other.
		/// </summary>
		[EnumMember]
		AreaMonitoringPersonInAreaChanged = 31,
		[EnumMember]
		ExportDriverTestResult = 32,
		[EnumMember]
		LicenseFileDownloadStatus = 33,
		[EnumMember]
		LicenseFileUpdateStatus = 34,
		/// <summary>
		/// LogEvent, PollingEvent, SoftwareUpdate and SqlServerInfoMessage are aliases (of 2, 3, 22
		/// and 29). As a result the numbers 35, 40, 43 and 44 have no member.
		/// </summary>
		LogEvent = PollingEventString,
		[EnumMember]
		LogOff = 36,
		[EnumMember]
		LogOn = 37,
		[EnumMember]
		OnlineStatus = 38,
		[EnumMember]
		PollAndCheckTime = 39,
		PollingEvent = PollerAction,
		[EnumMember]
		PollingState = 41,
		[EnumMember]
		ResultData = 42,
		SoftwareUpdate = FirmwareUpdateStatus,
		SqlServerInfoMessage = SqlServerObsolete,
		[EnumMember]
		TaskCompleted = 45,
		[EnumMember]
		TaskProgressChanged = 46,
	}
}
