/*
 * Result codes for database operations. The first marked block is numbered 0 to 56 by order, the
 * many unmarked names map other result spellings onto those numbers, and a later marked block adds
 * 57 to 85. Only marked names are in the data contract; an alias value is sent under the marked
 * member that shares its number. Since aliases are plain ints, comparing with any name of a value
 * matches every other name of it.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UniLockDBResultEnums
	{
		/// <summary>
		/// None is 0 and is therefore the default. Success is OK (3), so a zero or default result
		/// does not mean the operation succeeded.
		/// </summary>
		[EnumMember]
		None,
		[EnumMember]
		NotSupported,
		[EnumMember]
		NotAllowed,
		/// <summary>
		/// OK is 3 by position. DBActionSuccessful, LoadOk, Ok, outOK, Fine and OMD_OK all equal
		/// it.
		/// </summary>
		[EnumMember]
		OK,
		/// <summary>
		/// Error is 4, and dozens of aliases equal it, such as DBException, ERR_GENERIC,
		/// UnknownError and Unexpected. Because they share a value, a switch cannot have case
		/// labels for two of them (duplicate case error), and ToString on 4 may return any of these
		/// names.
		/// </summary>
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
		/// <summary>
		/// NotUnique (11) is the general duplicate code and gathers NameDuplicate, Unique and
		/// UniqueKeyError. The specific duplicates have their own numbers: PIN code 12, login name
		/// 13, LID 14, key code 15, host address 29 and GUID 36.
		/// </summary>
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
		/// <summary>
		/// ObjectInUse (17) also answers for DBObjectInUse, DeleteFailedUsage, RootInUse,
		/// EntityInUse, SecurityTimetableInUse and DATABASE_DELETE_CONSTRAINT_CONFLICT.
		/// ObjectIsCurrentOperator (73) is a separate value.
		/// </summary>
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
		/// <summary>
		/// NotFound (23) gathers KeyNotFound, PersonNotFound, RecordNotFound, RowNotFound,
		/// DBNotFound and ObjectAlreadyDeleted. RootNotFound (83) and EmptyResultSet (16) are
		/// separate values.
		/// </summary>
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
		/// <summary>
		/// Permission names Forbidden (48). PermissionDenied (82) and NotAllowed (2), which
		/// RightsMissing names, are separate values.
		/// </summary>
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
		OperatorPasswordRequired,
		// Other spellings that callers use for the members above.
		AccessCodeIsAlreadyUsed = PINCodeNotUnique,
		/// <summary>
		/// Each alias in this block resolves to the number of the member it names. Several name
		/// members declared further down (UnequalSingleLists, InvalidListSize, TooManySubObjects,
		/// UnequalIdenticalLists), which C# resolves at compile time.
		/// </summary>
		AccessCodeIsInvalid = PINCodeInvalid,
		ActionFailed = Error,
		ActiveDirectoryOperatorUnDeletable = CanNotDeleteAdministrator,
		BusinessLogicError = Error,
		ConstraintException = Error,
		ControlpointLidIsAlreadyUsed = LIDNotUnique,
		DATABASE_DELETE_CONSTRAINT_CONFLICT = ObjectInUse,
		DATA_MANIPULATION_CONVERSION_ILLEGAL_OID = IllegalTypeConversion,
		DATA_MANIPULATION_CONVERSION_RESET_OID_FAIL = Error,
		DATA_MANIPULATION_ERROR_INVALID_CHARS = ValidationError,
		DATA_MANIPULATION_ERROR_NO_VALID_OBJECT = Error,
		DATA_MANIPULATION_ERROR_TABLE_NOT_FOUND = TableNotFound,
		DBActionSuccessful = OK,
		DBAlfRoutinesFileError = Error,
		DBException = Error,
		DBExistingRessource = CreateExistingObject,
		DBGUIDAlreadyInUse = GuidNotUnique,
		DBIDNumberAlreadyInUse = LIDNotUnique,
		DBKeyAlreadyInUse = KeyCodeNotUnique,
		DBMissingValue_Name = NameEmpty,
		DBModelValidationError = ValidationError,
		DBObjectInUse = ObjectInUse,
		DBObjectNameAlreadyInuse = NotUnique,
		DBObjectNotFound = NotFound,
		DBPinCodeAlreadyInUse = PINCodeNotUnique,
		DBTooManyEffectiveChanges = TooManyGroupMembershipChanges,
		DBTooManyKeysToSaveSetup = TooManyKeysInUse,
		DBUnknownError = Error,
		DBerror = Error,
		DataBase = Error,
		DataException = Error,
		DataManipulationException = Error,
		DatabaseError = Error,
		DatabaseNotAttached = DatabaseNotFound,
		Database_Persist_Fail = Error,
		DeleteFailedUsage = ObjectInUse,
		DuplicateEntryNotAllowed = NotUnique,
		ERROR_FM_PersonGroupHasMembers = CannotDeleteGroupWithMembers,
		ERROR_FM_SlettetStyring = Error,
		ERR_EXCEPTION = Error,
		ERR_GENERIC = Error,
		EXCEPTION_CAUGHT = Error,
		EntityFrameworkError = Error,
		ErrorWithException = Error,
		Error_In_Parameter = ValidationError,
		Exception = Error,
		ExceptionException = Error,
		ExceptionGeneric = Error,
		ExceptionOccured = Error,
		ExceptionPeriodFaulty = UnequalSingleLists,
		ExceptionThrown = Error,
		ExceptionType = Error,
		ExecuteNonQueryFailed = Error,
		Existing = CreateExistingObject,
		FEJLCODE_ERROR = Error,
		Failed_DataManipulation = Error,
		Fine = OK,
		GeneralError = Error,
		GeneralFailure = Error,
		GroupDeletionForbiddenDueToExistingGroupMembers = CannotDeleteGroupWithMembers,
		GuidDuplicate = GuidNotUnique,
		HostAddressIsAlreadyUsed = HostAddressNotUnique,
		IDNumberDuplicate = LIDNotUnique,
		IncompatibleKeyType = TooManyKeysForControlPoint,
		InconsistentBatabase = Error,
		InternalError = Error,
		InternalSQLError = Error,
		InvalidData = ValidationError,
		InvalidDataFields = ValidationError,
		InvalidInputParameters = ValidationError,
		InvalidFunctionParameters = ValidationError,
		InvalidKeyData = ValidationErrorKeyData,
		InvalidOperatorName = ValidationError,
		KeyDuplicate = KeyCodeNotUnique,
		KeyNotFound = NotFound,
		KeycodeNotUnique = KeyCodeNotUnique,
		LicenseMaximumNumberOfObjectExceededIndefinitelyShall = TooManyObjectsWithLicense,
		LoadOk = OK,
		LoginNameIsAlreadyUsed = LoginNameNotUnique,
		MissingReferences = Error,
		MultipleActiveIdenticalKeysDisalowed = PersonHasMultipleSameKeyCode,
		NAME_IS_NOT_UNIQUE = NotUnique,
		NO_USER_RECORD = NotFound,
		NameDuplicate = NotUnique,
		NameIsAlreadyUsed = NameEmpty,
		NameNull = NameEmpty,
		NotEmpty = CannotDeleteGroupWithMembers,
		Null = NullObject,
		OK_EMPTY_RESULT = EmptyResultSet,
		OMD_OK = OK,
		OPEN_PERSISTENCE_FAILED = Error,
		ObjectAlreadyDeleted = NotFound,
		ObjectAlreadyExists = CreateExistingObject,
		ObjectIdIsAlreadyUsed = GuidNotUnique,
		ObjectIsAdministrator = CanNotDeleteAdministrator,
		ObjectIsStillInUse = ObjectInUse,
		EntityInUse = ObjectInUse,
		Ok = OK,
		OperationCanceled = UserAborted,
		OperationException = Error,
		OperatorAuthenticationFailed = IncorrectLogin,
		OperatorPasswordIncorrect = IncorrectLogin,
		OperatorPasswordIsComplexEnough = OperatorPasswordRequired,
		OperatorValidationError = ValidationError,
		PINCodeOutOfScope = PINCodeInvalid,
		PINDuplicate = PINCodeNotUnique,
		Permission = Forbidden,
		PersonKeyCodeIsAlreadyUsed = KeyCodeNotUnique,
		PersonNotFound = NotFound,
		PersonWith2KeysDuplicate = PersonHasMultipleSameKeyCode,
		PincodeInvalid = PINCodeInvalid,
		PincodeNotUnique = PINCodeNotUnique,
		QueryFailed = Error,
		RecordNotFound = NotFound,
		DBNotFound = NotFound,
		RightsMissing = NotAllowed,
		RootGuidDuplicate = CreateExistingObject,
		RootInUse = ObjectInUse,
		RowNotFound = NotFound,
		SQL_SERVER_ERROR = Error,
		ERR_SQL_FATAL = Error,
		PersistenceFailure = Error,
		SecurityTimetableInUse = ObjectInUse,
		StaticGroupMembershipViolation = StaticMembership,
		StaticMembershipViolation = StaticMembership,
		StaticMembershipViolationException = StaticMembership,
		StaticRoot_UnableToDelete = CanNotDeleteAdministrator,
		StatusKeycodeCommonIndexSharedByPersonAlrExists = KeyCodeNotUnique,
		StatusPersonPINCodeInvalid = PINCodeInvalid,
		StatusPersonPinCodeAlrExists = PINCodeNotUnique,
		/// <summary>
		/// TimePeriodExcess, TimetableExceptionExcess, TooManyValidityPeriods and the two
		/// ultimetable count names all resolve to InvalidListSize (63). They do not resolve to the
		/// specific limits 37 to 41, such as TooManyPersonValidityPeriods (38).
		/// </summary>
		TimePeriodExcess = InvalidListSize,
		Timeout = ServiceUnavailable,
		TimetableExceptionExcess = InvalidListSize,
		TooManyDasGroups = TooManyDASGroups,
		TooManyEffectiveChanges = TooManyGroupMembershipChanges,
		TooManyExceptionsInGroupException = TooManySubObjects,
		TooManyKeysActive = TooManyKeysInUse,
		TooManyValidityPeriods = InvalidListSize,
		Unique = NotUnique,
		UniqueID = ValidationErrorAccessCode,
		UniqueKeyError = NotUnique,
		UniquePersonKeyDuplicateFound = PersonHasMultipleSameKeyCode,
		UnknownError = Error,
		UnknownException = Error,
		UsernameDuplicate = LoginNameNotUnique,
		ValidateError_FromSQL = ValidationError,
		ValidationFail = ValidationError,
		ValidityInterval = PeriodLimitInvalid,
		WarningTooManykeysForControlpoint = TooManyKeysForControlPoint,
		WrongExceptionFunction = TimetableExceptionFunctionInvalid,
		WrongExceptionPeriodNumber = UnequalIdenticalLists,
		WrongExceptionPriority = TimetableExceptionPriorityIllegal,
		WrongPeriodLimit = UnequalSingleLists,
		WrongSharedFlag = TimetableExceptionMissingSharedException,
		invalid_period_endsEarlierThanItStarts = UnequalSingleLists,
		invalid_period_nrOfTimePeriodValue = UnequalIdenticalLists,
		outOK = OK,
		ultimetable_invalid_noFunctionInException = TimetableExceptionFunctionInvalid,
		ultimetable_invalid_noSharedExceptionInReal = TimetableExceptionMissingSharedException,
		ultimetable_invalid_nrOfExceptionValue = InvalidListSize,
		ultimetable_invalid_nrOfSecurityLevelsValue = InvalidListSize,
		utGeneralLimitoutOfRangeValue = PeriodLimitInvalid,
		// Values that callers use and the list above lacks.
		[EnumMember]
		AuthenticationModeChanged = 57,
		[EnumMember]
		CannotEliminateGroupWithKeys = 58,
		[EnumMember]
		DBCannotEliminateMultipleKeys = 59,
		/// <summary>
		/// InvalidListCoherence and InvalidListValues are aliases of
		/// TimetableExceptionFunctionInvalid (46) and TimetableExceptionMissingSharedException
		/// (45). They use up the positions 60 and 64, so no member has those numbers.
		/// </summary>
		InvalidListCoherence = TimetableExceptionFunctionInvalid,
		[EnumMember]
		InvalidListCount = 61,
		[EnumMember]
		InvalidListLength = 62,
		[EnumMember]
		InvalidListSize = 63,
		InvalidListValues = TimetableExceptionMissingSharedException,
		[EnumMember]
		LICENSE_NO_ESSENTIAL_RIGHT = 65,
		/// <summary>
		/// LicenseConstraintViolation is TooManyObjectsWithoutLicense (54) and
		/// StructuralLicenseConstraintViolation is TooManyObjectsWithLicense (55).
		/// LicenseMaxInstallAgents (67) and LicenseMaxNumberOfArticlePerModuleExceeded (68) are new
		/// values.
		/// </summary>
		LicenseConstraintViolation = TooManyObjectsWithoutLicense,
		[EnumMember]
		LicenseMaxInstallAgents = 67,
		[EnumMember]
		LicenseMaxNumberOfArticlePerModuleExceeded = 68,
		NoMoreAvailable = TooManyWebServiceImportChannels,
		[EnumMember]
		NoMorePendingActions = 70,
		[EnumMember]
		NotEnoughKeyCodesFound = 71,
		[EnumMember]
		OIDNotMatching = 72,
		[EnumMember]
		ObjectIsCurrentOperator = 73,
		[EnumMember]
		PcNotAllowedMultiControlpoints = 74,
		StructuralLicenseConstraintViolation = TooManyObjectsWithLicense,
		[EnumMember]
		TooManyCredentials = 76,
		[EnumMember]
		TooManyObjects = 77,
		[EnumMember]
		TooManySubObjects = 78,
		[EnumMember]
		UnequalIdenticalLists = 79,
		[EnumMember]
		UnequalSingleLists = 80,
		/// <summary>
		/// Causality starts a run of new codes from 81 to 85. MaximumValueExceeded (85) is the
		/// highest value in the enum.
		/// </summary>
		[EnumMember]
		Causality = 81,
		[EnumMember]
		PermissionDenied = 82,
		[EnumMember]
		RootNotFound = 83,
		[EnumMember]
		DBAllreadyDeletedAlias = 84,
		[EnumMember]
		MaximumValueExceeded = 85,
		// Other spellings that callers use for the members above.
		DataIsDeleted = OK,
		/// <summary>
		/// Unexpected equals Error (4), so it is handled wherever Error is.
		/// </summary>
		Unexpected = Error,
	}

}
