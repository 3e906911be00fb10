/*
 * Translates a database operation result from the shared domain enum into the Web API result enum
 * so it can be returned to API clients. A single static method switches over the domain members it
 * knows and returns the API member of the same name. Anything it does not list falls through to
 * Error. There is no state and no required call order.
 */
using Syvoto.UniLock.Common.Types.DbTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Has no fields or instances; the class only groups the static MapToDto method, so callers use
    /// it without constructing anything.
    /// </summary>
    public class WebAPIDatabaseOperationResultMapper
    {
        /// <summary>
        /// Converts by name, case by case, rather than by casting the numeric value. The result
        /// therefore stays correct even if the two enums order or number their members differently,
        /// where a direct cast would silently return the wrong member.
        /// </summary>
        public static WebAPIDatabaseOperationResult MapToDto(DatabaseOperation.Result domain)
        {
            // Every case returns at once, so there is no fall-through between cases, and a value
            // that matches none of them leaves the switch and reaches the fallback at the end. For
            // example, Success returns Success and BackupFailed returns BackupFailed.
            switch (domain)
            {
                case DatabaseOperation.Result.Success:
                    return WebAPIDatabaseOperationResult.Success;
                case DatabaseOperation.Result.Failed:
                    return WebAPIDatabaseOperationResult.Failed;
                case DatabaseOperation.Result.ArgumentCountMismatch:
                    return WebAPIDatabaseOperationResult.ArgumentCountMismatch;
                case DatabaseOperation.Result.UnknownAdminTask:
                    return WebAPIDatabaseOperationResult.UnknownAdminTask;
                case DatabaseOperation.Result.DisconnectFailed:
                    return WebAPIDatabaseOperationResult.DisconnectFailed;
                case DatabaseOperation.Result.FailedToCreateLog:
                    return WebAPIDatabaseOperationResult.FailedToCreateLog;
                case DatabaseOperation.Result.CopyFilesFailed:
                    return WebAPIDatabaseOperationResult.CopyFilesFailed;
                case DatabaseOperation.Result.DetachDatabaseFailed:
                    return WebAPIDatabaseOperationResult.DetachDatabaseFailed;
                case DatabaseOperation.Result.AttachDatabaseFailed:
                    return WebAPIDatabaseOperationResult.AttachDatabaseFailed;
                case DatabaseOperation.Result.ScriptExecutionFailed:
                    return WebAPIDatabaseOperationResult.ScriptExecutionFailed;
                case DatabaseOperation.Result.DeleteTransactionLogFilesFailed:
                    return WebAPIDatabaseOperationResult.DeleteTransactionLogFilesFailed;
                case DatabaseOperation.Result.DeleteMasterDatabaseFilesFailed:
                    return WebAPIDatabaseOperationResult.DeleteMasterDatabaseFilesFailed;
                case DatabaseOperation.Result.BackupFailed:
                    return WebAPIDatabaseOperationResult.BackupFailed;
                case DatabaseOperation.Result.WrongDbConnected:
                    return WebAPIDatabaseOperationResult.WrongDbConnected;
                // Error is both a direct mapping here and the fallback below, so a caller
                // receiving Error cannot tell whether the domain reported Error or sent a value
                // this switch does not list.
                case DatabaseOperation.Result.Error:
                    return WebAPIDatabaseOperationResult.Error;
                case DatabaseOperation.Result.WindowsLogonFailed:
                    return WebAPIDatabaseOperationResult.WindowsLogonFailed;
                case DatabaseOperation.Result.UnauthorizedFolderAccess:
                    return WebAPIDatabaseOperationResult.UnauthorizedFolderAccess;
                // Suspect through Shutdown, and the later Restoring, Started and Stopped, are
                // mapped one to one like the failure codes. The mapper never classifies a member
                // as success or failure; it only renames.
                case DatabaseOperation.Result.Suspect:
                    return WebAPIDatabaseOperationResult.Suspect;
                case DatabaseOperation.Result.Recovering:
                    return WebAPIDatabaseOperationResult.Recovering;
                case DatabaseOperation.Result.RecoveryPending:
                    return WebAPIDatabaseOperationResult.RecoveryPending;
                case DatabaseOperation.Result.NotAccessible:
                    return WebAPIDatabaseOperationResult.NotAccessible;
                case DatabaseOperation.Result.Shutdown:
                    return WebAPIDatabaseOperationResult.Shutdown;
                case DatabaseOperation.Result.FunctionInterruptedByUser:
                    return WebAPIDatabaseOperationResult.FunctionInterruptedByUser;
                case DatabaseOperation.Result.Restoring:
                    return WebAPIDatabaseOperationResult.Restoring;
                case DatabaseOperation.Result.Started:
                    return WebAPIDatabaseOperationResult.Started;
                // BackupAlreadyRunning is a separate member from BackupFailed on both sides, so
                // clients can tell the two apart.
                case DatabaseOperation.Result.BackupAlreadyRunning:
                    return WebAPIDatabaseOperationResult.BackupAlreadyRunning;
                case DatabaseOperation.Result.RestoreFailed:
                    return WebAPIDatabaseOperationResult.RestoreFailed;
                case DatabaseOperation.Result.Stopped:
                    return WebAPIDatabaseOperationResult.Stopped;
                case DatabaseOperation.Result.VerifyLoginFailed:
                    return WebAPIDatabaseOperationResult.VerifyLoginFailed;
                // The suffixed CopyFilesFailed and AttachDatabaseFailed variants map to their own
                // API members rather than to the general ones, so the extra detail reaches the
                // client. CopyFilesFailedSoureAndTargetIdentical is spelled identically in both
                // enums, and renaming it on one side alone stops this line compiling.
                case DatabaseOperation.Result.CopyFilesFailedSourceNotFound:
                    return WebAPIDatabaseOperationResult.CopyFilesFailedSourceNotFound;
                case DatabaseOperation.Result.CopyFilesFailedTargetReadOnly:
                    return WebAPIDatabaseOperationResult.CopyFilesFailedTargetReadOnly;
                case DatabaseOperation.Result.CopyFilesFailedSoureAndTargetIdentical:
                    return WebAPIDatabaseOperationResult.CopyFilesFailedSoureAndTargetIdentical;
                case DatabaseOperation.Result.AttachDatabaseFailedNotFound:
                    return WebAPIDatabaseOperationResult.AttachDatabaseFailedNotFound;
                case DatabaseOperation.Result.AttachDatabaseFailedReadOnly:
                    return WebAPIDatabaseOperationResult.AttachDatabaseFailedReadOnly;
                // The Smo-prefixed cases from here to the end of the switch map one to one by
                // name, so each distinct domain Smo code keeps its own API value instead of being
                // merged into one.
                case DatabaseOperation.Result.SmoException:
                    return WebAPIDatabaseOperationResult.SmoException;
                case DatabaseOperation.Result.SmoCollectionNotAvailable:
                    return WebAPIDatabaseOperationResult.SmoCollectionNotAvailable;
                case DatabaseOperation.Result.SmoFailedOperation:
                    return WebAPIDatabaseOperationResult.SmoFailedOperation;
                case DatabaseOperation.Result.SmoInternalSmoError:
                    return WebAPIDatabaseOperationResult.SmoInternalSmoError;
                case DatabaseOperation.Result.SmoInvalidRestorePlan:
                    return WebAPIDatabaseOperationResult.SmoInvalidRestorePlan;
                case DatabaseOperation.Result.SmoInvalidScriptingOption:
                    return WebAPIDatabaseOperationResult.SmoInvalidScriptingOption;
                case DatabaseOperation.Result.SmoInvalidSmoOperation:
                    return WebAPIDatabaseOperationResult.SmoInvalidSmoOperation;
                case DatabaseOperation.Result.SmoInvalidVersionSmoOperation:
                    return WebAPIDatabaseOperationResult.SmoInvalidVersionSmoOperation;
                case DatabaseOperation.Result.SmoMissingObject:
                    return WebAPIDatabaseOperationResult.SmoMissingObject;
                case DatabaseOperation.Result.SmoPropertyCannotBeRetrieved:
                    return WebAPIDatabaseOperationResult.SmoPropertyCannotBeRetrieved;
                case DatabaseOperation.Result.SmoPropertyNotSet:
                    return WebAPIDatabaseOperationResult.SmoPropertyNotSet;
                case DatabaseOperation.Result.SmoPropertyReadOnly:
                    return WebAPIDatabaseOperationResult.SmoPropertyReadOnly;
                case DatabaseOperation.Result.SmoPropertyTypeMismatch:
                    return WebAPIDatabaseOperationResult.SmoPropertyTypeMismatch;
                case DatabaseOperation.Result.SmoPropertyWrite:
                    return WebAPIDatabaseOperationResult.SmoPropertyWrite;
                case DatabaseOperation.Result.SmoScriptWriter:
                    return WebAPIDatabaseOperationResult.SmoScriptWriter;
                case DatabaseOperation.Result.SmoServiceRequest:
                    return WebAPIDatabaseOperationResult.SmoServiceRequest;
                case DatabaseOperation.Result.SmoSfcDependency:
                    return WebAPIDatabaseOperationResult.SmoSfcDependency;
                case DatabaseOperation.Result.SmoUnknownProperty:
                    return WebAPIDatabaseOperationResult.SmoUnknownProperty;
                case DatabaseOperation.Result.SmoUnsupportedCompatLevel:
                    return WebAPIDatabaseOperationResult.SmoUnsupportedCompatLevel;
                case DatabaseOperation.Result.SmoUnsupportedEngineType:
                    return WebAPIDatabaseOperationResult.SmoUnsupportedEngineType;
                case DatabaseOperation.Result.SmoUnsupportedFeature:
                    return WebAPIDatabaseOperationResult.SmoUnsupportedFeature;
                case DatabaseOperation.Result.SmoUnsupportedObjectName:
                    return WebAPIDatabaseOperationResult.SmoUnsupportedObjectName;
                case DatabaseOperation.Result.SmoUnsupportedVersion:
                    return WebAPIDatabaseOperationResult.SmoUnsupportedVersion;
                case DatabaseOperation.Result.SmoWrongPropertyValue:
                    return WebAPIDatabaseOperationResult.SmoWrongPropertyValue;
            }

            // Reached only for a domain value with no case above, such as a member present in
            // DatabaseOperation.Result without a matching case or an integer cast to the enum that
            // names no member. Such values become Error instead of throwing, unlike the encryption
            // mapper. The compiler gives no warning for a missing case.
            return WebAPIDatabaseOperationResult.Error;
        }
    }
}
