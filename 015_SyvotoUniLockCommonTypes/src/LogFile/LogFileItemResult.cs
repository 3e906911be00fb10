/*
 * Numbers the outcome recorded for a log item. The section comments and leading digit form blocks:
 * Ok 1xxxx, Summary 2xxxx, Warnings 3xxxx and Errors 5xxxx, each starting at xx001 and counting up
 * by one for every unnumbered member. Names after the later comments are aliases of existing
 * values, and the added members take explicit numbers from 50026 to 50081, carrying on from the
 * last error.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    public enum LogFileItemResult
    {
        // Ok
        [EnumMember]
        Ok = 10001,
        /// <summary>
        /// Members without an initializer count on from the one before: OkFileImport is 10002,
        /// OkObjectUnchanged 10008 and MaintenanceNoChangesRequiredEnd 10013, so inserting a member
        /// inside this run shifts every later number.
        /// </summary>
        [EnumMember]
        OkFileImport,
        [EnumMember]
        OkFileCopy,
        [EnumMember]
        OkFileDelete,
        [EnumMember]
        OkObjectCreate,
        [EnumMember]
        OkObjectUpdate,
        [EnumMember]
        OkObjectDelete,
        [EnumMember]
        OkObjectUnchanged,
        [EnumMember]
        OkObjectDeletion,
        [EnumMember]
        OkMaintenanceBegin,
        [EnumMember]
        OkMaintenanceUpdate,
        [EnumMember]
        OkMaintenanceEnd,
        [EnumMember]
        MaintenanceNoChangesRequiredEnd,

        // Summary
        [EnumMember]
        SummaryCaching = 20001,
        /// <summary>
        /// Counts on from SummaryCaching, so this is 20002.
        /// </summary>
        [EnumMember]
        SummaryObjectPersistence,

        // Warnings
        [EnumMember]
        WarningObjectCreate = 30001,
        /// <summary>
        /// The warning run goes from WarningObjectCreate 30001 to WarningObjectPersistence 30005.
        /// </summary>
        [EnumMember]
        WarningObjectUpdate,
        [EnumMember]
        WarningDatabaseAttachment,
        [EnumMember]
        WarningFileUnsupportedEncoding,
        [EnumMember]
        WarningObjectPersistence,

        // Errors
        [EnumMember]
        Error = 50001,
        /// <summary>
        /// The error run counts from Error 50001 to ErrorMaintenance 50025, e.g. ErrorFileNotFound
        /// is 50008 and ErrorObjectDoublet 50016.
        /// </summary>
        [EnumMember]
        ErrorDatabaseAttachment,
        [EnumMember]
        ErrorDatabaseBackup,
        [EnumMember]
        ErrorNoLicense,
        [EnumMember]
        ErrorLimitedImport,
        [EnumMember]
        ErrorSettingsNotFound,
        [EnumMember]
        ErrorFileNotStated,
        [EnumMember]
        ErrorFileNotFound,
        [EnumMember]
        ErrorFileAccess,
        [EnumMember]
        ErrorDatabaseRevisionIncorrect,
        [EnumMember]
        ErrorFileCopy,
        [EnumMember]
        ErrorFileDelete,
        [EnumMember]
        ErrorFileImport,
        [EnumMember]
        ErrorCaching,
        [EnumMember]
        ErrorTableNotLoaded,
        [EnumMember]
        ErrorObjectDoublet,
        [EnumMember]
        ErrorDataValidation,
        [EnumMember]
        ErrorDataValidationEnd,
        [EnumMember]
        ErrorObjectPersistence,
        [EnumMember]
        ErrorObjectCreate,
        [EnumMember]
        ErrorObjectUpdate,
        [EnumMember]
        ErrorObjectDelete,
        [EnumMember]
        ErrorPersistenceMode,
        [EnumMember]
        ErrorMaintenanceUpdate,
        /// <summary>
        /// This is 50025, the last counted value; the explicit numbers added below start at 50026,
        /// so they follow on without overlap.
        /// </summary>
        [EnumMember]
        ErrorMaintenance,
        // Other spellings that callers use for the members above.
        Success = Ok,
        Succeeded = Ok,
        /// <summary>
        /// Info equals Ok, 10001, as Success and Succeeded do, and each Info* alias equals its Ok*
        /// member, so InfoFileCopy is 10003.
        /// </summary>
        Info = Ok,
        InfoFileImport = OkFileImport,
        InfoFileCopy = OkFileCopy,
        InfoFileDelete = OkFileDelete,
        InfoObjectCreate = OkObjectCreate,
        InfoObjectUpdate = OkObjectUpdate,
        InfoObjectDelete = OkObjectDelete,
        InfoObjectUnchanged = OkObjectUnchanged,
        NotChanged = OkObjectUnchanged,
        InfoObjectDeletion = OkObjectDeletion,
        InfoMaintenanceBegin = OkMaintenanceBegin,
        InfoMaintenanceEnd = OkMaintenanceEnd,
        InfoMaintenanceUpdate = OkMaintenanceUpdate,
        NoMaintenanceRequired = MaintenanceNoChangesRequiredEnd,
        ErrorNoLicence = ErrorNoLicense,
        ErrorDatabaseRevision = ErrorDatabaseRevisionIncorrect,
        /// <summary>
        /// Equals ErrorCaching (50014), not SummaryCaching (20001).
        /// </summary>
        ErrorSummaryCaching = ErrorCaching,
        ErrorItemDoublet = ErrorObjectDoublet,
        ErrorObjectPersist = ErrorObjectPersistence,
        ErrorImportLimited = ErrorLimitedImport,
        ErorPersistenceMode = ErrorPersistenceMode,
        WarningUnsupportedEncoding = WarningFileUnsupportedEncoding,
        WarningObjectPersist = WarningObjectPersistence,
        SummaryObjectPersist = SummaryObjectPersistence,
        Failed = Error,
        // Values that callers use and the list above lacks.
        [EnumMember]
        ASSIGN_NEW_REALTIME_EVENTS_TO_DEVICES = 50026,
        [EnumMember]
        Cancelled = 50027,
        [EnumMember]
        CrossReference = 50028,
        [EnumMember]
        Deleted = 50029,
        [EnumMember]
        IMPORT_FINISHED = 50030,
        [EnumMember]
        IMPORT_STARTED = 50031,
        /// <summary>
        /// Equals OkObjectUnchanged (10008), like NotChanged, so it sits in the Ok block and
        /// differs from Skipped, which is 50040.
        /// </summary>
        OperationSkipped = OkObjectUnchanged,
        [EnumMember]
        ReportingEntry = 50033,
        [EnumMember]
        ReportingError = 50034,
        [EnumMember]
        ReportingInfo = 50035,
        [EnumMember]
        ReportingResultSummaryFatal = 50036,
        [EnumMember]
        ReportingResultSummaryOK = 50037,
        [EnumMember]
        ReportingWarning = 50038,
        [EnumMember]
        Revoked = 50039,
        [EnumMember]
        Skipped = 50040,
        [EnumMember]
        Started = 50041,
        [EnumMember]
        SubTaskBegin = 50042,
        [EnumMember]
        SucceededFalseNegative = 50043,
        [EnumMember]
        SucceededFalsePositive = 50044,
        /// <summary>
        /// Equals SummaryCaching, 20001.
        /// </summary>
        SummaryImport = SummaryCaching,
        [EnumMember]
        TOO_MANY_ACCESSPERMISSIONS = 50046,
        [EnumMember]
        TOO_MANY_GROUPS = 50047,
        [EnumMember]
        TaskBegin = 50048,
        [EnumMember]
        TaskEndedWithErrors = 50049,
        [EnumMember]
        TaskEndedWithWarnings = 50050,
        [EnumMember]
        TaskSubStarted = 50051,
        [EnumMember]
        UNKNOWN_ACCESSCONTROLLER = 50052,
        [EnumMember]
        UNKNOWN_ACCESSPERMISSION = 50053,
        [EnumMember]
        UNKNOWN_COMMUNICATOR = 50054,
        [EnumMember]
        UNKNOWN_DOORGROUP = 50055,
        [EnumMember]
        UNKNOWN_DOOR_PREFIX = 50056,
        [EnumMember]
        UPLOAD_NEW_CONFIGURATION_TO_DEVICES_FROM_LIST = 50057,
        [EnumMember]
        UniLockBackupJob = 50058,
        [EnumMember]
        UniLockCustom = 50059,
        [EnumMember]
        UniLockJobObjectFolder = 50060,
        [EnumMember]
        UniLockJobObjectGroup = 50061,
        [EnumMember]
        UniLockJobObjectJobTime = 50062,
        [EnumMember]
        UniLockJobObjectTimeMachine = 50063,
        [EnumMember]
        UniLockJobObjectUnit = 50064,
        [EnumMember]
        UniLockJobUserFolder = 50065,
        [EnumMember]
        UniLockJobUserGroup = 50066,
        [EnumMember]
        UniLockJobUserJobTime = 50067,
        [EnumMember]
        UniLockJobUserTimeMachine = 50068,
        [EnumMember]
        UniLockJobUserUnit = 50069,
        [EnumMember]
        UniLockObjectsFolder = 50070,
        [EnumMember]
        UniLockObjectsGroup = 50071,
        [EnumMember]
        UniLockObjectsJob = 50072,
        [EnumMember]
        UniLockObjectsTimeMachine = 50073,
        [EnumMember]
        UniLockObjectsUnit = 50074,
        [EnumMember]
        UniLockObjectsUser = 50075,
        [EnumMember]
        UniLockSafe = 50076,
        [EnumMember]
        UniLockSafeClosed = 50077,
        [EnumMember]
        UniLockSafeCreated = 50078,
        [EnumMember]
        UniLockSafeDeleted = 50079,
        [EnumMember]
        UniLockSafeEdited = 50080,
        [EnumMember]
        UniLockSafeOpened = 50081,
    }
}
