/*
 * Defines the shared enumerations that service contracts exchange: connection kinds, log and
 * search field types, login results, operator kinds, master data and person fields, change events,
 * and poller commands and states. Every enum except PeriodStatus carries DataContract, so only
 * members marked EnumMember belong to the serialized contract. The unmarked members are extra
 * names that reuse a marked member's number, so a value named by any alias compares equal to that
 * member and serializes under its name. Several enums number their members by position, so
 * inserting a member there shifts every later number.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	using System;
	using System.Runtime.Serialization;
		
	#region LocalityConnectionType
	/// <summary>
	/// Unknown sits at -1, so default(LocalityConnectionType) is RS232 (0), not Unknown; code
	/// testing for an unset value must compare with Unknown or None explicitly.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum LocalityConnectionType
	{
		[EnumMember] Unknown = -1,
		[EnumMember] RS232 = 0,
		[EnumMember] HayesModem = 1,
		[EnumMember] Ethernet = 2,
		[EnumMember] USB = 3,
		[EnumMember] CV17 = 4,
		// Other spellings that callers use for the members above.
		Modem = HayesModem,
		IP = Ethernet,
		Ip = Ethernet,
		Tcp = Ethernet,
		TCP_IP = Ethernet,
		Network = Ethernet,
		IpDynDNS = Ethernet, // an IP connector reached by a (dynamic) host name: no port number to match
		Usb = USB,
		Cv17 = CV17,
		Serial = RS232,
		Com = RS232,
		COM = RS232,
		DirectSerial = RS232,
		DirectCOM = RS232,
		Direct = RS232,
		/// <summary>
		/// None shares -1 with Unknown and therefore serializes as Unknown.
		/// </summary>
		None = Unknown,
		// Values that callers use and the list above lacks.
		[EnumMember]
		AsGateway = 5,
		[EnumMember]
		COMPortTerminalServer = 6,
		[EnumMember]
		CV72 = 7,
		[EnumMember]
		Dialup = 8,
		[EnumMember]
		EthernetHTTP = 9,
		[EnumMember]
		EthernetLX32Encrypt = 10,
		[EnumMember]
		EthernetPOE = 11,
		[EnumMember]
		EthernetUpload = 12,
		[EnumMember]
		Ftp = 13,
		[EnumMember]
		GSMModem = 14,
		/// <summary>
		/// Number 15 has no member, so a cast of 15 gives a value outside the contract that
		/// serialization refuses; the same holds for 24, 26 to 29, 32 and 33.
		/// </summary>
		[EnumMember]
		IP2COM = 16,
		[EnumMember]
		IP_MASK = 17,
		[EnumMember]
		LOCAL = 18,
		[EnumMember]
		LOCAL_IP = 19,
		[EnumMember]
		LOCAL_MODEM = 20,
		[EnumMember]
		LOCAL_MODEM_IP = 21,
		[EnumMember]
		LOCAL_USB = 22,
		[EnumMember]
		Lan = 23,
		[EnumMember]
		LocalDevice = 25,
		/// <summary>
		/// These aliases reuse existing numbers: LocalDialByLocalityID equals USB (3) and
		/// ModemDialByLocalityID equals CV17 (4). A switch cannot have a case for both names of one
		/// value, because the compiler rejects duplicate case labels.
		/// </summary>
		LocalDialByLocalityID = USB,
		ModemDialByLocalityID = CV17,
		ModemIP = CV17, // the modem-over-IP (CV17) locality, as TimedLocalityConnectionMethod.EthernetModemCV17
		Modem_CV17 = CV17,
		[EnumMember]
		OldModem = 30,
		[EnumMember]
		PlainTextFile = 31,
		/// <summary>
		/// Local is declared further down as an alias of LOCAL, and the compiler resolves that
		/// forward reference, so RS485 is 18, while RS485_CV12 is USB (3).
		/// </summary>
		RS485 = Local,
		RS485_CV12 = USB,
		/// <summary>
		/// ModemHayes (34) is a separate marked member, not an alias of HayesModem (1), so the two
		/// are different values with different names on the wire.
		/// </summary>
		[EnumMember]
		ModemHayes = 34,
		[EnumMember]
		DirectCOMPort = 35,
		// Other spellings that callers use for the members above.
		GsmModem = GSMModem,
		Local = LOCAL,
	}
	#endregion
	#region LogSearchFieldSystemType
	/// <summary>
	/// Numbering starts at 1, so a zero default names no member and fails to serialize if left
	/// unset. INT (6) is a separate value from Integer (2), and the ft-prefixed members use their
	/// own range, 8 to 11.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum LogSearchFieldSystemType
	{
		[EnumMember] String = 1,
		[EnumMember] Integer = 2,
		[EnumMember] Datetime = 3,
		[EnumMember] NotUsed = 4,
		[EnumMember] Long = 5,
		// Other spellings that callers use for the members above.
		DATETIME = Datetime,
		// Values that callers use and the list above lacks.
		[EnumMember]
		INT = 6,
		[EnumMember]
		_NVCHAR = 7,
		[EnumMember]
		ftBool = 8,
		[EnumMember]
		ftDateTime = 9,
		[EnumMember]
		ftInt = 10,
		[EnumMember]
		ftText = 11,
	}
	#endregion
	#region LogType
	/// <summary>
	/// Unknown is 0 and the default. The marked numbers are 0 to 4, 7 and 10, and every other name
	/// is an alias; for example, SystemLog and System both equal PC (2).
	/// </summary>
	[DataContract(Namespace="http://vendor.example/datacontracts/2010/02/03")]
	public enum LogType
	{
		[EnumMember] Unknown = 0,
		[EnumMember] ControlPoint = 1,
		[EnumMember] PC = 2,
		[EnumMember] Operator = 3,
		// Values that callers use and the list above lacks.
		[EnumMember]
		AccessLog = 4,
		ControlPointLog = ControlPoint,
		/// <summary>
		/// Info shares 0 with Unknown, so an entry typed as Info serializes as Unknown.
		/// </summary>
		Info = Unknown,
		[EnumMember]
		Normal = 7,
		OperatorLog = Operator,
		PCLog = PC,
		[EnumMember]
		SoftwareError = 10,
		System = PC,
		SystemLog = PC,
		TransactionLog = ControlPoint,
	}
	#endregion
	#region LogValueType
	/// <summary>
	/// DateAndTime is an alias of ImageText (3), not a value of its own, so a check for ImageText
	/// also matches it.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum LogValueType
	{
		[EnumMember] Unknown = 0,
		[EnumMember] String = 1,
		[EnumMember] Image = 2,
		[EnumMember] ImageText = 3,
		// Other spellings that callers use for the members above.
		Text = String,
		DateAndTime = ImageText,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Number = 4,
	}
	#endregion
	#region LoginStatus
	/// <summary>
	/// Members have no explicit numbers, so OK is 0, EnvironmentInitializationError is 4 and
	/// NoInternetConnection is 5. default(LoginStatus) is therefore OK, meaning an uninitialized
	/// status reads as success.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum LoginStatus
	{
		[EnumMember]
		OK,
		[EnumMember]
		InvalidUserCredentials,
		[EnumMember]
		InvalidServerCredentials,
		[EnumMember]
		UnhandledException,
		[EnumMember]
		EnvironmentInitializationError,
		// Value that callers use and the list above lacks.
		[EnumMember]
		NoInternetConnection,
		// Other spellings that callers use for the members above.
		Success = OK,
		/// <summary>
		/// Each alias here is assigned explicitly, so none takes or shifts an implicit number;
		/// UnknownError equals UnhandledException (3) and NotInitialized equals
		/// EnvironmentInitializationError (4).
		/// </summary>
		LoggedIn = OK,
		InvalidCredentials = InvalidUserCredentials,
		InvalidLogin = InvalidUserCredentials,
		InvalidServerAdress = InvalidServerCredentials,
		UnknownError = UnhandledException,
		NotInitialized = EnvironmentInitializationError
	}
	#endregion
	#region MasterDataFieldNumber
	/// <summary>
	/// Backed by byte, so every number must lie in 0 to 255. None is 0 and the default, and Field01
	/// to Field20 take 1 to 20 by position.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum MasterDataFieldNumber : byte
	{
		[EnumMember] None = 0,
		[EnumMember] Field01,
		[EnumMember] Field02,
		[EnumMember] Field03,
		[EnumMember] Field04,
		[EnumMember] Field05,
		[EnumMember] Field06,
		[EnumMember] Field07,
		[EnumMember] Field08,
		[EnumMember] Field09,
		[EnumMember] Field10,
		[EnumMember] Field11,
		[EnumMember] Field12,
		[EnumMember] Field13,
		[EnumMember] Field14,
		[EnumMember] Field15,
		[EnumMember] Field16,
		[EnumMember] Field17,
		[EnumMember] Field18,
		[EnumMember] Field19,
		[EnumMember] Field20,
		/// <summary>
		/// The special fields start at 199, clear of the numbered range, so fields added by
		/// position after Field20 run on from 21 without colliding.
		/// </summary>
		[EnumMember] ActiveDirectoryObjectGuid = 199,
		[EnumMember] Image = 200,
		// Other spellings that callers use for the members above.
		EmployeeId = Field03,
		LastName = Field02,
		FirstName = Field01,
		Billede = Image,
		CustomData1 = Field01,
		F1 = Field01,
		F10 = Field10,
		F11 = Field11,
		F12 = Field12,
		F13 = Field13,
		F2 = Field02,
		F3 = Field03,
		F4 = Field04,
		F5 = Field05,
		F6 = Field06,
		F7 = Field07,
		F8 = Field08,
		F9 = Field09,
		/// <summary>
		/// Field1, F1, MasterData1, CustomData1 and No_01 all resolve to 1, the same as Field01.
		/// </summary>
		Field1 = Field01,
		Field2 = Field02,
		Field_1 = Field01,
		Field_3 = Field03,
		First = FirstName,
		FirstName1 = FirstName,
		First_name = FirstName,
		Fornavn = FirstName,
		Efternavn = LastName,
		FreeField03 = Field03,
		LastName1 = LastName,
		Last_name = LastName,
		MasterData1 = Field01,
		MasterData10 = Field10,
		MasterData11 = Field11,
		MasterData12 = Field12,
		MasterData13 = Field13,
		MasterData14 = Field14,
		MasterData15 = Field15,
		MasterData16 = Field16,
		MasterData17 = Field17,
		MasterData2 = Field02,
		MasterData3 = Field03,
		MasterData4 = Field04,
		MasterData5 = Field05,
		MasterData6 = Field06,
		MasterData7 = Field07,
		MasterData8 = Field08,
		MasterData9 = Field09,
		NONE = None,
		Navn1 = FirstName,
		Navn2 = LastName,
		NoMD = None,
		No_01 = Field01,
		NotDefined = None,
		NotSelected = None,
		NotUsed = None,
		PICTURE_PATH = Image,
		PersonName1 = FirstName,
		PersonName2 = LastName,
		PersonPictures = Image,
		PictureFileName = Image,
		PictureFilename = Image,
		/// <summary>
		/// The StamdataN aliases equal FieldN with the same number; for example, Stamdata9 is 9.
		/// </summary>
		Stamdata10 = Field10,
		Stamdata11 = Field11,
		Stamdata12 = Field12,
		Stamdata13 = Field13,
		Stamdata3 = Field03,
		Stamdata4 = Field04,
		Stamdata5 = Field05,
		Stamdata6 = Field06,
		Stamdata7 = Field07,
		Stamdata8 = Field08,
		Stamdata9 = Field09,
		Undefined = None,
		Unknown = None,
		/// <summary>
		/// UserFieldNN is offset by three: UserField01 equals Field04 (4) and UserField10 equals
		/// Field13 (13). Converting a user field index to a field number therefore means adding 3.
		/// </summary>
		UserField01 = Field04,
		UserField02 = Field05,
		UserField03 = Field06,
		UserField04 = Field07,
		UserField05 = Field08,
		UserField06 = Field09,
		UserField07 = Field10,
		UserField08 = Field11,
		UserField09 = Field12,
		UserField10 = Field13,
		// Values that callers use and the list above lacks.
		[EnumMember]
		BrugerDefineretNummer = 201,
		/// <summary>
		/// The marked values above 200 are 201, 202, 203, 206 and 209; 204, 205, 207 and 208 have
		/// no member.
		/// </summary>
		[EnumMember]
		CardId = 202,
		[EnumMember]
		Company = 203,
		[EnumMember]
		ImportKeyNumber = 206,
		PersonId = Field03,
		[EnumMember]
		WebUrl = 209,
		// Values that callers use and the list above lacks.
		Adresse_1 = Field05,
		/// <summary>
		/// These aliases land on slots that other names already use. Adresse_1 is 5 like
		/// UserField02, AltidAdgang is 4 like UserField01, Email is 9 and Telefon is 10.
		/// </summary>
		Adresse_2 = Field06,
		AltidAdgang = Field04,
		By = Field08,
		Email = Field09,
		Mobil = Field11,
		Postnummer = Field07,
		Stilling = Field03,
		Telefon = Field10,
		Ydernummer = Field12,
	}
	#endregion
	#region ObjectChangedEvent
	/// <summary>
	/// Backed by byte and starting at Created = 1, with Updated and Deleted taking 2 and 3 by
	/// position. 0 has no member, so default(ObjectChangedEvent) lies outside the contract.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum ObjectChangedEvent : byte
	{
		[EnumMember] Created = 1,
		[EnumMember] Updated,
		[EnumMember] Deleted,
		// Other spellings that callers use for the members above.
		Changed = Updated,
		UPDATE = Updated,
		Update = Updated,
		ModifyObject = Updated,
		Modified = Updated,
		ObjectUpdated = Updated,
		ObjectChange = Updated,
		Change = Updated,
		ItemUpdated = Updated,
		Edited = Updated,
		OBJECT_CHANGED = Updated,
		ElementEdited = Updated,
		SAVE_OBJECT = Updated,
		Saved = Updated,
		CHANGE = Updated,
		CHEVT_UPDATED = Updated,
		ObjectModified = Updated,
		OBJECT_MODIFIED = Updated,
		ChangedData = Updated,
		ObjectCreatedOrUpdated = Updated,
		StateChanged = Updated,
		PollingStateChanged = Updated,
		AccessrightChanged = Updated,
		/// <summary>
		/// Creation names all equal Created (1), and removal names such as Removed and
		/// OBJECT_REMOVED equal Deleted (3).
		/// </summary>
		Added = Created,
		New = Created,
		Create = Created,
		NewObject = Created,
		ItemInserted = Created,
		OBJECT_ADDED = Created,
		NEW = Created,
		Inserted = Created,
		Removed = Deleted,
		DeleteObject = Deleted,
		ObjectDelete = Deleted,
		ItemDeleted = Deleted,
		OBJECT_REMOVED = Deleted,
		DELETE = Deleted,
		Delete = Deleted,
		ObjectChanged_AddObject = Created,
		ObjectChanged_EditObject = Updated,
		ObjectChanged_DeleteObject = Deleted,
		// Values that callers use and the list above lacks.
		[EnumMember]
		FetchAll = 4,
		[EnumMember]
		State = 5,
	}
	#endregion
	#region OnvifCreator
	/// <summary>
	/// Starts at 1, so the zero default names no member.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum OnvifCreator
	{
		[EnumMember]
		CreateManually = 1,
		[EnumMember]
		SearchAndCreate = 2,
		// Other spellings that callers use for the members above.
		ManualOnvif = SearchAndCreate, // the video server window runs the Onvif search for it
	}
	#endregion
	#region OperatorAuthenticationType
	/// <summary>
	/// Basic, Windows and WindowsCurrentUser are 0, 1 and 2 by position, with Basic as the default.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum OperatorAuthenticationType
	{
		[EnumMember]
		Basic = 0,
		[EnumMember]
		Windows,
		[EnumMember]
		WindowsCurrentUser,
		// Other spellings that callers use for the members above: the editor's login dialog sends
		// Basic/Windows/WindowsCurrentUser (OperatorSession.Logon's default Normal), the server's login
		// check reads a local login as Unspecified/NoAuthentication/Password, a domain login (directory
		// bind) as AuthenticateUsingDomain and the current Windows user (account exists) as SyncUsingDomain.
		AuthenticateUsingDomain = Windows,
		NoAuthentication = Basic,
		Normal = Basic,
		Password = Basic,
		SyncUsingDomain = WindowsCurrentUser,
		Unspecified = Basic,
	}
	#endregion
	#region OperatorGroupType
	/// <summary>
	/// BuiltIn is -1 and UniLock is 0, so System is 1 by position, and Invalid jumps to 6.
	/// Administrator, Administrators and ManipulateGroup all equal System.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum OperatorGroupType
	{
		[EnumMember]
		BuiltIn = -1,
		[EnumMember]
		UniLock = 0,
		[EnumMember]
		System,
		// Values that callers use and the list above lacks.
		Administrator = System,
		Administrators = System,
		/// <summary>
		/// Undefined and Installation equal BuiltIn (-1), not 0; the zero default is UniLock, which
		/// is also reachable as Regular or User.
		/// </summary>
		BuiltInOperatorGroup = BuiltIn,
		Installation = BuiltIn,
		[EnumMember]
		Invalid = 6,
		ManipulateGroup = System,
		Regular = UniLock,
		Undefined = BuiltIn,
		User = UniLock,
	}
	#endregion
	#region OperatorLogChangeType
	/// <summary>
	/// Numbered 0 to 5 by position, with Undefined as the default and no aliases.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum OperatorLogChangeType
	{
		[EnumMember]
		Undefined,
		[EnumMember]
		Created,
		[EnumMember]
		Changed,
		[EnumMember]
		Deleted,
		[EnumMember]
		LoggedIn,
		[EnumMember]
		LoggedOut,
	}
	#endregion
	#region OperatorLoginErrorCodes
	/// <summary>
	/// Unknown through ExceededMembershipLimitPerUser take 0 to 11 by position, so the order of
	/// these members fixes their numbers.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum OperatorLoginErrorCodes
	{
		[EnumMember]
		Unknown,
		[EnumMember]
		ObjectNotFound,
		[EnumMember]
		InvalidCredentials,
		[EnumMember]
		InvalidLogonHours,
		[EnumMember]
		InvalidWorkstation,
		[EnumMember]
		PasswordExpired,
		[EnumMember]
		AccountDisabled,
		[EnumMember]
		AccountExpired,
		[EnumMember]
		PasswordMustChange,
		[EnumMember]
		AccountLocked,
		[EnumMember]
		ServerNoResponse,
		[EnumMember]
		ExceededMembershipLimitPerUser,
		// Values that callers use and the list above lacks.
		LdapServerDown = ServerNoResponse,
		None = Unknown,
		cert_conficate = ExceededMembershipLimitPerUser,
		incorrect_password = InvalidCredentials,
		incorrect_username = ObjectNotFound,
		must_change_password = PasswordMustChange,
		// Other spellings that callers use for the members above.
		invalid_logon_hours = InvalidLogonHours,
		invalid_workstation = InvalidWorkstation,
		password_expired = PasswordExpired,
		account_disabled = AccountDisabled,
		account_expired = AccountExpired,
		account_locked = AccountLocked,
	}
	#endregion
	#region OperatorType
	/// <summary>
	/// ActiveDirectory is 1 and System is 2, with BasicOperator (5) and SysAdmin (10) as further
	/// values. Operator is an alias of ActiveDirectory, and BuiltInAdmin, Administrator and
	/// SuperOperator equal System rather than BuiltIn.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum OperatorType
	{
		[EnumMember]
		BuiltIn = -1,
		[EnumMember]
		UniLock = 0,
		[EnumMember]
		ActiveDirectory = 1,
		[EnumMember]
		System = 2,
		// Values that callers use and the list above lacks.
		ActiveDirectoryOperator = ActiveDirectory,
		Administrator = System,
		[EnumMember]
		BasicOperator = 5,
		BuiltInAdmin = System,
		BuiltInOperator = BuiltIn,
		Operator = ActiveDirectory,
		SuperOperator = System,
		[EnumMember]
		SysAdmin = 10,
		/// <summary>
		/// UNDEFINED equals UniLock (0), the default, while UniLockAutomaticUser equals BuiltIn
		/// (-1).
		/// </summary>
		UNDEFINED = UniLock,
		UniLockAutomaticUser = BuiltIn,
	}
	#endregion
	#region OutReaderFunction
	/// <summary>
	/// Three values, 0 to 2, with BuyTimeAndUnlock as the default; every alias maps onto one of
	/// them, for example Normal is 0 and WillNotUnlock is 2.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum OutReaderFunction
	{
		[EnumMember]
		BuyTimeAndUnlock	= 0,
		[EnumMember]
		NoBuyTime			= 1,
		[EnumMember]
		NoUnlock			= 2,
		// Values that callers use and the list above lacks.
		FunktionIkkeTilStede = NoUnlock,
		LukOgReetableFunktion = BuyTimeAndUnlock,
		Normal = BuyTimeAndUnlock,
		NotBuying = NoBuyTime,
		ReetableFunktion = NoBuyTime,
		WillNotUnlock = NoUnlock,
	}
	#endregion
	#region PLThreadServiceState
	/// <summary>
	/// Online is 0 and the default; SQlServerOffline is 1, Running is 2 and Stopped is 3.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PLThreadServiceState
	{
		[EnumMember]
		Online = 0,
		[EnumMember]
		SQlServerOffline = 1,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Running = 2,
		[EnumMember]
		Stopped = 3,
	}
	#endregion
	#region PeriodStatus
	/// <summary>
	/// The only enum here without DataContract, so its names are not limited by EnumMember. Unknown
	/// to Active are 0 to 4 by position; beyond that, Infinite (9) and NoPeriodsOrInaccessibleArea
	/// (16) are the only values of their own.
	/// </summary>
	public enum PeriodStatus
	{
		Unknown = 0,
		Invalid,
		Expired,
		Pending,
		Active,
		// Values that callers use and the list above lacks.
		AllPeriodsAreInactive = Expired,
		/// <summary>
		/// ExpiredPeriod, IsPast, Past and NotActiveTakenByOtherPeriod equal Expired (2). Future,
		/// IsFuture, NextPeriod and NoPeriodsInSelectedView equal Pending (3). HasAnyPeriods and
		/// OngoingPeriod equal Active (4).
		/// </summary>
		ExpiredPeriod = Expired,
		Future = Pending,
		HasAnyPeriods = Active,
		Infinite = 9,
		IsFuture = Pending,
		IsInvalid = Invalid,
		IsPast = Expired,
		IsPresent = Active,
		NextPeriod = Pending,
		NoPeriodsInSelectedView = Pending,
		NoPeriodsOrInaccessibleArea = 16,
		None = Unknown,
		NotActiveTakenByOtherPeriod = Expired,
		NotSet = Unknown,
		OngoingPeriod = Active,
		Past = Expired,
		PuresPeriod = Invalid,
	}
	#endregion
	#region PersonAccessRightType
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PersonAccessRightType
	{
		[EnumMember]
		Direct = 0,
		[EnumMember]
		Group
	}
	#endregion
	#region PersonUniqueField
	/// <summary>
	/// The base members are numbered explicitly from 0 to 20, with DatabaseOID as the default. NONE
	/// is a marked value at 31, not 0, so an unset field reads as DatabaseOID rather than NONE.
	/// </summary>
	[DataContract(Namespace="http://vendor.example/datacontracts/2010/02/03")]
	public enum PersonUniqueField
	{
		[EnumMember] DatabaseOID		= 0,
		[EnumMember] SearchName			= 1,
		[EnumMember] FirstName			= 2,
		[EnumMember] LastName			= 3,
		[EnumMember] KeyCode			= 4,
		[EnumMember] StamdataField01	= 5,
		[EnumMember] StamdataField02	= 6,
		[EnumMember] StamdataField03	= 7,
		[EnumMember] StamdataField04	= 8,
		[EnumMember] StamdataField05	= 9,
		[EnumMember] StamdataField06	= 10,
		[EnumMember] StamdataField07	= 11,
		[EnumMember] StamdataField08	= 12,
		[EnumMember] StamdataField09	= 13,
		[EnumMember] StamdataField10	= 14,
		[EnumMember] StamdataField11	= 15,
		[EnumMember] StamdataField12	= 16,
		[EnumMember] StamdataField13	= 17,
		[EnumMember] PinCode			= 18,
		[EnumMember] ActiveDirectoryObjectGuid = 19,
		[EnumMember] Guid				= 20,
		// Other spellings that callers use for the members above.
		PersonId = DatabaseOID,
		OID = DatabaseOID,
		Oid = DatabaseOID,
		Id = DatabaseOID,
		UniqueID = DatabaseOID,
		ObjectName = SearchName,
		Personnavn = SearchName,
		Name = SearchName,
		PerPersonalnummer = StamdataField01,
		EmployeeId = StamdataField01,
		/// <summary>
		/// The single-digit StamdataFieldN names sit two places from the two-digit ones:
		/// StamdataField1 is FirstName (2), StamdataField3 is StamdataField01 (5) and
		/// StamdataField9 is StamdataField07 (11). UserField0N equals StamdataField0(N+1), so
		/// UserField01 is 6.
		/// </summary>
		StamdataField1 = FirstName,
		DBPERSON_GUID = Guid,
		PersonGUID = Guid,
		PINCode = PinCode,
		KeycardNumber = KeyCode,
		NormalKeyCode = KeyCode,
		StamdataField2 = LastName,
		UserField01 = StamdataField02,
		StamdataField3 = StamdataField01,
		UserField02 = StamdataField03,
		StamdataField4 = StamdataField02,
		UserField03 = StamdataField04,
		StamdataField5 = StamdataField03,
		UserField04 = StamdataField05,
		StamdataField6 = StamdataField04,
		UserField05 = StamdataField06,
		StamdataField7 = StamdataField05,
		UserField06 = StamdataField07,
		StamdataField8 = StamdataField06,
		UserField07 = StamdataField08,
		StamdataField9 = StamdataField07,
		UserField08 = StamdataField09,
		UserField09 = StamdataField10,
		UserField10 = StamdataField11,
		// The person lookup's names: the two name fields and the numbered master data fields, the
		// directory object guid stored as master data, and the key code.
		StatisticsField1 = FirstName,
		StatisticsField2 = LastName,
		StatisticsField01 = StamdataField01,
		StatisticsField02 = StamdataField02,
		StatisticsField03 = StamdataField03,
		StatisticsField04 = StamdataField04,
		StatisticsField05 = StamdataField05,
		StatisticsField06 = StamdataField06,
		StatisticsField07 = StamdataField07,
		StatisticsField08 = StamdataField08,
		StatisticsField09 = StamdataField09,
		StatisticsField10 = StamdataField10,
		StatisticsField11 = StamdataField11,
		StatisticsField12 = StamdataField12,
		StatisticsField13 = StamdataField13,
		StampdataLongtext03 = ActiveDirectoryObjectGuid,
		TrackingKeyCode = KeyCode,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Address = 21,
		[EnumMember]
		City = 22,
		[EnumMember]
		Company = 23,
		[EnumMember]
		CompanyReferenceNumber = 24,
		[EnumMember]
		Country = 25,
		[EnumMember]
		CountryCode = 26,
		[EnumMember]
		CprNumber = 27,
		[EnumMember]
		Department = 28,
		[EnumMember]
		Email = 29,
		[EnumMember]
		Language = 30,
		[EnumMember]
		NONE = 31,
		[EnumMember]
		OIDExternal = 32,
		[EnumMember]
		Occupation = 33,
		[EnumMember]
		PersonNumber = 34,
		[EnumMember]
		Person_WhatToDo = 35,
		[EnumMember]
		Personale = 36,
		[EnumMember]
		Phone = 37,
		/// <summary>
		/// StamdataField14 and StamdataField15 alias StamdataField12 (16) and StamdataField13 (17),
		/// and numbers 38 and 39, between Phone and State, have no member.
		/// </summary>
		StamdataField14 = StamdataField12,
		StamdataField15 = StamdataField13,
		[EnumMember]
		State = 40,
		[EnumMember]
		StateCode = 41,
		[EnumMember]
		Title = 42,
		[EnumMember]
		Wiegand = 43,
		[EnumMember]
		Zipcode = 44,
		/// <summary>
		/// Differs from NONE only in case and equals 31; only NONE is in the contract.
		/// </summary>
		none = NONE,
	}
	#endregion
	#region PollerEventNumber
	/// <summary>
	/// None to WrongAccessCode take 0 to 8, and CANCEL_STATE continues at 9. The later marked
	/// members skip to 14, 15, 18, 20, 21, 28 and 29, leaving the numbers between them without
	/// members.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PollerEventNumber
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		PollControlUnit = 1,
		[EnumMember]
		CheckControlUnit = 2,
		[EnumMember]
		CheckLocality = 3,
		[EnumMember]
		PollerWaiting = 4,
		[EnumMember]
		SendingPCTime = 5,
		[EnumMember]
		SendMessage = 6,
		[EnumMember]
		WrongEncryption = 7,
		[EnumMember]
		WrongAccessCode = 8,
		// Other spellings that callers use for the members above.
		NONE = None,
		// Values that callers use and the list above lacks.
		[EnumMember]
		CANCEL_STATE = 9,
		ContolPointWrongEncryptionKey = WrongEncryption,
		ContolPointWrongPassword = WrongAccessCode,
		ControlPointStartPoll = PollControlUnit,
		ControlUnitPolledStart = CheckControlUnit,
		[EnumMember]
		FIRMWARE_UPDATE = 14,
		[EnumMember]
		IDLE = 15,
		INVALID_ACCESS_CODE = WrongAccessCode,
		INVALID_ENCRYPTION_KEY = WrongEncryption,
		[EnumMember]
		LOCAL_TIME_UPDATE = 18,
		/// <summary>
		/// Offline is CheckLocality (3), and StatusNone is PollerWaiting (4) rather than None (0),
		/// so a test against None does not catch StatusNone.
		/// </summary>
		Offline = CheckLocality,
		[EnumMember]
		POLLING = 20,
		[EnumMember]
		PRINT_REPORT = 21,
		SetTime = SendingPCTime,
		StatusAreaChecker = CheckControlUnit,
		StatusAreaChecker2 = CheckLocality,
		StatusAreaPoller = PollControlUnit,
		StatusClockSetTime = SendingPCTime,
		StatusNone = PollerWaiting,
		[EnumMember]
		TaskSample = 28,
		[EnumMember]
		UTC_TIME_UPDATE = 29,
	}
	#endregion
	#region PollerMessageType
	/// <summary>
	/// Base members are numbered by position from Undefined = 0 up to SendDeleteAndAddTimeTable =
	/// 22, so moving or inserting one changes every later command number; for example, SendDrift is
	/// 11, UnlockDoor is 16 and InstallFirmware is 20.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PollerMessageType
	{
		[EnumMember]
		Undefined = 0,
		[EnumMember]
		RemovePerson,
		[EnumMember]
		AddPerson,
		[EnumMember]
		RemoveAllPersons,
		[EnumMember]
		SendTimeTable,
		[EnumMember]
		SendAllTimetables,
		[EnumMember]
		SendEmptyTimetable,
		[EnumMember]
		SendSecurityLevelTimetable,
		[EnumMember]
		SendSpecialDayCalendar,
		[EnumMember]
		SendTimetableException,
		[EnumMember]
		SendSecurityLevelException,
		[EnumMember]
		SendDrift,
		[EnumMember]
		SendAllKeys,
		[EnumMember]
		ActivateOutput,
		[EnumMember]
		ArmAlarm,
		[EnumMember]
		UnarmAlarm,
		[EnumMember]
		UnlockDoor,
		[EnumMember]
		ResetControlPoint,
		[EnumMember]
		DeactivateOutput,
		[EnumMember]
		ArmAlarmTimed,
		[EnumMember]
		InstallFirmware,
		[EnumMember]
		UploadFirmwareQuickly,
		[EnumMember]
		SendDeleteAndAddTimeTable,
		// Values that callers use and the list above lacks.
		Add = AddPerson,
		AddPersonMatrix = AddPerson,
		/// <summary>
		/// The added marked commands start at 25, leaving 23 and 24 without members.
		/// </summary>
		[EnumMember]
		ArmInputAlarm = 25,
		[EnumMember]
		ClearSpecialTimeTable = 26,
		/// <summary>
		/// CloseDoor is the same value as UnlockDoor (16), so a receiver of the number cannot tell
		/// the two apart.
		/// </summary>
		CloseDoor = UnlockDoor,
		[EnumMember]
		CreateExternalImpuls = 28,
		/// <summary>
		/// Delete, RemovePersonMatrix and eDeleteKey are RemovePerson (1), while Add,
		/// AddPersonMatrix and eCreateKey are AddPerson (2).
		/// </summary>
		Delete = RemovePerson,
		[EnumMember]
		DeleteSpecialTimeTable = 30,
		[EnumMember]
		DeleteTimeTable = 31,
		Drift = SendDrift,
		[EnumMember]
		PermissionRecalcAndWrite = 34,
		QuickFirmwareUpload = UploadFirmwareQuickly,
		RemovePersonMatrix = RemovePerson,
		Reset = ResetControlPoint,
		[EnumMember]
		SecurityLevel = 38,
		SendAllMatrix = SendAllKeys,
		SendDASCommandWithTime = ArmAlarmTimed,
		SendDriftString = SendDrift,
		[EnumMember]
		SendOperatorTimetable = 42,
		SendPersonSpecialTimetable = SendTimetableException,
		SendPersonTimetable = SendTimeTable,
		SendSecurityLevelSpecialTimetable = SendSecurityLevelException,
		[EnumMember]
		SendSpecialTimeTable = 46,
		[EnumMember]
		SendSpecialTimeTableUIDs = 47,
		SendUnkownPersonTimetable = SendEmptyTimetable,
		[EnumMember]
		ToggleControlpoint = 49,
		[EnumMember]
		ToggleOutput = 50,
		UploadFirmware = InstallFirmware,
		eCreateKey = AddPerson,
		eDeleteKey = RemovePerson,
		/// <summary>
		/// eDeleteTimeTable (54) is its own value, distinct from DeleteTimeTable (31) and from
		/// Delete_Timetable, which is SendEmptyTimetable (6).
		/// </summary>
		[EnumMember]
		eDeleteTimeTable = 54,
		eGetAllPersons = SendAllKeys,
		// Other spellings that callers use for the members above.
		Delete_Timetable = SendEmptyTimetable,
	}
	#endregion
	#region PollerModuleState
	/// <summary>
	/// Starting to Unknown take 0 to 6 by position, so Starting is the default and shares 0 with
	/// NotInitialized. Initialized, CriticalFailure and Maintenance continue at 7 to 9.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PollerModuleState
	{
		[EnumMember]
		Starting = 0,
		[EnumMember]
		Started,
		[EnumMember]
		Pausing,
		[EnumMember]
		Paused,
		[EnumMember]
		Stopping,
		[EnumMember]
		Stopped,
		[EnumMember]
		Unknown,
		// Other spellings that callers use for the members above.
		Starting_S0 = Starting,
		Started_S1 = Started,
		Pausing_S2 = Pausing,
		Paused_S3 = Paused,
		Stopping_S1 = Stopping,
		StoppedOrPaused_S4 = Stopped,
		Online = Started,
		Running = Started,
		Ready = Started,
		/// <summary>
		/// Offline equals Stopped (5), while Online, Running and Ready all equal Started (1).
		/// </summary>
		Offline = Stopped,
		NotInitialized = Starting,
		GoingToPauseRequested = Pausing,
		ShutdownRequest = Stopping,
		ShuttingDown = Stopping,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Initialized = 7,
		[EnumMember]
		CriticalFailure = 8,
		[EnumMember]
		Maintenance = 9,
	}
	#endregion
	#region PollerProgramFunction
	/// <summary>
	/// The import channels are numbered 4 to 7 and the export channels 8 to 11. The aliases route
	/// each ImportTaskN, ImportXmlChannelN, ExportN and DataOutChannelN name to channel N.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PollerProgramFunction
	{
		[EnumMember]
		None				= 0,
		[EnumMember]
		BackupFolderManual	= 1,
		[EnumMember]
		BackupFolderAutomatic = 2,
		[EnumMember]
		PictureFolder = 3,
		[EnumMember]
		ImportChannel1 = 4,
		[EnumMember]
		ImportChannel2 = 5,
		[EnumMember]
		ImportChannel3 = 6,
		[EnumMember]
		ImportChannel4 = 7,
		[EnumMember]
		ExportChannel1 = 8,
		[EnumMember]
		ExportChannel2 = 9,
		[EnumMember]
		ExportChannel3 = 10,
		[EnumMember]
		ExportChannel4 = 11,
		// Other spellings that callers use for the members above.
		NONE = None,
		// Values that callers use and the list above lacks.
		ACAEditor = PictureFolder,
		/// <summary>
		/// ACAEditor and CardHandling share PictureFolder (3), and the backup aliases map to 1 and
		/// 2.
		/// </summary>
		Backup_Auto = BackupFolderAutomatic,
		Backup_Manual = BackupFolderManual,
		CardHandling = PictureFolder,
		[EnumMember]
		CopyFiles = 16,
		DataOutChannel1 = ExportChannel1,
		DataOutChannel2 = ExportChannel2,
		DataOutChannel3 = ExportChannel3,
		DataOutChannel4 = ExportChannel4,
		[EnumMember]
		DatabaseBackupPoller = 21,
		[EnumMember]
		DatabaseBackupServer = 22,
		E1_InterfaceActiveTest = ExportChannel1,
		E2_FileInterfaceMasterdata_ActiveTest = ExportChannel2,
		E3_FileInterfaceMasterdata_ActiveTest = ExportChannel3,
		E4_FileInterfaceMasterdata_ActiveTest = ExportChannel4,
		Export1 = ExportChannel1,
		Export2 = ExportChannel2,
		Export3 = ExportChannel3,
		Export4 = ExportChannel4,
		ExportTask1 = ExportChannel1,
		ExportTask2 = ExportChannel2,
		ExportTask3 = ExportChannel3,
		ExportTask4 = ExportChannel4,
		IdmalAdgangsEksport = ExportChannel1,
		IdmalAdgangsEksport2 = ExportChannel2,
		IdmalAdgangsEksport3 = ExportChannel3,
		IdmalAdgangsEksport4 = ExportChannel4,
		ImportTask1 = ImportChannel1,
		ImportTask2 = ImportChannel2,
		ImportTask3 = ImportChannel3,
		ImportTask4 = ImportChannel4,
		ImportXmlChannel1 = ImportChannel1,
		ImportXmlChannel2 = ImportChannel2,
		ImportXmlChannel3 = ImportChannel3,
		ImportXmlChannel4 = ImportChannel4,
		/// <summary>
		/// NoPoller is 47, while Undefined and Unknown equal None (0), so these are different
		/// values.
		/// </summary>
		[EnumMember]
		NoPoller = 47,
		NoxExportChannel1 = ExportChannel1,
		NoxExportChannel2 = ExportChannel2,
		NoxExportChannel3 = ExportChannel3,
		NoxExportChannel4 = ExportChannel4,
		Undefined = None,
		Unknown = None,
	}
	#endregion
	#region PollerStateChangeType
	/// <summary>
	/// Starts at Start = 1, with Stop at 2 by position, so 0 names no member.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PollerStateChangeType
	{
		[EnumMember]
		Start = 1,
		[EnumMember]
		Stop,
		// Values that callers use and the list above lacks.
		[EnumMember]
		StartPolling = 3,
		[EnumMember]
		StopPolling = 4,
	}
	#endregion
	#region PollerStatusEnum
	/// <summary>
	/// Running is 0, so the default value and the aliases OK and On all read as running. Stop
	/// reasons such as OffByClient and StoppedByAdmin equal UserStoppedPolling (3).
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	public enum PollerStatusEnum
	{
		[EnumMember]
		Running = 0,
		[EnumMember]
		DatabaseOnNewMachine = 1,
		[EnumMember]
		LicenseExpired = 2,
		[EnumMember]
		UserStoppedPolling = 3,
		[EnumMember]
		ErrorSavingLog = 4,
		// Values that callers use and the list above lacks.
		[EnumMember]
		ConflictingState = 5,
		Demoexpired = LicenseExpired,
		[EnumMember]
		InvalidState = 7,
		[EnumMember]
		NOT_ACTIVE = 8,
		OK = Running,
		OffByClient = UserStoppedPolling,
		[EnumMember]
		OffByShutdown = 11,
		On = Running,
		OnNewMachine = DatabaseOnNewMachine,
		[EnumMember]
		OtherRunning = 14,
		[EnumMember]
		Restart = 15,
		StoppedByAdmin = UserStoppedPolling,
		StoppedDBChanged = DatabaseOnNewMachine,
		StoppedExpiredLic = LicenseExpired,
		/// <summary>
		/// StoppedWritingLogFailed (19) is its own value, not an alias of ErrorSavingLog (4).
		/// </summary>
		[EnumMember]
		StoppedWritingLogFailed = 19,
		[EnumMember]
		Undefined = 20,
		[EnumMember]
		UnknownError = 21,
		[EnumMember]
		eStopped = 22,
	}
	#endregion
}
