/*
 * Builds log entries that record maintenance, backup, import, caching, validation, object
 * persistence and file-handling steps as serializable data contracts. Each public static factory
 * picks a function code, a result code with its message arguments and an object description, then
 * passes them to the single private constructor, which hands them to SetProperties. Items built in
 * code therefore come only from these factories. The summary counters are filled afterwards by
 * object initializers in the few factories that need them. Factories that take an error message
 * copy it both into the result arguments and into ErrorMessage, while warning factories keep their
 * text only in the result.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LogFile {

  /// <summary>
  /// The contract namespace is part of the serialized identity of every member below. A sender and
  /// a receiver must use the same value, or DataContractSerializer will not match the type.
  /// </summary>
  [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
  public class LogFileItemData {

    #region Factory: Maintenance

    /// <summary>
    /// Opens a maintenance run. The flag only selects between two function codes: true gives
    /// MaintenanceStartedByOperator and false gives MaintenanceStarted. Index 0 and an empty object
    /// description mark the item as a run-level entry rather than one tied to a database.
    /// </summary>
    public static LogFileItemData MaintenanceStart(DateTime time, bool startedByOperator) {
      LogFileItemFunction function = startedByOperator ? LogFileItemFunction.MaintenanceStartedByOperator : LogFileItemFunction.MaintenanceStarted;

      return new LogFileItemData(0, time, new LogFileObjectDescription(), function, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// Records that a database needed no update. Unlike the run-level factories it takes a
    /// caller-supplied index, and it names the database through a SqlDatabase storage description.
    /// </summary>
    public static LogFileItemData MaintenanceNoChangedRequired(int index, DateTime time, string databaseName) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), LogFileItemFunction.Maintenance, new LogFileResult(LogFileItemResult.MaintenanceNoChangesRequiredEnd), string.Empty);
    }

    /// <summary>
    /// Closes the run opened by MaintenanceStart. It uses the same MaintenanceEnd function code as
    /// MaintenanceDatabaseEnd and MaintenanceDatabaseEndError, so only the empty description and
    /// the plain Ok result set the run-level end apart.
    /// </summary>
    public static LogFileItemData MaintenanceEnd(DateTime time) {
      return new LogFileItemData(0, time, new LogFileObjectDescription(), LogFileItemFunction.MaintenanceEnd, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// Marks the start of work on one database, using the function code MaintenanceStart, which
    /// differs from the MaintenanceStarted code used by the run-level MaintenanceStart factory. The
    /// result receives four arguments in this order: trial, build number, program revision and
    /// database revision. Both revisions are converted to strings by FormatUtils.FormatTime_YMD.
    /// </summary>
    public static LogFileItemData MaintenanceDatabaseStart(DateTime time, string databaseName, int trial, int programBuildNumber, DateTime programRevision, DateTime databaseRevision) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), LogFileItemFunction.MaintenanceStart, new LogFileResult(LogFileItemResult.OkMaintenanceBegin, trial, programBuildNumber, FormatUtils.FormatTime_YMD(programRevision), FormatUtils.FormatTime_YMD(databaseRevision)), string.Empty);
    }

    /// <summary>
    /// The result arguments here come in a different order from MaintenanceDatabaseStart: database
    /// revision first, then build number, then program revision. Anything that fills a message
    /// template from these arguments depends on that order, so reordering them changes the text
    /// produced.
    /// </summary>
    public static LogFileItemData MaintenanceDatabaseEnd(DateTime time, string databaseName, int trial, int programBuildNumber, DateTime programRevision, DateTime databaseRevision) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), LogFileItemFunction.MaintenanceEnd, new LogFileResult(LogFileItemResult.OkMaintenanceEnd, FormatUtils.FormatTime_YMD(databaseRevision), programBuildNumber, FormatUtils.FormatTime_YMD(programRevision)), string.Empty);
    }

    /// <summary>
    /// Failure counterpart of MaintenanceDatabaseEnd. The result carries the trial number and the
    /// caught text, but string.Empty is passed as the message, so ErrorMessage stays empty and the
    /// failure text lives only in the result.
    /// </summary>
    public static LogFileItemData MaintenanceDatabaseEndError(DateTime time, string databaseName, int trial, string catchResult) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), LogFileItemFunction.MaintenanceEnd, new LogFileResult(LogFileItemResult.ErrorMaintenance, trial, catchResult), string.Empty);
    }

    /// <summary>
    /// Per-database success of an update step. Only the database revision is passed to the result,
    /// as a formatted string.
    /// </summary>
    public static LogFileItemData MaintenanceOk(int index, DateTime time, string databaseName, DateTime databaseRevision) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), LogFileItemFunction.Maintenance, new LogFileResult(LogFileItemResult.OkMaintenanceUpdate, FormatUtils.FormatTime_YMD(databaseRevision)), string.Empty);
    }

    /// <summary>
    /// Passes errorMessage twice, once as a result argument after the catch text and once as the
    /// item's ErrorMessage, so the text can be read without interpreting the result.
    /// </summary>
    public static LogFileItemData MaintenanceError(int index, DateTime time, string databaseName, string catchResult, string errorMessage) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), LogFileItemFunction.Maintenance, new LogFileResult(LogFileItemResult.ErrorMaintenanceUpdate, catchResult, errorMessage), errorMessage);
    }

    #endregion

    #region Factory: Database Attachment

    /// <summary>
    /// The caller chooses the function code, so the same warning result can be attached to
    /// whichever step it is logged for. DatabaseAttachmentError below follows the same pattern with
    /// an error result.
    /// </summary>
    public static LogFileItemData DatabaseAttachmentWarning(DateTime time, string databaseName, LogFileItemFunction function) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), function, new LogFileResult(LogFileItemResult.WarningDatabaseAttachment), string.Empty);
    }

    public static LogFileItemData DatabaseAttachmentError(DateTime time, string databaseName, LogFileItemFunction function) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, databaseName), function, new LogFileResult(LogFileItemResult.ErrorDatabaseAttachment), string.Empty);
    }

    #endregion

    #region Factory: Database Backup

    /// <summary>
    /// Backup entries name no particular database: the storage description is built with an empty
    /// name, and all three backup factories use index 0.
    /// </summary>
    public static LogFileItemData DatabaseBackupStart(DateTime time) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, string.Empty), LogFileItemFunction.BackupStart, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    public static LogFileItemData DatabaseBackupEndOk(DateTime time) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, string.Empty), LogFileItemFunction.BackupEnd, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// Shares the BackupEnd function with DatabaseBackupEndOk; only the result code and the message
    /// tell a failed backup from a successful one.
    /// </summary>
    public static LogFileItemData DatabaseBackupEndError(DateTime time, string errorMessage) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(DataStorageType.SqlDatabase, string.Empty), LogFileItemFunction.BackupEnd, new LogFileResult(LogFileItemResult.ErrorDatabaseBackup, errorMessage), errorMessage);
    }

    #endregion

    #region Factory: DataImport

    /// <summary>
    /// Builds a parameterless storage description, whereas the other import factories take the
    /// source description from the caller.
    /// </summary>
    public static LogFileItemData ImportCancelled(DateTime time) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(), LogFileItemFunction.ImportCancelled, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    public static LogFileItemData ImportStart(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.ImportStart, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// Uses the same function code as ImportStart, but replaces the Ok result with OkFileImport
    /// carrying the file path, so file-based starts can be told apart by their result.
    /// </summary>
    public static LogFileItemData ImportStartFile(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, string filePath) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.ImportStart, new LogFileResult(LogFileItemResult.OkFileImport, filePath), string.Empty);
    }

    public static LogFileItemData ImportEnd(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.ImportEnd, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// Import errors use the general Import function rather than ImportStart or ImportEnd. The
    /// specific cause is carried by the result code, as in the four factories below that take no
    /// message.
    /// </summary>
    public static LogFileItemData ImportError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, string errorMessage) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Import, new LogFileResult(LogFileItemResult.Error, errorMessage), errorMessage);
    }

    public static LogFileItemData ImportNoLicenseError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Import, new LogFileResult(LogFileItemResult.ErrorNoLicense), string.Empty);
    }

    public static LogFileItemData ImportLimitedImportError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Import, new LogFileResult(LogFileItemResult.ErrorLimitedImport), string.Empty);
    }

    public static LogFileItemData ImportDatabaseRevisionIncorrectError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Import, new LogFileResult(LogFileItemResult.ErrorDatabaseRevisionIncorrect), string.Empty);
    }

    public static LogFileItemData ImportFileSettingsNotFoundError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Import, new LogFileResult(LogFileItemResult.ErrorSettingsNotFound), string.Empty);
    }

    /// <summary>
    /// The path comes before the message in the result arguments; ErrorMessage receives only the
    /// message.
    /// </summary>
    public static LogFileItemData ImportFileError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, string filePath, string errorMessage) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Import, new LogFileResult(LogFileItemResult.ErrorFileImport, filePath, errorMessage), errorMessage);
    }

    #endregion

    #region Factory: DataCaching

    public static LogFileItemData DataCachingStart(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.CachingStart, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    public static LogFileItemData DataCachingEndOk(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.CachingEnd, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// The error count goes into the result and, through the object initializer that runs after the
    /// constructor, into ErrorCount. Without the initializer ErrorCount would keep its default of
    /// 0, since the constructor sets no counters.
    /// </summary>
    public static LogFileItemData DataCachingEndError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, uint errorCount) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.CachingEnd, new LogFileResult(LogFileItemResult.ErrorCaching, errorCount), string.Empty) { ErrorCount = errorCount };
    }

    #endregion

    #region Factory: DataCaching: Error Items

    public static LogFileItemData DataCachingTableNotLoadedError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, string tableName, string errorMessage) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Caching, new LogFileResult(LogFileItemResult.ErrorTableNotLoaded, tableName, errorMessage), errorMessage);
    }

    /// <summary>
    /// The result arguments are table name, object info and message, in that order.
    /// </summary>
    public static LogFileItemData DataCachingObjectDoubletError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, string tableName, string objectInfo, string errorMessage) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Caching, new LogFileResult(LogFileItemResult.ErrorObjectDoublet, tableName, objectInfo, errorMessage), errorMessage);
    }

    /// <summary>
    /// Uses the shared Summary function, like ObjectPersistenceSummary. Only the description type
    /// and the result code separate caching summaries from persistence summaries.
    /// </summary>
    public static LogFileItemData DataCachingSummary(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, uint errorCount) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Summary, new LogFileResult(LogFileItemResult.SummaryCaching, errorCount), string.Empty) { ErrorCount = errorCount };
    }

    #endregion

    #region Factory: DataValidation

    public static LogFileItemData DataValidationStart(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.ValidationStart, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    public static LogFileItemData DataValidationEnd(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.ValidationEnd, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// Ends validation with an error result but no message, so ErrorMessage is empty. Individual
    /// problems are logged by DataValidationError under the Validation function.
    /// </summary>
    public static LogFileItemData DataValidationEndError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.ValidationEnd, new LogFileResult(LogFileItemResult.ErrorDataValidationEnd), string.Empty);
    }

    public static LogFileItemData DataValidationError(DateTime time, LogFileObjectDescriptionDataStorage importSourceDescription, string errorMessage) {
      return new LogFileItemData(0, time, importSourceDescription, LogFileItemFunction.Validation, new LogFileResult(LogFileItemResult.ErrorDataValidation, errorMessage), errorMessage);
    }

    #endregion

    #region Factory: ObjectPersistence

    #region Factory: ObjectPersistence: Summary

    /// <summary>
    /// The only factory that fills all three counters. Each count is written twice, once as a
    /// result argument and once as a property. For example, a summary with 12 objects, 2 errors and
    /// 1 warning gets result arguments 12, 2, 1 and ObjectCount 12, ErrorCount 2, WarningCount 1.
    /// The object description gives the type with an empty name.
    /// </summary>
    public static LogFileItemData ObjectPersistenceSummary(DateTime time, UniLockObjectType type, uint objectCount, uint errorCount, uint warningCount) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionUniLockObject(type, string.Empty), LogFileItemFunction.Summary, new LogFileResult(LogFileItemResult.SummaryObjectPersistence, objectCount, errorCount, warningCount), string.Empty) { ObjectCount = objectCount, ErrorCount = errorCount, WarningCount = warningCount };
    }

    public static LogFileItemData ObjectPersistenceWarning(DateTime time, UniLockObjectType type) {
      // One local supplies both the result argument and ObjectCount, so the two stay equal. Its
      // value is 0 here, and ErrorCount and WarningCount keep their default of 0.
      uint sameValueTwoTimes = 0;
      return new LogFileItemData(0, time, new LogFileObjectDescriptionUniLockObject(type, string.Empty), LogFileItemFunction.Summary, new LogFileResult(LogFileItemResult.WarningObjectPersistence, sameValueTwoTimes), string.Empty) { ObjectCount = sameValueTwoTimes };
    }

    #endregion

    #region Factory: ObjectPersistence: Deletion

    /// <summary>
    /// Deletion steps are described as tasks rather than objects. GetSubTaskType maps the object
    /// type to a sub-task, and any type other than Person or Operator becomes SubTaskType.Unknown.
    /// </summary>
    public static LogFileItemData ObjectDeletionPrepareStart(DateTime time, UniLockObjectType type) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionTask(GetSubTaskType(type)), LogFileItemFunction.DeletionPrepareStart, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    public static LogFileItemData ObjectDeletionPrepareEnd(DateTime time, UniLockObjectType type) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionTask(GetSubTaskType(type)), LogFileItemFunction.DeletionPrepareEnd, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    public static LogFileItemData ObjectDeletionPrepareEndError(DateTime time, UniLockObjectType type, string errorMessage) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionTask(GetSubTaskType(type)), LogFileItemFunction.DeletionPrepareEnd, new LogFileResult(LogFileItemResult.Error, errorMessage), errorMessage);
    }

    /// <summary>
    /// The object count is an int here and goes only into the result, after the target description;
    /// ObjectCount is left at 0.
    /// </summary>
    public static LogFileItemData ObjectDeletionExecuteStart(DateTime time, UniLockObjectType type, string importTargetDescription, int objectCount) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionTask(GetSubTaskType(type)), LogFileItemFunction.DeletionExecuteStart, new LogFileResult(LogFileItemResult.OkObjectDeletion, importTargetDescription, objectCount), string.Empty);
    }

    public static LogFileItemData ObjectDeletionExecuteEnd(DateTime time, UniLockObjectType type) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionTask(GetSubTaskType(type)), LogFileItemFunction.DeletionExecuteEnd, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    #endregion

    #region Factory: ObjectPersistence: Create

    /// <summary>
    /// The per-object factories take the caller's index and describe the object by type and name.
    /// The target description is always the first result argument.
    /// </summary>
    public static LogFileItemData ObjectCreateOk(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Create, new LogFileResult(LogFileItemResult.OkObjectCreate, importTargetDescription), string.Empty);
    }

    public static LogFileItemData ObjectCreateError(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription, string errorMessage) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Create, new LogFileResult(LogFileItemResult.ErrorObjectCreate, importTargetDescription, errorMessage), errorMessage);
    }

    /// <summary>
    /// Warnings keep their text only in the result, and ErrorMessage is set empty. A non-empty
    /// ErrorMessage therefore marks only the error variants of create, update and delete.
    /// </summary>
    public static LogFileItemData ObjectCreateWarning(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription, string warningMessage) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Create, new LogFileResult(LogFileItemResult.WarningObjectCreate, importTargetDescription, warningMessage), string.Empty);
    }

    #endregion

    #region Factory: ObjectPersistence: Update

    public static LogFileItemData ObjectUpdateOk(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Update, new LogFileResult(LogFileItemResult.OkObjectUpdate, importTargetDescription), string.Empty);
    }

    public static LogFileItemData ObjectUpdateError(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription, string errorMessage) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Update, new LogFileResult(LogFileItemResult.ErrorObjectUpdate, importTargetDescription, errorMessage), errorMessage);
    }

    public static LogFileItemData ObjectUpdateWarning(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription, string warningMessage) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Update, new LogFileResult(LogFileItemResult.WarningObjectUpdate, importTargetDescription, warningMessage), string.Empty);
    }

    /// <summary>
    /// An update that changed nothing is still logged under the Update function; the
    /// OkObjectUnchanged result is what distinguishes it.
    /// </summary>
    public static LogFileItemData ObjectUpdateUnchanged(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Update, new LogFileResult(LogFileItemResult.OkObjectUnchanged, importTargetDescription), string.Empty);
    }

    #endregion

    #region Factory: ObjectPersistence: Delete

    public static LogFileItemData ObjectDeleteOk(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Delete, new LogFileResult(LogFileItemResult.OkObjectDelete, importTargetDescription), string.Empty);
    }

    public static LogFileItemData ObjectDeleteError(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription, string errorMessage) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Delete, new LogFileResult(LogFileItemResult.ErrorObjectDelete, importTargetDescription, errorMessage), errorMessage);
    }

    #endregion

    #region Factory: ObjectPersistence: Errors

    /// <summary>
    /// Uses the Persistence function instead of Create, Update or Delete, with the target
    /// description and message as result arguments.
    /// </summary>
    public static LogFileItemData ObjectPersistenceError(int index, DateTime time, UniLockObjectType type, string name, string importTargetDescription, string errorMessage) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Persistence, new LogFileResult(LogFileItemResult.ErrorObjectPersistence, importTargetDescription, errorMessage), errorMessage);
    }

    /// <summary>
    /// Logs with the Unknown function. The raw mode text is the only result argument, and
    /// ErrorMessage stays empty.
    /// </summary>
    public static LogFileItemData ObjectPersistenceModeError(int index, DateTime time, UniLockObjectType type, string name, string unknownPersistMode) {
      return new LogFileItemData(index, time, new LogFileObjectDescriptionUniLockObject(type, name), LogFileItemFunction.Unknown, new LogFileResult(LogFileItemResult.ErrorPersistenceMode, unknownPersistMode), string.Empty);
    }

    #endregion

    #endregion

    #region Factory: File Handling

    #region Factory: File Handling: Creation

    /// <summary>
    /// The path is kept only in the description, and the Ok result carries no arguments. By
    /// contrast, FileCopyOk and FileDeleteOk repeat the path in the result.
    /// </summary>
    public static LogFileItemData FileCreate(DateTime time, string filePath) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(filePath), LogFileItemFunction.Create, new LogFileResult(LogFileItemResult.Ok), string.Empty);
    }

    /// <summary>
    /// The description names the source file, and both the source and target paths go into the
    /// result, in that order.
    /// </summary>
    public static LogFileItemData FileCopyOk(DateTime time, string sourceFilePath, string targetFilePath) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(sourceFilePath), LogFileItemFunction.Copy, new LogFileResult(LogFileItemResult.OkFileCopy, sourceFilePath, targetFilePath), string.Empty);
    }

    public static LogFileItemData FileCopyError(DateTime time, string sourceFilePath, string targetFilePath, string errorMessage) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(sourceFilePath), LogFileItemFunction.Copy, new LogFileResult(LogFileItemResult.ErrorFileCopy, sourceFilePath, targetFilePath, errorMessage), errorMessage);
    }

    #endregion

    #region Factory: File Handling: Deletion

    public static LogFileItemData FileDeleteOk(DateTime time, string filePath) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(filePath), LogFileItemFunction.Delete, new LogFileResult(LogFileItemResult.OkFileDelete, filePath), string.Empty);
    }

    public static LogFileItemData FileDeleteError(DateTime time, string filePath, string errorMessage) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(filePath), LogFileItemFunction.Delete, new LogFileResult(LogFileItemResult.ErrorFileDelete, filePath, errorMessage), errorMessage);
    }

    #endregion

    #region Factory: File Handling: Errors

    /// <summary>
    /// Takes a ready-made description instead of a path, and the result carries no arguments.
    /// </summary>
    public static LogFileItemData FileValidationNotStatedError(DateTime time, LogFileObjectDescriptionDataStorage fileDescription) {
      return new LogFileItemData(0, time, fileDescription, LogFileItemFunction.Validation, new LogFileResult(LogFileItemResult.ErrorFileNotStated), string.Empty);
    }

    public static LogFileItemData FileValidationNotFoundError(DateTime time, string filePath) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(filePath), LogFileItemFunction.Validation, new LogFileResult(LogFileItemResult.ErrorFileNotFound, filePath), string.Empty);
    }

    public static LogFileItemData FileValidationAccessError(DateTime time, string filePath, string errorMessage) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(filePath), LogFileItemFunction.Validation, new LogFileResult(LogFileItemResult.ErrorFileAccess, filePath, errorMessage), errorMessage);
    }

    /// <summary>
    /// The result gets the description of supported encodings rather than the path, and
    /// ErrorMessage stays empty because this is a warning.
    /// </summary>
    public static LogFileItemData FileValidationUnsupportedEncodingWarning(DateTime time, string filePath, string supportedFileEncodingDescriptions) {
      return new LogFileItemData(0, time, new LogFileObjectDescriptionDataStorage(filePath), LogFileItemFunction.Validation, new LogFileResult(LogFileItemResult.WarningFileUnsupportedEncoding, supportedFileEncodingDescriptions), string.Empty);
    }

    #endregion

    #endregion

    #region Constructor

    /// <summary>
    /// Private, so items built in code come only from the factories above. DataContractSerializer
    /// does not run constructors when it deserializes. Items read back from a stream therefore skip
    /// SetProperties and keep whatever values were serialized.
    /// </summary>
    private LogFileItemData(int index, DateTime time, LogFileObjectDescription objectDescription, LogFileItemFunction function, LogFileResult result, string errorMessage) {
      SetProperties(index, time, objectDescription, function, result, errorMessage);
    }

    #endregion

    #region Data Members

    #region Data Members: Data

    /// <summary>
    /// Supplied by the caller in the per-database and per-object factories; every other factory
    /// passes 0.
    /// </summary>
    [DataMember]
    public int Index { get; set; }

    [DataMember]
    public DateTime Time { get; set; }

    [DataMember]
    public LogFileObjectDescription ObjectDescription { get; set; }

    [DataMember]
    public LogFileItemFunction Function { get; set; }

    [DataMember]
    public LogFileResult Result { get; set; }

    /// <summary>
    /// Not null for items built by the factories, because SetProperties turns null into
    /// string.Empty. Every factory with an errorMessage parameter copies that parameter here.
    /// </summary>
    [DataMember]
    public string ErrorMessage { get; set; }

    #endregion

    #region Data Members: Summary

    /// <summary>
    /// The summary counters are set only by object initializers in ObjectPersistenceSummary,
    /// ObjectPersistenceWarning, DataCachingSummary and DataCachingEndError. Every other item
    /// leaves all three at 0.
    /// </summary>
    [DataMember]
    public uint ObjectCount { get; set; }

    [DataMember]
    public uint ErrorCount { get; set; }

    [DataMember]
    public uint WarningCount { get; set; }

    #endregion

    #endregion

    #region Support Methods

    /// <summary>
    /// The only place the data fields are assigned during construction. The last step maps a
    /// missing message to string.Empty: a null or empty errorMessage gives "", while "disk full"
    /// stays "disk full". The counters are not touched here, which is why the factories that need
    /// them set them afterwards.
    /// </summary>
    private void SetProperties(int index, DateTime time, LogFileObjectDescription objectDescription, LogFileItemFunction function, LogFileResult result, string errorMessage) {
      Index = index;
      Time = time;
      ObjectDescription = objectDescription;
      Function = function;
      Result = result;
      ErrorMessage = !string.IsNullOrEmpty(errorMessage) ? errorMessage : string.Empty;
    }

    /// <summary>
    /// Maps object types to deletion sub-tasks for the deletion factories. Only Person and Operator
    /// have their own sub-task. Every other value, including enum members added later, falls to the
    /// default and yields SubTaskType.Unknown, so each further deletable type needs its own case
    /// here.
    /// </summary>
    private static SubTaskType GetSubTaskType(UniLockObjectType type) {
      switch (type) {
        case UniLockObjectType.Person:
          return SubTaskType.PersonDeletion;
        case UniLockObjectType.Operator:
          return SubTaskType.OperatorDeletion;
        default:
          return SubTaskType.Unknown;
      }
    }

    #endregion
  }
}
