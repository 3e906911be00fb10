/*
 * Assigns a fixed int code to each kind of logged event and exposes the codes as a data contract,
 * so services can store and exchange the same numbers. The [EnumMember] codes fall in bands: 1 to
 * 202 for door, key, PIN, power, checksum and alarm-system events; 10001 up for control point
 * status; 11001 up for backup and import errors; 15003 up for data sent to control points; 20001
 * up for poller, locality and area events; 21001 up for database and web hosting; 22001 up for
 * operator actions; 23001 up for clients and the appended values. Most later names are aliases of
 * earlier members and add no wire name.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Unilock log numbers for polling
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    // ReSharper disable once InconsistentNaming
    public enum PollingLogNumber
    {
        /// <summary>An unsupported log number. This usually means that the log number was introduced at some point, but is not supported by older parts of the system.</summary>
        [EnumMember] Unsupported = -1,

        /// <summary>An Undefined log number usually indicates a failure or some other oddly shaped log entry.</summary>
        [EnumMember] Undefined = 0,

        /// <summary>Door unlocked by common PIN code</summary>
        [EnumMember] DoorUnlockedCommonPIN = 1,

        /// <summary>Door unlocked by key or common PIN code</summary>
        [EnumMember] DoorUnlockedKeyOrPIN = 2,

        /// <summary>Door unlocked by key</summary>
        [EnumMember] DoorUnlockedKey = 3,

        /// <summary>Door unlocked by key plus common PIN code</summary>
        [EnumMember] DoorUnlockedKeyAndPIN = 4,

        /// <summary>Door unlocked by security level</summary>
        [EnumMember] DoorUnlockedSecuritylevel = 5,

        /// <summary>Door unlocked by DAS</summary>
        [EnumMember] DoorUnlockedDAS = 6,

        /// <summary>Door locked by common PIN code</summary>
        [EnumMember] DoorLockedCommonPIN = 11,

        /// <summary>Door locked by key or common PIN code</summary>
        [EnumMember] DoorLockedKeyOrPIN = 12,

        /// <summary>Door locked by key</summary>
        [EnumMember] DoorLockedKey = 13,

        /// <summary>Door locked by key plus common PIN code</summary>
        [EnumMember] DoorLockedKeyAndPIN = 14,

        /// <summary>Door locked by security level</summary>
        [EnumMember] DoorLockedSecuritylevel = 15,

        /// <summary>Door locked by DAS</summary>
        [EnumMember] DoorLockedDAS = 16,

        /// <summary>Door unlocked for a period of time by common PIN code</summary>
        [EnumMember] DoorUnlockedTimeCommonPIN = 21,

        /// <summary>Door unlocked for a period of time by key or common PIN code</summary>
        [EnumMember] DoorUnlockedTimeKeyOrPIN = 22,

        /// <summary>Door unlocked for a period of time by key</summary>
        [EnumMember] DoorUnlockedTimeKey = 23,

        /// <summary>Door unlocked for a period of time by key plus common PIN code</summary>
        [EnumMember] DoorUnlockedTimeKeyAndPIN = 24,

        /// <summary>Door unlocked for a period of time by egress button</summary>
        [EnumMember] DoorUnlockedEgressButton = 25,

        /// <summary>Door unlocked for a period of time by key or common PIN code, outside reader</summary>
        [EnumMember] DoorUnlockedTimeKeyOrPINOutreader = 26,

        /// <summary>DEPRECATED - Security level changed to 'Unlocked'</summary>
        [EnumMember] SecuritylevelChangedWasUnlocked = 51,

        /// <summary>DEPRECATED - Security level changed to 'Locked'</summary>
        [EnumMember] SecuritylevelChangedWasLocked = 52,

        /// <summary>Logcard locked door (key opening time)</summary>
        [EnumMember] LogcardDoorWasLocked = 53,

        /// <summary>Logcard unlocked door</summary>
        [EnumMember] LogcardDoorWasUnlocked = 54,

        /// <summary>Logcard locked door (key opening time), outside</summary>
        [EnumMember] LogcardDoorWasLockedOutreader = 55,

        /// <summary>Logcard unlocked door, outside</summary>
        [EnumMember] LogcardDoorWasUnlockedOutreader = 56,

        /// <summary>Assault code</summary>
        [EnumMember] AssaultcodeUsed = 57,

        /// <summary>Wrong PIN Code</summary>
        [EnumMember] WrongPIN = 61,

        /// <summary>Wrong PIN Code, outside</summary>
        [EnumMember] WrongPINOutreader = 62,

        /// <summary>Wrong PIN Code, five times</summary>
        [EnumMember] WrongPINFiveTimes = 63,

        /// <summary>Wrong PIN Code, five times, outside</summary>
        [EnumMember] WrongPINFiveTimesOutreader = 64,

        /// <summary>Key rejected. No access (door locked)</summary>
        [EnumMember] KeyRejectedNoAccessDoorWasLocked = 71,

        /// <summary>Key rejected. No access (door unlocked)</summary>
        [EnumMember] KeyRejectedNoAccessDoorWasUnlocked = 72,

        /// <summary>Key rejected. No access (door locked, outside)</summary>
        [EnumMember] KeyRejectedNoAccessDoorWasLockedOutreader = 73,

        /// <summary>Key rejected. No access (door unlocked, outside)</summary>
        [EnumMember] KeyRejectedNoAccessDoorWasUnlockedOutreader = 74,

        /// <summary>Key rejected. PIN code required (door locked)</summary>
        [EnumMember] KeyRejectedNoPINDoorWasLocked = 75,

        /// <summary>Key rejected. PIN code required (door unlocked)</summary>
        [EnumMember] KeyRejectedNoPINDoorWasUnlocked = 76,

        /// <summary>Key rejected. No time (door locked)</summary>
        [EnumMember] KeyRejectedTimetableDoorWasLocked = 77,

        /// <summary>Key rejected. No time (door unlocked)</summary>
        [EnumMember] KeyRejectedTimetableDoorWasUnlocked = 78,

        /// <summary>Key rejected. Security level violation (door locked)</summary>
        [EnumMember] KeyRejectedSecuritylevelDoorWasLocked = 79,

        /// <summary>Key rejected. Security level violation (door unlocked)</summary>
        [EnumMember] KeyRejectedSecuritylevelDoorWasUnlocked = 80,

        /// <summary>Key rejected. PIN code was not entered (door locked)</summary>
        [EnumMember] KeyRejectedPINNotEnteredDoorWasLocked = 81,

        /// <summary>Key rejected. PIN code was not entered (door unlocked)</summary>
        [EnumMember] KeyRejectedPINNotEnteredDoorWasUnlocked = 82,

        /// <summary>Key rejected. Door unlocked, outside</summary>
        [EnumMember] KeyRejectedDoorWasUnlockedOutreader = 83,

        /// <summary>Key rejected. Not master key (door locked)</summary>
        [EnumMember] KeyRejectedNotMasterKeyDoorWasLocked = 84,

        /// <summary>Key rejected. Not master key (door unlocked)</summary>
        [EnumMember] KeyRejectedNotMasterKeyDoorWasUnlocked = 85,

        /// <summary>Door not closed</summary>
        [EnumMember] DoorNotClosed = 91,

        /// <summary>The door was closed, but there was an alarm</summary>
        [EnumMember] DoorClosedAfterAlarm = 92,

        /// <summary>Door forced open</summary>
        [EnumMember] DoorForcedOpen = 93,

        /// <summary>Changed to power operation</summary>
        [EnumMember] ChangedToPowerOperation = 101,

        /// <summary>Changed to battery operation</summary>
        [EnumMember] ChangedToBatteryOperation = 102,

        /// <summary>Control Point computer shutdown</summary>
        [EnumMember] DoorcomputerShutdown = 103,

        /// <summary>Time is being changed</summary>
        [EnumMember] TimeChanging = 104,

        /// <summary>Time changed (check time)</summary>
        [EnumMember] TimeChanged = 105,

        /// <summary>DST adjusted time</summary>
        [EnumMember] TimeAdjustedToDST = 106,

        /// <summary>Adjusted to normal time</summary>
        [EnumMember] TimeAdjustedToNormalTime = 107,

        /// <summary>Error in checksum for keys</summary>
        [EnumMember] ChecksumErrorInControlPointKeys = 108,

        /// <summary>Error in checksum for time tables</summary>
        [EnumMember] ChecksumErrorInControlPointTimetables = 109,

        /// <summary>Error in checksum for security level</summary>
        [EnumMember] ChecksumErrorInControlPointSecuritylevel = 110,

        /// <summary>Error in checksume for operational mode</summary>
        [EnumMember] ChecksumErrorInControlPointOperation = 111,

        /// <summary>Error in checksum for Unilock ID</summary>
        [EnumMember] ChecksumErrorInControlPointIDNumber = 112,

        /// <summary>Log overrun</summary>
        [EnumMember] OverrunInLog = 121,

        /// <summary>Input level low</summary>
        [EnumMember] InputLevelLow = 122,

        /// <summary>Input level high</summary>
        [EnumMember] InputLevelHigh = 123,

        /// <summary>DEPRECATED - *. This entry is only valid for versions before 2.0!</summary>
        [EnumMember] StarInput = 124,

        /// <summary>DEPRECATED - *, outside. This entry is only valid for versions before 2.0!</summary>
        [EnumMember] StarInputOutreader = 125,

        /// <summary>DEPRECATED - **. This entry is only valid for versions before 2.0!</summary>
        [EnumMember] StarStarInput = 126,

        /// <summary>DEPRECATED - **, outside. This entry is only valid for versions before 2.0!</summary>
        [EnumMember] StarStarInputOutreader = 127,

        /// <summary>DAS unarmed by common PIN code</summary>
        [EnumMember] DASUnarmedCommonPIN = 131,

        /// <summary>DAS unarmed by common PIN code, external</summary>
        [EnumMember] DASUnarmedCommonPINExternal = 132,

        /// <summary>DAS unarmed by common PIN code, external sub-DAS</summary>
        [EnumMember] DASUnarmedCommonPINExternalSubDAS = 133,

        /// <summary>DAS unarmed by key and/or PIN code</summary>
        [EnumMember] DASUnarmedKeyAndOrPIN = 134,

        /// <summary>DAS unarmed by key and/or PIN code, outside</summary>
        [EnumMember] DASUnarmedKeyOrPINOutreader = 135,

        /// <summary>DAS unarmed by key and/or PIN code, external</summary>
        [EnumMember] DASUnarmedKeyAndOrPINExternal = 136,

        /// <summary>DAS unarmed by key and/or PIN code, external sub-DAS</summary>
        [EnumMember] DASUnarmedKeyAndOrPINExternalSubDAS = 137,

        /// <summary>DAS unarmed, alarm</summary>
        [EnumMember] DASUnarmedByAlarm = 138,

        /// <summary>DAS unarmed, alarm, external</summary>
        [EnumMember] DASUnarmedByAlarmExternal = 139,

        /// <summary>DAS unarmed, alarm, external sub-DAS</summary>
        [EnumMember] DASUnarmedByAlarmExternalSubDAS = 140,

        /// <summary>DAS unarmed, "working hours" started</summary>
        [EnumMember] DASUnarmedWorkingHoursStarted = 141,

        /// <summary>DAS armed with "*-number"</summary>
        [EnumMember] DASArmedStarNumber = 151,

        /// <summary>DAS armed with "*-number", outside</summary>
        [EnumMember] DASArmedStarNumberOutreader = 152,

        /// <summary>DAS armed with "*-number", total arm</summary>
        [EnumMember] DASArmedStarNumberTotalArm = 153,

        /// <summary>DAS armed with "*-number", total arm, outside</summary>
        [EnumMember] DASArmedStarNumberTotalArmOutreader = 154,

        /// <summary>DAS armed with "*-number", external</summary>
        [EnumMember] DASArmedStarNumberExternal = 155,

        /// <summary>DAS armed with "*-number", external, total arm</summary>
        [EnumMember] DASArmedStarNumberExternalTotalArm = 156,

        /// <summary>DAS armed with "*-number", external, super DAS</summary>
        [EnumMember] DASArmedStarNumberExternalSuperDAS = 157,

        /// <summary>DAS armed after alarm</summary>
        [EnumMember] DASArmedByAlarm = 158,

        /// <summary>DAS armed after alarm, external</summary>
        [EnumMember] DASArmedByAlarmExternal = 159,

        /// <summary>DAS armed after alarm, external, super DAS</summary>
        [EnumMember] DASArmedByAlarmExternalSuperDAS = 160,

        /// <summary>DAS armed after pre-alarm</summary>
        [EnumMember] DASArmedAfterPrealarm = 161,

        /// <summary>DAS armed after security level changed</summary>
        [EnumMember] DASArmedSecuritylevelChanged = 162,

        /// <summary>DAS pre-alarm started, "*-number"</summary>
        [EnumMember] DASPrealarmStartedStarNumber = 171,

        /// <summary>DAS pre-alarm started, "*-number", outside</summary>
        [EnumMember] DASPrealarmStartedStarNumberOutreader = 172,

        /// <summary>DAS pre-alarm started, "*-number", total arm</summary>
        [EnumMember] DASPrealarmStartedStarNumberTotalArm = 173,

        /// <summary>DAS pre-alarm started, "*-number", total arm, outside</summary>
        [EnumMember] DASPrealarmStartedStarNumberTotalArmOutreader = 174,

        /// <summary>DAS pre-alarm started, "*-number", external</summary>
        [EnumMember] DASPrealarmStartedStarNumberExternal = 175,

        /// <summary>DAS pre-alarm started, "*-number", external, total arm</summary>
        [EnumMember] DASPrealarmStartedStarNumberExternalTotalArm = 176,

        /// <summary>DAS pre-alarm started, "*-number", external, super DAS</summary>
        [EnumMember] DASPrealarmStartedStarNumberExternalSuperDAS = 177,

        /// <summary>DAS pre-alarm started, "working hours" ended</summary>
        [EnumMember] DASPrealarmStartedWorkingHoursEnded = 178,

        /// <summary>DAS pre-alarm started, "buying time" expired</summary>
        [EnumMember] DASPrealarmStartedBuyingTimeExpired = 179,

        /// <summary>DAS pre-alarm started, "Libero"</summary>
        [EnumMember] DASPrealarmStartedLibero = 180,

        /// <summary>DAS pre-alarm started, timer</summary>
        [EnumMember] DASPrealarmStartedTimer = 181,

        /// <summary>DAS pre-alarm started, over DAS "work hours ended"</summary>
        [EnumMember] DASPrealarmStartedOverDASWorkingHoursEnded = 182,

        /// <summary>DAS pre-alarm started, over DAS "Libero"</summary>
        [EnumMember] DASPrealarmStartedOverDASLibero = 183,

        /// <summary>Armament performed by timer</summary>
        [EnumMember] DASTimerProgrammed = 191,

        /// <summary>Armament performed by timer, outside</summary>
        [EnumMember] DASTimerProgrammedOutreader = 192,

        /// <summary>Armament performed by timer, total arm</summary>
        [EnumMember] DASTimerProgrammedTotalArm = 193,

        /// <summary>Armament performed by timer, total arm, outside</summary>
        [EnumMember] DASTimerProgrammedTotalArmOutreader = 194,

        /// <summary>Armament performed by timer, external</summary>
        [EnumMember] DASTimerProgrammedExternal = 195,

        /// <summary>Armament performed by timer, external, total arm</summary>
        [EnumMember] DASTimerProgrammedExternalTotalArm = 196,

        /// <summary>Armament performed by timer, external, super DAS</summary>
        [EnumMember] DASTimerProgrammedExternalSuperDAS = 197,

        /// <summary>DAS armed by timer</summary>
        [EnumMember] DASTimerArmsAt = 198,

        /// <summary>DAS timer reset</summary>
        [EnumMember] DASTimerReset = 199,

        /// <summary>DAS "buying time" on outreader does not unlock door</summary>
        [EnumMember] DASBuyingTimeOutreaderDoesNotUnlock = 200,

        /// <summary>Input checked by DAS cancellation card (armed)</summary>
        [EnumMember] DASInputAlarmArmed = 201,

        /// <summary>Input checked by DAS cancellation card (disarmed)</summary>
        [EnumMember] DASInputAlarmUnarmed = 202,

        /// <summary>Control Point ID xxxx online (number in bit pattern)</summary>
        [EnumMember] ControlPointOnline = 10001,

        /// <summary>Control Point ID xxxx offline</summary>
        [EnumMember] ControlPointOffline = 10002,

        /// <summary>(PC - PIN event log entry) Control Point ID xxxx offline</summary>
        [EnumMember] ControlPointOfflinePollingStart = 10003,

        /// <summary>Difference in checksum for operational mode between PC and Control Point</summary>
        [EnumMember] ChecksumDifferencePcToControlPointOperation = 10005,

        /// <summary>Difference in checksum for keys between PC and Control Point</summary>
        [EnumMember] ChecksumDifferencePcToControlPointKeys = 10006,

        /// <summary>Difference in checksum for time tables between PC and Control Point</summary>
        [EnumMember] ChecksumDifferencePcToControlPointTimetables = 10007,

        /// <summary>Difference in checksum for security level between PC and Control Point</summary>
        [EnumMember] ChecksumDifferencePcToControlPointSecurityLevel = 10008,

        /// <summary>RAM (Memory) not installed in Control Point</summary>
        [EnumMember] RAMNotInstalled = 10050,

        /// <summary>Not enough room to store all keys in Control Point</summary>
        [EnumMember] NotEnoughRoomForKeys = 10009,

        /// <summary>Too many timetables programmed in Control Point</summary>
        [EnumMember] TooManyTimeTablesInControlPoint = 10010,

        /// <summary>Too many DAS groups in locality</summary>
        [EnumMember] TooManyDasGroupsInLocality = 10011,

        /// <summary>Database backup in progress, Do not power off</summary>
        [EnumMember] DatabaseBackup = 11001,

        /// <summary>Database backup has been delayed. The process was automatically terminated.
        /// The PC Operational Service must be restarted before the Control Point
        /// commands can be reading by the system again.</summary>
        [EnumMember] DelayedDatabaseBackup = 11002,

        /// <summary>
        /// Has no summary and carries 11010. The alias
        /// PollingLog_ImportExchangeWebService_StartType1 further down resolves to it, so a value
        /// logged through that alias is stored as 11010 and serialized under this member's name.
        /// Because [EnumMember] sets no Value here, the member name is itself the contract name,
        /// and renaming it changes what goes over the wire even though the number stays the same.
        /// </summary>
        [EnumMember] OBSOLETE_ExchangeWebServiceImportStarted = 11010,

        /// <summary>
        /// Closes the 11010/11011 start and end pair. PollingLog_ImportExchangeWebService_EndType1
        /// further down points here, so code that logs the end through that alias still writes
        /// 11011.
        /// </summary>
        [EnumMember] OBSOLETE_ExchangeWebServiceImportEnded = 11011,

        /// <summary>
        /// Carries 11012, which is also the value of the alias ending in Error_ConnectionError
        /// further down. It is a different number from ConnectionError (20007), the target of
        /// PollingLog_Gateway_ConnectionError, so the two connection-error names do not compare
        /// equal.
        /// </summary>
        [EnumMember] ExchangeWebServiceNoConnection = 11012,

        /// <summary>
        /// Carries 11013. The alias ending in Error_RoomNotInDatabase resolves to it, so both names
        /// produce the same stored number and cannot be told apart once logged.
        /// </summary>
        [EnumMember] ExchangeWebServiceRoomMissing = 11013,

        /// <summary>
        /// 11014 and 11015 on the next member are the targets of the aliases ending in
        /// RoomsCouldNotLoad and AppointmentsCouldNotLoad, which keeps the two load failures apart
        /// as separate numbers.
        /// </summary>
        [EnumMember] ExchangeWebServiceRoomsNotLoaded = 11014,

        [EnumMember] ExchangeWebServiceAppointmentsNotLoaded = 11015,

        /// <summary>
        /// Opens the 11030 block after a gap: no member of this enum carries 11016 to 11029. The
        /// alias ending in ImportCouldNotBeDone resolves here, so it is stored and serialized as
        /// 11030.
        /// </summary>
        [EnumMember] ConventusImportError = 11030,

        /// <summary>
        /// Carries 11031, the value shared by T11031StatusInvalidRequest, No_Access_Data_Received,
        /// PollingErrWebServiceConnectionNotFound and one PollingLog_ alias. Any of them writes
        /// 11031, and a stored 11031 read back does not reveal which name the caller used.
        /// </summary>
        [EnumMember] ConventusWebhookError = 11031,

        /// <summary>
        /// Carries 11032, the value shared by T11032StatusWebResponseEmptyReceived,
        /// Invalid_Access_Data_Received, PollingErrWebServiceConnectionRejected and one PollingLog_
        /// alias. All of them are stored as 11032.
        /// </summary>
        [EnumMember] ConventusWebhookBadRequest = 11032,

        /// <summary>Data exchange import has failed. Error message:</summary>
        [EnumMember] DataExchangeImportError = 11035,

        /// <summary>Data exchange cleanup has failed. Error message:</summary>
        [EnumMember] DataExchangeCleanupError = 11036,

        /// <summary>
        /// No alias in the enum points at 11040. Import_Error_WebServiceConnectionFailed has its
        /// own value, 23241, while the HTTP and authentication names resolve to 11041 and 11042 on
        /// the next two members.
        /// </summary>
        [EnumMember] OBSOLETE_ExternalWebServiceConnectionError = 11040,

        /// <summary>Http error from external web service. Error message:</summary>
        [EnumMember] ExternalWebServiceHttpError = 11041,

        /// <summary>Authentication error from external web service. Error message:</summary>
        [EnumMember] ExternalWebServiceAuthenticationError = 11042,

        /// <summary>Unilock Poller Service started</summary>
        [EnumMember] PollerServiceStarted = 20001,

        /// <summary>Unilock Poller Service stopped</summary>
        [EnumMember] PollerServiceStopped = 20002,

        /// <summary>Polling of all localities started</summary>
        [EnumMember] PollingStarted = 20003,

        /// <summary>Polling of all localities stopped</summary>
        [EnumMember] PollingStopped = 20004,

        /// <summary>Polling of locality started</summary>
        [EnumMember] PollingStartedLocality = 20005,

        /// <summary>DEPRECATED - Polling of locality started in time between (ex. 14 and 15 all days)</summary>
        [EnumMember] PollingStartedLocalityTimed = 20006,

        /// <summary>Connection error. Locality not found:</summary>
        [EnumMember] ConnectionError = 20007,

        /// <summary>Locality is offline!</summary>
        [EnumMember] LocalityOffline = 20008,

        /// <summary>Locality is now online</summary>
        [EnumMember] LocalityOnline = 20009,

        /// <summary>Connection error. Locality does not have the correct encryption key:</summary>
        [EnumMember] OBSOLETE_ConnectionInvalidEncryptionKey = 20010,

        /// <summary>License change detected. New license from </summary>
        [EnumMember] LicenseState = 20011,

        /// <summary>
        /// Has no initializer, so C# gives it the previous member's value plus one. LicenseState is
        /// 20011, which makes this 20012. SoftwareHasBeenInstalled_20012,
        /// PollingLog_FirmwareUpdateSuccess and PollerUsbFwUpdOk all resolve to it. Inserting a
        /// member above this line, or changing 20011, would shift this number, and every alias and
        /// stored log entry with it.
        /// </summary>
        [EnumMember] ComServerFirmwareUpdateOK,
        /// <summary>
        /// Also implicit: it follows this block's 20012, so it becomes 20013, the number that
        /// NewSoftwareError_20013 spells out. The explicit 20014 on the next member keeps later
        /// values independent of these two. A further implicit member placed here would also get
        /// 20014 and would silently become an alias of LocalityOfflinePollerStart, because C#
        /// accepts duplicate enum values.
        /// </summary>
        [EnumMember] ComServerFirmwareUpdateFailed,

        /// <summary>Locality is offline! Locality polled before PollerService started</summary>
        [EnumMember] LocalityOfflinePollerStart = 20014,

        /// <summary>Locality is offline! Locality polled in time</summary>
        [EnumMember] LocalityOfflineInTime = 20015,

        /// <summary>Polling of locality stopped</summary>
        [EnumMember] PollingStoppedLocality = 20016,

        /// <summary>Locality is offline! Locality polled in time on startup</summary>
        [EnumMember] LocalityOfflineAtStartupInTime = 20017,

        /// <summary>Antipassback violation</summary>
        [EnumMember] AreaAntipassbackViolationDetected = 20018,

        /// <summary>Maximum stay time expired</summary>
        [EnumMember] AreaStayTimeExpired = 20019,

        /// <summary>DAS arming removed person (and lock if user selected it)</summary>
        [EnumMember] AreaDasArmingRemovedPerson = 20020,

        /// <summary>Person arrived</summary>
        [EnumMember] PersonArrivedInArea = 20021,

        /// <summary>Person left</summary>
        [EnumMember] PersonLeftArea = 20022,

        /// <summary>System resources low! Drive:/Shared parent</summary>
        [EnumMember] SystemResourcesLowDrive = 20901,

        /// <summary>System resources low! DB: dbPath</summary>
        [EnumMember] SystemResourcesLowDataDB = 20902,

        /// <summary>System resources low! LOG: logPath</summary>
        [EnumMember] SystemResourcesLowLogDB = 20903,

        /// <summary>System resources low! Backup: ....</summary>
        [EnumMember] SystemResourcesLowBackupSourceDrive = 20904,

        /// <summary>System resources low! Backup: ....</summary>
        [EnumMember] SystemResourcesLowBackupTargetDrive = 20905,

        /// <summary>DB dbPath detached</summary>
        [EnumMember] DatabaseDetached = 21001,

        /// <summary>DB logPath detached</summary>
        [EnumMember] LogDetached = 21002,

        /// <summary>DB dbPath attached</summary>
        [EnumMember] DatabaseAttached = 21003,

        /// <summary>DB logPath attached</summary>
        [EnumMember] LogAttached = 21004,

        /// <summary>Log cleanup done</summary>
        [EnumMember] LogDBCleanupDone = 21101,

        /// <summary>Log cleanup started</summary>
        [EnumMember] LogDBCleanupStarted = 21102,

        /// <summary>Export file contains a large amount of localities and personsgroup.
        /// The file generated is the maximum the current settings allows.</summary>
        [EnumMember] ExportFileMaxSizeReached = 21201,

        /// <summary>Data exchange import started</summary>
        [EnumMember] DataExchangeImportStarted = 21202,

        /// <summary>Data exchange import ended</summary>
        [EnumMember] DataExchangeImportSummary = 21203,

        /// <summary>Web interface failed to open</summary>
        [EnumMember] WebserverFailedToOpen = 21204,

        /// <summary>Web interface started successfully</summary>
        [EnumMember] WebserverStartedSuccessfully = 21205,

        /// <summary>Web interface stopped succesfully</summary>
        [EnumMember] WebserverStoppedSuccessfully = 21206,

        /// <summary>Error opening web api host</summary>
        [EnumMember] WebAPIStartupFailed = 21207,

        /// <summary>Web api started succesfully</summary>
        [EnumMember] WebAPIStartedSuccessfully = 21208,

        /// <summary>Web api stopped</summary>
        [EnumMember] WebAPIStoppedSuccessfully = 21209,

        /// <summary>Web api certificate is about to expire</summary>
        [EnumMember] WebAPICertificateExpiring = 21210,

        /// <summary>Web api certificate has expired</summary>
        [EnumMember] WebAPICertificateExpired = 21211,

        /// <summary>Web api certificate not found</summary>
        [EnumMember] WebAPICertificateMissing = 21212,

        /// <summary>Web api port already in use</summary>
        [EnumMember] WebAPIPortAlreadyInUse = 21213,

        /// <summary>Unilock data exchange export failed!</summary>
        [EnumMember] DataExchangeExportError = 21214,

        /// <summary>Unilock data exchange export failed because it could not write the file! Access denied</summary>
        [EnumMember] DataExchangeExportAccessDenied = 21215,

        /// <summary>Client connected:</summary>
        [EnumMember] ClientConnected = 23001,

        /// <summary>Client disconnected:</summary>
        [EnumMember] ClientDisconnected = 23002,

        /// <summary>* All *</summary>
        [EnumMember] PersonAllDeletedInKPunkt = 15003,

        /// <summary>Sending timetable</summary>
        [EnumMember] SendingTimetable = 15004,

        /// <summary>Sending security level timetable</summary>
        [EnumMember] SendingSecuritylevelTimetable = 15005,

        /// <summary>Sending all time tables to control point</summary>
        [EnumMember] SendingAllTimetables = 15006,

        /// <summary>Sending special day calendar to control point</summary>
        [EnumMember] SendingSpecialdayCalendar = 15008,

        /// <summary>Sending drift to control point</summary>
        [EnumMember] SendingDrift = 15009,

        /// <summary>Sending all keys to control point</summary>
        [EnumMember] SendingAllKeys = 15010,

        /// <summary>Automatic reset of alarm</summary>
        [EnumMember] AutomaticAlarmReset = 15015,

        /// <summary>PC folder time adjusted to correct time</summary>
        [EnumMember] PCTimeAdjusted = 15016,

        /// <summary>Person validity period changed. User added</summary>
        [EnumMember] PersonValidityPeriodChangedAdd = 15020,

        /// <summary>Error in checksum for operational mode in PC folder</summary>
        [EnumMember] ChecksumErrorInPcOperation = 15021,

        /// <summary>Error in checksum for timetables in PC folder</summary>
        [EnumMember] ChecksumErrorInPcTimetables = 15022,

        /// <summary>Error in checksum for security level in PC folder</summary>
        [EnumMember] ChecksumErrorInPcSecurityLevel = 15023,

        /// <summary>Error in checksum for keys in PC folder</summary>
        [EnumMember] ChecksumErrorInPcKeys = 15024,

        /// <summary>Person validity period changed. User removed</summary>
        [EnumMember] PersonValidityPeriodChangedDelete = 15025,

        /// <summary>Person validity period changed. User added to already valid period</summary>
        [EnumMember] PersonValidityPeriodChangedAddAlreadyValid = 15026,

        /// <summary>Person validity period changed. User is already invalid</summary>
        [EnumMember] PersonValidityPeriodChangedDeleteAlreadyInvalid = 15027,

        /// <summary>Delete timetable</summary>
        [EnumMember] DeletingTimetable = 15028,

        /// <summary>Delete a timetable and send new to control point</summary>
        [EnumMember] SendDeleteAndAddTimeTable = 15029,

        /// <summary>Key list for Control Point: identification number, control point ID BP or
        /// check in PC key list</summary>
        [EnumMember] KeysChangedInControlPoint = 15030,

        /// <summary>Changing time table group as no more exception exist</summary>
        [EnumMember] SendTimeTableException = 15031,

        /// <summary>Sending one dayTime schedule</summary>
        [EnumMember] SendSecurityLevelTimeTableException = 15032,

        /// <summary>Unlocking door from client</summary>
        [EnumMember] OperatorActionSendingUnlockDoor = 15011,

        /// <summary>Operator logged In</summary>
        [EnumMember] OperatorActionLogIn = 22001,

        /// <summary>Operator logged Out</summary>
        [EnumMember] OperatorActionLogOut = 22002,

        /// <summary>A new entity have been created</summary>
        [EnumMember] OperatorActionObjectCreate = 22003,

        /// <summary>An entity has been updated</summary>
        [EnumMember] OperatorActionObjectUpdate = 22004,

        /// <summary>An entity has been deleted</summary>
        [EnumMember] OperatorActionObjectDelete = 22005,

        /// <summary>Database attached from client</summary>
        [EnumMember] OperatorActionDatabaseAttach = 22006,

        /// <summary>Database detached from client</summary>
        [EnumMember] OperatorActionDatabaseDetach = 22007,

        /// <summary>Database backup from client</summary>
        [EnumMember] OperatorActionDatabaseBackup = 22008,

        /// <summary>Database maintained from client</summary>
        [EnumMember] OperatorActionDatabaseMaintain = 22009,

        /// <summary>Database emptied from client</summary>
        [EnumMember] OperatorActionDatabaseEmpty = 22010,

        /// <summary>DEPRECATED - Import attempt without license</summary>
        [EnumMember] OperatorActionImportNoLicense = 22011,

        /// <summary>Polling started from client</summary>
        [EnumMember] OperatorActionPollingStartedGeneral = 22012,

        /// <summary>Polling stopped from client</summary>
        [EnumMember] OperatorActionPollingStoppedGeneral = 22013,

        /// <summary>Poller service started from client</summary>
        [EnumMember] OperatorActionPollerServiceStart = 22014,

        /// <summary>Poller service stopped from client</summary>
        [EnumMember] OperatorActionPollerServiceStop = 22015,

        /// <summary>Poller service unloaded from client</summary>
        [EnumMember] OperatorActionPollerServiceUnload = 22016,

        /// <summary>Folder sharing from client</summary>
        [EnumMember] OperatorActionFolderSharing = 22017,

        /// <summary>Updating license from web from client</summary>
        [EnumMember] OperatorActionLicenseUpdateFromWeb = 22018,

        /// <summary>Updating license from disk from client</summary>
        [EnumMember] OperatorActionLicenseUpdateFromDisk = 22019,

        /// <summary>DEPRECATED after version 2.0</summary>
        [EnumMember] OperatorActionLicenseUpdate = 22020,

        /// <summary>Log database cleanup from client</summary>
        [EnumMember] OperatorActionLogDBCleanup = 22021,

        /// <summary>Recalculate checksums from client</summary>
        [EnumMember] OperatorActionRecalculateChecksums = 22022,

        /// <summary>DEPRECATED - Import started from client</summary>
        [EnumMember] OperatorActionImportStarted = 22023,

        /// <summary>Automatic backup started from service</summary>
        [EnumMember] AutomaticBackupStarted = 22026,

        /// <summary>Activate output</summary>
        [EnumMember] OperatorActionActivateOutput = 22027,

        /// <summary>Deactivate output</summary>
        [EnumMember] OperatorActionDeactivateOutput = 22028,

        /// <summary>Arm alarm</summary>
        [EnumMember] OperatorActionArmAlarm = 22029,

        /// <summary>Arm alarm timed</summary>
        [EnumMember] OperatorActionArmAlarmTimed = 22030,

        /// <summary>Unarm alarm</summary>
        [EnumMember] OperatorActionUnarmAlarm = 22031,

        /// <summary>Person added to area</summary>
        [EnumMember] OperatorActionPersonAddedToArea = 22032,

        /// <summary>Person removed from area</summary>
        [EnumMember] OperatorActionPersonRemovedFromArea = 22033,

        /// <summary>Person added to group</summary>
        [EnumMember] OperatorActionPersonAddedToGroup = 22034,

        /// <summary>Person removed from group</summary>
        [EnumMember] OperatorActionPersonRemovedFromGroup = 22035,

        /// <summary>Person added directly to control point</summary>
        [EnumMember] OperatorActionPersonAddedDirectlyToControlPoint = 22036,

        /// <summary>Person removed directly to control point</summary>
        [EnumMember] OperatorActionPersonRemovedFromDirectControlPointAccess = 22037,

        /// <summary>Added control point to person group</summary>
        [EnumMember] OperatorActionAddedControlPointToPersonGroup = 22038,

        /// <summary>Removed control point to person group</summary>
        [EnumMember] OperatorActionRemovedControlPointFromPersonGroup = 22039,

        /// <summary>Failed login attempt in client</summary>
        [EnumMember] OperatorActionLogInFailed = 22040,

        /// <summary>Polling started</summary>
        [EnumMember] OperatorActionPollingStartedOfLocality = 22041,

        /// <summary>Polling of locality stopped</summary>
        [EnumMember] OperatorActionPollingStoppedOfLocality = 22042,

        /// <summary>Polling of control point started</summary>
        [EnumMember] OperatorActionPollingStartedOfControlPoint = 22043,

        /// <summary>Polling of control point stopped</summary>
        [EnumMember] OperatorActionPollingStoppedOfControlPoint = 22044,
		// Other spellings that callers use for the members above.
		Control_AsteriskNumber = StarInput,
		/// <summary>
		/// Like every name in this block, this one has no [EnumMember] and only repeats its
		/// target's value, here 125. The DataContract serializer writes 125 as StarInputOutreader.
		/// Enum.GetName for 125 may return either name and does not promise the same one each time.
		/// A switch with case labels for both names fails to compile because the two labels have
		/// the same value.
		/// </summary>
		Control_AsteriskNumberExitReader = StarInputOutreader,
		/// <summary>
		/// The backup and primary names map onto the battery and power members. Backup power gets
		/// ChangedToBatteryOperation, 102, and primary power on the next line gets
		/// ChangedToPowerOperation, 101, so the number order is the reverse of the line order.
		/// </summary>
		Control_ChangedToBackupPower = ChangedToBatteryOperation,
		Control_ChangedToPrimaryPower = ChangedToPowerOperation,
		/// <summary>
		/// Resolves to DoorClosedAfterAlarm, 92. Control_ForcedOpen and Control_NotClosed further
		/// down give 93 and 91, so the three door-state alarms stay contiguous.
		/// </summary>
		Control_ClosedAfterAlarm = DoorClosedAfterAlarm,
		Control_DASArmed_AfterPreAlarm = DASArmedAfterPrealarm,
		Control_DASArmed_AlarmTime = DASArmedByAlarm,
		Control_DASArmed_AlarmTimeExternalDAS = DASArmedByAlarmExternal,
		/// <summary>
		/// In this block, names ending in FromParent map to the ExternalSuperDAS targets. Here that
		/// is 160, and the same rule gives 157 for Control_DASArmed_AsteriskNumberFromParent, 197
		/// for the count-down variant and 177 for the pre-alarm variant.
		/// </summary>
		Control_DASArmed_AlarmTimeFromParent = DASArmedByAlarmExternalSuperDAS,
		Control_DASArmed_AsteriskNumber = DASArmedStarNumber,
		Control_DASArmed_AsteriskNumberExternalDAS = DASArmedStarNumberExternal,
		Control_DASArmed_AsteriskNumberExternalDASTotalArm = DASArmedStarNumberExternalTotalArm,
		Control_DASArmed_AsteriskNumberFromParent = DASArmedStarNumberExternalSuperDAS,
		/// <summary>
		/// ReaderExit and ExitReader in these names correspond to the Outreader suffix of the
		/// targets. Here that is DASArmedStarNumberOutreader, 152, and for the total-arm variant
		/// two lines down it is 154.
		/// </summary>
		Control_DASArmed_AsteriskNumberReaderExit = DASArmedStarNumberOutreader,
		Control_DASArmed_AsteriskNumberTotalArm = DASArmedStarNumberTotalArm,
		Control_DASArmed_AsteriskNumberTotalArmReaderExit = DASArmedStarNumberTotalArmOutreader,
		/// <summary>
		/// The name speaks of security level unlocked, but the value is
		/// DASArmedSecuritylevelChanged, 162. That target's summary only says the security level
		/// changed, so a reader of a stored 162 learns no direction.
		/// </summary>
		Control_DASArmed_SecurityLevelUnlocked = DASArmedSecuritylevelChanged,
		/// <summary>
		/// The count-down names use the timer members. ArmsAtAlarmTime is DASTimerArmsAt, 198.
		/// ResetCountDown below is DASTimerReset, 199, and the AsteriskNumber forms run from 191 to
		/// 197.
		/// </summary>
		Control_DASCountDownProgram_ArmsAtAlarmTime = DASTimerArmsAt,
		Control_DASCountDownProgram_AsteriskNumber = DASTimerProgrammed,
		Control_DASCountDownProgram_AsteriskNumberExitReader = DASTimerProgrammedOutreader,
		Control_DASCountDownProgram_AsteriskNumberExternal = DASTimerProgrammedExternal,
		Control_DASCountDownProgram_AsteriskNumberExternalTotalArm = DASTimerProgrammedExternalTotalArm,
		Control_DASCountDownProgram_AsteriskNumberFromParent = DASTimerProgrammedExternalSuperDAS,
		Control_DASCountDownProgram_ResetCountDown = DASTimerReset,
		/// <summary>
		/// The word order is TotalArmAsteriskNumber while the target is DASTimerProgrammedTotalArm,
		/// 193. The ExitReader form on the next line is 194, the total-arm outside variant.
		/// </summary>
		Control_DASCountDownProgram_TotalArmAsteriskNumber = DASTimerProgrammedTotalArm,
		Control_DASCountDownProgram_TotalArmAsteriskNumberExitReader = DASTimerProgrammedTotalArmOutreader,
		/// <summary>
		/// The AlarmTime/NormalTime pair maps to the armed and disarmed cancellation-card inputs:
		/// AlarmTime is 201 and NormalTime on the next line is 202.
		/// </summary>
		Control_DASInput_AlarmTime = DASInputAlarmArmed,
		Control_DASInput_NormalTime = DASInputAlarmUnarmed,
		Control_DASPreAlarm_AsteriskNumber = DASPrealarmStartedStarNumber,
		Control_DASPreAlarm_AsteriskNumberExitReader = DASPrealarmStartedStarNumberOutreader,
		Control_DASPreAlarm_AsteriskNumberExternal = DASPrealarmStartedStarNumberExternal,
		Control_DASPreAlarm_AsteriskNumberExternalTotalArm = DASPrealarmStartedStarNumberExternalTotalArm,
		Control_DASPreAlarm_AsteriskNumberFromParent = DASPrealarmStartedStarNumberExternalSuperDAS,
		/// <summary>
		/// Pre-alarm names keep their own wording: BackStopTime is the Libero member, 180, and
		/// CountDown is the timer member, 181. Of the two FromParent forms below, BackStop comes
		/// first with 183 and WorkingHours follows with 182, so those two lines run in falling
		/// order.
		/// </summary>
		Control_DASPreAlarm_BackStopTime = DASPrealarmStartedLibero,
		Control_DASPreAlarm_CountDown = DASPrealarmStartedTimer,
		Control_DASPreAlarm_CountDownFromParentBackStop = DASPrealarmStartedOverDASLibero,
		Control_DASPreAlarm_CountDownFromParentWorkingHours = DASPrealarmStartedOverDASWorkingHoursEnded,
		/// <summary>
		/// PostponeTimeExpired resolves to DASPrealarmStartedBuyingTimeExpired, 179.
		/// WorkingHoursTime, three lines down, resolves to 178.
		/// </summary>
		Control_DASPreAlarm_PostponeTimeExpired = DASPrealarmStartedBuyingTimeExpired,
		Control_DASPreAlarm_TotalArmAsteriskNumber = DASPrealarmStartedStarNumberTotalArm,
		Control_DASPreAlarm_TotalArmAsteriskNumberExitReader = DASPrealarmStartedStarNumberTotalArmOutreader,
		Control_DASPreAlarm_WorkingHoursTime = DASPrealarmStartedWorkingHoursEnded,
		Control_DASUnarmed_AlarmTime = DASUnarmedByAlarm,
		/// <summary>
		/// Names with ChildExternal map to the ExternalSubDAS targets. For the alarm form that is
		/// 140, for CommonPIN three lines down 133, and for KeyOrPIN 137. The plain External forms
		/// take the number just below: 139, 132 and 136.
		/// </summary>
		Control_DASUnarmed_AlarmTimeChildExternal = DASUnarmedByAlarmExternalSubDAS,
		Control_DASUnarmed_AlarmTimeExternal = DASUnarmedByAlarmExternal,
		Control_DASUnarmed_CommonPIN = DASUnarmedCommonPIN,
		Control_DASUnarmed_CommonPINChildExternal = DASUnarmedCommonPINExternalSubDAS,
		Control_DASUnarmed_CommonPINExternal = DASUnarmedCommonPINExternal,
		Control_DASUnarmed_KeyOrPIN = DASUnarmedKeyAndOrPIN,
		Control_DASUnarmed_KeyOrPINChildExternal = DASUnarmedKeyAndOrPINExternalSubDAS,
		Control_DASUnarmed_KeyOrPINExternal = DASUnarmedKeyAndOrPINExternal,
		Control_DASUnarmed_KeyOrPINReaderExit = DASUnarmedKeyOrPINOutreader,
		/// <summary>
		/// WorkingHoursTable resolves to DASUnarmedWorkingHoursStarted, 141, the highest of the
		/// unarmed codes 131 to 141.
		/// </summary>
		Control_DASUnarmed_WorkingHoursTable = DASUnarmedWorkingHoursStarted,
		/// <summary>
		/// Resolves to DASBuyingTimeOutreaderDoesNotUnlock, 200. It sits between the timer codes
		/// ending at 199 and the card inputs 201 and 202.
		/// </summary>
		Control_DAS_ReaderExitDoesNotUnlock = DASBuyingTimeOutreaderDoesNotUnlock,
		/// <summary>
		/// The date/time names cover the 104 to 107 run. Change start is 104, changed is 105 and
		/// the daylight-saving switch is 106. Control_NormalTimeAutoSwitch further down supplies
		/// 107.
		/// </summary>
		Control_DateTimeChangeStart = TimeChanging,
		Control_DateTimeChanged = TimeChanged,
		Control_DaylightSavingAutoSwitch = TimeAdjustedToDST,
		/// <summary>
		/// Resolves to StarStarInput, 126, and the ExitReader form on the next line to 127. Their
		/// targets' summaries limit them to old control point versions, so these names only
		/// reproduce those codes.
		/// </summary>
		Control_DoubleAsteriskNumber = StarStarInput,
		Control_DoubleAsteriskNumberExitReader = StarStarInputOutreader,
		/// <summary>
		/// DuressCode resolves to AssaultcodeUsed, 57, the only control point code between the
		/// logcard run 53 to 56 and the wrong-PIN run 61 to 64.
		/// </summary>
		Control_DuressCode = AssaultcodeUsed,
		Control_ForcedOpen = DoorForcedOpen,
		Control_InputLevelHigh = InputLevelHigh,
		Control_InputLevelLow = InputLevelLow,
		/// <summary>
		/// The Control_ checksum names map to the control point's own checksum members.
		/// Installation is 112, Key is 108, Operation is 111, Program is 109 and SecurityLevel is
		/// 110, so Program in these names means the timetables member.
		/// </summary>
		Control_InstallationChecksumError = ChecksumErrorInControlPointIDNumber,
		Control_KeyChecksumError = ChecksumErrorInControlPointKeys,
		/// <summary>
		/// KeyRejected names split as the targets do: WasLocked takes the odd number and
		/// WasUnlocked the even one. NoAccess is 71 and 72, NoPIN is 75 and 76, and NotMasterKey is
		/// 84 and 85. The ExitReader NoAccess forms are 73 and 74.
		/// </summary>
		Control_KeyRejectedNoAccess_WasLocked = KeyRejectedNoAccessDoorWasLocked,
		Control_KeyRejectedNoAccess_WasLockedExitReader = KeyRejectedNoAccessDoorWasLockedOutreader,
		Control_KeyRejectedNoAccess_WasUnlocked = KeyRejectedNoAccessDoorWasUnlocked,
		Control_KeyRejectedNoAccess_WasUnlockedExitReader = KeyRejectedNoAccessDoorWasUnlockedOutreader,
		Control_KeyRejectedNoPIN_WasLocked = KeyRejectedNoPINDoorWasLocked,
		Control_KeyRejectedNoPIN_WasUnlocked = KeyRejectedNoPINDoorWasUnlocked,
		Control_KeyRejectedNotMasterKey_WasLocked = KeyRejectedNotMasterKeyDoorWasLocked,
		Control_KeyRejectedNotMasterKey_WasUnlocked = KeyRejectedNotMasterKeyDoorWasUnlocked,
		Control_KeyRejectedPINNotEntered_WasLocked = KeyRejectedPINNotEnteredDoorWasLocked,
		Control_KeyRejectedPINNotEntered_WasUnlocked = KeyRejectedPINNotEnteredDoorWasUnlocked,
		Control_KeyRejectedSecurityLevel_WasLocked = KeyRejectedSecuritylevelDoorWasLocked,
		Control_KeyRejectedSecurityLevel_WasUnlocked = KeyRejectedSecuritylevelDoorWasUnlocked,
		Control_KeyRejectedTimeTable_WasLocked = KeyRejectedTimetableDoorWasLocked,
		Control_KeyRejectedTimeTable_WasUnlocked = KeyRejectedTimetableDoorWasUnlocked,
		Control_KeyRejected_WasUnlockedExitReader = KeyRejectedDoorWasUnlockedOutreader,
		/// <summary>
		/// Lock names end at ArmedDAS, which is DoorLockedDAS, 16. Together they cover 11 to 16,
		/// ten above each matching Control_Unlock_ name, which covers 1 to 6.
		/// </summary>
		Control_Lock_ArmedDAS = DoorLockedDAS,
		Control_Lock_CommonPIN = DoorLockedCommonPIN,
		Control_Lock_Key = DoorLockedKey,
		Control_Lock_KeyAndPIN = DoorLockedKeyAndPIN,
		Control_Lock_KeyOrPIN = DoorLockedKeyOrPIN,
		Control_Lock_SecurityLevel = DoorLockedSecuritylevel,
		/// <summary>
		/// Resolves to OverrunInLog, 121. PollingLogNumber_LogOverrun, 23524, and LOG_ROLLOVER,
		/// 23263, are separate members, so comparing against this alias does not match those two.
		/// </summary>
		Control_LogMemoryOverflow = OverrunInLog,
		/// <summary>
		/// The logcard names keep the targets' split: 53 and 55 are the locked forms, 54 and 56 the
		/// unlocked forms, and the higher number of each pair is the ExitReader variant.
		/// </summary>
		Control_LogcardUsed_WasLocked = LogcardDoorWasLocked,
		Control_LogcardUsed_WasLockedExitReader = LogcardDoorWasLockedOutreader,
		Control_LogcardUsed_WasUnlocked = LogcardDoorWasUnlocked,
		Control_LogcardUsed_WasUnlockedExitReader = LogcardDoorWasUnlockedOutreader,
		Control_NormalTimeAutoSwitch = TimeAdjustedToNormalTime,
		Control_NotClosed = DoorNotClosed,
		Control_OperationChecksumError = ChecksumErrorInControlPointOperation,
		Control_ProgramChecksumError = ChecksumErrorInControlPointTimetables,
		/// <summary>
		/// WasLocked resolves to 52 and WasUnlocked on the next line to 51, the reverse of the line
		/// order. Both targets' summaries mark them DEPRECATED.
		/// </summary>
		Control_SecurityLevelChanged_WasLocked = SecuritylevelChangedWasLocked,
		Control_SecurityLevelChanged_WasUnlocked = SecuritylevelChangedWasUnlocked,
		Control_SecurityLevelChecksumError = ChecksumErrorInControlPointSecuritylevel,
		/// <summary>
		/// Despite the Control_ prefix, the Sending names resolve to codes in the 15000 range, not
		/// to the 1 to 202 control point band. AllKeys is 15010 and AllPrograms is 15006.
		/// </summary>
		Control_Sending_AllKeys = SendingAllKeys,
		Control_Sending_AllPrograms = SendingAllTimetables,
		/// <summary>
		/// DeleteAllKeys resolves to PersonAllDeletedInKPunkt, 15003, which is also the target of
		/// RemoveAllPersons_15003 further down.
		/// </summary>
		Control_Sending_DeleteAllKeys = PersonAllDeletedInKPunkt,
		Control_Sending_DeleteAndAddProgram = SendDeleteAndAddTimeTable,
		Control_Sending_DeleteProgram = DeletingTimetable,
		/// <summary>
		/// Operation resolves to SendingDrift, 15009, the same number as TransmitDriftString_15009.
		/// </summary>
		Control_Sending_Operation = SendingDrift,
		Control_Sending_Program = SendingTimetable,
		Control_Sending_ProgramException = SendTimeTableException,
		Control_Sending_SecurityLevelProgram = SendingSecuritylevelTimetable,
		Control_Sending_SecurityLevelProgramException = SendSecurityLevelTimeTableException,
		Control_Sending_SpecialDayCalendar = SendingSpecialdayCalendar,
		/// <summary>
		/// ShutdownDone resolves to DoorcomputerShutdown, 103, which sits between the power codes
		/// 101 and 102 and the time codes 104 to 107.
		/// </summary>
		Control_ShutdownDone = DoorcomputerShutdown,
		/// <summary>
		/// UnlockTime names cover 21 to 24 and 26. Number 25 belongs to the egress button and is
		/// reached through Control_Unlock_ExitButton instead.
		/// </summary>
		Control_UnlockTime_CommonPIN = DoorUnlockedTimeCommonPIN,
		Control_UnlockTime_Key = DoorUnlockedTimeKey,
		Control_UnlockTime_KeyAndPIN = DoorUnlockedTimeKeyAndPIN,
		Control_UnlockTime_KeyOrPIN = DoorUnlockedTimeKeyOrPIN,
		Control_UnlockTime_KeyOrPINExitReader = DoorUnlockedTimeKeyOrPINOutreader,
		/// <summary>
		/// The Unlock names cover 1 to 6 and 25. ArmedDAS is DoorUnlockedDAS, 6, and ExitButton is
		/// DoorUnlockedEgressButton, 25.
		/// </summary>
		Control_Unlock_ArmedDAS = DoorUnlockedDAS,
		Control_Unlock_CommonPIN = DoorUnlockedCommonPIN,
		Control_Unlock_ExitButton = DoorUnlockedEgressButton,
		Control_Unlock_Key = DoorUnlockedKey,
		Control_Unlock_KeyAndPIN = DoorUnlockedKeyAndPIN,
		Control_Unlock_KeyOrPIN = DoorUnlockedKeyOrPIN,
		Control_Unlock_SecurityLevel = DoorUnlockedSecuritylevel,
		/// <summary>
		/// Resolves to Unsupported, −1, the only negative value in the enum. A cast from an
		/// unsigned or byte log field cannot produce it.
		/// </summary>
		Control_Unsupported = Unsupported,
		/// <summary>
		/// WrongPIN names map 61 to 64: plain is 61, ExitReader is 62, 5Times is 63 and
		/// 5TimesExitReader is 64.
		/// </summary>
		Control_WrongPIN = WrongPIN,
		Control_WrongPIN5Times = WrongPINFiveTimes,
		Control_WrongPIN5TimesExitReader = WrongPINFiveTimesOutreader,
		Control_WrongPIN_ExitReader = WrongPINOutreader,
		/// <summary>
		/// In the numbered aliases from here to LogcardUsed56, each numeric suffix equals the value
		/// of its target. DAS_Armed151 is 151 and DAS_Armed162 is 162, so a maintainer can check a
		/// new numbered name by comparing its suffix with the target's number.
		/// </summary>
		DAS_Armed151 = DASArmedStarNumber,
		DAS_Armed152 = DASArmedStarNumberOutreader,
		DAS_Armed153 = DASArmedStarNumberTotalArm,
		DAS_Armed154 = DASArmedStarNumberTotalArmOutreader,
		DAS_Armed155 = DASArmedStarNumberExternal,
		DAS_Armed156 = DASArmedStarNumberExternalTotalArm,
		DAS_Armed157 = DASArmedStarNumberExternalSuperDAS,
		DAS_Armed158 = DASArmedByAlarm,
		DAS_Armed159 = DASArmedByAlarmExternal,
		DAS_Armed160 = DASArmedByAlarmExternalSuperDAS,
		DAS_Armed161 = DASArmedAfterPrealarm,
		DAS_Armed162 = DASArmedSecuritylevelChanged,
		/// <summary>
		/// Covers 171 to 181. No numbered name exists for 182 or 183; those two are reached through
		/// Control_DASPreAlarm_CountDownFromParent* only.
		/// </summary>
		DAS_PrealarmStarted171 = DASPrealarmStartedStarNumber,
		DAS_PrealarmStarted172 = DASPrealarmStartedStarNumberOutreader,
		DAS_PrealarmStarted173 = DASPrealarmStartedStarNumberTotalArm,
		DAS_PrealarmStarted174 = DASPrealarmStartedStarNumberTotalArmOutreader,
		DAS_PrealarmStarted175 = DASPrealarmStartedStarNumberExternal,
		DAS_PrealarmStarted176 = DASPrealarmStartedStarNumberExternalTotalArm,
		DAS_PrealarmStarted177 = DASPrealarmStartedStarNumberExternalSuperDAS,
		DAS_PrealarmStarted178 = DASPrealarmStartedWorkingHoursEnded,
		DAS_PrealarmStarted179 = DASPrealarmStartedBuyingTimeExpired,
		DAS_PrealarmStarted180 = DASPrealarmStartedLibero,
		DAS_PrealarmStarted181 = DASPrealarmStartedTimer,
		/// <summary>
		/// Covers 191 to 197. 198 and 199 have no numbered name and are reached through the
		/// Control_DASCountDownProgram_ArmsAtAlarmTime and ResetCountDown aliases.
		/// </summary>
		DAS_TimerProgrammed191 = DASTimerProgrammed,
		DAS_TimerProgrammed192 = DASTimerProgrammedOutreader,
		DAS_TimerProgrammed193 = DASTimerProgrammedTotalArm,
		DAS_TimerProgrammed194 = DASTimerProgrammedTotalArmOutreader,
		DAS_TimerProgrammed195 = DASTimerProgrammedExternal,
		DAS_TimerProgrammed196 = DASTimerProgrammedExternalTotalArm,
		DAS_TimerProgrammed197 = DASTimerProgrammedExternalSuperDAS,
		/// <summary>
		/// Covers the unarmed codes 131 to 141, one name for each of the eleven targets.
		/// </summary>
		DAS_Unarmed131 = DASUnarmedCommonPIN,
		DAS_Unarmed132 = DASUnarmedCommonPINExternal,
		DAS_Unarmed133 = DASUnarmedCommonPINExternalSubDAS,
		DAS_Unarmed134 = DASUnarmedKeyAndOrPIN,
		DAS_Unarmed135 = DASUnarmedKeyOrPINOutreader,
		DAS_Unarmed136 = DASUnarmedKeyAndOrPINExternal,
		DAS_Unarmed137 = DASUnarmedKeyAndOrPINExternalSubDAS,
		DAS_Unarmed138 = DASUnarmedByAlarm,
		DAS_Unarmed139 = DASUnarmedByAlarmExternal,
		DAS_Unarmed140 = DASUnarmedByAlarmExternalSubDAS,
		DAS_Unarmed141 = DASUnarmedWorkingHoursStarted,
		/// <summary>
		/// Covers 11 to 16. The unlocked counterparts with single digits appear near the end as
		/// DoorUnlocked1 to DoorUnlocked6.
		/// </summary>
		DoorLocked11 = DoorLockedCommonPIN,
		DoorLocked12 = DoorLockedKeyOrPIN,
		DoorLocked13 = DoorLockedKey,
		DoorLocked14 = DoorLockedKeyAndPIN,
		DoorLocked15 = DoorLockedSecuritylevel,
		DoorLocked16 = DoorLockedDAS,
		/// <summary>
		/// The only plain DoorUnlocked name in this stretch. Its suffix 25 matches
		/// DoorUnlockedEgressButton, and the timetable names that follow cover 21 to 24 and 26.
		/// </summary>
		DoorUnlocked25 = DoorUnlockedEgressButton,
		DoorUnlockedTimeTable21 = DoorUnlockedTimeCommonPIN,
		DoorUnlockedTimeTable22 = DoorUnlockedTimeKeyOrPIN,
		DoorUnlockedTimeTable23 = DoorUnlockedTimeKey,
		DoorUnlockedTimeTable24 = DoorUnlockedTimeKeyAndPIN,
		DoorUnlockedTimeTable26 = DoorUnlockedTimeKeyOrPINOutreader,
		/// <summary>
		/// Covers 71 to 83. The not-master-key codes 84 and 85 have no numbered name here and are
		/// reached through Control_KeyRejectedNotMasterKey_*.
		/// </summary>
		KeyRejected71 = KeyRejectedNoAccessDoorWasLocked,
		KeyRejected72 = KeyRejectedNoAccessDoorWasUnlocked,
		KeyRejected73 = KeyRejectedNoAccessDoorWasLockedOutreader,
		KeyRejected74 = KeyRejectedNoAccessDoorWasUnlockedOutreader,
		KeyRejected75 = KeyRejectedNoPINDoorWasLocked,
		KeyRejected76 = KeyRejectedNoPINDoorWasUnlocked,
		KeyRejected77 = KeyRejectedTimetableDoorWasLocked,
		KeyRejected78 = KeyRejectedTimetableDoorWasUnlocked,
		KeyRejected79 = KeyRejectedSecuritylevelDoorWasLocked,
		KeyRejected80 = KeyRejectedSecuritylevelDoorWasUnlocked,
		KeyRejected81 = KeyRejectedPINNotEnteredDoorWasLocked,
		KeyRejected82 = KeyRejectedPINNotEnteredDoorWasUnlocked,
		KeyRejected83 = KeyRejectedDoorWasUnlockedOutreader,
		/// <summary>
		/// Covers 53 to 56, the same four targets as the Control_LogcardUsed_ names.
		/// </summary>
		LogcardUsed53 = LogcardDoorWasLocked,
		LogcardUsed54 = LogcardDoorWasUnlocked,
		LogcardUsed55 = LogcardDoorWasLockedOutreader,
		LogcardUsed56 = LogcardDoorWasUnlockedOutreader,
		/// <summary>
		/// Resolves to the implicitly numbered ComServerFirmwareUpdateFailed. The suffix 20013
		/// holds only while LicenseState stays 20011 and no member is inserted before the two
		/// firmware members.
		/// </summary>
		NewSoftwareError_20013 = ComServerFirmwareUpdateFailed,
		/// <summary>
		/// P_ names keep their suffix equal to the value: 10007 and 10008 are checksum differences,
		/// while 15022 and 15023 two lines down are PC-side checksum errors.
		/// </summary>
		P_10007 = ChecksumDifferencePcToControlPointTimetables,
		P_10008 = ChecksumDifferencePcToControlPointSecurityLevel,
		P_15022 = ChecksumErrorInPcTimetables,
		P_15023 = ChecksumErrorInPcSecurityLevel,
		/// <summary>
		/// Resolves to the operator action 22032, not to PersonArrivedInArea, 20021.
		/// PersonLeaveArea on the next line is 22033, not PersonLeftArea, 20022, so these names do
		/// not equal the area arrival codes.
		/// </summary>
		PersonEnterArea = OperatorActionPersonAddedToArea,
		PersonLeaveArea = OperatorActionPersonRemovedFromArea,
		/// <summary>
		/// Resolves to 22008, the operator's backup, the same as PollingLog_OperatorBackup. The
		/// service backup is a separate value, 11001, behind PollingLog_DatabaseBackup, Some11001
		/// and LOG_DATABASE_BACKUP.
		/// </summary>
		PollingLogNumber22008 = OperatorActionDatabaseBackup,
		/// <summary>
		/// The area names map onto 20018 to 20022: ApbViolation is 20018, TimeLimitExpired 20019,
		/// DAS_ArmingDone 20020, PersonArrival 20021 and Depart 20022.
		/// </summary>
		PollingLog_Area_ApbViolation = AreaAntipassbackViolationDetected,
		PollingLog_Area_DAS_ArmingDone = AreaDasArmingRemovedPerson,
		PollingLog_Area_Depart = PersonLeftArea,
		PollingLog_Area_PersonArrival = PersonArrivedInArea,
		PollingLog_Area_TimeLimitExpired = AreaStayTimeExpired,
		PollingLog_BackupStartedAutomatically = AutomaticBackupStarted,
		/// <summary>
		/// ChecksumDifference names resolve to the PC-versus-control-point members 10005 to 10008,
		/// where Program means timetables (10007). The ChecksumError names four lines down instead
		/// resolve to the PC folder members 15021 to 15024.
		/// </summary>
		PollingLog_ChecksumDifference_Key = ChecksumDifferencePcToControlPointKeys,
		PollingLog_ChecksumDifference_Operation = ChecksumDifferencePcToControlPointOperation,
		PollingLog_ChecksumDifference_Program = ChecksumDifferencePcToControlPointTimetables,
		PollingLog_ChecksumDifference_SecurityLevel = ChecksumDifferencePcToControlPointSecurityLevel,
		PollingLog_ChecksumError_Keys = ChecksumErrorInPcKeys,
		PollingLog_ChecksumError_Operation = ChecksumErrorInPcOperation,
		PollingLog_ChecksumError_Programs = ChecksumErrorInPcTimetables,
		PollingLog_ChecksumError_SecurityLevels = ChecksumErrorInPcSecurityLevel,
		PollingLog_ControlPointAddedToPersonGroup = OperatorActionAddedControlPointToPersonGroup,
		/// <summary>
		/// Offline is 10002 and Online on the next line is 10001. OfflineAtPollingStart, two lines
		/// further, is 10003.
		/// </summary>
		PollingLog_ControlPointOffline = ControlPointOffline,
		PollingLog_ControlPointOnline = ControlPointOnline,
		PollingLog_ControlPointRemovedFromPersonGroup = OperatorActionRemovedControlPointFromPersonGroup,
		PollingLog_ControlPoint_OfflineAtPollingStart = ControlPointOfflinePollingStart,
		/// <summary>
		/// DataDB attach and detach are 21003 and 21001, and LogDB attach and detach are 21004 and
		/// 21002, so attach is always two above detach.
		/// </summary>
		PollingLog_DatabaseAttached_DataDB = DatabaseAttached,
		PollingLog_DatabaseAttached_LogDB = LogAttached,
		PollingLog_DatabaseBackup = DatabaseBackup,
		PollingLog_DatabaseBackupDelayed = DelayedDatabaseBackup,
		PollingLog_DatabaseDetached_DataDB = DatabaseDetached,
		PollingLog_DatabaseDetached_LogDB = LogDetached,
		/// <summary>
		/// ExpansionModuleNotInstalled resolves to RAMNotInstalled, 10050. That member sits among
		/// 10008 to 10011 in the list, but its explicit value keeps the line order irrelevant.
		/// </summary>
		PollingLog_ExpansionModuleNotInstalled = RAMNotInstalled,
		PollingLog_ExportAccessDenied_DataExchange = DataExchangeExportAccessDenied,
		PollingLog_ExportError_DataExchange = DataExchangeExportError,
		PollingLog_ExportMaxSizeReached = ExportFileMaxSizeReached,
		/// <summary>
		/// Both firmware names resolve to the two implicitly numbered members, 20013 for failed and
		/// 20012 for success, so they move with any shift of LicenseState.
		/// </summary>
		PollingLog_FirmwareUpdateFailed = ComServerFirmwareUpdateFailed,
		PollingLog_FirmwareUpdateSuccess = ComServerFirmwareUpdateOK,
		/// <summary>
		/// Gateway names resolve to the Locality members: connection error 20007, the obsolete
		/// encryption key error 20010, offline 20008, offline at poller start 20014, online 20009,
		/// polling started 20005 and stopped 20016.
		/// </summary>
		PollingLog_Gateway_ConnectionError = ConnectionError,
		PollingLog_Gateway_ConnectionErrorInvalidEncryptionKey = OBSOLETE_ConnectionInvalidEncryptionKey,
		PollingLog_Gateway_Offline = LocalityOffline,
		PollingLog_Gateway_OfflineAtPollerStart = LocalityOfflinePollerStart,
		/// <summary>
		/// TimedOut resolves to LocalityOfflineAtStartupInTime, 20017. PollingLog_OperationTimedOut
		/// further down resolves to LocalityOfflineInTime, 20015, so the two timed-out names
		/// differ.
		/// </summary>
		PollingLog_Gateway_OfflineAtPollerStart_TimedOut = LocalityOfflineAtStartupInTime,
		PollingLog_Gateway_Online = LocalityOnline,
		PollingLog_Gateway_PollingStarted = PollingStartedLocality,
		/// <summary>
		/// Resolves to PollingStartedLocalityTimed, 20006, whose summary marks it DEPRECATED. The
		/// name still compiles and serializes under that target.
		/// </summary>
		PollingLog_Gateway_PollingStarted_Timed = PollingStartedLocalityTimed,
		PollingLog_Gateway_PollingStopped = PollingStoppedLocality,
		PollingLog_ImportExchangeWebService_EndType1 = OBSOLETE_ExchangeWebServiceImportEnded,
		PollingLog_ImportExchangeWebService_Error_AppointmentsCouldNotLoad = ExchangeWebServiceAppointmentsNotLoaded,
		PollingLog_ImportExchangeWebService_Error_ConnectionError = ExchangeWebServiceNoConnection,
		PollingLog_ImportExchangeWebService_Error_RoomNotInDatabase = ExchangeWebServiceRoomMissing,
		PollingLog_ImportExchangeWebService_Error_RoomsCouldNotLoad = ExchangeWebServiceRoomsNotLoaded,
		PollingLog_ImportExchangeWebService_StartType1 = OBSOLETE_ExchangeWebServiceImportStarted,
		PollingLog_ImportSalto_Error_ImportCouldNotBeDone = ConventusImportError,
		PollingLog_ImportSalto_Error_WebhookBadRequest = ConventusWebhookBadRequest,
		PollingLog_ImportSalto_Error_WebhookError = ConventusWebhookError,
		/// <summary>
		/// LicenseNumberChanged resolves to LicenseState, 20011. LicenseInfo further down shares
		/// it, while LicenseUpdate and PollingLogNumber_LicenseUpdated resolve to the operator's
		/// 22020.
		/// </summary>
		PollingLog_LicenseNumberChanged = LicenseState,
		/// <summary>
		/// LowResources names map to 20901 to 20905 out of line order: BackupSourceDrive is 20904,
		/// BackupTargetDrive 20905, DataDB 20902, Drive 20901 and LogDB 20903.
		/// </summary>
		PollingLog_LowResourcesBackupSourceDrive = SystemResourcesLowBackupSourceDrive,
		PollingLog_LowResourcesBackupTargetDrive = SystemResourcesLowBackupTargetDrive,
		PollingLog_LowResourcesDataDB = SystemResourcesLowDataDB,
		PollingLog_LowResourcesDrive = SystemResourcesLowDrive,
		PollingLog_LowResourcesLogDB = SystemResourcesLowLogDB,
		/// <summary>
		/// MaximumNumberExceeded names resolve to 10011 for DAS groups, 10009 for keys and 10010
		/// for programs, meaning timetables.
		/// </summary>
		PollingLog_MaximumNumberExceededDASGroups = TooManyDasGroupsInLocality,
		PollingLog_MaximumNumberExceededKeys = NotEnoughRoomForKeys,
		PollingLog_MaximumNumberExceededPrograms = TooManyTimeTablesInControlPoint,
		PollingLog_OperationTimedOut = LocalityOfflineInTime,
		PollingLog_OperatorArmAlarm = OperatorActionArmAlarm,
		PollingLog_OperatorArmAlarmTimed = OperatorActionArmAlarmTimed,
		PollingLog_OperatorBackup = OperatorActionDatabaseBackup,
		PollingLog_OperatorDatabaseAttached = OperatorActionDatabaseAttach,
		PollingLog_OperatorDatabaseDetached = OperatorActionDatabaseDetach,
		PollingLog_OperatorDatabaseEmptied = OperatorActionDatabaseEmpty,
		PollingLog_OperatorDatabaseMaintained = OperatorActionDatabaseMaintain,
		/// <summary>
		/// Both this and OperatorImportStarted on the next line target members whose summaries mark
		/// them DEPRECATED, 22011 and 22023. OperatorLicenseUpdate, 22020, is in the same state.
		/// </summary>
		PollingLog_OperatorImportCancellationNoLicense = OperatorActionImportNoLicense,
		PollingLog_OperatorImportStarted = OperatorActionImportStarted,
		PollingLog_OperatorLicenseUpdate = OperatorActionLicenseUpdate,
		PollingLog_OperatorLicenseUpdate_FromFile = OperatorActionLicenseUpdateFromDisk,
		PollingLog_OperatorLicenseUpdate_FromWeb = OperatorActionLicenseUpdateFromWeb,
		PollingLog_OperatorLoggedIn = OperatorActionLogIn,
		PollingLog_OperatorLoggedOut = OperatorActionLogOut,
		PollingLog_OperatorLoginFailed = OperatorActionLogInFailed,
		PollingLog_OperatorObjectCreated = OperatorActionObjectCreate,
		PollingLog_OperatorObjectDeleted = OperatorActionObjectDelete,
		PollingLog_OperatorObjectUpdated = OperatorActionObjectUpdate,
		PollingLog_OperatorOutputActivation = OperatorActionActivateOutput,
		PollingLog_OperatorOutputDeactivation = OperatorActionDeactivateOutput,
		PollingLog_OperatorPollerServiceStarted = OperatorActionPollerServiceStart,
		PollingLog_OperatorPollerServiceStopped = OperatorActionPollerServiceStop,
		PollingLog_OperatorPollerServiceUnloaded = OperatorActionPollerServiceUnload,
		/// <summary>
		/// ClearLogDB resolves to the operator's 22021. The service's own cleanup codes are
		/// LogDBCleanupStarted, 21102, and LogDBCleanupDone, 21101.
		/// </summary>
		PollingLog_OperatorSelectedClearLogDB = OperatorActionLogDBCleanup,
		PollingLog_OperatorSelectedRecalculateKeyChecksum = OperatorActionRecalculateChecksums,
		PollingLog_OperatorSharingChanged = OperatorActionFolderSharing,
		/// <summary>
		/// Polling start/stop names map by scope. ControlPoint is 22043/22044, Gateway resolves to
		/// the locality members 22041/22042, and General is 22012/22013.
		/// </summary>
		PollingLog_OperatorStartPollingControlPoint = OperatorActionPollingStartedOfControlPoint,
		PollingLog_OperatorStartPollingGateway = OperatorActionPollingStartedOfLocality,
		PollingLog_OperatorStartPollingGeneral = OperatorActionPollingStartedGeneral,
		PollingLog_OperatorStopPollingControlPoint = OperatorActionPollingStoppedOfControlPoint,
		PollingLog_OperatorStopPollingGateway = OperatorActionPollingStoppedOfLocality,
		PollingLog_OperatorStopPollingGeneral = OperatorActionPollingStoppedGeneral,
		PollingLog_OperatorUnarmAlarm = OperatorActionUnarmAlarm,
		PollingLog_PersonAddedToArea = OperatorActionPersonAddedToArea,
		PollingLog_PersonAddedToControlPoint = OperatorActionPersonAddedDirectlyToControlPoint,
		PollingLog_PersonAddedToPersonGroup = OperatorActionPersonAddedToGroup,
		PollingLog_PersonRemovedFromArea = OperatorActionPersonRemovedFromArea,
		PollingLog_PersonRemovedFromControlPoint = OperatorActionPersonRemovedFromDirectControlPointAccess,
		PollingLog_PersonRemovedFromPersonGroup = OperatorActionPersonRemovedFromGroup,
		/// <summary>
		/// Validity names map to 15020 for add, 15026 for add when already valid, 15025 for delete
		/// and 15027 for delete when already invalid, so the four codes are not in line order.
		/// </summary>
		PollingLog_PersonValidityPeriodChanged_Add = PersonValidityPeriodChangedAdd,
		PollingLog_PersonValidityPeriodChanged_AddAlreadyValid = PersonValidityPeriodChangedAddAlreadyValid,
		PollingLog_PersonValidityPeriodChanged_Delete = PersonValidityPeriodChangedDelete,
		PollingLog_PersonValidityPeriodChanged_DeleteAlreadyInvalid = PersonValidityPeriodChangedDeleteAlreadyInvalid,
		PollingLog_PollerServiceStarted = PollerServiceStarted,
		PollingLog_PollerServiceStopped = PollerServiceStopped,
		PollingLog_PollingStarted = PollingStarted,
		PollingLog_PollingStopped = PollingStopped,
		/// <summary>
		/// Purge resolves to LogDBCleanupStarted, 21102, and Purged on the next line to
		/// LogDBCleanupDone, 21101, so the start code is the higher of the two.
		/// </summary>
		PollingLog_PurgeDatabase_LogDB = LogDBCleanupStarted,
		PollingLog_PurgedDatabase_LogDB = LogDBCleanupDone,
		PollingLog_StartingWebAPIFailed = WebAPIStartupFailed,
		PollingLog_StartingWebAPIPortInUse = WebAPIPortAlreadyInUse,
		PollingLog_StartingWebServerFailed = WebserverFailedToOpen,
		/// <summary>
		/// TestCertificate names resolve to 21211 for expired, 21210 for expires soon and 21212 for
		/// missing, the same values as the WebAPICertificate* members.
		/// </summary>
		PollingLog_TestCertificateExpired = WebAPICertificateExpired,
		PollingLog_TestCertificateExpiresSoon = WebAPICertificateExpiring,
		PollingLog_TestCertificateMissing = WebAPICertificateMissing,
		PollingLog_WebAPIStarted = WebAPIStartedSuccessfully,
		PollingLog_WebAPIStopped = WebAPIStoppedSuccessfully,
		PollingLog_WebApiClientConnected = ClientConnected,
		PollingLog_WebApiClientDisconnected = ClientDisconnected,
		PollingLog_WebServerStarted = WebserverStartedSuccessfully,
		PollingLog_WebServerStopped = WebserverStoppedSuccessfully,
		RemoveAllPersons_15003 = PersonAllDeletedInKPunkt,
		SoftwareHasBeenInstalled_20012 = ComServerFirmwareUpdateOK,
		/// <summary>
		/// Some names keep their suffix equal to the value, as the numbered aliases above do: 11001
		/// and 11002 are backup codes and 20901 to 20905 are low-resource codes.
		/// </summary>
		Some11001 = DatabaseBackup,
		Some11002 = DelayedDatabaseBackup,
		Some20901 = SystemResourcesLowDrive,
		Some20902 = SystemResourcesLowDataDB,
		Some20903 = SystemResourcesLowLogDB,
		Some20904 = SystemResourcesLowBackupSourceDrive,
		Some20905 = SystemResourcesLowBackupTargetDrive,
		/// <summary>
		/// Covers 22013 and 22041 to 22044. 22012 has no Some name and is reached through
		/// PollingLog_OperatorStartPollingGeneral or OperatorActivatedPolling.
		/// </summary>
		Some22013 = OperatorActionPollingStoppedGeneral,
		Some22041 = OperatorActionPollingStartedOfLocality,
		Some22042 = OperatorActionPollingStoppedOfLocality,
		Some22043 = OperatorActionPollingStartedOfControlPoint,
		Some22044 = OperatorActionPollingStoppedOfControlPoint,
		/// <summary>
		/// 124 and 125 are the single-star codes. The double-star codes 126 and 127 have no
		/// numbered name and are reached through Control_DoubleAsteriskNumber*.
		/// </summary>
		StarInput124 = StarInput,
		StarInput125 = StarInputOutreader,
		/// <summary>
		/// TASK22004, _22004 and v22004 all resolve to 22004, together with many descriptive names
		/// further down, so a stored 22004 does not reveal which of them was written.
		/// </summary>
		TASK22004 = OperatorActionObjectUpdate,
		TimeTableOverFertileAccepted_15031 = SendTimeTableException,
		TransmitAllKeys_15010 = SendingAllKeys,
		TransmitDriftString_15009 = SendingDrift,
		/// <summary>
		/// Resolves to Undefined, 0, which is also the default of an uninitialized field of this
		/// enum type. An unset value therefore reads back as Undefined or Unknown.
		/// </summary>
		Unknown = Undefined,
		/// <summary>
		/// The leading underscore is needed because a C# identifier cannot start with a digit. The
		/// value is 10010, matching the rest of the name.
		/// </summary>
		_10010 = TooManyTimeTablesInControlPoint,
		_22003 = OperatorActionObjectCreate,
		_22004 = OperatorActionObjectUpdate,
		/// <summary>
		/// The a prefix lets a digit-led name compile. The values are 11035, 11041 and 11042, each
		/// equal to its suffix.
		/// </summary>
		a11035 = DataExchangeImportError,
		a11041 = ExternalWebServiceHttpError,
		a11042 = ExternalWebServiceAuthenticationError,
		v22004 = OperatorActionObjectUpdate,
		// Other spellings that callers use for the members above.
		C22003_Tidsskema_oprettet = OperatorActionObjectCreate,
		C22004_Tidsskema_aendret = OperatorActionObjectUpdate,
		C22005_Tidsskema_slettet = OperatorActionObjectDelete,
		/// <summary>
		/// Resolves to DataExchangeImportStarted, 21202. The zero-padded digits equal that value.
		/// </summary>
		Log000021202 = DataExchangeImportStarted,
		/// <summary>
		/// N-prefixed names match their targets: 20019 for stay time expired, and 20021 and 20022
		/// on the next two lines for arrival and departure.
		/// </summary>
		N20019_PersonNoPlaybackArea = AreaStayTimeExpired,
		N20021_EventPersonRelationAdd = PersonArrivedInArea,
		N20022_EventPersonRelationRemove = PersonLeftArea,
		/// <summary>
		/// T-prefixed names resolve to 11031 and 11032, the values their digits spell.
		/// </summary>
		T11031StatusInvalidRequest = ConventusWebhookError,
		T11032StatusWebResponseEmptyReceived = ConventusWebhookBadRequest,
		// Values that callers use and the list above lacks.
		[EnumMember] ACAIMPORT_ConfigCompleted = 23003,
		/// <summary>
		/// From here to the end, members with [EnumMember] are new contract names with their own
		/// explicit numbers, from 23003 up to 23677. A receiver whose copy of the enum lacks such a
		/// name cannot deserialize it. The aliases mixed in between add no number: no member
		/// carries 23009 or 23010, around the two ADG names below.
		/// </summary>
		[EnumMember] ACAIMPORT_ConfigError = 23004,
		[EnumMember] ACAIMPORT_Started = 23005,
		[EnumMember] ACAIMPORT_Stopped = 23006,
		[EnumMember] ADFilewatcher_ProgramStarted = 23007,
		[EnumMember] ADFilewatcher_ProgramStopped = 23008,
		/// <summary>
		/// ADG names resolve to the operator's database attach and detach, 22006 and 22007, not to
		/// the service's DatabaseAttached and DatabaseDetached in the 21000 range.
		/// </summary>
		ADGDatabaseAttached = OperatorActionDatabaseAttach,
		ADGDatabaseDetached = OperatorActionDatabaseDetach,
		[EnumMember] AcFailure = 23011,
		[EnumMember] AcRestored = 23012,
		[EnumMember] AccessDeniedDoorEntryLevel = 23013,
		[EnumMember] AccessDeniedDoorInterlock = 23014,
		[EnumMember] AccessDeniedDoorPassback = 23015,
		[EnumMember] AccessDeniedDoorTimePeriod = 23016,
		[EnumMember] AccessDeniedDoorUnauthorized_BA = 23017,
		[EnumMember] AccessDeniedDoorUnauthorized_Card = 23018,
		[EnumMember] AccessDeniedDoorUnauthorized_CardPin = 23019,
		[EnumMember] AccessDeniedDoorUnauthorized_Pin = 23020,
		[EnumMember] AccessDeniedNotInCorrectArea = 23021,
		/// <summary>
		/// Both spellings with Corret carry their own numbers, 23022 and 23023, so they stay
		/// distinct codes despite the shared stem.
		/// </summary>
		[EnumMember] AccessDeniedNotInCorretAreaRelationExpired = 23022,
		[EnumMember] AccessDeniedNotInCorretAreaRelationExpired2 = 23023,
		[EnumMember] AccessGranted_BA_Entry = 23024,
		[EnumMember] AccessGranted_BA_Exit = 23025,
		[EnumMember] AccessGranted_BioIdentification_Entry = 23026,
		[EnumMember] AccessGranted_BioIdentification_Exit = 23027,
		[EnumMember] AccessGranted_CardPin_Entry = 23028,
		[EnumMember] AccessGranted_CardPin_Exit = 23029,
		[EnumMember] AccessGranted_Card_Entry = 23030,
		[EnumMember] AccessGranted_Card_Exit = 23031,
		[EnumMember] AccessGranted_Pin_Entry = 23032,
		[EnumMember] AccessGranted_Pin_Exit = 23033,
		[EnumMember] AccessGranted_Secured_Entry = 23034,
		[EnumMember] AccessGranted_Secured_Exit = 23035,
		[EnumMember] AccessToDefaultAreaGranted = 23036,
		[EnumMember] AccessToDefaultAreaGranted_AreaDischarged = 23037,
		[EnumMember] AccessToDefaultAreaGranted_AreaIsAdded = 23038,
		/// <summary>
		/// Carries its own 23039. PolJobActiveDirectoryImportError further down resolves instead to
		/// DataExchangeImportError, 11035, so the two import-failure names compare unequal.
		/// </summary>
		[EnumMember] ActiveDirectoryImportFailed = 23039,
		/// <summary>
		/// Resolves to LocalityOffline, 20008. The dial-in variant on the next line is a new
		/// member, 23041.
		/// </summary>
		ActiveLocalityLostOfflineNotOperational = LocalityOffline,
		[EnumMember] ActiveLocalityOfflineNotOperationalViaDialInRequest = 23041,
		AdgangsEditorRequestPollerServiceShutdown = OperatorActionPollerServiceStop,
		AdgangsEditorRequestUninstallPollerService = OperatorActionPollerServiceUnload,
		AlarmArmedEnable = OperatorActionArmAlarm,
		AllTimeTablesTransmissionStarted = SendingAllTimetables,
		/// <summary>
		/// The AntiPassback block runs from 23046 to 23068 with one new number for each name. These
		/// are separate from AreaAntipassbackViolationDetected, 20018, and the names that resolve
		/// to it.
		/// </summary>
		[EnumMember] AntiPassback_Accept_In = 23046,
		[EnumMember] AntiPassback_Accept_In_Limited_First_Unlock = 23047,
		[EnumMember] AntiPassback_Authorised_Card_Entry = 23048,
		[EnumMember] AntiPassback_Authorised_Card_Entry_NoAntiPassback = 23049,
		[EnumMember] AntiPassback_Authorised_Card_Entry_NoAntiPassback_NoGlobalAPB = 23050,
		[EnumMember] AntiPassback_Authorised_Card_Entry_Timezone = 23051,
		[EnumMember] AntiPassback_Authorised_Card_Exit = 23052,
		[EnumMember] AntiPassback_Authorised_Card_Exit_NoAntiPassback = 23053,
		[EnumMember] AntiPassback_Authorised_Card_Exit_NoAntiPassback_NoGlobalAPB = 23054,
		[EnumMember] AntiPassback_Authorised_Card_Exit_Timezone = 23055,
		[EnumMember] AntiPassback_Card_Access_In_Dead_Trap = 23056,
		[EnumMember] AntiPassback_Card_Access_Out_Dead_Trap = 23057,
		[EnumMember] AntiPassback_Card_Access_Out_Dead_Trap_NoAntiPassback = 23058,
		[EnumMember] AntiPassback_Card_Allow_In_Timezone = 23059,
		[EnumMember] AntiPassback_Mandatory_Entry = 23060,
		[EnumMember] AntiPassback_Mandatory_Entry_NoAntiPassback = 23061,
		[EnumMember] AntiPassback_Mandatory_Entry_NoAntiPassback_NoGlobalAPB = 23062,
		[EnumMember] AntiPassback_Mandatory_Entry_Original = 23063,
		[EnumMember] AntiPassback_Mandatory_Exit = 23064,
		[EnumMember] AntiPassback_Mandatory_Exit_NoAntiPassback = 23065,
		[EnumMember] AntiPassback_Mandatory_Exit_NoAntiPassback_NoGlobalAPB = 23066,
		[EnumMember] AntiPassback_Mandatory_Exit_Original = 23067,
		[EnumMember] AntiPassback_Timezone_Access_Out = 23068,
		/// <summary>
		/// Area create and save resolve to the generic operator codes 22003 and 22004, shared with
		/// every other create and update alias in the enum.
		/// </summary>
		AreaCreated = OperatorActionObjectCreate,
		[EnumMember] AreaLogNewDataAdded = 23070,
		AreaMonitoringDasForceRemoveEvent = AreaDasArmingRemovedPerson,
		AreaMonitoringPersonPassbackEvent = AreaAntipassbackViolationDetected,
		AreaSaved = OperatorActionObjectUpdate,
		/// <summary>
		/// Resolves to AreaStayTimeExpired, 20019, the same number as N20019_PersonNoPlaybackArea
		/// and Database_StayTimeExpired.
		/// </summary>
		AreaStatePersonMove = AreaStayTimeExpired,
		[EnumMember] Area_ImportError = 23075,
		[EnumMember] Area_ImportSeriel_Port = 23076,
		[EnumMember] Area_ImportStarted = 23077,
		[EnumMember] Area_ImportStopped = 23078,
		[EnumMember] Area_ImportWatchFolder = 23079,
		[EnumMember] Area_LastEvent = 23080,
		[EnumMember] AutoArmWindowCommenced = 23081,
		[EnumMember] AutoArmWindowEnded = 23082,
		[EnumMember] AutoArmWindowEndedPriorToTimeout = 23083,
		[EnumMember] AutoArmWindowStarted = 23084,
		[EnumMember] AutoDisarmWindowCommenced = 23085,
		[EnumMember] AutoDisarmWindowEnded = 23086,
		[EnumMember] AutoDisarmWindowEndedPriorToTimeout = 23087,
		[EnumMember] BackOfficeMirrorCommunicationRestored = 23088,
		[EnumMember] BackOfficeMirrorQueueEvaluationTimeout = 23089,
		[EnumMember] BackOfficeMirrorTimedOut = 23090,
		BackupStarted = AutomaticBackupStarted,
		/// <summary>
		/// Booking names reuse the external web service and import codes: permissions is 11042,
		/// invalid response 11041 and not executed 11035.
		/// </summary>
		BookingApiPermissionsInvalid = ExternalWebServiceAuthenticationError,
		BookingSchedulingInvalidResponse = ExternalWebServiceHttpError,
		BookingSchedulingNotExecuted = DataExchangeImportError,
		/// <summary>
		/// The Bt, Nt and Uhf families are separate number runs: 23095 to 23105 here, 23310 to
		/// 23319 for Nt and 23633 to 23643 for Uhf.
		/// </summary>
		[EnumMember] BtAccessDoorOpenedWithCode = 23095,
		[EnumMember] BtAccessDoorOpenedWithCode_AreaDischarged = 23096,
		[EnumMember] BtAccessDoorOpenedWithCode_AreaIsAdded = 23097,
		[EnumMember] BtAccessGranted = 23098,
		[EnumMember] BtAccessGrantedIN = 23099,
		[EnumMember] BtAccessGrantedOUT = 23100,
		[EnumMember] BtAccessGranted_AreaDischarged = 23101,
		[EnumMember] BtAccessGranted_AreaIsAdded = 23102,
		[EnumMember] BtAccessOutReaderIgnoreAntiPassback = 23103,
		[EnumMember] BtAccessOutReaderIgnoreAntipassback_AreaDischarged = 23104,
		[EnumMember] BtAccessOutReaderIgnoreAntipassback_AreaIsAdded = 23105,
		CHANGE_PERSON_PICTURE_PATH = OperatorActionObjectUpdate,
		/// <summary>
		/// Card_Access names, 23107 to 23113, differ from the Input_Card_Access names at 23250 to
		/// 23253 and from the AntiPassback card names, even where the wording overlaps.
		/// </summary>
		[EnumMember] Card_Access_In = 23107,
		[EnumMember] Card_Access_In_Fanstandkontrol = 23108,
		[EnumMember] Card_Access_In_Limited_First_Unlock = 23109,
		[EnumMember] Card_Access_In_Timezone = 23110,
		[EnumMember] Card_Access_Out = 23111,
		[EnumMember] Card_Access_Out_Limited_First_Unlock = 23112,
		[EnumMember] Card_Access_Out_Timezone = 23113,
		CertificateExpiryWarning = WebAPICertificateExpiring,
		CertificateHasExpired = WebAPICertificateExpired,
		ClientChanged_ObjectPerson = OperatorActionObjectUpdate,
		[EnumMember] CloseEAByVIP = 23117,
		[EnumMember] CloseLockUnlockingOperationFinished = 23118,
		[EnumMember] ClusterCommunicationError = 23119,
		[EnumMember] ClusterCommunicationTimeout = 23120,
		[EnumMember] CodeLockWithCode = 23121,
		[EnumMember] CodeLockWithCodeNotPersonalized = 23122,
		[EnumMember] CodeLockWithCodePersonalized = 23123,
		[EnumMember] CodeLockWithKeyCode = 23124,
		[EnumMember] CodeLockWithKeyCodeNotPersonalized = 23125,
		/// <summary>
		/// ConfigUpdated and ConfigurationSaved both resolve to 22004, the update code shared by
		/// many names.
		/// </summary>
		ConfigUpdated = OperatorActionObjectUpdate,
		ConfigurationSaved = OperatorActionObjectUpdate,
		[EnumMember] ConnectionAlarm = 23128,
		[EnumMember] ConnectionLost = 23129,
		[EnumMember] ConnectionLost_Unknown = 23130,
		[EnumMember] ConnectionNormal = 23131,
		[EnumMember] ConnectionRejected = 23132,
		[EnumMember] ControlPointOutbox = 23133,
		/// <summary>
		/// Resolve to the operator's control point polling start and stop, 22043 and 22044.
		/// </summary>
		ControlPointPollingActivatedChanged = OperatorActionPollingStartedOfControlPoint,
		ControlPointPollingDeactivatedChanged = OperatorActionPollingStoppedOfControlPoint,
		[EnumMember] ControlUnitIntrusion = 23136,
		ControlUnitOnline = ControlPointOffline,
		[EnumMember] ControlUnitStatus = 23138,
		/// <summary>
		/// Carries 23139. DAS_Armed at the end resolves to this member, not to DASArmedStarNumber,
		/// 151, so DAS_Armed and DAS_Armed151 differ.
		/// </summary>
		[EnumMember] DASArmed = 23139,
		[EnumMember] DASArmedAtArea = 23140,
		/// <summary>
		/// The control point index n gives 23140 + n, so ID1 is 23141 and ID5 is 23145. ID9 ends at
		/// 23149, and DASArmedOutsideArea follows at 23150.
		/// </summary>
		[EnumMember] DASArmedAtControlPointID1 = 23141,
		[EnumMember] DASArmedAtControlPointID2 = 23142,
		[EnumMember] DASArmedAtControlPointID3 = 23143,
		[EnumMember] DASArmedAtControlPointID4 = 23144,
		[EnumMember] DASArmedAtControlPointID5 = 23145,
		[EnumMember] DASArmedAtControlPointID6 = 23146,
		[EnumMember] DASArmedAtControlPointID7 = 23147,
		[EnumMember] DASArmedAtControlPointID8 = 23148,
		[EnumMember] DASArmedAtControlPointID9 = 23149,
		[EnumMember] DASArmedOutsideArea = 23150,
		/// <summary>
		/// The DAS_Armed_ run resumes at 23152, and no member carries 23151.
		/// </summary>
		[EnumMember] DAS_Armed_expired = 23152,
		[EnumMember] DAS_Armed_issue_1 = 23153,
		[EnumMember] DAS_Armed_issue_2 = 23154,
		[EnumMember] DAS_Armed_via_badge = 23155,
		[EnumMember] DAS_Armed_via_difference_between_pc_time_and_door_time = 23156,
		[EnumMember] DAS_Armed_via_hard_reboot = 23157,
		[EnumMember] DAS_Armed_via_loss_of_link = 23158,
		[EnumMember] DAS_Armed_via_reboot = 23159,
		[EnumMember] DAS_Armed_via_reboot_soft_reset_hard_reset = 23160,
		[EnumMember] DAS_Armed_via_software = 23161,
		[EnumMember] DAS_Armed_via_xa = 23162,
		DB_Delete = OperatorActionObjectDelete,
		DB_Empty = OperatorActionDatabaseEmpty,
		[EnumMember] DCLockedWhilePowerLevelNotNominal = 23165,
		[EnumMember] DCShuntedWhilePowerLevelNotNominal = 23166,
		[EnumMember] DCShuntedWhilePowerLevelNotNominal_AlmRestored = 23167,
		[EnumMember] DCUnlockedWhilePowerLevelNotNominal = 23168,
		DataBaseMaintenanceStarted = OperatorActionDatabaseMaintain,
		Data_Controlgroup_is_created_with_Name = OperatorActionObjectCreate,
		Data_Controlgroup_is_updated_with_Name = OperatorActionObjectUpdate,
		/// <summary>
		/// Database_ names reuse the area codes: the antipassback violation is 20018 and the stay
		/// time expiry further down is 20019.
		/// </summary>
		Database_AntiPassbackViolation = AreaAntipassbackViolationDetected,
		[EnumMember] Database_Area_ProgramStarted = 23173,
		[EnumMember] Database_InvalidLockId = 23174,
		[EnumMember] Database_InvalidPincode = 23175,
		Database_StayTimeExpired = AreaStayTimeExpired,
		[EnumMember] Database_Updated = 23177,
		/// <summary>
		/// DbBackupScheduleDelayed resolves to DelayedDatabaseBackup, 11002.
		/// </summary>
		DbBackupScheduleDelayed = DelayedDatabaseBackup,
		DbCleanupBegin = LogDBCleanupStarted,
		/// <summary>
		/// DbCleanupDone resolves to the operator's log cleanup, 22021, while DbCleanupEnded on the
		/// next line resolves to the service's LogDBCleanupDone, 21101. The two names are not
		/// equal.
		/// </summary>
		DbCleanupDone = OperatorActionLogDBCleanup,
		DbCleanupEnded = LogDBCleanupDone,
		DeletingTimetableStarted = DeletingTimetable,
		[EnumMember] DeviceStarted = 23183,
		[EnumMember] DoorCLockEngaged = 23184,
		[EnumMember] DoorClosedFromOpen = 23185,
		[EnumMember] DoorDLockEngaged = 23186,
		[EnumMember] DoorFaulted = 23187,
		[EnumMember] DoorForcedClosing = 23188,
		[EnumMember] DoorForcedOpening = 23189,
		[EnumMember] DoorForcedOpeningEnded = 23190,
		[EnumMember] DoorForcedSensorCouldNotBeVerified = 23191,
		[EnumMember] DoorLUnavailableEnterSecure = 23192,
		[EnumMember] DoorLeftOpenBeyondThreshold = 23193,
		/// <summary>
		/// DoorLockAlarm names map onto the control point door codes: not closed is 91, reset of
		/// forced open is DoorClosedAfterAlarm (92) and forced open is 93.
		/// </summary>
		DoorLockAlarmAlarmSetDoorNotClosed = DoorNotClosed,
		DoorLockAlarmResetForcedOpenDoor = DoorClosedAfterAlarm,
		DoorLockAlarmSetForcedDoorOpen = DoorForcedOpen,
		[EnumMember] DoorLockDisengaged = 23197,
		[EnumMember] DoorLockedByOperator = 23198,
		[EnumMember] DoorOpenedNormally = 23199,
		/// <summary>
		/// DoorUnlocked1 to DoorUnlocked6 resolve to 1 to 6, each suffix equal to its value, like
		/// the numbered names higher up.
		/// </summary>
		DoorUnlocked1 = DoorUnlockedCommonPIN,
		DoorUnlocked2 = DoorUnlockedKeyOrPIN,
		DoorUnlocked3 = DoorUnlockedKey,
		DoorUnlocked4 = DoorUnlockedKeyAndPIN,
		DoorUnlocked5 = DoorUnlockedSecuritylevel,
		DoorUnlocked6 = DoorUnlockedDAS,
		[EnumMember] DoorfeedbackWhilePowerLevelNotNominal = 23206,
		[EnumMember] ET_CabinetClosed = 23207,
		[EnumMember] ET_CabinetOpen = 23208,
		[EnumMember] EmergenceOpenByController = 23209,
		[EnumMember] EmergenceOpenByControllerVIP = 23210,
		[EnumMember] EntryExitArmWindowCommenced = 23211,
		[EnumMember] EntryExitArmWindowEnded = 23212,
		[EnumMember] EntryExitArmWindowEndedPriorToTimeout = 23213,
		[EnumMember] EntryExitDisarmWindowCommenced = 23214,
		[EnumMember] EntryExitDisarmWindowEnded = 23215,
		[EnumMember] EntryExitDisarmWindowEndedPriorToTimeout = 23216,
		/// <summary>
		/// Exception and unknown-error names resolve to DataExchangeImportError, 11035.
		/// ExchangeExportWriteNok resolves to the export error 21214, while the Ok counterpart is a
		/// new member at 23219.
		/// </summary>
		ExceptionOccurred = DataExchangeImportError,
		ExchangeExportWriteNok = DataExchangeExportError,
		[EnumMember] ExchangeExportWriteOk = 23219,
		ExchangeUnknownError = DataExchangeImportError,
		[EnumMember] ExchangeWebserviceVersionError = 23221,
		[EnumMember] ExpansionDigitalInputEnterArmState = 23222,
		[EnumMember] ExportWriteException = 23223,
		[EnumMember] ExternalImpulsIssued = 23224,
		/// <summary>
		/// Resolves to the operator's output activation, 22027. ExternalImpulsIssued on the
		/// previous line is a separate new member, 23224.
		/// </summary>
		ExternalPermissionIssued = OperatorActionActivateOutput,
		FELTVISES18 = OperatorActionObjectUpdate,
		[EnumMember] FireRelayOutputOn = 23227,
		[EnumMember] HoldOpenAlarmOpening = 23228,
		[EnumMember] HousedrawConfigurationChanged = 23229,
		IdCardCreated = OperatorActionObjectCreate,
		IdCardUpdated = OperatorActionObjectUpdate,
		/// <summary>
		/// The type 2 pair is split across ranges: the end resolves to DataExchangeImportSummary,
		/// 21203, but the start on the next line is a new member, 23233, rather than
		/// DataExchangeImportStarted, 21202.
		/// </summary>
		ImportDataExchange_EndType2 = DataExchangeImportSummary,
		[EnumMember] ImportDataExchange_StartType2 = 23233,
		[EnumMember] ImportGateway_EntryStatus_Started = 23234,
		[EnumMember] ImportGateway_EntryStatus_Stopped = 23235,
		[EnumMember] ImportGateway_ExitStatus_Started = 23236,
		[EnumMember] ImportGateway_ExitStatus_Stopped = 23237,
		Import_Error_DataExchangeCleanup = DataExchangeCleanupError,
		Import_Error_DataExchangeImport = DataExchangeImportError,
		Import_Error_WebServiceConnectionAuthenticationError = ExternalWebServiceAuthenticationError,
		[EnumMember] Import_Error_WebServiceConnectionFailed = 23241,
		Import_Error_WebServiceConnectionHttpError = ExternalWebServiceHttpError,
		[EnumMember] Import_ProgramStarted = 23243,
		[EnumMember] Import_ProgramStopped = 23244,
		[EnumMember] InputAlarmArmedEnable = 23245,
		[EnumMember] Input_Access_In_With_Card = 23246,
		[EnumMember] Input_Access_Out_With_Card = 23247,
		[EnumMember] Input_Authorised_Card_Entry = 23248,
		[EnumMember] Input_Authorised_Card_Exit_Timezone = 23249,
		[EnumMember] Input_Card_Access_In = 23250,
		[EnumMember] Input_Card_Access_In_Limited_First_Unlock = 23251,
		[EnumMember] Input_Card_Access_Out = 23252,
		[EnumMember] Input_Card_Access_Out_Limited_First_Unlock = 23253,
		[EnumMember] Input_Card_Not_Accepted_Input_Triggered = 23254,
		[EnumMember] InterruptLockControllerListWasSent = 23255,
		[EnumMember] InterruptLockControllerRebooted = 23256,
		[EnumMember] InterruptLockControllerVersionUpdate = 23257,
		Invalid_Access_Data_Received = ConventusWebhookBadRequest,
		/// <summary>
		/// Unlike the numbered aliases above, the suffixes 18 and 19 are not the values, which are
		/// 22003 and 22004.
		/// </summary>
		LOCALITY18 = OperatorActionObjectCreate,
		LOCALITY19 = OperatorActionObjectUpdate,
		LOG_DATABASE_BACKUP = DatabaseBackup,
		LOG_IDEN_A_DFLT_IS_CHANGE_STRING = OperatorActionObjectUpdate,
		/// <summary>
		/// Carries its own 23263, apart from OverrunInLog, 121, and PollingLogNumber_LogOverrun,
		/// 23524.
		/// </summary>
		[EnumMember] LOG_ROLLOVER = 23263,
		LicenseInfo = LicenseState,
		LicenseUpdate = OperatorActionLicenseUpdate,
		[EnumMember] LocalityConnectionPollActivated = 23266,
		[EnumMember] LocalityConnectionPollDeactivated = 23267,
		LocalityOfflineEx = LocalityOffline,
		LocalityOfflineExNeverConnected = LocalityOfflinePollerStart,
		[EnumMember] LocalityOnlineViaDialIn = 23270,
		/// <summary>
		/// Both InBound names on this and the next line resolve to LocalityOfflineInTime, 20015.
		/// </summary>
		Locality_InBoundFailOverActiveLocality_Offline = LocalityOfflineInTime,
		Locality_InBoundFailOver_Offline = LocalityOfflineInTime,
		[EnumMember] LockControllerExternalReaderPowerSupplyVoltageGood = 23273,
		[EnumMember] LockControllerNoExternalReaderPowerSupplyVoltage = 23274,
		/// <summary>
		/// This name and the one on the next line differ only in letter case and carry different
		/// numbers, 23275 and 23276. Parsing names must stay case-sensitive to keep them apart.
		/// </summary>
		[EnumMember] LockControllerUnLockable = 23275,
		[EnumMember] LockControllerUnlockable = 23276,
		[EnumMember] LockControllerVersion = 23277,
		[EnumMember] LockControllerVersionRequested = 23278,
		[EnumMember] LockInNACMode = 23279,
		LogAdded = OperatorActionObjectCreate,
		LogChanged = OperatorActionObjectUpdate,
		LogDB_Settings_Changed = OperatorActionObjectUpdate,
		/// <summary>
		/// Minus and Plus carry 23283 and 23284 and do not equal StarInput, 124, or its aliases.
		/// </summary>
		[EnumMember] LogEvent_StarInput_Minus = 23283,
		[EnumMember] LogEvent_StarInput_Plus = 23284,
		LogIndstillingsOmgivelseOpdateret = OperatorActionObjectUpdate,
		LogIndstillingsOmgivelseOprettet = OperatorActionObjectCreate,
		LogSecurityTimetableDeleted = OperatorActionObjectDelete,
		LogSecurityTimetableNew = OperatorActionObjectCreate,
		LogSecurityTimetableUpdated = OperatorActionObjectUpdate,
		[EnumMember] LoginInByApb = 23290,
		[EnumMember] LoginInByApbNotPersonalized = 23291,
		[EnumMember] LoginInByCode = 23292,
		[EnumMember] LoginInByKey = 23293,
		[EnumMember] LoginInByKeyCode = 23294,
		[EnumMember] LoginInByKeyCodeNotPersonalized = 23295,
		[EnumMember] LoginInByKeyNotPersonalized = 23296,
		Login_UnknownOperator = OperatorActionLogInFailed,
		Logon_Succes = OperatorActionLogIn,
		Logout_Succes = OperatorActionLogOut,
		[EnumMember] ModifyControlPointsInSpace = 23300,
		[EnumMember] ModifySpace = 23301,
		[EnumMember] MotionVideoSystemNormalAgain = 23302,
		/// <summary>
		/// NewKeyTableChecksumPC is the PC folder key checksum error, 15024. The SentMessageUpdate
		/// form is the PC-versus-control-point difference, 10006. The Operation pair below follows
		/// the same pattern with 15021 and 10005.
		/// </summary>
		NewKeyTableChecksumPC = ChecksumErrorInPcKeys,
		NewKeyTableChecksumPCSentMessageUpdate = ChecksumDifferencePcToControlPointKeys,
		NewOperationChecksumPC = ChecksumErrorInPcOperation,
		NewOperationChecksumPCSentMessageUpdate = ChecksumDifferencePcToControlPointOperation,
		[EnumMember] NoAntiPassbackToInsideArea = 23307,
		[EnumMember] NoAntiPassbackToOutsideArea = 23308,
		No_Access_Data_Received = ConventusWebhookError,
		[EnumMember] NtAccessDoorOpenedWithCode = 23310,
		[EnumMember] NtAccessDoorOpenedWithCode_AreaDischarged = 23311,
		[EnumMember] NtAccessDoorOpenedWithCode_AreaIsAdded = 23312,
		[EnumMember] NtAccessGranted = 23313,
		[EnumMember] NtAccessGrantedIN = 23314,
		[EnumMember] NtAccessGranted_AreaDischarged = 23315,
		[EnumMember] NtAccessGranted_AreaIsAdded = 23316,
		[EnumMember] NtAccessOutReaderIgnoreAntiPassback = 23317,
		[EnumMember] NtAccessOutReaderIgnoreAntiPassback_AreaDischarged = 23318,
		[EnumMember] NtAccessOutReaderIgnoreAntiPassback_AreaIsAdded = 23319,
		[EnumMember] OpenByCardWithAuthenticationCodeSucceeded = 23320,
		[EnumMember] OpenByCardWithAuthenticationCodeSucceededVIP = 23321,
		[EnumMember] OpenByControlAccessConnectorActivated = 23322,
		[EnumMember] OpenByDoorCommandAccepted = 23323,
		[EnumMember] OpenByDoorCommandCommandReceived = 23324,
		[EnumMember] OpenByEaCardReservationSetToHomeState = 23325,
		[EnumMember] OpenByEaDoorCommandSetToHomeState = 23326,
		[EnumMember] OpenByEaInternalExitSetToHomeState = 23327,
		[EnumMember] OpenByEaInternalReaderRequestedSetToHomeState = 23328,
		[EnumMember] OpenByEmergenceRequestByController = 23329,
		[EnumMember] OpenByEmergenceRequestByControllerClosedLoop = 23330,
		[EnumMember] OpenByInternalExitRequest = 23331,
		[EnumMember] OpenByInternalExitRequestAccepted = 23332,
		[EnumMember] OpenByInternalExitRequestActivated = 23333,
		[EnumMember] OpenByInternalReaderOutAccepted = 23334,
		[EnumMember] OpenByInternalReaderOutActivated = 23335,
		[EnumMember] OpenByInternalReaderOutInactivated = 23336,
		[EnumMember] OpenByInternalReaderRequested = 23337,
		[EnumMember] OpenByInternalReaderRequestedByController = 23338,
		[EnumMember] OpenByInternalReaderSucceeded = 23339,
		[EnumMember] OpenByOperatorButtonActivated = 23340,
		[EnumMember] OpenByOperatorButtonCommandReceived = 23341,
		[EnumMember] OpenByOperatorButtonPressed = 23342,
		[EnumMember] OpenByOperatorButtonPressedConfiguration = 23343,
		[EnumMember] OpenByOperatorButtonProcessed = 23344,
		[EnumMember] OpenByOperatorButtonSucceeded = 23345,
		[EnumMember] OpenByOperatorButtonSucceededVip = 23346,
		/// <summary>
		/// OpenDoors resolves to OperatorActionSendingUnlockDoor, 15011, the value that
		/// PollingLog_OperatorClosedControlPoint further down also resolves to.
		/// </summary>
		OpenDoors = OperatorActionSendingUnlockDoor,
		OpenLicenseDownloadForm = OperatorActionLicenseUpdateFromWeb,
		OpenLicenseFileUpdateRequestLocal = OperatorActionLicenseUpdateFromDisk,
		[EnumMember] OpeningAccepted = 23350,
		[EnumMember] OpeningByCardOfflineValidationActivated = 23351,
		[EnumMember] OpeningByCardOfflineValidationAwRequest = 23352,
		[EnumMember] OpeningByCardOfflineValidationAwRequestVIP = 23353,
		[EnumMember] OpeningByCardOfflineValidationSucceeded = 23354,
		[EnumMember] OpeningByCardOfflineValidationSucceededVIP = 23355,
		[EnumMember] OpeningByCardOfflineValidationSucceededWithoutTimezone = 23356,
		[EnumMember] OpeningByCardOfflineValidationSucceededWithoutTimezoneVIP = 23357,
		[EnumMember] OpeningByControlAccessConnectorActivated = 23358,
		[EnumMember] OpeningByDoorCommandAbortedByUser = 23359,
		[EnumMember] OpeningByDoorCommandActivated = 23360,
		[EnumMember] OpeningByDoorCommandSucceededVip = 23361,
		[EnumMember] OpeningCommandReceived = 23362,
		[EnumMember] OpeningCommandReceivedVip = 23363,
		[EnumMember] OpeningSetPortOpenByDCWithAT = 23364,
		[EnumMember] OpeningSetPortOpenByDCWithATVIP = 23365,
		[EnumMember] OpeningSetPortOpenByVIP = 23366,
		[EnumMember] OpeningSetPortOpenByVIPClosingDelayCheck = 23367,
		[EnumMember] OpeningSucceeded = 23368,
		[EnumMember] OpeningSucceededVip = 23369,
		OperatorActivatedPolling = OperatorActionPollingStartedGeneral,
		OperatorDeActivatedPolling = OperatorActionPollingStoppedGeneral,
		OperatorFjernetPersonsDirekteAdgangTilAfbryder = OperatorActionPersonRemovedFromDirectControlPointAccess,
		OperatorFjernetPersonshovedAdgangTilGruppen = OperatorActionPersonRemovedFromGroup,
		OperatorModificereTabel = OperatorActionObjectUpdate,
		OperatorOpretterPerson = OperatorActionObjectCreate,
		OperatorSessionInfo = OperatorActionFolderSharing,
		OperatorTildeltPersonsDirekteAdgangTilAfbryder = OperatorActionPersonAddedDirectlyToControlPoint,
		OperatorTildeltPersonshovedAdgangTilGruppen = OperatorActionPersonAddedToGroup,
		Operator_AddedNew = OperatorActionObjectCreate,
		Operator_Deleted = OperatorActionObjectDelete,
		Operator_Edited = OperatorActionObjectUpdate,
		[EnumMember] OutboundFailBackConfigurationMismatch = 23382,
		[EnumMember] OutboundFailoverConfigurationMismatch = 23383,
		PC_PollingStarted = PollingStarted,
		PC_PollingStopped = PollingStopped,
		[EnumMember] PIN_Access_In = 23386,
		POLLER_ACCOUNT_CHANGED = OperatorActionObjectUpdate,
		/// <summary>
		/// The digits in these POLLING_ names are not the values: 187 and 188 resolve to 22041 and
		/// 22042, and 78 to 80 resolve to 22003 to 22005.
		/// </summary>
		POLLING_187_CONTROL_POINTS_GATEWAY_POLLING_ACTIVATED = OperatorActionPollingStartedOfLocality,
		POLLING_188_CONTROL_POINTS_GATEWAY_POLLING_DEACTIVATED = OperatorActionPollingStoppedOfLocality,
		POLLING_78_GATEWAY_ADDED = OperatorActionObjectCreate,
		POLLING_79_GATEWAY_CHANGED = OperatorActionObjectUpdate,
		POLLING_80_GATEWAY_REMOVED = OperatorActionObjectDelete,
		PcSoftwareTooManyTimetablesFound = TooManyTimeTablesInControlPoint,
		PersonCreated = OperatorActionObjectCreate,
		PersonDeleted = OperatorActionObjectDelete,
		PersonMasterFieldNamingUpdated = OperatorActionObjectUpdate,
		PersonModified = OperatorActionObjectUpdate,
		/// <summary>
		/// Validity started and stopped resolve to 15020 and 15025, the plain add and delete codes,
		/// not to the already-valid and already-invalid variants.
		/// </summary>
		PersonValidityPeriodStarted = PersonValidityPeriodChangedAdd,
		PersonValidityPeriodStopped = PersonValidityPeriodChangedDelete,
		PolJobActiveDirectoryImportError = DataExchangeImportError,
		PolledOnlineLocality = LocalityOnline,
		PollerChecksumCheckStarted = OperatorActionRecalculateChecksums,
		[EnumMember] PollerServiceDatabaseRun_ProgramStartedWithError = 23401,
		[EnumMember] PollerServiceDatabaseRun_ProgramStartedwoutError = 23402,
		[EnumMember] PollerServiceDatabaseRun_ProgramStoppedOk = 23403,
		[EnumMember] PollerServiceDatabaseRun_ProgramStoppedWithError = 23404,
		/// <summary>
		/// Resolve to the two implicitly numbered firmware members, 20013 for failed and 20012 for
		/// OK.
		/// </summary>
		PollerUsbFwUpdFailed = ComServerFirmwareUpdateFailed,
		PollerUsbFwUpdOk = ComServerFirmwareUpdateOK,
		[EnumMember] PollingConnectionProblem = 23407,
		/// <summary>
		/// PollingErrUnknown resolves to DataExchangeCleanupError, 11036. The two web service names
		/// after it resolve to 11031 and 11032.
		/// </summary>
		PollingErrUnknown = DataExchangeCleanupError,
		PollingErrWebServiceConnectionNotFound = ConventusWebhookError,
		PollingErrWebServiceConnectionRejected = ConventusWebhookBadRequest,
		[EnumMember] PollingException = 23411,
		/// <summary>
		/// The PollingLogNumber_ block runs from 23412 to 23556. The prefix repeats the enum name,
		/// so a use reads PollingLogNumber.PollingLogNumber_AdviserConnect.
		/// </summary>
		[EnumMember] PollingLogNumber_AdviserConnect = 23412,
		[EnumMember] PollingLogNumber_AdviserDisconnect = 23413,
		[EnumMember] PollingLogNumber_AreaChrashed = 23414,
		[EnumMember] PollingLogNumber_AreaReaderChecksumMismatch_CommonPincode_Checksum = 23415,
		[EnumMember] PollingLogNumber_AreaReaderChecksumMismatch_MasterKeyChecksum = 23416,
		[EnumMember] PollingLogNumber_AreaReaderChecksumMismatch_MasterPincode_Checksum = 23417,
		[EnumMember] PollingLogNumber_AreaReaderChecksumMismatch_SetupKeyChecksum = 23418,
		[EnumMember] PollingLogNumber_AreaReaderClockSynch = 23419,
		[EnumMember] PollingLogNumber_BlockedEscortKey1 = 23420,
		[EnumMember] PollingLogNumber_BlockedEscortKeyClockSynchronise = 23421,
		[EnumMember] PollingLogNumber_BlockedKey = 23422,
		[EnumMember] PollingLogNumber_BlockedKeyClockSynchronise = 23423,
		[EnumMember] PollingLogNumber_ControlPointChecksumMismatch = 23424,
		[EnumMember] PollingLogNumber_ControlPointChecksumMismatch_MasterKey = 23425,
		[EnumMember] PollingLogNumber_ControlPointChecksumMismatch_PINCodeDatabase = 23426,
		[EnumMember] PollingLogNumber_ControlPointChecksumMismatch_SetupKey = 23427,
		[EnumMember] PollingLogNumber_ControlPointReset = 23428,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_M32P2DT = 23429,
		/// <summary>
		/// AccessoryMode n gives 23429 + n, so Mode1 is 23430 and Mode8 is 23437. The M32P2DT name
		/// before them takes 23429.
		/// </summary>
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode1 = 23430,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode2 = 23431,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode3 = 23432,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode4 = 23433,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode5 = 23434,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode6 = 23435,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode7 = 23436,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode8 = 23437,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderClockSynch = 23438,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderPollingIntervalOffHour = 23439,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderPollingIntervalWorkingHour = 23440,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderSetupKey = 23441,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderUMSReaderInputFunction = 23442,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetAuxFunction = 23443,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetClockSynchronisationTime = 23444,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetComment = 23445,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetCommonPincodeActivity = 23446,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetConnectTypeUSBorBattery = 23447,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetControlPointsPIN = 23448,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetFixedSecurityLevel = 23449,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetFreeOpenAndPassingOut = 23450,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetFunction20 = 23451,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetFunctionKeys = 23452,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetMasterPincodes = 23453,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetModeCheck = 23454,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPassingOut = 23455,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutAlarmIPAddress = 23456,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutAlarmPort = 23457,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutAlarmplugID = 23458,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutPinCode = 23459,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutTime = 23460,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPersnummerLokalitet = 23461,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPersonIDLockerwithSchedule = 23462,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPlannedTime = 23463,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPollingIntervalDelay = 23464,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPollingIntervalRead = 23465,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPollingIntervalWrite = 23466,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPollingTime = 23467,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPowerSaveModeWaitTimeBeforePowerDown = 23468,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetPowerSaveModeWaitTimeBeforeSleep = 23469,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetSafetyReset = 23470,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetTimeControl = 23471,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetTimeControlEnh = 23472,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetTimeFormat = 23473,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetTimeMaster = 23474,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetTimeZone = 23475,
		[EnumMember] PollingLogNumber_DAS_WriteSetupToLock_SetYaleNT = 23476,
		/// <summary>
		/// InputHigh and InputLow carry 23477 and 23478 and do not equal InputLevelHigh, 123, or
		/// InputLevelLow, 122.
		/// </summary>
		[EnumMember] PollingLogNumber_InputHigh = 23477,
		[EnumMember] PollingLogNumber_InputLow = 23478,
		[EnumMember] PollingLogNumber_InvalidPincode = 23479,
		[EnumMember] PollingLogNumber_InvalidPincodeOneLeftBeforeBlocking = 23480,
		PollingLogNumber_LicenseUpdated = OperatorActionLicenseUpdate,
		[EnumMember] PollingLogNumber_LocationServiceCantCreateService = 23482,
		[EnumMember] PollingLogNumber_LocationServiceCantDeleteManufactore = 23483,
		[EnumMember] PollingLogNumber_LocationServiceCantDeleteService = 23484,
		[EnumMember] PollingLogNumber_LocationServiceCreated = 23485,
		[EnumMember] PollingLogNumber_LocationServiceDeleted = 23486,
		[EnumMember] PollingLogNumber_LocationUtilityConfigChanged = 23487,
		[EnumMember] PollingLogNumber_LocationUtilityConfigInvalid = 23488,
		[EnumMember] PollingLogNumber_LocationUtilityConfigused = 23489,
		[EnumMember] PollingLogNumber_LocationUtilityLogFilePathInvalid = 23490,
		[EnumMember] PollingLogNumber_LocationUtility_ProgramStarted = 23491,
		[EnumMember] PollingLogNumber_LocationUtility_ProgramStartedwoutError = 23492,
		[EnumMember] PollingLogNumber_LocationUtility_ProgramStopped = 23493,
		[EnumMember] PollingLogNumber_LocationUtility_ProgramStoppedOk = 23494,
		[EnumMember] PollingLogNumber_LocationUtility_ProgramStoppedWithError = 23495,
		[EnumMember] PollingLogNumber_LockChecksumMismatch_CommonPincodeChecksum = 23496,
		[EnumMember] PollingLogNumber_LockChecksumMismatch_DatabaseChecksum = 23497,
		[EnumMember] PollingLogNumber_LockChecksumMismatch_MasterKeyChecksum = 23498,
		[EnumMember] PollingLogNumber_LockChecksumMismatch_MasterpincodeChecksum = 23499,
		[EnumMember] PollingLogNumber_LockChecksumMismatch_SetupKeyChecksum = 23500,
		[EnumMember] PollingLogNumber_LockClockSetWithoutNetwork_HourGlassOff = 23501,
		[EnumMember] PollingLogNumber_LockClockSetWithoutNetwork_HourGlassOn = 23502,
		[EnumMember] PollingLogNumber_LockClockSynchronised_HourGlassOff = 23503,
		[EnumMember] PollingLogNumber_LockClockSynchronised_HourGlassOn = 23504,
		[EnumMember] PollingLogNumber_LockClosedByNetwork = 23505,
		[EnumMember] PollingLogNumber_LockClosedByTimeZone = 23506,
		[EnumMember] PollingLogNumber_LockOpenByEscortKey = 23507,
		[EnumMember] PollingLogNumber_LockOpenByKey = 23508,
		[EnumMember] PollingLogNumber_LockOpenByNetwork = 23509,
		/// <summary>
		/// Pincode1 to Pincode3 take 23510 to 23512. The FreeOpen and PrivacyTimer Pincode variants
		/// below repeat the pattern at 23515 to 23517 and 23521 to 23523.
		/// </summary>
		[EnumMember] PollingLogNumber_LockOpenByPincode1 = 23510,
		[EnumMember] PollingLogNumber_LockOpenByPincode2 = 23511,
		[EnumMember] PollingLogNumber_LockOpenByPincode3 = 23512,
		[EnumMember] PollingLogNumber_LockOpenModeFreeOpen = 23513,
		[EnumMember] PollingLogNumber_LockOpenModeFreeOpenKey = 23514,
		[EnumMember] PollingLogNumber_LockOpenModeFreeOpenPincode1 = 23515,
		[EnumMember] PollingLogNumber_LockOpenModeFreeOpenPincode2 = 23516,
		[EnumMember] PollingLogNumber_LockOpenModeFreeOpenPincode3 = 23517,
		[EnumMember] PollingLogNumber_LockOpenPassingOutSuccessful = 23518,
		[EnumMember] PollingLogNumber_LockOpenPrivacyTimerEscortKey = 23519,
		[EnumMember] PollingLogNumber_LockOpenPrivacyTimerKey = 23520,
		[EnumMember] PollingLogNumber_LockOpenPrivacyTimerPincode1 = 23521,
		[EnumMember] PollingLogNumber_LockOpenPrivacyTimerPincode2 = 23522,
		[EnumMember] PollingLogNumber_LockOpenPrivacyTimerPincode3 = 23523,
		/// <summary>
		/// Carries 23524, apart from OverrunInLog, 121, and LOG_ROLLOVER, 23263.
		/// </summary>
		[EnumMember] PollingLogNumber_LogOverrun = 23524,
		[EnumMember] PollingLogNumber_LogSecurityLevelChanged = 23525,
		[EnumMember] PollingLogNumber_LogSecurityLevelChangedByFreeOpen = 23526,
		[EnumMember] PollingLogNumber_NetworkConnectionRestored = 23527,
		[EnumMember] PollingLogNumber_PC_DatabaseMenuEditing = 23528,
		[EnumMember] PollingLogNumber_PC_DatabaseMenuExit = 23529,
		[EnumMember] PollingLogNumber_PincodeBlockedKey = 23530,
		[EnumMember] PollingLogNumber_ProgramStartedWithError = 23531,
		[EnumMember] PollingLogNumber_ProgramStartedwoutError = 23532,
		[EnumMember] PollingLogNumber_ProgramStoppedOk = 23533,
		[EnumMember] PollingLogNumber_ProgramStoppedWithError = 23534,
		[EnumMember] PollingLogNumber_RejectedKey = 23535,
		[EnumMember] PollingLogNumber_RejectedKeyCommonPincodeChecksumMismatch = 23536,
		[EnumMember] PollingLogNumber_RejectedKeyCommonPincodeInvalidSetup = 23537,
		[EnumMember] PollingLogNumber_RejectedKeyMasterKeyChecksumMismatch = 23538,
		[EnumMember] PollingLogNumber_RejectedKeyMasterKeyInvalidSetup = 23539,
		[EnumMember] PollingLogNumber_RejectedKeyMasterPincode1ChecksumMismatch = 23540,
		[EnumMember] PollingLogNumber_RejectedKeyMasterPincode1InvalidSetup = 23541,
		[EnumMember] PollingLogNumber_RejectedKeyMasterPincode2ChecksumMismatch = 23542,
		[EnumMember] PollingLogNumber_RejectedKeyMasterPincode2InvalidSetup = 23543,
		[EnumMember] PollingLogNumber_RejectedKeyMasterPincode3ChecksumMismatch = 23544,
		[EnumMember] PollingLogNumber_RejectedKeyMasterPincode3InvalidSetup = 23545,
		[EnumMember] PollingLogNumber_RejectedMasterKeyDatabaseChecksumMismatch = 23546,
		[EnumMember] PollingLogNumber_RejectedMasterPincode1DatabaseChecksumMismatch = 23547,
		[EnumMember] PollingLogNumber_RejectedMasterPincode2DatabaseChecksumMismatch = 23548,
		[EnumMember] PollingLogNumber_RejectedMasterPincode3DatabaseChecksumMismatch = 23549,
		[EnumMember] PollingLogNumber_StarFunction1 = 23550,
		[EnumMember] PollingLogNumber_StarFunction2 = 23551,
		[EnumMember] PollingLogNumber_StarStarFunction1 = 23552,
		[EnumMember] PollingLogNumber_StarStarFunction2 = 23553,
		/// <summary>
		/// The Vcc change codes, 23554 and 23555, do not equal ChangedToBatteryOperation, 102, or
		/// ChangedToPowerOperation, 101.
		/// </summary>
		[EnumMember] PollingLogNumber_VccChangeToBatteryVoltage = 23554,
		[EnumMember] PollingLogNumber_VccChangeToNetVoltage = 23555,
		[EnumMember] PollingLogNumber_invalidPrivacyTimerPincode = 23556,
		/// <summary>
		/// Resolves to 15011, the same value as OpenDoors and OperatorActionSendingUnlockDoor, so
		/// all three names are stored and serialized as that one member.
		/// </summary>
		PollingLog_OperatorClosedControlPoint = OperatorActionSendingUnlockDoor,
		PollingOfLocalityDiabled = PollingStoppedLocality,
		[EnumMember] PollingOtherFreeFormat = 23559,
		[EnumMember] PowerOnInitialized = 23560,
		[EnumMember] PowerSuppliedOff = 23561,
		/// <summary>
		/// These four names resolve to the group operator codes: removal is 22035, control point
		/// removal 22039, addition 22034 and control point addition 22038.
		/// </summary>
		PpersonAusGruppeEntfernt = OperatorActionPersonRemovedFromGroup,
		PpersonAusGruppeEntfernt_Kontrollpunktliste_geaendert = OperatorActionRemovedControlPointFromPersonGroup,
		PpersonZuGruppeHinzugefuegt = OperatorActionPersonAddedToGroup,
		PpersonZuGruppeHinzugefuegt_Kontrollpunktliste_geaendert = OperatorActionAddedControlPointToPersonGroup,
		[EnumMember] ProgramUpdateCancelled = 23566,
		[EnumMember] ProgramUpdateSeekDownloadErrorConfig = 23567,
		[EnumMember] ProgramUpdateSeekDownloadErrorConfigDebug = 23568,
		[EnumMember] ProgramUpdateSeekDownloadErrorConfigExport = 23569,
		[EnumMember] ProgramUpdateSeekDownloadErrorConfigImport = 23570,
		[EnumMember] ProgramUpdateSeekDownloadErrorFirmware = 23571,
		[EnumMember] ProgramUpdateStagedFirmware = 23572,
		[EnumMember] ProgramUpdateSuccessfullyStagedNewConfiguration = 23573,
		[EnumMember] ProgramUpdateVerificationFailure = 23574,
		RamModuleNotFound = RAMNotInstalled,
		[EnumMember] RequestToEnter = 23576,
		[EnumMember] RequestToSetArmState = 23577,
		ResourceDataImportStarted = OperatorActionImportStarted,
		ResourceDataImportSummary = DataExchangeImportSummary,
		[EnumMember] Resource_CPU_Utilization_High = 23580,
		/// <summary>
		/// Resolves to SystemResourcesLowDrive, 20901. The cancel form on the next line is a new
		/// member, 23582.
		/// </summary>
		Resource_DiskSpace_Low = SystemResourcesLowDrive,
		[EnumMember] Resource_DiskSpace_Low_Cancel = 23582,
		[EnumMember] Resource_Memory_Low = 23583,
		[EnumMember] Resource_Memory_Low_Cancel = 23584,
		SecuritylevelTimetableExceptionTransmissionStarted = SendSecurityLevelTimeTableException,
		SecuritylevelTimetableTransmissionStarted = SendingSecuritylevelTimetable,
		/// <summary>
		/// SendKeyUserChip resolves to KeysChangedInControlPoint, 15030.
		/// SendingEmptyTimetableStarted, a line down, resolves to DeletingTimetable, 15028.
		/// </summary>
		SendKeyUserChip = KeysChangedInControlPoint,
		SendingEmptyTimetableStarted = DeletingTimetable,
		Service_Started = PollerServiceStarted,
		Service_Stopped = PollerServiceStopped,
		[EnumMember] SetArmState = 23591,
		[EnumMember] SetArmStateAll = 23592,
		[EnumMember] SetArmStateFailedOperatorAuthorized = 23593,
		[EnumMember] SetArmStateFromAnotherSpace = 23594,
		[EnumMember] SetArmStateFromExternalRelay = 23595,
		[EnumMember] SetArmStateRefusedSpaceObserverRuleEvaluation = 23596,
		[EnumMember] SetArmStateTimedArmDelay = 23597,
		SharedExceptionInserted = OperatorActionObjectCreate,
		SharedExceptionRemoved = OperatorActionObjectDelete,
		SharedExceptionUpdated = OperatorActionObjectUpdate,
		[EnumMember] SimpleUnilockKey = 23601,
		[EnumMember] SimpleUnilockKeyWithActionUnilockKeyNotPersonalized = 23602,
		[EnumMember] SimpleUnilockKeyWithActionUnilockKeyPersonalized = 23603,
		SingleTimeTableTransmissionStarted = SendingTimetable,
		[EnumMember] SpaceArmedAfterExitDelay = 23605,
		[EnumMember] SpaceArmedImmediately = 23606,
		[EnumMember] SpaceDisarmed = 23607,
		[EnumMember] SpaceFaulted = 23608,
		SpecialDayCalendarChanged = OperatorActionObjectUpdate,
		SpecialDayCalendarCreated = OperatorActionObjectCreate,
		SpecialDayCalendarRemoved = OperatorActionObjectDelete,
		SpecialDaySendingStarted = SendingSpecialdayCalendar,
		/// <summary>
		/// Resolves to LocalityOnline, 20009, the same as PolledOnlineLocality and
		/// PollingLog_Gateway_Online.
		/// </summary>
		StateChangeToLocalityRunning = LocalityOnline,
		[EnumMember] SuppliedPowerLevelNotNominal = 23614,
		[EnumMember] SuppliedPowerLevelNotNominal_AlmRestored = 23615,
		Svc_OperatorGroup_Added = OperatorActionObjectCreate,
		Svc_OperatorGroup_Changed = OperatorActionObjectUpdate,
		Svc_OperatorGroup_Deleted = OperatorActionObjectDelete,
		[EnumMember] SystemPerformanceNormalAgain = 23619,
		/// <summary>
		/// Carries its own 23620, apart from AutomaticAlarmReset, 15015. System_TimeAdjusted on the
		/// next line does resolve to an existing code, PCTimeAdjusted, 15016.
		/// </summary>
		[EnumMember] System_AutomaticAlarmReset = 23620,
		System_TimeAdjusted = PCTimeAdjusted,
		/// <summary>
		/// TMAX resolves to Unsupported, −1, the lowest value in the enum.
		/// </summary>
		TMAX = Unsupported,
		TaskConfigured = OperatorActionObjectCreate,
		TaskDeleted = OperatorActionObjectDelete,
		TaskModified = OperatorActionObjectUpdate,
		TheWebAPIAlreadyStarted = WebAPIPortAlreadyInUse,
		[EnumMember] TimeAcces = 23627,
		TimeChangeDetected = PCTimeAdjusted,
		/// <summary>
		/// The three TimeChanged_By names take 23629 to 23631 and do not equal TimeChanged, 105.
		/// </summary>
		[EnumMember] TimeChanged_ByBackOffice = 23629,
		[EnumMember] TimeChanged_ByHost = 23630,
		[EnumMember] TimeChanged_ByNetwork = 23631,
		ToManyKeysForControlUnit = NotEnoughRoomForKeys,
		[EnumMember] UhfAccessDoorOpenedWithCode = 23633,
		[EnumMember] UhfAccessDoorOpenedWithCode_AreaDischarged = 23634,
		[EnumMember] UhfAccessDoorOpenedWithCode_AreaIsAdded = 23635,
		[EnumMember] UhfAccessGranted = 23636,
		[EnumMember] UhfAccessGrantedIN = 23637,
		[EnumMember] UhfAccessGrantedWithStarInput = 23638,
		[EnumMember] UhfAccessGranted_AreaDischarged = 23639,
		[EnumMember] UhfAccessGranted_AreaIsAdded = 23640,
		[EnumMember] UhfAccessOutReaderIgnoreAntiPassback = 23641,
		[EnumMember] UhfAccessToCity = 23642,
		[EnumMember] UhfAccessToCityWithStarInput = 23643,
		[EnumMember] UnacknowledgedAlarmCountReductionBacklogAction = 23644,
		/// <summary>
		/// UnarmCommand resolves to the operator's unarm, 22031.
		/// </summary>
		UnarmCommand = OperatorActionUnarmAlarm,
		[EnumMember] UnauthorizedOperatorAccess_ByDevice = 23646,
		[EnumMember] UnauthorizedOperatorAccess_Bypass = 23647,
		UniLockClientConnecting = ClientConnected,
		UniLockClientDisconnected = ClientDisconnected,
		[EnumMember] UnknownDASGroup = 23650,
		UserChangedSearchNameSetup = OperatorActionObjectUpdate,
		[EnumMember] UserpinLog_ProgramStarted = 23652,
		[EnumMember] UserpinLog_ProgramStopped = 23653,
		VOgruppeAngelegt = OperatorActionObjectCreate,
		VOgruppeGeaendert = OperatorActionObjectUpdate,
		VideoServerCreated = OperatorActionObjectCreate,
		VideoServerEdited = OperatorActionObjectUpdate,
		/// <summary>
		/// These WebAPI names resolve to the 21207 to 21212 members: the missing certificate is
		/// 21212, the error is 21207, start 21208, stop 21209 and the expiry warning 21210.
		/// </summary>
		WebAPICertMissing = WebAPICertificateMissing,
		WebAPIError = WebAPIStartupFailed,
		WebAPIStarted = WebAPIStartedSuccessfully,
		WebAPIStopped = WebAPIStoppedSuccessfully,
		WebAPI_CertificateWillExpire = WebAPICertificateExpiring,
		/// <summary>
		/// The WebApi_ new members take 23664, 23666 to 23668 and 23671 to 23672. The two
		/// ProgramStarted and ProgramStopped names between them resolve to 21208 and 21209.
		/// </summary>
		[EnumMember] WebApi_ConfigError = 23664,
		[EnumMember] WebApi_KeyChangedInControlPoint = 23666,
		[EnumMember] WebApi_Login = 23667,
		[EnumMember] WebApi_LoginFailed = 23668,
		WebApi_ProgramStarted = WebAPIStartedSuccessfully,
		WebApi_ProgramStopped = WebAPIStoppedSuccessfully,
		[EnumMember] WebApi_Request = 23671,
		[EnumMember] WebApi_RequestFailed = 23672,
		WebControlSetupEdited = OperatorActionObjectUpdate,
		/// <summary>
		/// Web server login and logout resolve to the operator codes 22001 and 22002, so they
		/// cannot be told apart from client logins once stored.
		/// </summary>
		WebServerLogin = OperatorActionLogIn,
		WebServerLogout = OperatorActionLogOut,
		WebserverFailedToStart = WebserverFailedToOpen,
		[EnumMember] WebserverLogWriter = 23677,
		WebserverStarted = WebserverStartedSuccessfully,
		WebserverStopped = WebserverStoppedSuccessfully,
		/// <summary>
		/// Resolves to ExternalWebServiceHttpError, 11041, the same number as a11041,
		/// BookingSchedulingInvalidResponse and Import_Error_WebServiceConnectionHttpError.
		/// </summary>
		WinkasRequestInvalid = ExternalWebServiceHttpError,
		// Other spellings that callers use for the members above.
		WebAPI_CertificateExpired = WebAPICertificateExpired,
		/// <summary>
		/// DAS_Armed resolves to the appended DASArmed, 23139, not to DASArmedStarNumber, 151. An
		/// enum member may refer to a member declared earlier or later, as long as the references
		/// do not form a cycle.
		/// </summary>
		DAS_Armed = DASArmed,
		/// <summary>
		/// A two-step alias: WebAPIError resolves to WebAPIStartupFailed, so this name also carries
		/// 21207 and serializes under that member.
		/// </summary>
		WebApi_Error = WebAPIError,
    }
}
