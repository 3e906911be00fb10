/*
 * Converts raw LogFileItemData into a LogFileItem for display. GetItem copies the index, time and
 * object name across unchanged and builds three fields. The object field is chosen by the runtime
 * type of the object description. The function field takes its text from LogFileFormattingUtils.
 * The result field's class and counts depend on the result type. Function and result values
 * outside the listed cases raise ArgumentException, so a new enum member fails here until a case
 * is added for it.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
	public static class LogFileItemFactory
	{
		///-----------------------------------------------------------------------------
		public static LogFileItem GetItem(LogFileItemData logData)
		{
			// ObjectDescription must not be null because its Name is read directly here, even
			// though GetObjectType itself tolerates null.
			return new LogFileItem(
				logData.Index,
				logData.Time,
				GetObjectType(logData),
				logData.ObjectDescription.Name,
				GetFunction(logData),
				GetResult(logData));
		}

		///-----------------------------------------------------------------------------
		private static LogFileFieldObjectBase GetObjectType(LogFileItemData logData)
		{
			// The type tests run in this order and the first match picks the overload. Each
			// overload pairs the description with a matching type text.
			if (logData.ObjectDescription is LogFileObjectDescriptionUniLockObject)
				return GetObjectType(logData.ObjectDescription as LogFileObjectDescriptionUniLockObject);
			else
				if (logData.ObjectDescription is LogFileObjectDescriptionDataStorage)
					return GetObjectType(logData.ObjectDescription as LogFileObjectDescriptionDataStorage);
				else
					if (logData.ObjectDescription is LogFileObjectDescriptionTask)
						return GetObjectType(logData.ObjectDescription as LogFileObjectDescriptionTask);
			// Any other description type, or a null description, ends here with a plain field of
			// type None and an empty text.
			return new LogFileFieldObject(UniLockObjectType.None, string.Empty);
		}

		///-----------------------------------------------------------------------------
		private static LogFileFieldObjectBase GetObjectType(LogFileObjectDescriptionUniLockObject objectDescription)
		{
			return new LogFileFieldObjectExtended(
				objectDescription,
				GetObjectTypeMessage(objectDescription));
		}

		///-----------------------------------------------------------------------------
		private static string GetObjectTypeMessage(LogFileObjectDescriptionUniLockObject objectDescription)
		{
			// A null description or type None gives an empty text, and the formatter is not
			// called.
			if (objectDescription == null)
				return string.Empty;
			if (objectDescription.Type == UniLockObjectType.None)
				return string.Empty;
			// Any other object type is rendered as a singular noun with an indefinite article.
			return UniLockFormatUtils.ObjectNameFromType(
				objectDescription.Type,
				GrammarNouns.Singular,
				GrammarArticle.Indefinite);
		}

		///-----------------------------------------------------------------------------
		private static LogFileFieldObjectBase GetObjectType(LogFileObjectDescriptionDataStorage objectDescription)
		{
			return new LogFileFieldObjectExtended(
				objectDescription,
				GetObjectTypeMessage(objectDescription));
		}

		///-----------------------------------------------------------------------------
		private static string GetObjectTypeMessage(LogFileObjectDescriptionDataStorage objectDescription)
		{
			// Data storage descriptions take their text from LogFileFormattingUtils by their Type,
			// and null gives an empty text.
			if (objectDescription != null)
				return LogFileFormattingUtils.GetDataStorageDescription(objectDescription.Type);
			return string.Empty;
		}

		///-----------------------------------------------------------------------------
		private static LogFileFieldObjectBase GetObjectType(LogFileObjectDescriptionTask objectDescription)
		{
			return new LogFileFieldObjectExtended(
				objectDescription,
				GetObjectTypeMessage(objectDescription));
		}

		///-----------------------------------------------------------------------------
		private static string GetObjectTypeMessage(LogFileObjectDescriptionTask objectDescription)
		{
			// Task descriptions are rendered as a subtask description of their Type, and null
			// gives an empty text.
			if (objectDescription != null)
				return LogFileFormattingUtils.GetSubTaskDescription(objectDescription.Type);
			return string.Empty;
		}

		///-----------------------------------------------------------------------------
		private static LogFileFieldFunction GetFunction(LogFileItemData logData)
		{
			// The switch acts as an allow-list. Every listed function shares one path, and since
			// there is no default, an unlisted value falls through to the throw below.
			switch (logData.Function)
			{
				case LogFileItemFunction.None:
				case LogFileItemFunction.UnformattedMessage:
				case LogFileItemFunction.TaskBegin:
				case LogFileItemFunction.TaskEnd:
				case LogFileItemFunction.TaskError:
				case LogFileItemFunction.TaskWarning:
				case LogFileItemFunction.TaskDurationReport:
				case LogFileItemFunction.TaskCompletionStatus:
				case LogFileItemFunction.TaskSubStarted:
				case LogFileItemFunction.TaskSubResults:
				case LogFileItemFunction.TaskSubError:
				case LogFileItemFunction.SubTaskBegin:
				case LogFileItemFunction.SubTaskEnd:
				case LogFileItemFunction.SubTaskError:
				case LogFileItemFunction.SubTaskWarning:
				case LogFileItemFunction.SubTaskInfo:
				case LogFileItemFunction.SubTaskProgress:
				case LogFileItemFunction.SubTaskSkipped:
				case LogFileItemFunction.UnexpectedError:
				case LogFileItemFunction.UnexpectedWarning:
				case LogFileItemFunction.UnexpectedInfo:
				case LogFileItemFunction.UnexpectedException:
				case LogFileItemFunction.UnexpectedMessage:
				case LogFileItemFunction.UnformattedCategorizedMessage:
				case LogFileItemFunction.UnformattedCategorizedWarning:
				case LogFileItemFunction.UnformattedCategorizedError:
				case LogFileItemFunction.UnformattedCategorizedInfo:
				case LogFileItemFunction.ImportCanceled:
				case LogFileItemFunction.ImportBegin:
				case LogFileItemFunction.ImportExecute:
				case LogFileItemFunction.ImportEnd:
				case LogFileItemFunction.ImportSummary:
				case LogFileItemFunction.CachingBegin:
				case LogFileItemFunction.CachingExecute:
				case LogFileItemFunction.CachingEnd:
				case LogFileItemFunction.ValidationBegin:
				case LogFileItemFunction.ValidationExecute:
				case LogFileItemFunction.ValidationEnd:
				case LogFileItemFunction.DeletePrepareBegin:
				case LogFileItemFunction.DeletePrepareEnd:
				case LogFileItemFunction.DeleteExecuteBegin:
				case LogFileItemFunction.DeleteExecuteEnd:
				case LogFileItemFunction.ObjectCreate:
				case LogFileItemFunction.ObjectUpdate:
				case LogFileItemFunction.ObjectDelete:
				case LogFileItemFunction.ObjectPersist:
				case LogFileItemFunction.FileCopy:
				case LogFileItemFunction.MaintenanceBegin:
				case LogFileItemFunction.MaintenanceBeginManual:
				case LogFileItemFunction.MaintenanceExecute:
				case LogFileItemFunction.MaintenanceEnd:
				case LogFileItemFunction.BackupBegin:
				case LogFileItemFunction.BackupEnd:
					// The field keeps the enum value together with its display text from
					// LogFileFormattingUtils.
					return new LogFileFieldFunction(logData.Function, LogFileFormattingUtils.GetFunctionText(logData.Function));
			}
			// This is reached for any function not listed above, such as a member added to
			// LogFileItemFunction without a matching case.
			throw new System.ArgumentException("LogFileItemFactory::GetFunction - Unsupported LogFileItemFunction  {0}", logData.Function.ToString());
		}

		///-----------------------------------------------------------------------------
		private static LogFileFieldResult GetResult(LogFileItemData logData)
		{
			// The whole mapping is wrapped, so any failure, including the default branch's throw
			// or an error while formatting text, is traced before it propagates.
			try
			{
				// The result type picks the field class and which counts travel with the text.
				// Every branch formats its text from the same type and Args.
				switch (logData.Result.Type)
				{
					case LogFileItemResult.TaskBegin:
					case LogFileItemResult.SubTaskBegin:
					case LogFileItemResult.TaskSubStarted:
					case LogFileItemResult.CrossReference:
					case LogFileItemResult.Started:
					case LogFileItemResult.Succeeded:
					case LogFileItemResult.Failed:
					case LogFileItemResult.SucceededFalsePositive:
					case LogFileItemResult.SucceededFalseNegative:
					case LogFileItemResult.Deleted:
					case LogFileItemResult.Revoked:
					case LogFileItemResult.Skipped:
					case LogFileItemResult.Cancelled:
					case LogFileItemResult.ReportingError:
					case LogFileItemResult.ReportingWarning:
					case LogFileItemResult.ReportingInfo:
					case LogFileItemResult.ReportingResultSummaryFatal:
					case LogFileItemResult.UniLockObjectsGroup:
					case LogFileItemResult.UniLockObjectsUser:
					case LogFileItemResult.UniLockObjectsUnit:
					case LogFileItemResult.UniLockObjectsFolder:
					case LogFileItemResult.UniLockObjectsTimeMachine:
					case LogFileItemResult.UniLockJobObjectGroup:
					case LogFileItemResult.UniLockJobUserGroup:
					case LogFileItemResult.UniLockJobObjectUnit:
					case LogFileItemResult.UniLockJobUserUnit:
					case LogFileItemResult.UniLockJobObjectJobTime:
					case LogFileItemResult.UniLockJobUserJobTime:
					case LogFileItemResult.UniLockJobObjectTimeMachine:
					case LogFileItemResult.UniLockJobUserTimeMachine:
					case LogFileItemResult.UniLockJobObjectFolder:
					case LogFileItemResult.UniLockJobUserFolder:
					case LogFileItemResult.UniLockBackupJob:
					case LogFileItemResult.UniLockObjectsJob:
					case LogFileItemResult.UniLockCustom:
					case LogFileItemResult.UniLockSafe:
					case LogFileItemResult.UniLockSafeCreated:
					case LogFileItemResult.UniLockSafeEdited:
					case LogFileItemResult.UniLockSafeDeleted:
					case LogFileItemResult.UniLockSafeOpened:
					case LogFileItemResult.UniLockSafeClosed:
					case LogFileItemResult.OkFileImport:
					case LogFileItemResult.OkFileCopy:
					case LogFileItemResult.OkFileDelete:
					case LogFileItemResult.OkObjectCreate:
					case LogFileItemResult.OkObjectUpdate:
					case LogFileItemResult.OkObjectDelete:
					case LogFileItemResult.OkObjectUnchanged:
					case LogFileItemResult.OkObjectDeletion:
					case LogFileItemResult.OkMaintenanceBegin:
					case LogFileItemResult.OkMaintenanceUpdate:
					case LogFileItemResult.OkMaintenanceEnd:
					case LogFileItemResult.MaintenanceNoChangesRequiredEnd:
					case LogFileItemResult.WarningObjectCreate:
					case LogFileItemResult.WarningObjectUpdate:
					case LogFileItemResult.WarningDatabaseAttachment:
					case LogFileItemResult.WarningFileUnsupportedEncoding:
					case LogFileItemResult.ErrorDatabaseAttachment:
					case LogFileItemResult.ErrorDatabaseBackup:
					case LogFileItemResult.ErrorNoLicense:
					case LogFileItemResult.ErrorLimitedImport:
					case LogFileItemResult.ErrorSettingsNotFound:
					case LogFileItemResult.ErrorFileNotStated:
					case LogFileItemResult.ErrorFileNotFound:
					case LogFileItemResult.ErrorFileAccess:
					case LogFileItemResult.ErrorDatabaseRevisionIncorrect:
					case LogFileItemResult.ErrorFileCopy:
					case LogFileItemResult.ErrorFileDelete:
					case LogFileItemResult.ErrorFileImport:
					case LogFileItemResult.ErrorTableNotLoaded:
					case LogFileItemResult.ErrorObjectDoublet:
					case LogFileItemResult.ErrorDataValidation:
					case LogFileItemResult.ErrorDataValidationEnd:
					case LogFileItemResult.ErrorObjectPersistence:
					case LogFileItemResult.ErrorObjectCreate:
					case LogFileItemResult.ErrorObjectUpdate:
					case LogFileItemResult.ErrorObjectDelete:
					case LogFileItemResult.ErrorPersistenceMode:
					case LogFileItemResult.ErrorMaintenanceUpdate:
					case LogFileItemResult.ErrorMaintenance:
						// Results in this large group carry logData.ErrorMessage instead of
						// counts.
						return new LogFileFieldResult(logData.Result.Type, LogFileFormattingUtils.GetResultText(logData.Result.Type, logData.Result.Args), logData.ErrorMessage);
					// A successful summary carries ObjectCount, so a summary over 12 objects
					// passes 12.
					case LogFileItemResult.ReportingResultSummaryOK:
						return new LogFileFieldResultSummary(logData.Result.Type, LogFileFormattingUtils.GetResultText(logData.Result.Type, logData.Result.Args), logData.ObjectCount);
					// A report entry carries ErrorCount as its single count.
					case LogFileItemResult.ReportingEntry:
						return new LogFileFieldResultReport(logData.Result.Type, LogFileFormattingUtils.GetResultText(logData.Result.Type, logData.Result.Args), logData.ErrorCount);
					// These use the same class as the OK summary but pass ErrorCount instead of
					// ObjectCount. With 3 errors and 40 objects, the field gets 3.
					case LogFileItemResult.TaskEndedWithErrors:
					case LogFileItemResult.SummaryCaching:
					case LogFileItemResult.ErrorCaching:
						return new LogFileFieldResultSummary(logData.Result.Type, LogFileFormattingUtils.GetResultText(logData.Result.Type, logData.Result.Args), logData.ErrorCount);
					// Warning-style summaries carry all three counts, in the order objects,
					// errors, warnings.
					case LogFileItemResult.TaskEndedWithWarnings:
					case LogFileItemResult.SummaryObjectPersistence:
					case LogFileItemResult.WarningObjectPersistence:
						return new LogFileFieldResultSummary(
							logData.Result.Type,
							LogFileFormattingUtils.GetResultText(logData.Result.Type, logData.Result.Args),
							logData.ObjectCount,
							logData.ErrorCount,
							logData.WarningCount);
					// Any result type not listed above throws, and the catch below traces it
					// first.
					default:
						throw new ArgumentException("LogFileItemFactory::GetResult - Unsupported LogFileItemResult  {0}", logData.Result.Type.ToString());
				}
			}
			catch
			{
				// Records the result type and its arguments so the failing entry can be identified
				// in the trace.
				SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(string.Format("LogFileItemFactory::GetResult - LogData.Result:{0}  LogDataArgs:{1}", logData.Result.Type, logData.Result.Args));
				// The bare throw rethrows the same exception with its original stack trace.
				throw;
			}
		}
	}
}
