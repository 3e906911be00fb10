/*
 * Result codes of database operations returned by the Web API: overall outcomes, failures of
 * single steps such as copy, attach, detach, backup and restore, database conditions, and
 * Smo-prefixed error kinds. Unlike the other DTO enums here, it has no StringEnumConverter
 * attribute, so its JSON form follows the serializer's settings, which with Json.NET defaults is
 * the integer. DataContractSerializer writes the EnumMember names.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum WebAPIDatabaseOperationResult
	{
		/// <summary>
		/// Success is 0, so default(WebAPIDatabaseOperationResult) reads as success, and a result
		/// that is never assigned cannot be told apart from a real success.
		/// </summary>
		[EnumMember]
		Success,
		[EnumMember]
		Failed,
		[EnumMember]
		ArgumentCountMismatch,
		[EnumMember]
		UnknownAdminTask,
		[EnumMember]
		DisconnectFailed,
		[EnumMember]
		FailedToCreateLog,
		[EnumMember]
		CopyFilesFailed,
		[EnumMember]
		DetachDatabaseFailed,
		[EnumMember]
		AttachDatabaseFailed,
		[EnumMember]
		ScriptExecutionFailed,
		[EnumMember]
		DeleteTransactionLogFilesFailed,
		[EnumMember]
		DeleteMasterDatabaseFilesFailed,
		[EnumMember]
		BackupFailed,
		[EnumMember]
		WrongDbConnected,
		[EnumMember]
		Error,
		[EnumMember]
		WindowsLogonFailed,
		[EnumMember]
		UnauthorizedFolderAccess,
		[EnumMember]
		Suspect,
		[EnumMember]
		Recovering,
		[EnumMember]
		RecoveryPending,
		[EnumMember]
		NotAccessible,
		[EnumMember]
		Shutdown,
		[EnumMember]
		FunctionInterruptedByUser,
		[EnumMember]
		Restoring,
		[EnumMember]
		Started,
		[EnumMember]
		BackupAlreadyRunning,
		[EnumMember]
		RestoreFailed,
		[EnumMember]
		Stopped,
		[EnumMember]
		VerifyLoginFailed,
		/// <summary>
		/// The specific copy and attach failures sit at 29 to 33, apart from the general
		/// CopyFilesFailed (6) and AttachDatabaseFailed (8). A test for any copy failure must
		/// therefore check each of these values, since they form no single range.
		/// </summary>
		[EnumMember]
		CopyFilesFailedSourceNotFound,
		[EnumMember]
		CopyFilesFailedTargetReadOnly,
		[EnumMember]
		CopyFilesFailedSoureAndTargetIdentical,
		[EnumMember]
		AttachDatabaseFailedNotFound,
		[EnumMember]
		AttachDatabaseFailedReadOnly,
		/// <summary>
		/// SmoException (34) through SmoWrongPropertyValue (57) form one contiguous block.
		/// Inserting a member above it renumbers the whole block for code that stores the integer.
		/// </summary>
		[EnumMember]
		SmoException,
		[EnumMember]
		SmoCollectionNotAvailable,
		[EnumMember]
		SmoFailedOperation,
		[EnumMember]
		SmoInternalSmoError,
		[EnumMember]
		SmoInvalidRestorePlan,
		[EnumMember]
		SmoInvalidScriptingOption,
		[EnumMember]
		SmoInvalidSmoOperation,
		[EnumMember]
		SmoInvalidVersionSmoOperation,
		[EnumMember]
		SmoMissingObject,
		[EnumMember]
		SmoPropertyCannotBeRetrieved,
		[EnumMember]
		SmoPropertyNotSet,
		[EnumMember]
		SmoPropertyReadOnly,
		[EnumMember]
		SmoPropertyTypeMismatch,
		[EnumMember]
		SmoPropertyWrite,
		[EnumMember]
		SmoScriptWriter,
		[EnumMember]
		SmoServiceRequest,
		[EnumMember]
		SmoSfcDependency,
		[EnumMember]
		SmoUnknownProperty,
		[EnumMember]
		SmoUnsupportedCompatLevel,
		[EnumMember]
		SmoUnsupportedEngineType,
		[EnumMember]
		SmoUnsupportedFeature,
		[EnumMember]
		SmoUnsupportedObjectName,
		[EnumMember]
		SmoUnsupportedVersion,
		/// <summary>
		/// This is the last member, at 57. Members added after it leave every existing number
		/// unchanged.
		/// </summary>
		[EnumMember]
		SmoWrongPropertyValue
	}
}
