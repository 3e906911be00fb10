/*
 * Numbers the function, or step, recorded in a log item. Every member is numbered explicitly, so
 * its place in the list carries no meaning; the aliases below the comments reuse existing numbers,
 * and the added members take 8006, 8013 and 8018 to 8043.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    public enum LogFileItemFunction
    {
        /// <summary>
        /// default(LogFileItemFunction) is 0, so an item never given a function reads as Unknown,
        /// which None and UnknownFunction also name.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        // Import

        [EnumMember]
        ImportCancelled = 1001,

        /// <summary>
        /// The thousands digit groups the steps: 2xxx import, 3xxx backup, 4xxx caching, 5xxx
        /// validation, 6xxx deletion, 7xxx object changes, 8xxx maintenance; where a group has
        /// Start and End members they frame its work value, e.g. ImportStart 2001, Import 2002,
        /// ImportEnd 2003.
        /// </summary>
        [EnumMember]
        ImportStart = 2001,
        [EnumMember]
        Import = 2002,
        [EnumMember]
        ImportEnd = 2003,
        [EnumMember]
        Summary = 2004,

        [EnumMember]
        BackupStart = 3001,
        [EnumMember]
        BackupEnd = 3002,

        [EnumMember]
        CachingStart = 4001,
        [EnumMember]
        Caching = 4002,
        [EnumMember]
        CachingEnd = 4003,

        [EnumMember]
        ValidationStart = 5001,
        [EnumMember]
        Validation = 5002,
        [EnumMember]
        ValidationEnd = 5003,

        [EnumMember]
        DeletionPrepareStart = 6001,
        [EnumMember]
        DeletionPrepareEnd = 6002,
        [EnumMember]
        DeletionExecuteStart = 6003,
        [EnumMember]
        DeletionExecuteEnd = 6004,

        [EnumMember]
        Create = 7001,
        [EnumMember]
        Update = 7002,
        [EnumMember]
        Delete = 7003,
        [EnumMember]
        Persistence = 7004,
        [EnumMember]
        Copy = 7005,

        // Maintenance

        [EnumMember]
        MaintenanceStart = 8001,
        [EnumMember]
        MaintenanceStartManual = 8002,
        [EnumMember]
        Maintenance = 8003,
        [EnumMember]
        MaintenanceEnd = 8004,
        // Other spellings that callers use for the members above.
        MaintenanceStarted = MaintenanceStart,
        MaintenanceStartedByOperator = MaintenanceStartManual,
        MaintenanceExecute = Maintenance,
        ObjectCreate = Create,
        ObjectUpdate = Update,
        ObjectDelete = Delete,
        ObjectPersist = Persistence,
        UnknownFunction = Unknown,
        None = Unknown,
        ImportCanceled = ImportCancelled,
        /// <summary>
        /// Parsing an alias such as ImportBegin yields 2001, the same value as ImportStart, and
        /// Enum.ToString on that value may return either name.
        /// </summary>
        ImportBegin = ImportStart,
        ImportExecute = Import,
        ImportSummary = Summary,
        CachingBegin = CachingStart,
        CachingExecute = Caching,
        ValidationBegin = ValidationStart,
        ValidationExecute = Validation,
        BackupBegin = BackupStart,
        DeleteExecuteBegin = DeletionExecuteStart,
        DeleteExecuteEnd = DeletionExecuteEnd,
        DeletePrepareBegin = DeletionPrepareStart,
        DeletePrepareEnd = DeletionPrepareEnd,
        Edit = Update,
        FileCopy = Copy,
        MaintenanceBegin = MaintenanceStart,
        MaintenanceBeginManual = MaintenanceStartManual,
        // Values that callers use and the list above lacks.
        [EnumMember]
        CONFIGURATION_DOORGROUP = 8006,
        /// <summary>
        /// The added members share the 8xxx block with the maintenance members, following
        /// MaintenanceEnd at 8004.
        /// </summary>
        [EnumMember]
        ImportSource = 8013,
        SYSTEM_DATABASE_ATTACHMENT_ERROR_IMPORT = Import,
        /// <summary>
        /// Service and SYSTEM_DATABASE_ATTACHMENT_ERROR_IMPORT both equal Import, 2002, so such
        /// items can't be told apart from import items by value.
        /// </summary>
        Service = Import,
        /// <summary>
        /// Shares its name but not its value with LogFileItemResult.SubTaskBegin (50042), as
        /// TaskBegin and TaskSubStarted do, so converting between the two enums through int does
        /// not match these names.
        /// </summary>
        [EnumMember]
        SubTaskBegin = 8018,
        [EnumMember]
        SubTaskEnd = 8019,
        [EnumMember]
        SubTaskError = 8020,
        [EnumMember]
        SubTaskInfo = 8021,
        [EnumMember]
        SubTaskProgress = 8022,
        [EnumMember]
        SubTaskSkipped = 8023,
        [EnumMember]
        SubTaskWarning = 8024,
        [EnumMember]
        TaskBegin = 8025,
        [EnumMember]
        TaskCompletionStatus = 8026,
        [EnumMember]
        TaskDurationReport = 8027,
        [EnumMember]
        TaskEnd = 8028,
        [EnumMember]
        TaskError = 8029,
        [EnumMember]
        TaskSubError = 8030,
        [EnumMember]
        TaskSubResults = 8031,
        [EnumMember]
        TaskSubStarted = 8032,
        [EnumMember]
        TaskWarning = 8033,
        [EnumMember]
        UnexpectedError = 8034,
        [EnumMember]
        UnexpectedException = 8035,
        [EnumMember]
        UnexpectedInfo = 8036,
        [EnumMember]
        UnexpectedMessage = 8037,
        [EnumMember]
        UnexpectedWarning = 8038,
        [EnumMember]
        UnformattedCategorizedError = 8039,
        [EnumMember]
        UnformattedCategorizedInfo = 8040,
        [EnumMember]
        UnformattedCategorizedMessage = 8041,
        [EnumMember]
        UnformattedCategorizedWarning = 8042,
        [EnumMember]
        UnformattedMessage = 8043,
    }
}
