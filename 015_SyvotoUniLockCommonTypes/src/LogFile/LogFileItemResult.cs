using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    /// <summary>
    /// Each block starts at an explicit base and the rest count up from it, for example
    /// OkFileImport is 10002 and ErrorDatabaseAttachment 50002.
    /// </summary>
    public enum LogFileItemResult
    {
        // Ok
        [EnumMember]
        Ok = 10001,
        /// <summary>
        /// Adding a member inside a block shifts every later value in that block, so append new
        /// ones at the block's end.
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
        [EnumMember]
        SummaryObjectPersistence,

        // Warnings
        [EnumMember]
        WarningObjectCreate = 30001,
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
        [EnumMember]
        ErrorMaintenance,
        // Other spellings that callers use for the members above.
        Success = Ok,
        Succeeded = Ok,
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
        ErrorSummaryCaching = ErrorCaching,
        ErrorItemDoublet = ErrorObjectDoublet,
        ErrorObjectPersist = ErrorObjectPersistence,
        ErrorImportLimited = ErrorLimitedImport,
        ErorPersistenceMode = ErrorPersistenceMode,
        WarningUnsupportedEncoding = WarningFileUnsupportedEncoding,
        WarningObjectPersist = WarningObjectPersistence,
        SummaryObjectPersist = SummaryObjectPersistence,
        Failed = Error,
    }
}
