/*
 * Turns log-file enum values into localized text from UnilockResources, builds log file names and
 * paths, and picks a display color for each log item. The text lookups for storage kinds,
 * sub-tasks and functions return an empty string for unmapped values. The result lookup throws for
 * unmapped values instead, and it runs its text through String.Format with the caller's arguments.
 * Temporary log files get a fixed prefix that TEMP_LOG_FILE_REGEX matches again later. Coloring
 * and filtering depend on programBuildNumber: builds up to 146 are colored from raw integer codes,
 * later builds from the typed enums, and both paths share the same fallback for summary results.
 */
using System;
using System.IO;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.Web;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    /// <summary>
    /// Holds no state. Every member is static, so each result depends only on the arguments and the
    /// resource strings, and the methods can be called in any order.
    /// </summary>
    public static class LogFileFormattingUtils
    {
        /// <summary>
        /// Prefix that CreateFileName puts in front of temporary log file names. Changing it also
        /// changes what TEMP_LOG_FILE_REGEX matches, so names built with the old value no longer
        /// match the pattern.
        /// </summary>
        public const string TEMP_LOG_FILE_TAG   = "ULTEMP__";
        /// <summary>
        /// Anchored pattern that matches any name beginning with the tag, such as
        /// ULTEMP__Import__log.log. The tag holds only letters and underscores, so it is spliced in
        /// unescaped and still matches literally, and the capture group holds just the tag.
        /// </summary>
        public const string TEMP_LOG_FILE_REGEX = @"^(" + TEMP_LOG_FILE_TAG + ")";


        #region Data storage

        /// <summary>
        /// Maps a storage kind to its localized display name. Any value without a case, including
        /// an integer cast to the enum outside its defined members, yields String.Empty rather than
        /// an error.
        /// </summary>
        public static string GetDataStorageDescription(DataStorageType dataStorage)
        {
            switch (dataStorage)
            {
                case DataStorageType.SqlDb:
                {
                    return UnilockResources.SQL_DATABASE;
                }
                case DataStorageType.MsAccdDb:
                {
                    return UnilockResources.ACCESS_DATABASE;
                }
                case DataStorageType.XMLFile:
                {
                    return UnilockResources.XML_FILE;
                }
                case DataStorageType.XMLDataStream:
                {
                    return UnilockResources.XML_DATA_STREAM;
                }
                case DataStorageType.CSVFile:
                {
                    return UnilockResources.CSV_FILE;
                }
                case DataStorageType.MsExchangeServer:
                {
                    return UnilockResources.MICROSOFT_EXCHANGE_SERVER;
                }
                case DataStorageType.ConventusWebhook:
                {
                    return UnilockResources.CONVENTUS_WEBHOOK;
                }
                case DataStorageType.WinkasWebservice:
                {
                    return UnilockResources.WINKAS_WEBSERVICE;
                }
                case DataStorageType.ActiveDirectoryLdap:
                {
                    return UnilockResources.ACTIVE_DIRECTORY_LDAP;
                }
                case DataStorageType.SapWebservice:
                {
                    return UnilockResources.PRONESTOE_WEBSERVICE;
                }
            }

            // Reached only for unmapped values. Callers get an empty description rather than an
            // exception, so they must treat empty as "no text" themselves.
            return String.Empty;
        }

        /// <summary>
        /// Builds the deletion message for a sub-task by formatting LOG_OBJECT_DELETION with the
        /// object type name from UniLockFormatUtils.ObjectNameFromType, in singular form with the
        /// indefinite article. Sub-tasks without a case return String.Empty.
        /// </summary>
        public static string GetSubTaskDescription(SubTaskType subTask, params object[] args)
        {
            switch (subTask)
            {
                case SubTaskType.DeleteLocktag:
                {
                    return String.Format(UnilockResources.LOG_OBJECT_DELETION, UniLockFormatUtils.ObjectNameFromType(Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Locktag, GrammarNouns.Singular, GrammarArticle.Indefinite));
                }
                case SubTaskType.DeleteLooker:
                {
                    return String.Format(UnilockResources.LOG_OBJECT_DELETION, UniLockFormatUtils.ObjectNameFromType(Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Looker, GrammarNouns.Singular, GrammarArticle.Indefinite));
                }
            }

            return String.Empty;
        }

        #endregion


        #region Files

        /// <summary>
        /// Joins directory and file name with Path.Combine, which adds a separator only when the
        /// directory lacks one. It returns fileName unchanged when fileName is itself rooted, and
        /// it throws ArgumentNullException for a null argument.
        /// </summary>
        public static string CreateFilePath(string directoryName, string fileName)
        {
            return Path.Combine(directoryName, fileName);
        }

        /// <summary>
        /// Returns plain name plus extension for ordinary files. Temporary files get a prefixed
        /// name whose dots are flattened, so the only dot left is the one in the re-appended
        /// extension.
        /// </summary>
        public static string CreateFileName(string name, string extension, bool temporaryFile)
        {
            // Always starts from the two-argument result, so the temporary form is derived from
            // the same plain name an ordinary file would get.
            string fileName = CreateFileName(name, extension);
            if (temporaryFile)
            {
                // Every dot becomes a double underscore, including the extension's own dot, and
                // then the extension is appended again. For example, name Import with extension
                // .log gives Import.log, then Import__log, then ULTEMP__Import__log.log. A dotted
                // name such as a.b with .txt gives ULTEMP__a__b__txt.txt. With an empty extension,
                // the result is just the prefix plus the name with its dots replaced.
                fileName = TEMP_LOG_FILE_TAG + fileName.Replace(@".", "__") + extension;
            }

            return fileName;
        }

        /// <summary>
        /// Plain concatenation, so the extension must carry its own leading dot. Null parts act as
        /// empty strings, so a null name returns just the extension and the result is never null.
        /// </summary>
        public static string CreateFileName(string name, string extension)
        {
            return name + extension;
        }

        #endregion


        #region Log file item

        /// <summary>
        /// Maps a log item's function to its localized label. Unlike GetResultText, unmapped values
        /// return String.Empty instead of throwing, and the label is not passed through
        /// String.Format, so braces in these texts are shown as written.
        /// </summary>
        public static string GetFunctionText(LogFileItemFunction value)
        {
            switch (value)
            {
                case LogFileItemFunction.UnknownFunction:
                {
                    return UnilockResources.LOG_FUNCTION_UNKNOWN;
                }
                case LogFileItemFunction.ImportCanceled:
                {
                    return UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR;
                }
                case LogFileItemFunction.ImportBegin:
                {
                    return UnilockResources.LOG_FUNCTION_IMPORT_START;
                }
                case LogFileItemFunction.ImportExecute:
                {
                    return UnilockResources.IMPORT;
                }
                case LogFileItemFunction.ImportEnd:
                {
                    return UnilockResources.LOG_FUNCTION_IMPORT_END;
                }
                case LogFileItemFunction.ImportSummary:
                {
                    return UnilockResources.LOG_FUNCTION_SUMMARY;
                }
                case LogFileItemFunction.CachingBegin:
                {
                    return UnilockResources.LOG_FUNCTION_CACHING_START;
                }
                case LogFileItemFunction.CachingExecute:
                {
                    return UnilockResources.LOG_FUNCTION_CACHING;
                }
                case LogFileItemFunction.CachingEnd:
                {
                    return UnilockResources.LOG_FUNCTION_CACHING_END;
                }
                case LogFileItemFunction.ValidationBegin:
                {
                    return UnilockResources.LOG_FUNCTION_VALIDATION_START;
                }
                case LogFileItemFunction.ValidationExecute:
                {
                    return UnilockResources.LOG_FUNCTION_VALIDATION;
                }
                case LogFileItemFunction.ValidationEnd:
                {
                    return UnilockResources.LOG_FUNCTION_VALIDATION_END;
                }
                case LogFileItemFunction.DeletePrepareBegin:
                {
                    return UnilockResources.LOG_FUNCTION_DELETION_PREPARE_START;
                }
                case LogFileItemFunction.DeletePrepareEnd:
                {
                    return UnilockResources.LOG_FUNCTION_DELETION_PREPARE_END;
                }
                case LogFileItemFunction.DeleteExecuteBegin:
                {
                    return UnilockResources.LOG_FUNCTION_DELETION_EXECUTE_START;
                }
                case LogFileItemFunction.DeleteExecuteEnd:
                {
                    return UnilockResources.LOG_FUNCTION_DELETION_EXECUTE_END;
                }
                case LogFileItemFunction.ObjectCreate:
                {
                    return UnilockResources.LOG_FUNCTION_CREATE;
                }
                case LogFileItemFunction.ObjectUpdate:
                {
                    return UnilockResources.LOG_FUNCTION_UPDATE;
                }
                case LogFileItemFunction.ObjectDelete:
                {
                    return UnilockResources.LOG_FUNCTION_DELETE;
                }
                case LogFileItemFunction.ObjectPersist:
                {
                    return UnilockResources.LOG_FUNCTION_PERSISTENCE;
                }
                case LogFileItemFunction.FileCopy:
                {
                    return UnilockResources.LOG_FUNCTION_COPY;
                }
                case LogFileItemFunction.MaintenanceBegin:
                {
                    return UnilockResources.LOG_FUNCTION_MAINTENANCE_START;
                }
                case LogFileItemFunction.MaintenanceBeginManual:
                {
                    return UnilockResources.LOG_FUNCTION_MAINTENANCE_START_MANUAL;
                }
                case LogFileItemFunction.MaintenanceExecute:
                {
                    return UnilockResources.LOG_FUNCTION_MAINTENANCE;
                }
                case LogFileItemFunction.MaintenanceEnd:
                {
                    return UnilockResources.LOG_FUNCTION_MAINTENANCE_END;
                }
                case LogFileItemFunction.BackupBegin:
                {
                    return UnilockResources.LOG_FUNCTION_BACKUP_START;
                }
                case LogFileItemFunction.BackupEnd:
                {
                    return UnilockResources.LOG_FUNCTION_BACKUP_END;
                }
            }

            // Fallback for any function without a case, including integers cast to the enum
            // outside its defined members.
            return String.Empty;
        }

        /// <summary>
        /// Picks the localized result text and formats it with args, so every resource text here
        /// acts as a composite format string. Each {n} placeholder must have a matching argument,
        /// otherwise String.Format throws FormatException. Literal braces must be doubled, and
        /// extra arguments are ignored.
        /// </summary>
        public static string GetResultText(LogFileItemResult value, params object[] args)
        {
            string text;
            switch (value)
            {
                case LogFileItemResult.Info:
                {
                    // Plain Info has no text of its own. Formatting an empty string returns an
                    // empty string whatever args holds.
                    text = String.Empty;
                    break;
                }
                case LogFileItemResult.InfoFileImport:
                {
                    text = UnilockResources.LOG_RESULT_OK_FILE_IMPORT;
                    break;
                }
                case LogFileItemResult.InfoFileCopy:
                {
                    text = UnilockResources.LOG_RESULT_OK_FILE_COPY;
                    break;
                }
                case LogFileItemResult.InfoFileDelete:
                {
                    text = UnilockResources.LOG_RESULT_OK_FILE_DELETE;
                    break;
                }
                case LogFileItemResult.InfoObjectCreate:
                {
                    text = UnilockResources.LOG_RESULT_OK_OBJECT_CREATE;
                    break;
                }
                case LogFileItemResult.InfoObjectUpdate:
                {
                    text = UnilockResources.LOG_RESULT_OK_OBJECT_UPDATE;
                    break;
                }
                case LogFileItemResult.InfoObjectDelete:
                {
                    text = UnilockResources.LOG_RESULT_OK_OBJECT_DELETE;
                    break;
                }
                case LogFileItemResult.InfoObjectUnchanged:
                {
                    text = UnilockResources.LOG_RESULT_OK_OBJECT_UNCHANGED;
                    break;
                }
                case LogFileItemResult.InfoObjectDeletion:
                {
                    text = UnilockResources.LOG_RESULT_OK_OBJECT_DELETION;
                    break;
                }
                case LogFileItemResult.InfoMaintenanceBegin:
                {
                    text = UnilockResources.LOG_RESULT_OK_MAINTENANCE_BEGIN;
                    break;
                }
                case LogFileItemResult.InfoMaintenanceEnd:
                {
                    text = UnilockResources.LOG_RESULT_OK_MAINTENANCE_END;
                    break;
                }
                case LogFileItemResult.InfoMaintenanceUpdate:
                {
                    text = UnilockResources.LOG_RESULT_OK_MAINTENANCE_UPDATE;
                    break;
                }
                case LogFileItemResult.NoMaintenanceRequired:
                {
                    text = UnilockResources.LogResultMaintenanceNoChangesRequired;
                    break;
                }
                case LogFileItemResult.Error:
                {
                    text = UnilockResources.LOG_RESULT_ERROR;
                    break;
                }
                case LogFileItemResult.ErrorDatabaseAttachment:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_DATABASE_ATTACHMENT;
                    break;
                }
                case LogFileItemResult.ErrorNoLicence:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_NO_LICENSE;
                    break;
                }
                case LogFileItemResult.ErrorSettingsNotFound:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_SETTINGS_NOT_FOUND;
                    break;
                }
                case LogFileItemResult.ErrorFileNotStated:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_FILE_NOT_STATED;
                    break;
                }
                case LogFileItemResult.ErrorFileNotFound:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_FILE_NOT_FOUND;
                    break;
                }
                case LogFileItemResult.ErrorFileAccess:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_FILE_ACCESS;
                    break;
                }
                case LogFileItemResult.ErrorDatabaseRevision:
                {
                    // Replaces the two-character sequence of newline followed by carriage return
                    // with a space, so this multi-line text fits on one log line. A carriage
                    // return followed by a newline is a different sequence and is left as it is.
                    text = (UnilockResources.LOG_RESULT_ERROR_DATABASE_REVISION_INCORRECT.Replace("\n\r", " "));
                    break;
                }
                case LogFileItemResult.ErrorFileCopy:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_FILE_COPY;
                    break;
                }
                case LogFileItemResult.ErrorFileDelete:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_FILE_DELETE;
                    break;
                }
                case LogFileItemResult.ErrorFileImport:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_FILE_IMPORT;
                    break;
                }
                case LogFileItemResult.ErrorSummaryCaching:
                {
                    text = UnilockResources.LOG_RESULT_SUMMARY_CACHING;
                    break;
                }
                case LogFileItemResult.ErrorTableNotLoaded:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_TABLE_NOT_LOADED;
                    break;
                }
                case LogFileItemResult.ErrorItemDoublet:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_OBJECT_DOUBLET;
                    break;
                }                
                case LogFileItemResult.ErrorDataValidation:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_DATA_VALIDATION;
                    break;
                }
                case LogFileItemResult.ErrorDataValidationEnd:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_DATA_VALIDATION_END;
                    break;
                }
                case LogFileItemResult.ErrorObjectPersist:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_OBJECT_PERSISTENCE;
                    break;
                }
                case LogFileItemResult.ErrorObjectCreate:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_OBJECT_CREATE;
                    break;
                }
                case LogFileItemResult.ErrorObjectUpdate:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_OBJECT_UPDATE;
                    break;
                }
                case LogFileItemResult.ErrorObjectDelete:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_OBJECT_DELETE;
                    break;
                }
                case LogFileItemResult.ErrorImportLimited:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_LIMITED_IMPORT;
                    break;
                }
                case LogFileItemResult.ErorPersistenceMode:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_PERSISTENCE_MODE;
                    break;
                }
                case LogFileItemResult.ErrorDatabaseBackup:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_DATABASE_BACKUP;
                    break;
                }
                case LogFileItemResult.ErrorMaintenanceUpdate:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_MAINTENANCE_UPDATE;
                    break;
                }
                case LogFileItemResult.ErrorMaintenance:
                {
                    text = UnilockResources.LOG_RESULT_ERROR_MAINTENANCE;
                    break;
                }
                case LogFileItemResult.WarningObjectCreate:
                {
                    text = UnilockResources.LOG_RESULT_WARNING_OBJECT_CREATE;
                    break;
                }
                case LogFileItemResult.WarningObjectUpdate:
                {
                    text = UnilockResources.LOG_RESULT_WARNING_OBJECT_UPDATE;
                    break;
                }
                case LogFileItemResult.WarningDatabaseAttachment:
                {
                    text = UnilockResources.LOG_RESULT_WARNING_DATABASE_ATTACHMENT;
                    break;
                }
                case LogFileItemResult.WarningUnsupportedEncoding:
                {
                    text = UnilockResources.LOG_RESULT_WARNING_FILE_VALIDATE_UNSUPPORT_ENCODINGED;
                    break;
                }
                case LogFileItemResult.WarningObjectPersist:
                {
                    text = UnilockResources.LOG_RESULT_WARNING_OBJECT_PERSIST;
                    break;
                }
                case LogFileItemResult.SummaryImport:
                {
                    text = UnilockResources.LOG_RESULT_SUMMARY_CACHING;
                    break;
                }
                case LogFileItemResult.SummaryObjectPersist:
                {
                    text = UnilockResources.LOG_RESULT_SUMMARY_OBJECT_PERSIST;
                    break;
                }
                default:
                {
                    // Any result value without a case, including an integer cast to the enum
                    // outside its defined members, throws ArgumentException with a message built
                    // by DebugInfo.GetMethodInfo. Each new LogFileItemResult member therefore
                    // needs a case here before its text can be produced.
                    throw new ArgumentException(DebugInfo.GetMethodInfo("Unsupported Result {0}", false, 2, value));
                }
            }

            // Reached only after a case has assigned text, because the default branch throws
            // instead of breaking.
            return String.Format(text, args);
        }


        /// <summary>
        /// Chooses the color mapping by programBuildNumber. Builds of 146 and below use
        /// GetColorTypeOld, which compares raw integer codes, and anything higher uses
        /// GetColorTypeNew with the typed enums. For example, build 146 takes the old path and
        /// build 147 the new one.
        /// </summary>
        public static LogFileColorType GetColorType(int programBuildNumber, Syvoto.UniLock.Common.Types.LogFile.Contents.ILogFileItem item)
        {
            // The cut-off is inclusive and matches the one in GetFilterEnabled, so a log is either
            // filtered and colored by enums, or neither.
            if (programBuildNumber <= 146)
            {
                return GetColorTypeOld(item);
            }

            return GetColorTypeNew(item);
        }

        /// <summary>
        /// True only when both conditions hold: programBuildNumber above 146 and a Task log. Build
        /// 147 with LogFileKind.Task gives true, while build 146, or any kind other than Task,
        /// gives false.
        /// </summary>
        public static bool GetFilterEnabled(int programBuildNumber, LogFileKind kind)
        {
            return ((programBuildNumber > 146) && (kind == LogFileKind.Task));
        }

        /// <summary>
        /// Colors an item by its enum result, using the function to decide between colors for info
        /// results. A null item, Function or Result throws NullReferenceException on the first
        /// member access.
        /// </summary>
        private static LogFileColorType GetColorTypeNew(ILogFileItem item)
        {
            // This check runs before the result switch, so an item with UnknownFunction is always
            // colored as failed, even when its result is an info or warning value.
            if (item.Function.Value == LogFileItemFunction.UnknownFunction)
            {
                return LogFileColorType.OperationFailed;
            }

            switch (item.Result.Value)
            {
                // Per-file and per-object info results are successes whatever the function.
                case LogFileItemResult.InfoFileCopy:
                case LogFileItemResult.InfoFileDelete:
                case LogFileItemResult.InfoObjectCreate:
                case LogFileItemResult.InfoObjectUpdate:
                case LogFileItemResult.InfoObjectDelete:
                case LogFileItemResult.InfoObjectUnchanged:
                {
                    return LogFileColorType.OperationSucceeded;
                }
                // These deletion and maintenance results count as succeeded only inside the
                // MaintenanceExecute step. Under any other function, such as MaintenanceBegin,
                // they are colored as begin/end markers.
                case LogFileItemResult.InfoObjectDeletion:
                case LogFileItemResult.InfoMaintenanceBegin:
                case LogFileItemResult.InfoMaintenanceUpdate:
                case LogFileItemResult.InfoMaintenanceEnd:
                case LogFileItemResult.NoMaintenanceRequired:
                {
                    if (item.Function.Value == LogFileItemFunction.MaintenanceExecute)
                    {
                        return LogFileColorType.OperationSucceeded;
                    }

                    return LogFileColorType.OperationBeginEnd;
                }
                // Generic info results are successes for per-object work and for maintenance
                // execution, and begin/end markers otherwise. For example, Info under ImportBegin
                // gives OperationBeginEnd, while Info under ObjectCreate gives OperationSucceeded.
                case LogFileItemResult.Info:
                case LogFileItemResult.InfoFileImport:
                {
                    if (
                        item.Function.Value == LogFileItemFunction.ObjectCreate
                        || item.Function.Value == LogFileItemFunction.ObjectUpdate
                        || item.Function.Value == LogFileItemFunction.ObjectDelete
                        || item.Function.Value == LogFileItemFunction.ObjectPersist
                        || item.Function.Value == LogFileItemFunction.MaintenanceExecute
                        )
                    {
                        return LogFileColorType.OperationSucceeded;
                    }

                    return LogFileColorType.OperationBeginEnd;
                }
                // Every error result listed here maps to failed, whatever the function.
                case LogFileItemResult.Error:
                case LogFileItemResult.ErrorSettingsNotFound:
                case LogFileItemResult.ErrorFileNotStated:
                case LogFileItemResult.ErrorFileNotFound:
                case LogFileItemResult.ErrorFileAccess:
                case LogFileItemResult.ErrorDatabaseRevision:
                case LogFileItemResult.ErrorFileCopy:
                case LogFileItemResult.ErrorFileDelete:
                case LogFileItemResult.ErrorFileImport:
                case LogFileItemResult.ErrorSummaryCaching:
                case LogFileItemResult.ErrorTableNotLoaded:
                case LogFileItemResult.ErrorItemDoublet:
                case LogFileItemResult.ErrorDataValidation:
                case LogFileItemResult.ErrorDataValidationEnd:
                case LogFileItemResult.ErrorObjectPersist:
                case LogFileItemResult.ErrorObjectCreate:
                case LogFileItemResult.ErrorObjectUpdate:
                case LogFileItemResult.ErrorObjectDelete:
                case LogFileItemResult.ErrorImportLimited:
                case LogFileItemResult.ErorPersistenceMode:
                case LogFileItemResult.ErrorDatabaseBackup:
                case LogFileItemResult.ErrorNoLicence:
                case LogFileItemResult.ErrorDatabaseAttachment:
                case LogFileItemResult.ErrorMaintenanceUpdate:
                case LogFileItemResult.ErrorMaintenance:
                {
                    return LogFileColorType.OperationFailed;
                }
                // Warning results map to the warning color whatever the function.
                case LogFileItemResult.WarningObjectCreate:
                case LogFileItemResult.WarningObjectUpdate:
                case LogFileItemResult.WarningDatabaseAttachment:
                case LogFileItemResult.WarningUnsupportedEncoding:
                case LogFileItemResult.WarningObjectPersist:
                {
                    return LogFileColorType.OperationWarning;
                }
                // Results not listed above reach this branch, among them SummaryImport and
                // SummaryObjectPersist. Only a LogFileFieldResultSummary carries counts, and
                // errors outrank warnings: ErrorCount 2 with WarningCount 5 gives OperationFailed,
                // ErrorCount 0 with WarningCount 5 gives OperationWarning, and both at zero give
                // OperationSummary. Any other Result type breaks out of the switch.
                default:
                {
                    var summaryField = (item.Result as LogFileFieldResultSummary);
                    if (summaryField != null)
                    {
                        if (summaryField.ErrorCount > 0)
                        {
                            return LogFileColorType.OperationFailed;
                        }

                        if (summaryField.WarningCount > 0)
                        {
                            return LogFileColorType.OperationWarning;
                        }

                        return LogFileColorType.OperationSummary;
                    }
                    break;
                }
            }

            // Final fallback for unlisted results whose Result is not a summary field, so they
            // show as succeeded rather than failed.
            return LogFileColorType.OperationSucceeded;
        }

        /// <summary>
        /// Colors items from builds up to 146 by comparing the integer Value of the result and the
        /// function, read through ValueTextPair, against fixed numeric codes instead of enum
        /// members. It has the same outline as GetColorTypeNew (failed, warning, succeeded,
        /// function-dependent codes and a summary fallback), but it has no separate check on the
        /// function before the result switch.
        /// </summary>
        private static LogFileColorType GetColorTypeOld(ILogFileItem item)
        {
            // Read once so the function code can be compared in the two function-dependent cases
            // below.
            ValueTextPair function = item.Function;

            // The result is cast to ValueTextPair so its raw integer code can be switched on
            // directly.
            switch (((ValueTextPair)item.Result).Value)
            {
                // Code 40001 and codes 50001 through 50024 map to failed, with no dependence on
                // the function code.
                case 40001:
                case 50001:
                case 50002:
                case 50003:
                case 50004:
                case 50005:
                case 50006:
                case 50007:
                case 50008:
                case 50009:
                case 50010:
                case 50011:
                case 50012:
                case 50013:
                case 50014:
                case 50015:
                case 50016:
                case 50017:
                case 50018:
                case 50019:
                case 50020:
                case 50021:
                case 50022:
                case 50023:
                case 50024:
                {
                    return LogFileColorType.OperationFailed;
                }
                // Codes 30001 through 30004 map to warning, whatever the function.
                case 30001:
                case 30002:
                case 30003:
                case 30004:
                {
                    return LogFileColorType.OperationWarning;
                }
                // Codes 10003 and 10004 map to succeeded, whatever the function.
                case 10003:
                case 10004:
                {
                    return LogFileColorType.OperationSucceeded;
                }
                // Code 10002 counts as succeeded only with function codes 7001 through 7004 or
                // 8002, and is a begin/end marker otherwise. For example, result 10002 with
                // function 7003 gives OperationSucceeded, while with function 7005 it gives
                // OperationBeginEnd.
                case 10002:
                {
                    if (
                        function.Value == 7001
                        || function.Value == 7002
                        || function.Value == 7003
                        || function.Value == 7004
                        || function.Value == 8002
                        )
                    {
                        return LogFileColorType.OperationSucceeded;
                    }
                    else
                    {
                        return LogFileColorType.OperationBeginEnd;
                    }
                }
                // Code 10001 uses the same function test as 10002, so both give the same color for
                // any given function code.
                case 10001:
                {
                    if (
                        function.Value == 7001
                        || function.Value == 7002
                        || function.Value == 7003
                        || function.Value == 7004
                        || function.Value == 8002
                        )
                    {
                        return LogFileColorType.OperationSucceeded;
                    }
                    else
                    {
                        return LogFileColorType.OperationBeginEnd;
                    }
                }
                // Same summary fallback as in GetColorTypeNew: a summary field with ErrorCount
                // above zero is failed, else a WarningCount above zero is warning, else the
                // summary color. Other result types break out of the switch.
                default:
                {
                    var summaryField = (item.Result as LogFileFieldResultSummary);
                    if (summaryField != null)
                    {
                        if (summaryField.ErrorCount > 0)
                        {
                            return LogFileColorType.OperationFailed;
                        }

                        if (summaryField.WarningCount > 0)
                        {
                            return LogFileColorType.OperationWarning;
                        }

                        return LogFileColorType.OperationSummary;
                    }

                    break;
                }
            }

            // Any unlisted code whose Result is not a summary field ends up colored as succeeded.
            return LogFileColorType.OperationSucceeded;
        }


        #endregion
    }
}
