/*
 * Defines the result codes that database operations report and turns a code into Danish user text
 * and a Windows Forms message box icon. The Result enum is the shared vocabulary, and
 * GetResultString, GetResultIcon and IsOK each switch on its numeric value, so an alias member
 * behaves exactly like the member it equals. The text and icon switches are separate lists. A code
 * can get a specific icon but only the generic 'Fejlkode' text, as NotAccessible does, or specific
 * text with the default icon, as Started does. No state is kept: all three methods are static and
 * depend only on their argument, so they can be called in any order.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;

/// <summary>
/// Definition af enumeration benyttet i database objektet, som indikere returneret resultat
/// </summary>
namespace Syvoto.UniLock.Common.Types.DbTypes
{
    /// <summary>
    /// The attribute's namespace string becomes part of the data contract name that
    /// DataContractSerializer uses, so peers exchanging this type must agree on it; the class
    /// itself declares no data members.
    /// </summary>
    [DataContractAttribute(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class DatabaseOperation
    {
        
        /// <summary>
        /// Definered result types
        /// </summary>
        public enum Result
        {
            /// <summary>
            /// The names and numbers cross service boundaries and are stored with results, so don't
            /// renumber or rename members. Values 0-39 are general results, and SMO-related codes
            /// start at 10000.
            /// </summary>
            [EnumMember] Success = 0,
            /// <summary>
            /// Failed (1) and Error (14) are separate values, but both get the text 'Fejl' and the
            /// Hand icon, so once shown to a user only the number tells them apart.
            /// </summary>
            [EnumMember] Failed = 1,
            [EnumMember] ArgumentCountMismatch = 2,
            [EnumMember] UnknownAdminTask = 3,
            [EnumMember] DisconnectFailed = 4,
            [EnumMember] FailedToCreateLog = 5,
            [EnumMember] CopyFilesFailed = 6,
            [EnumMember] DetachDatabaseFailed = 7,
            [EnumMember] AttachDatabaseFailed = 8,
            [EnumMember] ScriptExecutionFailed = 9,
            [EnumMember] DeleteTransactionLogFilesFailed = 10,
            [EnumMember] DeleteMasterDatabaseFilesFailed = 11,
            [EnumMember] BackupFailed = 12,
            [EnumMember] WrongDbConnected = 13,
            [EnumMember] Error = 14,
            [EnumMember] WindowsLogonFailed = 15,
            [EnumMember] UnauthorizedFolderAccess = 16,
            /// <summary>
            /// Suspect, Recovering and RecoveryPending (17-19) get their own text and the
            /// Exclamation icon. NotAccessible and Shutdown (20-21) have no text case, so
            /// NotAccessible shows 'Fejlkode NotAccessible', yet both get the Hand icon.
            /// </summary>
            [EnumMember] Suspect = 17,
            [EnumMember] Recovering = 18,
            [EnumMember] RecoveryPending = 19,
            [EnumMember] NotAccessible = 20,
            [EnumMember] Shutdown = 21,
            [EnumMember] FunctionInterruptedByUser = 22,
            [EnumMember] Restoring = 23,
            /// <summary>
            /// Started (24) maps to the text 'Backup startet' but has no icon case, so
            /// GetResultIcon falls through to Question, and IsOK returns false for it, as for every
            /// nonzero value.
            /// </summary>
            [EnumMember] Started = 24,
            [EnumMember] BackupAlreadyRunning = 25,
            [EnumMember] RestoreFailed = 26,
            [EnumMember] Stopped = 27,
            [EnumMember] VerifyLoginFailed = 28,

            /// <summary>
            /// Of values 29-39, only VerifyFailed (35) has a text case, and none has an icon case,
            /// so the rest show the 'Fejlkode' text and all of them get the Question icon.
            /// </summary>
            [EnumMember] CopyFilesFailedSourceNotFound = 29,
            [EnumMember] CopyFilesFailedTargetReadOnly = 30,
            [EnumMember] CopyFilesFailedSoureAndTargetIdentical = 31,
            [EnumMember] AttachDatabaseFailedNotFound = 32,
            [EnumMember] AttachDatabaseFailedReadOnly = 33,
            [EnumMember] Verify = 34,
            [EnumMember] VerifyFailed = 35,
            [EnumMember] UnknownException = 36,
            [EnumMember] UnkSqlServerException = 37,
            [EnumMember] CannotCreateDatabaseCopyWork = 38,
            [EnumMember] CannotCreateDatabaseDetachWork = 39,

            /* SMO */
            [EnumMember] SmoException = 10000,
            /// <summary>
            /// SmoException (10000) through SmoWrongPropertyValue (10023) are contiguous, and both
            /// switches handle all 24 of them. Nine get their own text, the other fifteen share the
            /// generic SMO text, and every one gets the Hand icon. A new SMO code gets the fallback
            /// text and the Question icon until it is added to both switches.
            /// </summary>
            [EnumMember] SmoCollectionNotAvailable = 10001,
            [EnumMember] SmoFailedOperation = 10002,
            [EnumMember] SmoInternalSmoError = 10003,
            [EnumMember] SmoInvalidRestorePlan = 10004,
            [EnumMember] SmoInvalidScriptingOption = 10005,
            [EnumMember] SmoInvalidSmoOperation = 10006,
            [EnumMember] SmoInvalidVersionSmoOperation = 10007,
            [EnumMember] SmoMissingObject = 10008,
            [EnumMember] SmoPropertyCannotBeRetrieved = 10009,
            [EnumMember] SmoPropertyNotSet = 10010,
            [EnumMember] SmoPropertyReadOnly = 10011,
            [EnumMember] SmoPropertyTypeMismatch = 10012,
            [EnumMember] SmoPropertyWrite = 10013,
            [EnumMember] SmoScriptWriter = 10014,
            [EnumMember] SmoServiceRequest = 10015,
            [EnumMember] SmoSfcDependency = 10016,
            [EnumMember] SmoUnknownProperty = 10017,
            [EnumMember] SmoUnsupportedCompatLevel = 10018,
            [EnumMember] SmoUnsupportedEngineType = 10019,
            [EnumMember] SmoUnsupportedFeature = 10020,
            [EnumMember] SmoUnsupportedObjectName = 10021,
            [EnumMember] SmoUnsupportedVersion = 10022,
            [EnumMember] SmoWrongPropertyValue = 10023,
            // Other spellings that callers use for the members above.
            OK = Success,
            Ok = Success,
            GeneralError = Error,
            Argument = ArgumentCountMismatch,
            InvalidArguments = ArgumentCountMismatch,
            MissingArgument = ArgumentCountMismatch,
            Target = UnknownAdminTask,
            FileUnauthorizedAccess = UnauthorizedFolderAccess,
            ResultOK = Success,
            Succeeded = Success,
            InterruptedByUser = FunctionInterruptedByUser,
            FailedSourceNotFound = CopyFilesFailedSourceNotFound,
            FailedTargetReadOnly = CopyFilesFailedTargetReadOnly,
            FailedSourceAndTargetIdentical = CopyFilesFailedSoureAndTargetIdentical,
            FailedRestoreFilesCopy = CopyFilesFailed,
            FailedAttachDatabaseFilesNotFound = AttachDatabaseFailedNotFound,
            FailedAttachDataReadOnly = AttachDatabaseFailedReadOnly,
            FailedDeleteTransactionLogFile = DeleteTransactionLogFilesFailed,
            /// <summary>
            /// These FailedRestoreSMO_ names cover every SMO code except SmoUnsupportedCompatLevel
            /// (10018). For example, FailedRestoreSMO_MissingObjectException is 10008, so it shows
            /// the generic SMO text with the Hand icon.
            /// </summary>
            FailedRestoreSMO_GenericSqlServerException = SmoException,
            FailedRestoreSMO_CollectionNotAvailableException = SmoCollectionNotAvailable,
            FailedRestoreSMO_FailedOperationException = SmoFailedOperation,
            FailedRestoreSMO_InternalSmoErrorException = SmoInternalSmoError,
            FailedRestoreSMO_InvalidRestorePlanException = SmoInvalidRestorePlan,
            FailedRestoreSMO_InvalidScriptingOptionException = SmoInvalidScriptingOption,
            FailedRestoreSMO_InvalidSmoOperationException = SmoInvalidSmoOperation,
            FailedRestoreSMO_InvalidVersionSmoOperationException = SmoInvalidVersionSmoOperation,
            FailedRestoreSMO_MissingObjectException = SmoMissingObject,
            FailedRestoreSMO_PropertyCannotBeRetrievedException = SmoPropertyCannotBeRetrieved,
            FailedRestoreSMO_PropertyNotSetException = SmoPropertyNotSet,
            FailedRestoreSMO_PropertyReadOnlyException = SmoPropertyReadOnly,
            FailedRestoreSMO_PropertyTypeMismatchException = SmoPropertyTypeMismatch,
            FailedRestoreSMO_PropertyWriteException = SmoPropertyWrite,
            FailedRestoreSMO_ScriptWriterException = SmoScriptWriter,
            FailedRestoreSMO_ServiceRequestException = SmoServiceRequest,
            FailedRestoreSMO_SfcDependencyException = SmoSfcDependency,
            FailedRestoreSMO_UnknownPropertyException = SmoUnknownProperty,
            FailedRestoreSMO_UnsupportedEngineTypeException = SmoUnsupportedEngineType,
            FailedRestoreSMO_UnsupportedFeatureException = SmoUnsupportedFeature,
            FailedRestoreSMO_UnsupportedObjectNameException = SmoUnsupportedObjectName,
            FailedRestoreSMO_UnsupportedVersionException = SmoUnsupportedVersion,
            FailedRestoreSMO_WrongPropertyValueException = SmoWrongPropertyValue,
            // Values that callers use and the list above lacks.
            [EnumMember] NoBackupData = 40,
            [EnumMember] FailedRestoreFromBackupFolder = 41,
            [EnumMember] FailedAttachNoSqlServerConnection = 42,
            [EnumMember] FailedAttachObjectInUse = 43,
            [EnumMember] FailedCreateLogCantDetach = 44,
            [EnumMember] FailedCreateLogCreateDatabase = 45,
            [EnumMember] RestoreStarted = 46,
            [EnumMember] RestoreSubPhaseStarted = 47,
            [EnumMember] RestoreProgress = 48,
            [EnumMember] Other = 49,
            // The server's database backup results.
            [EnumMember] Queued = 50,
            [EnumMember] ErrorWhileBackingUp = 51,
            [EnumMember] ErrorBackupSubFolders = 52,
            [EnumMember] Aborted = 53,
            [EnumMember] NoDatabaseBackupPerformed = 54,
            [EnumMember] ErrorCreatingBackupFolder = 55,
            [EnumMember] NotExpectedToBeQueued = 56,
            [EnumMember] FileNotFound = 57,
            [EnumMember] InvalidParameter = 58,
            [EnumMember] InvalidRequest = 59,
            [EnumMember] OperatingSystemError = 60,
            [EnumMember] UnknownPollerProgramFunction = 61,
            [EnumMember] UnknownOperation = 62,
            [EnumMember] DatabaseAlreadyInUse = 63,
            [EnumMember] MaximumAllowedDiskSpaceAvailable = 64,
            [EnumMember] SqlError = 65,
            [EnumMember] ErrorRestorationBackup = 66,
            [EnumMember] ErrorWhileRestoring = 67,
            [EnumMember] InvalidBackupTempFiles = 68,
            /// <summary>
            /// FailedBackup and BackupAlreadyInProgress are further names for 12 and 25, so
            /// GetResultString gives them 'Fejl ved backup' and 'En backup er allerede i gang'.
            /// </summary>
            FailedBackup = BackupFailed,
            BackupAlreadyInProgress = BackupAlreadyRunning,
            OPERATION_ON_GOING = Queued,
            ProgressStatus = Queued,
            /// <summary>
            /// Every member of this enum has an explicit value. A member appended below this one
            /// without a value would take 36 + 1 = 37 and silently equal UnkSqlServerException, so
            /// each new member needs an explicit, unused number.
            /// </summary>
            UnknownError = UnknownException,
        }

        /// <summary>
        /// Starts from a generic 'Fejlkode &lt;name&gt;' text and replaces it when the switch has a
        /// case for the value. For example, NotAccessible (20) has no case and yields 'Fejlkode
        /// NotAccessible', and a cast number outside the enum, such as (Result)99, yields 'Fejlkode
        /// 99'. GetResultIcon keeps its own, separate list.
        /// </summary>
        public static string GetResultString(DatabaseOperation.Result operationResult)
        {

            string resultString = string.Format("Fejlkode {0}", operationResult);

            // The switch matches numeric values, so an alias such as Result.OK lands on the
            // Success case. There is no default branch, which leaves the text set above.
            switch (operationResult)
            {
                case (Result.Success) : 
                    resultString = "OK"; 
                    break;
                case (Result.Failed): 
                    resultString = "Fejl"; 
                    break;
                // Case order has no effect here. C# allows each value in only one case label,
                // which also stops an alias from being listed beside the member it equals.
                case (Result.VerifyFailed):
                    resultString = "Kunne ikke verificere filer";
                    break;
                case (Result.ArgumentCountMismatch):
                    resultString = "Forkert antal argumenter";
                    break;
                case (Result.UnknownAdminTask):
                    resultString = "Ukendt admin opgave";
                    break;
                case (Result.DisconnectFailed):
                    resultString = "Fejl ved afbrydelse af database";
                    break;
                case (Result.FailedToCreateLog):
                    resultString = "Kunne ikke skabe log-fil";
                    break;
                case (Result.CopyFilesFailed):
                    resultString = "Fejl ved kopiering af filer";
                    break;
                case (Result.DetachDatabaseFailed):
                    resultString = "Fejl ved frakobling af database";
                    break;
                case (Result.AttachDatabaseFailed):
                    resultString = "Fejl ved tilkobling af database";
                    break;
                case (Result.ScriptExecutionFailed):
                    resultString = "Fejl ved udførelse af database script";
                    break;
                case (Result.DeleteTransactionLogFilesFailed):
                    resultString = "Transaktionslog kunne ikke slettes";
                    break;
                case (Result.BackupFailed):
                    resultString = "Fejl ved backup";
                    break;
                case (Result.WrongDbConnected):
                    resultString = "Forkert database er forbundet";
                    break;
                case (Result.Error):
                    resultString = "Fejl";
                    break;
                case (Result.WindowsLogonFailed):
                    resultString = "Fejl ved Windows login";
                    break;
                case (Result.UnauthorizedFolderAccess):
                    resultString = "Adgang til sti nægtet";
                    break;
                case (Result.Suspect):
                    resultString = "Suspect";
                    break;
                case (Result.Recovering):
                    resultString = "Recovering";
                    break;
                case (Result.RecoveryPending):
                    resultString = "Database er ved at recover";
                    break;
                case (Result.FunctionInterruptedByUser):
                    resultString = "Funktionen blev afbrudt af operatør";
                    break;
                case (Result.Restoring):
                    resultString = "Restorer database";
                    break;
                case (Result.Started):
                    resultString = "Backup startet";
                    break;
                case (Result.BackupAlreadyRunning):
                    resultString = "En backup er allerede i gang";
                    break;
                case Result.SmoInvalidRestorePlan:
                    resultString = "SQL Server Management Objects (SMO) fejl - Forsøg på at udføre eller verificere en ugyldig gendannelsesplan";
                    break;
                case Result.SmoInvalidScriptingOption:
                    resultString = "SQL Server Management Objects (SMO) fejl - Ugyldig scripting indstilling angivet";
                    break;
                case Result.SmoInvalidSmoOperation:
                    resultString = "SQL Server Management Objects (SMO) fejl - Kald af en ugyldig database operation";
                    break;
                case Result.SmoInvalidVersionSmoOperation:
                    resultString = "SQL Server Management Objects (SMO) fejl - Kald af en ugyldig version af en databse operation";
                    break;
                case Result.SmoUnsupportedCompatLevel:
                    resultString = "SQL Server Management Objects (SMO) fejl - Kompatibilitetsniveau ikke understøttet";
                    break;
                case Result.SmoUnsupportedEngineType:
                    resultString = "SQL Server Management Objects (SMO) fejl - Operation ikke understøttet af aktuelle database motor";
                    break;
                case Result.SmoUnsupportedFeature:
                    resultString = "SQL Server Management Objects (SMO) fejl - Funktion ikke understøttet";
                    break;
                case Result.SmoUnsupportedObjectName:

                    resultString = "SQL Server Management Objects (SMO) fejl - Objketnavn ikke understøttet";
                    break;
                case Result.SmoUnsupportedVersion:
                    resultString = "SQL Server Management Objects (SMO) fejl - Version ikke understøttet";
                    break;
                // These fifteen SMO codes share one generic text, while the other nine SMO codes
                // above have their own descriptions.
                case Result.SmoException:
                case Result.SmoCollectionNotAvailable:
                case Result.SmoFailedOperation:
                case Result.SmoInternalSmoError:
                case Result.SmoMissingObject:
                case Result.SmoPropertyCannotBeRetrieved:
                case Result.SmoPropertyNotSet:
                case Result.SmoPropertyReadOnly:
                case Result.SmoPropertyTypeMismatch:
                case Result.SmoPropertyWrite:
                case Result.SmoScriptWriter:
                case Result.SmoServiceRequest:
                case Result.SmoSfcDependency:
                case Result.SmoUnknownProperty:
                case Result.SmoWrongPropertyValue:
                    resultString = "SQL Server Management Objects (SMO) fejl";
                    break;

            }

            return resultString;
        }
        /// <summary>
        /// Picks a Windows Forms icon for a result: None for Success, Hand for the first list,
        /// Exclamation for the second, and Question for everything else. The Question group
        /// includes every defined value from 40 to 68 and any number outside the enum.
        /// </summary>
        public static MessageBoxIcon GetResultIcon(Result OperationResult)
        {
            MessageBoxIcon msgIcon;

            switch (OperationResult)
            {
                case (Result.Success) :
                    msgIcon = MessageBoxIcon.None; 
                    break;
                case (Result.Failed): 
                case (Result.ArgumentCountMismatch): 
                case (Result.UnknownAdminTask) : 
                case (Result.DisconnectFailed):
                case (Result.FailedToCreateLog) :
                case (Result.CopyFilesFailed) :
                case (Result.DetachDatabaseFailed) :
                case (Result.AttachDatabaseFailed) :
                case (Result.ScriptExecutionFailed) :
                case (Result.Error) :
                case (Result.UnauthorizedFolderAccess) :
                case (Result.NotAccessible) :
                case (Result.Shutdown) :
                case (Result.SmoException) :
                case (Result.SmoCollectionNotAvailable) :
                case (Result.SmoFailedOperation) :
                case (Result.SmoInternalSmoError) :
                case (Result.SmoInvalidRestorePlan) :
                case (Result.SmoInvalidScriptingOption) :
                case (Result.SmoInvalidSmoOperation) :
                case (Result.SmoInvalidVersionSmoOperation) :
                case (Result.SmoMissingObject) :
                case (Result.SmoPropertyCannotBeRetrieved) :
                case (Result.SmoPropertyNotSet) :
                case (Result.SmoPropertyReadOnly) :
                case (Result.SmoPropertyTypeMismatch) :
                case (Result.SmoPropertyWrite) :
                case (Result.SmoScriptWriter) :
                case (Result.SmoServiceRequest) :
                case (Result.SmoSfcDependency) :
                case (Result.SmoUnknownProperty) :
                case (Result.SmoUnsupportedCompatLevel) :
                case (Result.SmoUnsupportedEngineType) :
                case (Result.SmoUnsupportedFeature) :
                case (Result.SmoUnsupportedObjectName) :
                case (Result.SmoUnsupportedVersion) :
                case (Result.SmoWrongPropertyValue) :
                    // In Windows Forms, Hand has the same value as Error and Stop, so this shows
                    // the error icon.
                    msgIcon = MessageBoxIcon.Hand; 
                    break;
                case (Result.DeleteTransactionLogFilesFailed) :
                case (Result.BackupFailed) :
                case (Result.WrongDbConnected) :
                case (Result.WindowsLogonFailed) :
                case (Result.Suspect):
                case (Result.Recovering):
                case (Result.RecoveryPending):
                case (Result.FunctionInterruptedByUser) :
                case (Result.Restoring) :
                    // In Windows Forms, Exclamation has the same value as Warning.
                    msgIcon = MessageBoxIcon.Exclamation; 
                    break;
                // DeleteMasterDatabaseFilesFailed (11) is named here but gets the same Question
                // icon as the default, as do unlisted codes such as RestoreFailed (26).
                case (Result.DeleteMasterDatabaseFilesFailed) :
                default :
                    msgIcon = MessageBoxIcon.Question; 
                    break;
            }
            return msgIcon;
        }

        /// <summary>
        /// Returns true only for the value 0, which is Success and its aliases OK, Ok, ResultOK and
        /// Succeeded. Every other code, including Started, Queued and RestoreProgress, gives false.
        /// </summary>
        public static Boolean IsOK(Result OperationResult)
        {
            Boolean result = false;

            if (OperationResult == Result.Success)
                result = true;

            return result;
        }
    }
}
