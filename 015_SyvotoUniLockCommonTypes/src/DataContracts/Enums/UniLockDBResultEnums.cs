using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Every code takes its value from its position, so None = 0, NotSupported = 1, NotAllowed = 2
	/// and OK = 3. OK is not zero, and a default-initialized result reads as None rather than as
	/// success. Inserting a member would renumber every code after it, so new codes go at the end
	/// only.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UniLockDBResultEnums
	{
		[EnumMember]
		None,
		[EnumMember]
		NotSupported,
		[EnumMember]
		NotAllowed,
		[EnumMember]
		OK,
		[EnumMember]
		Error,
		[EnumMember]
		ValidationErrorKeyData,
		[EnumMember]
		DatabaseNotFound,
		[EnumMember]
		TableNotFound,
		[EnumMember]
		OidOverflow,
		[EnumMember]
		NameEmpty,
		[EnumMember]
		LoginNameEmpty,
		[EnumMember]
		NotUnique,
		[EnumMember]
		PINCodeNotUnique,
		[EnumMember]
		LoginNameNotUnique,
		[EnumMember]
		LIDNotUnique,
		[EnumMember]
		KeyCodeNotUnique,
		[EnumMember]
		EmptyResultSet,
		[EnumMember]
		ObjectInUse,
		[EnumMember]
		TransactionAborted,
		[EnumMember]
		TooManyContinuousLocalities,
		[EnumMember]
		TooManyDASGroups,
		[EnumMember]
		TooManyGroupMembershipChanges,
		[EnumMember]
		UserAborted,
		[EnumMember]
		NotFound,
		[EnumMember]
		CreateExistingObject,
		[EnumMember]
		TooManyKeysInUse,
		[EnumMember]
		NullObject,
		[EnumMember]
		PINCodeInvalid,
		[EnumMember]
		IllegalTypeConversion,
		[EnumMember]
		HostAddressNotUnique,
		[EnumMember]
		TooManyKeysForControlPoint,
		[EnumMember]
		ValidationErrorAccessCode,
		[EnumMember]
		TooManyWebServiceImportChannels,
		[EnumMember]
		PartialContent,
		[EnumMember]
		ValidationError,
		[EnumMember]
		PersonHasMultipleSameKeyCode,
		[EnumMember]
		GuidNotUnique,
		[EnumMember]
		TooManyGroupAccessRightValidityPeriods,
		[EnumMember]
		TooManyPersonValidityPeriods,
		[EnumMember]
		TooManyTimetablePeriods,
		[EnumMember]
		TooManySecurityTimetableLevels,
		[EnumMember]
		TooManyTimetableExceptions,
		[EnumMember]
		TimetableExceptionPeriodNumberInvalid,
		[EnumMember]
		PeriodLimitInvalid,
		[EnumMember]
		TimetableExceptionPriorityIllegal,
		[EnumMember]
		TimetableExceptionMissingSharedException,
		[EnumMember]
		TimetableExceptionFunctionInvalid,
		[EnumMember]
		CannotDeleteGroupWithMembers,
		[EnumMember]
		Forbidden,
		[EnumMember]
		CanNotDeleteAdministrator,
		[EnumMember]
		OperatorHasBeenDeleted,
		[EnumMember]
		IncorrectLogin,
		[EnumMember]
		ServiceUnavailable,
		[EnumMember]
		StaticMembership,
		[EnumMember]
		TooManyObjectsWithoutLicense,
		[EnumMember]
		TooManyObjectsWithLicense,
		[EnumMember]
		OperatorPasswordRequired
	}

}
