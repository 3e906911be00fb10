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
        /// The OBSOLETE_ prefix is part of the serialized name. DataContract enums go over the wire
        /// by member name, so renaming this member breaks clients that still use the old name. The
        /// number 11010 stays reserved so that stored entries with this code still map to a member.
        /// Do not reuse it for a new code.
        /// </summary>
        [EnumMember] OBSOLETE_ExchangeWebServiceImportStarted = 11010,

        /// <summary>
        /// Pairs with the import-started code at 11010 and keeps 11011 reserved for the same
        /// reason. Keep the member, with its name and value, while stored logs or older clients may
        /// still carry it.
        /// </summary>
        [EnumMember] OBSOLETE_ExchangeWebServiceImportEnded = 11011,

        /// <summary>
        /// First of the live codes in the 11012-11015 block, which follows the two obsolete import
        /// codes at 11010 and 11011. Values here are explicit and the block is not contiguous with
        /// the data exchange codes at 11035. Insert new codes of this kind into the unused numbers
        /// rather than renumbering.
        /// </summary>
        [EnumMember] ExchangeWebServiceNoConnection = 11012,

        /// <summary>
        /// Has an explicit value like its neighbours, so its position in the list does not affect
        /// its number. Only the ComServer firmware codes further down depend on their order.
        /// </summary>
        [EnumMember] ExchangeWebServiceRoomMissing = 11013,

        /// <summary>
        /// Explicit value 11014. The ExchangeWebService codes run 11012 to 11015 without gaps, so a
        /// new code in this group needs a number outside that range.
        /// </summary>
        [EnumMember] ExchangeWebServiceRoomsNotLoaded = 11014,

        /// <summary>
        /// Last code of the 11010-11015 block. The next explicit value is 11030, leaving
        /// 11016-11029 unused within this enum.
        /// </summary>
        [EnumMember] ExchangeWebServiceAppointmentsNotLoaded = 11015,

        /// <summary>
        /// Start of a separate 11030-11032 block for import and webhook failures. The numbers are
        /// explicit, so adding members between the blocks does not move them.
        /// </summary>
        [EnumMember] ConventusImportError = 11030,

        /// <summary>
        /// Value 11031. The enum is serialized by member name, so the name is what clients match
        /// on. The number is what stored log rows hold. Changing either breaks one side.
        /// </summary>
        [EnumMember] ConventusWebhookError = 11031,

        /// <summary>
        /// Last of the 11030-11032 block. The data exchange error codes restart at 11035, so 11033
        /// and 11034 are unused here.
        /// </summary>
        [EnumMember] ConventusWebhookBadRequest = 11032,

        /// <summary>Data exchange import has failed. Error message:</summary>
        [EnumMember] DataExchangeImportError = 11035,

        /// <summary>Data exchange cleanup has failed. Error message:</summary>
        [EnumMember] DataExchangeCleanupError = 11036,

        /// <summary>
        /// Kept under the OBSOLETE_ prefix at 11040 so existing log entries and older clients still
        /// resolve. The live external web service codes continue at 11041 and 11042. Do not hand
        /// 11040 to a new meaning.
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
        /// This member and the next have no explicit value, so each takes the previous value plus
        /// one. After LicenseState = 20011, ComServerFirmwareUpdateOK becomes 20012 and
        /// ComServerFirmwareUpdateFailed becomes 20013, just below the explicit
        /// LocalityOfflinePollerStart = 20014. Inserting a member above these two, or changing
        /// LicenseState, would silently shift both numbers. They could then collide with 20014 or
        /// later codes, and log entries already stored as numbers would be misread.
        /// </summary>
        [EnumMember] ComServerFirmwareUpdateOK,
        /// <summary>
        /// Takes 20013 only because it directly follows ComServerFirmwareUpdateOK (20012). Moving
        /// it, or giving the previous member another value, changes this number too. Give it an
        /// explicit value before reordering.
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
		Control_AsteriskNumberExitReader = StarInputOutreader,
		Control_ChangedToBackupPower = ChangedToBatteryOperation,
		Control_ChangedToPrimaryPower = ChangedToPowerOperation,
		Control_ClosedAfterAlarm = DoorClosedAfterAlarm,
		Control_DASArmed_AfterPreAlarm = DASArmedAfterPrealarm,
		Control_DASArmed_AlarmTime = DASArmedByAlarm,
		Control_DASArmed_AlarmTimeExternalDAS = DASArmedByAlarmExternal,
		Control_DASArmed_AlarmTimeFromParent = DASArmedByAlarmExternalSuperDAS,
		Control_DASArmed_AsteriskNumber = DASArmedStarNumber,
		Control_DASArmed_AsteriskNumberExternalDAS = DASArmedStarNumberExternal,
		Control_DASArmed_AsteriskNumberExternalDASTotalArm = DASArmedStarNumberExternalTotalArm,
		Control_DASArmed_AsteriskNumberFromParent = DASArmedStarNumberExternalSuperDAS,
		Control_DASArmed_AsteriskNumberReaderExit = DASArmedStarNumberOutreader,
		Control_DASArmed_AsteriskNumberTotalArm = DASArmedStarNumberTotalArm,
		Control_DASArmed_AsteriskNumberTotalArmReaderExit = DASArmedStarNumberTotalArmOutreader,
		Control_DASArmed_SecurityLevelUnlocked = DASArmedSecuritylevelChanged,
		Control_DASCountDownProgram_ArmsAtAlarmTime = DASTimerArmsAt,
		Control_DASCountDownProgram_AsteriskNumber = DASTimerProgrammed,
		Control_DASCountDownProgram_AsteriskNumberExitReader = DASTimerProgrammedOutreader,
		Control_DASCountDownProgram_AsteriskNumberExternal = DASTimerProgrammedExternal,
		Control_DASCountDownProgram_AsteriskNumberExternalTotalArm = DASTimerProgrammedExternalTotalArm,
		Control_DASCountDownProgram_AsteriskNumberFromParent = DASTimerProgrammedExternalSuperDAS,
		Control_DASCountDownProgram_ResetCountDown = DASTimerReset,
		Control_DASCountDownProgram_TotalArmAsteriskNumber = DASTimerProgrammedTotalArm,
		Control_DASCountDownProgram_TotalArmAsteriskNumberExitReader = DASTimerProgrammedTotalArmOutreader,
		Control_DASInput_AlarmTime = DASInputAlarmArmed,
		Control_DASInput_NormalTime = DASInputAlarmUnarmed,
		Control_DASPreAlarm_AsteriskNumber = DASPrealarmStartedStarNumber,
		Control_DASPreAlarm_AsteriskNumberExitReader = DASPrealarmStartedStarNumberOutreader,
		Control_DASPreAlarm_AsteriskNumberExternal = DASPrealarmStartedStarNumberExternal,
		Control_DASPreAlarm_AsteriskNumberExternalTotalArm = DASPrealarmStartedStarNumberExternalTotalArm,
		Control_DASPreAlarm_AsteriskNumberFromParent = DASPrealarmStartedStarNumberExternalSuperDAS,
		Control_DASPreAlarm_BackStopTime = DASPrealarmStartedLibero,
		Control_DASPreAlarm_CountDown = DASPrealarmStartedTimer,
		Control_DASPreAlarm_CountDownFromParentBackStop = DASPrealarmStartedOverDASLibero,
		Control_DASPreAlarm_CountDownFromParentWorkingHours = DASPrealarmStartedOverDASWorkingHoursEnded,
		Control_DASPreAlarm_PostponeTimeExpired = DASPrealarmStartedBuyingTimeExpired,
		Control_DASPreAlarm_TotalArmAsteriskNumber = DASPrealarmStartedStarNumberTotalArm,
		Control_DASPreAlarm_TotalArmAsteriskNumberExitReader = DASPrealarmStartedStarNumberTotalArmOutreader,
		Control_DASPreAlarm_WorkingHoursTime = DASPrealarmStartedWorkingHoursEnded,
		Control_DASUnarmed_AlarmTime = DASUnarmedByAlarm,
		Control_DASUnarmed_AlarmTimeChildExternal = DASUnarmedByAlarmExternalSubDAS,
		Control_DASUnarmed_AlarmTimeExternal = DASUnarmedByAlarmExternal,
		Control_DASUnarmed_CommonPIN = DASUnarmedCommonPIN,
		Control_DASUnarmed_CommonPINChildExternal = DASUnarmedCommonPINExternalSubDAS,
		Control_DASUnarmed_CommonPINExternal = DASUnarmedCommonPINExternal,
		Control_DASUnarmed_KeyOrPIN = DASUnarmedKeyAndOrPIN,
		Control_DASUnarmed_KeyOrPINChildExternal = DASUnarmedKeyAndOrPINExternalSubDAS,
		Control_DASUnarmed_KeyOrPINExternal = DASUnarmedKeyAndOrPINExternal,
		Control_DASUnarmed_KeyOrPINReaderExit = DASUnarmedKeyOrPINOutreader,
		Control_DASUnarmed_WorkingHoursTable = DASUnarmedWorkingHoursStarted,
		Control_DAS_ReaderExitDoesNotUnlock = DASBuyingTimeOutreaderDoesNotUnlock,
		Control_DateTimeChangeStart = TimeChanging,
		Control_DateTimeChanged = TimeChanged,
		Control_DaylightSavingAutoSwitch = TimeAdjustedToDST,
		Control_DoubleAsteriskNumber = StarStarInput,
		Control_DoubleAsteriskNumberExitReader = StarStarInputOutreader,
		Control_DuressCode = AssaultcodeUsed,
		Control_ForcedOpen = DoorForcedOpen,
		Control_InputLevelHigh = InputLevelHigh,
		Control_InputLevelLow = InputLevelLow,
		Control_InstallationChecksumError = ChecksumErrorInControlPointIDNumber,
		Control_KeyChecksumError = ChecksumErrorInControlPointKeys,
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
		Control_Lock_ArmedDAS = DoorLockedDAS,
		Control_Lock_CommonPIN = DoorLockedCommonPIN,
		Control_Lock_Key = DoorLockedKey,
		Control_Lock_KeyAndPIN = DoorLockedKeyAndPIN,
		Control_Lock_KeyOrPIN = DoorLockedKeyOrPIN,
		Control_Lock_SecurityLevel = DoorLockedSecuritylevel,
		Control_LogMemoryOverflow = OverrunInLog,
		Control_LogcardUsed_WasLocked = LogcardDoorWasLocked,
		Control_LogcardUsed_WasLockedExitReader = LogcardDoorWasLockedOutreader,
		Control_LogcardUsed_WasUnlocked = LogcardDoorWasUnlocked,
		Control_LogcardUsed_WasUnlockedExitReader = LogcardDoorWasUnlockedOutreader,
		Control_NormalTimeAutoSwitch = TimeAdjustedToNormalTime,
		Control_NotClosed = DoorNotClosed,
		Control_OperationChecksumError = ChecksumErrorInControlPointOperation,
		Control_ProgramChecksumError = ChecksumErrorInControlPointTimetables,
		Control_SecurityLevelChanged_WasLocked = SecuritylevelChangedWasLocked,
		Control_SecurityLevelChanged_WasUnlocked = SecuritylevelChangedWasUnlocked,
		Control_SecurityLevelChecksumError = ChecksumErrorInControlPointSecuritylevel,
		Control_Sending_AllKeys = SendingAllKeys,
		Control_Sending_AllPrograms = SendingAllTimetables,
		Control_Sending_DeleteAllKeys = PersonAllDeletedInKPunkt,
		Control_Sending_DeleteAndAddProgram = SendDeleteAndAddTimeTable,
		Control_Sending_DeleteProgram = DeletingTimetable,
		Control_Sending_Operation = SendingDrift,
		Control_Sending_Program = SendingTimetable,
		Control_Sending_ProgramException = SendTimeTableException,
		Control_Sending_SecurityLevelProgram = SendingSecuritylevelTimetable,
		Control_Sending_SecurityLevelProgramException = SendSecurityLevelTimeTableException,
		Control_Sending_SpecialDayCalendar = SendingSpecialdayCalendar,
		Control_ShutdownDone = DoorcomputerShutdown,
		Control_UnlockTime_CommonPIN = DoorUnlockedTimeCommonPIN,
		Control_UnlockTime_Key = DoorUnlockedTimeKey,
		Control_UnlockTime_KeyAndPIN = DoorUnlockedTimeKeyAndPIN,
		Control_UnlockTime_KeyOrPIN = DoorUnlockedTimeKeyOrPIN,
		Control_UnlockTime_KeyOrPINExitReader = DoorUnlockedTimeKeyOrPINOutreader,
		Control_Unlock_ArmedDAS = DoorUnlockedDAS,
		Control_Unlock_CommonPIN = DoorUnlockedCommonPIN,
		Control_Unlock_ExitButton = DoorUnlockedEgressButton,
		Control_Unlock_Key = DoorUnlockedKey,
		Control_Unlock_KeyAndPIN = DoorUnlockedKeyAndPIN,
		Control_Unlock_KeyOrPIN = DoorUnlockedKeyOrPIN,
		Control_Unlock_SecurityLevel = DoorUnlockedSecuritylevel,
		Control_Unsupported = Unsupported,
		Control_WrongPIN = WrongPIN,
		Control_WrongPIN5Times = WrongPINFiveTimes,
		Control_WrongPIN5TimesExitReader = WrongPINFiveTimesOutreader,
		Control_WrongPIN_ExitReader = WrongPINOutreader,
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
		DAS_TimerProgrammed191 = DASTimerProgrammed,
		DAS_TimerProgrammed192 = DASTimerProgrammedOutreader,
		DAS_TimerProgrammed193 = DASTimerProgrammedTotalArm,
		DAS_TimerProgrammed194 = DASTimerProgrammedTotalArmOutreader,
		DAS_TimerProgrammed195 = DASTimerProgrammedExternal,
		DAS_TimerProgrammed196 = DASTimerProgrammedExternalTotalArm,
		DAS_TimerProgrammed197 = DASTimerProgrammedExternalSuperDAS,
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
		DoorLocked11 = DoorLockedCommonPIN,
		DoorLocked12 = DoorLockedKeyOrPIN,
		DoorLocked13 = DoorLockedKey,
		DoorLocked14 = DoorLockedKeyAndPIN,
		DoorLocked15 = DoorLockedSecuritylevel,
		DoorLocked16 = DoorLockedDAS,
		DoorUnlocked25 = DoorUnlockedEgressButton,
		DoorUnlockedTimeTable21 = DoorUnlockedTimeCommonPIN,
		DoorUnlockedTimeTable22 = DoorUnlockedTimeKeyOrPIN,
		DoorUnlockedTimeTable23 = DoorUnlockedTimeKey,
		DoorUnlockedTimeTable24 = DoorUnlockedTimeKeyAndPIN,
		DoorUnlockedTimeTable26 = DoorUnlockedTimeKeyOrPINOutreader,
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
		LogcardUsed53 = LogcardDoorWasLocked,
		LogcardUsed54 = LogcardDoorWasUnlocked,
		LogcardUsed55 = LogcardDoorWasLockedOutreader,
		LogcardUsed56 = LogcardDoorWasUnlockedOutreader,
		NewSoftwareError_20013 = ComServerFirmwareUpdateFailed,
		P_10007 = ChecksumDifferencePcToControlPointTimetables,
		P_10008 = ChecksumDifferencePcToControlPointSecurityLevel,
		P_15022 = ChecksumErrorInPcTimetables,
		P_15023 = ChecksumErrorInPcSecurityLevel,
		PersonEnterArea = PersonArrivedInArea,
		PersonLeaveArea = PersonLeftArea,
		PollingLogNumber22008 = OperatorActionDatabaseBackup,
		PollingLog_Area_ApbViolation = AreaAntipassbackViolationDetected,
		PollingLog_Area_DAS_ArmingDone = AreaDasArmingRemovedPerson,
		PollingLog_Area_Depart = PersonLeftArea,
		PollingLog_Area_PersonArrival = PersonArrivedInArea,
		PollingLog_Area_TimeLimitExpired = AreaStayTimeExpired,
		PollingLog_BackupStartedAutomatically = AutomaticBackupStarted,
		PollingLog_ChecksumDifference_Key = ChecksumDifferencePcToControlPointKeys,
		PollingLog_ChecksumDifference_Operation = ChecksumDifferencePcToControlPointOperation,
		PollingLog_ChecksumDifference_Program = ChecksumDifferencePcToControlPointTimetables,
		PollingLog_ChecksumDifference_SecurityLevel = ChecksumDifferencePcToControlPointSecurityLevel,
		PollingLog_ChecksumError_Keys = ChecksumErrorInPcKeys,
		PollingLog_ChecksumError_Operation = ChecksumErrorInPcOperation,
		PollingLog_ChecksumError_Programs = ChecksumErrorInPcTimetables,
		PollingLog_ChecksumError_SecurityLevels = ChecksumErrorInPcSecurityLevel,
		PollingLog_ControlPointAddedToPersonGroup = OperatorActionAddedControlPointToPersonGroup,
		PollingLog_ControlPointOffline = ControlPointOffline,
		PollingLog_ControlPointOnline = ControlPointOnline,
		PollingLog_ControlPointRemovedFromPersonGroup = OperatorActionRemovedControlPointFromPersonGroup,
		PollingLog_ControlPoint_OfflineAtPollingStart = ControlPointOfflinePollingStart,
		PollingLog_DatabaseAttached_DataDB = DatabaseAttached,
		PollingLog_DatabaseAttached_LogDB = LogAttached,
		PollingLog_DatabaseBackup = DatabaseBackup,
		PollingLog_DatabaseBackupDelayed = DelayedDatabaseBackup,
		PollingLog_DatabaseDetached_DataDB = DatabaseDetached,
		PollingLog_DatabaseDetached_LogDB = LogDetached,
		PollingLog_ExpansionModuleNotInstalled = RAMNotInstalled,
		PollingLog_ExportAccessDenied_DataExchange = DataExchangeExportAccessDenied,
		PollingLog_ExportError_DataExchange = DataExchangeExportError,
		PollingLog_ExportMaxSizeReached = ExportFileMaxSizeReached,
		PollingLog_FirmwareUpdateFailed = ComServerFirmwareUpdateFailed,
		PollingLog_FirmwareUpdateSuccess = ComServerFirmwareUpdateOK,
		PollingLog_Gateway_ConnectionError = ConnectionError,
		PollingLog_Gateway_ConnectionErrorInvalidEncryptionKey = OBSOLETE_ConnectionInvalidEncryptionKey,
		PollingLog_Gateway_Offline = LocalityOffline,
		PollingLog_Gateway_OfflineAtPollerStart = LocalityOfflinePollerStart,
		PollingLog_Gateway_OfflineAtPollerStart_TimedOut = LocalityOfflineAtStartupInTime,
		PollingLog_Gateway_Online = LocalityOnline,
		PollingLog_Gateway_PollingStarted = PollingStartedLocality,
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
		PollingLog_LicenseNumberChanged = LicenseState,
		PollingLog_LowResourcesBackupSourceDrive = SystemResourcesLowBackupSourceDrive,
		PollingLog_LowResourcesBackupTargetDrive = SystemResourcesLowBackupTargetDrive,
		PollingLog_LowResourcesDataDB = SystemResourcesLowDataDB,
		PollingLog_LowResourcesDrive = SystemResourcesLowDrive,
		PollingLog_LowResourcesLogDB = SystemResourcesLowLogDB,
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
		PollingLog_OperatorSelectedClearLogDB = OperatorActionLogDBCleanup,
		PollingLog_OperatorSelectedRecalculateKeyChecksum = OperatorActionRecalculateChecksums,
		PollingLog_OperatorSharingChanged = OperatorActionFolderSharing,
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
		PollingLog_PersonValidityPeriodChanged_Add = PersonValidityPeriodChangedAdd,
		PollingLog_PersonValidityPeriodChanged_AddAlreadyValid = PersonValidityPeriodChangedAddAlreadyValid,
		PollingLog_PersonValidityPeriodChanged_Delete = PersonValidityPeriodChangedDelete,
		PollingLog_PersonValidityPeriodChanged_DeleteAlreadyInvalid = PersonValidityPeriodChangedDeleteAlreadyInvalid,
		PollingLog_PollerServiceStarted = PollerServiceStarted,
		PollingLog_PollerServiceStopped = PollerServiceStopped,
		PollingLog_PollingStarted = PollingStarted,
		PollingLog_PollingStopped = PollingStopped,
		PollingLog_PurgeDatabase_LogDB = LogDBCleanupStarted,
		PollingLog_PurgedDatabase_LogDB = LogDBCleanupDone,
		PollingLog_StartingWebAPIFailed = WebAPIStartupFailed,
		PollingLog_StartingWebAPIPortInUse = WebAPIPortAlreadyInUse,
		PollingLog_StartingWebServerFailed = WebserverFailedToOpen,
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
		Some11001 = DatabaseBackup,
		Some11002 = DelayedDatabaseBackup,
		Some20901 = SystemResourcesLowDrive,
		Some20902 = SystemResourcesLowDataDB,
		Some20903 = SystemResourcesLowLogDB,
		Some20904 = SystemResourcesLowBackupSourceDrive,
		Some20905 = SystemResourcesLowBackupTargetDrive,
		Some22013 = OperatorActionPollingStoppedGeneral,
		Some22041 = OperatorActionPollingStartedOfLocality,
		Some22042 = OperatorActionPollingStoppedOfLocality,
		Some22043 = OperatorActionPollingStartedOfControlPoint,
		Some22044 = OperatorActionPollingStoppedOfControlPoint,
		StarInput124 = StarInput,
		StarInput125 = StarInputOutreader,
		TASK22004 = OperatorActionObjectUpdate,
		TimeTableOverFertileAccepted_15031 = SendTimeTableException,
		TransmitAllKeys_15010 = SendingAllKeys,
		TransmitDriftString_15009 = SendingDrift,
		Unknown = Undefined,
		_10010 = TooManyTimeTablesInControlPoint,
		_22003 = OperatorActionObjectCreate,
		_22004 = OperatorActionObjectUpdate,
		a11035 = DataExchangeImportError,
		a11041 = ExternalWebServiceHttpError,
		a11042 = ExternalWebServiceAuthenticationError,
		v22004 = OperatorActionObjectUpdate,
    }
}
