/*
 * Identifies every kind of object, setup page and right as a single integer for the data contract.
 * The first block, ending at SecurityTimetableException (348), numbers its members by position
 * with a few fixed jumps. The alias blocks add other spellings that compile to existing numbers.
 * The long block from ADGroup on gives new names numbers from 355 to 1451, while its marked
 * aliases reuse older values. Because members are ints, comparing or switching treats every alias
 * as its target.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Only names with [EnumMember] are in the data contract. A value named only by an unmarked
	/// alias, such as ControlPoint, is sent under a marked member with the same number.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UniLockObjectType
	{
		/// <summary>
		/// None is 0 and is the default value. Invalid and Undefined later are also 0, while
		/// Unknown is 1269 and does not equal None.
		/// </summary>
		[EnumMember]
		None,
		// KONTROLPUNKTER
		[EnumMember]
		KPunkt,
		/// <summary>
		/// KPunkt takes 1 by position, and this jump to 3 leaves 2 without any member. The members
		/// that follow count on from here up to OperatorGroup (57), so inserting one in this run
		/// shifts every later implicit number.
		/// </summary>
		[EnumMember]
		InputOpsaetning = 3,
		/// <summary>
		/// OutputOpsaetning is 4, shared by OutputSetup, KeyLog_UnknownKey,
		/// PollerConfigItemDefOutput and Tidsstyring. dbOutputOpsaetning (1377) and
		/// UdgangsOpsaetning (1224) are different values.
		/// </summary>
		[EnumMember]
		OutputOpsaetning,
		[EnumMember]
		LogOpsaetning,
		[EnumMember]
		ForholdsOrdre,

		// TIDSSTYRING
		[EnumMember]
		SpecialdagsKalender,
		/// <summary>
		/// KalenderPeriode is 8, also named CalendarPeriod and Kalenderperiode. Calendar (449) and
		/// dbKalenderPeriode (1352) are separate values.
		/// </summary>
		[EnumMember]
		KalenderPeriode,
		/// <summary>
		/// PeriodeType is 9, also PeriodType and Periodetype. TimePeriodType (1177) and
		/// dbPeriodeType (1378) do not match it.
		/// </summary>
		[EnumMember]
		PeriodeType,
		/// <summary>
		/// Tidstabel is 10. Timetable, TimeTable, DBTimetable, OvervaagningsTidstabel, Table,
		/// TimeTableDefinition and many more names equal it. TidstabelKPunkt (1172), TimetableEntry
		/// (1184), dbTidstabel (1401) and eTimeTable (1440) are separate values.
		/// </summary>
		[EnumMember]
		Tidstabel,
		/// <summary>
		/// TidsPeriode is 11. TimePeriod (346) and dbTidsPeriode (1400) are different values, so
		/// they never compare equal to it.
		/// </summary>
		[EnumMember]
		TidsPeriode,
		/// <summary>
		/// TidstabelUndtagelse is 12 and carries the TimetableException spellings. The security
		/// timetable exception is the separate SecurityTimetableException (348), and
		/// dbTidstabelUndtagelse is 1402.
		/// </summary>
		[EnumMember]
		TidstabelUndtagelse,
		/// <summary>
		/// UndtagelsesPeriode is 13. SharedException, SharedExceptions, SharedExceptionPeriod,
		/// dbSharedExceptionPeriod, Undtagelse, DatoTid, WorkSchedule and CEI all resolve to it.
		/// SharedTimeExceptionPeriod (1120), TimeTableExceptionPeriod (1180) and
		/// uId_SharedExceptionPeriod (1448) do not.
		/// </summary>
		[EnumMember]
		UndtagelsesPeriode,

		// NØGLER
		[EnumMember]
		Person,
		/// <summary>
		/// PersonGruppe is 15. Group, PersonGroup, KeyGroup, KPunktGruppe, DoorGroup and
		/// ObjectGroup all equal it, so KPunktGruppe == PersonGruppe holds. PersonsGroup (971),
		/// dbKpunktGruppe (1356) and dbPersonGruppe (1381) are their own values.
		/// </summary>
		[EnumMember]
		PersonGruppe,
		/// <summary>
		/// Stamdata is 16, also MasterData, CardMaster and PersonField. dbStamdata (1397) and
		/// STANDARD_OBJECT_PERSON_STAMDATA (1043) are different.
		/// </summary>
		[EnumMember]
		Stamdata,
		/// <summary>
		/// Noegle is 17. Key, KeyOwner, BrugerProfil, DBNoegle, dbNoegle and UniLockChipCard equal
		/// it. Nogle (847) and KeyProfile (737) do not.
		/// </summary>
		[EnumMember]
		Noegle,
		/// <summary>
		/// GyldighedsPeriode is 18, also ValidityPeriod, Validity, NoegleEjerGyldighed and
		/// PersonDateAndTimes. PersonValidityPeriod is not among them, since it equals
		/// PersonGroupMembership (37).
		/// </summary>
		[EnumMember]
		GyldighedsPeriode,
		/// <summary>
		/// AdgangsRettighed is 19, also AccessRight, AccessRights and UniLockAccessRight.
		/// PersonAccessRights (945), OperatorRights (887) and Right (1034) are separate values.
		/// </summary>
		[EnumMember]
		AdgangsRettighed,
		/// <summary>
		/// EffektivAdgangsRettighed is 20, also ControlPointAccessRight and PersonMembershipLog.
		/// CalculatedEffectiveAccessRights (325), CalculatedEffectiveRight (448) and
		/// dbEffektivAdgangsRettighed (1340) are three further values.
		/// </summary>
		[EnumMember]
		EffektivAdgangsRettighed,
			
		//LOKALITETER
		[EnumMember]
		Lokalitet,
		/// <summary>
		/// LokalitetsForbindelse is 22. GatewayConnector, GatewayConnection, GatewayController,
		/// ModemConfigV16, LocalityConnectionIPTimed and the UL_, Lc and PL connection names equal
		/// it. LocalityConnectionDialUp (776), LocalityConnectionFTP (777), LocalityConnectionIP
		/// (778) and PLLocalityConnectionIP (938) do not.
		/// </summary>
		[EnumMember]
		LokalitetsForbindelse,
		/// <summary>
		/// ModemOpsaetning is 23, with ModemSetup, Modemopsaetning and GenericPartModem. Modem
		/// (831) and ModemSetting (833) are other values.
		/// </summary>
		[EnumMember]
		ModemOpsaetning,

		// Sikkerhedsniveau
		[EnumMember]
		SikkerhedsniveauTidstabel,
		/// <summary>
		/// SikkerhedsniveauSkift is 25 (SecurityLevelChange). SikkerhedsniveauTidstabel, just
		/// above, is 24 and gathers SecurityTimetable, SecurityLevel, Sikkerhedsniveau,
		/// InfTimetable and kObjId_SecurityLevel. NiveauSkift (304) and SecurityLevelChanged (1065)
		/// are not 25.
		/// </summary>
		[EnumMember]
		SikkerhedsniveauSkift,

		// OPERATØRER
		[EnumMember]
		ControlPointScreenAlarm,
		/// <summary>
		/// Operator is 27, also Operators, Looker and OperatorUL. Operatorers (899), CsOperator
		/// (531) and DOMOperator (575) are separate values.
		/// </summary>
		[EnumMember]
		Operator,
		[EnumMember]
		ProgramModul,
		[EnumMember]
		OperatoerModulRettighed,
		[EnumMember]
		OperatorGroupRight,
		[EnumMember]
		IndstillingsOmgivelse,
		[EnumMember]
		Afdeling,
		[EnumMember]
		Liste,
		/// <summary>
		/// Billede is 34, also Picture and Image. dbBillede (1328) and dbPersonBillede (1379) are
		/// different values.
		/// </summary>
		[EnumMember]
		Billede,
		[EnumMember]
		PersonSearchNameSetup,
		[EnumMember]
		PersonMasterFieldNaming,
		[EnumMember]
		PersonGroupMembership,
		/// <summary>
		/// LogEntry is 38, and Log equals it. dbLogEntry (1364) and LogEvent (791) do not.
		/// </summary>
		[EnumMember]
		LogEntry,
		[EnumMember]
		OperatorLogEntry,
		/// <summary>
		/// DASGruppe is 40 and is the target of many group names: DAS, DASGroup, AccessGroup,
		/// AlarmGroups, Alarmomraade, Kontrolgruppe, DoorControlGroup, DMA, Ommis and more.
		/// AlarmGroup (393), AlarmGruppe (395) and dbDASGroup (1331) are not among them.
		/// </summary>
		[EnumMember]
		DASGruppe,
		[EnumMember]
		LokalitetsNummer,
		[EnumMember]
		OperatoerAdgangskodeOprettet,
		/// <summary>
		/// AlarmSetup is 43 and KPunktAlarmSetup, next, is 44. Many later aliases land on one or
		/// the other depending on whether they go through AlarmOpsaetning (43) or KPunktAlarmSetup
		/// (44).
		/// </summary>
		[EnumMember]
		AlarmSetup,
		[EnumMember]
		KPunktAlarmSetup,
		[EnumMember]
		CfgInfo,
		/// <summary>
		/// License is 46, shared by LicenseValidity and ULLicense. dbLicense (1357) and
		/// LicenseManagement (764) are different values.
		/// </summary>
		[EnumMember]
		License,
		[EnumMember]
		AfdelingsListe,
		/// <summary>
		/// DataExchange is 48, with DataExchangeBlock and DataExchangeChannel as aliases.
		/// dbDataExchange (1332) and eDataExchange (1431) are separate values.
		/// </summary>
		[EnumMember]
		DataExchange,
		[EnumMember]
		ListCustomData,
		[EnumMember]
		ProgramSetup,
		[EnumMember]
		VinduesListe,
		/// <summary>
		/// OperatorSettings is 52, also operatorsettings and OperatorConfigIsland.
		/// </summary>
		[EnumMember]
		OperatorSettings,
		[EnumMember]
		MachineInfo,
		[EnumMember]
		GeneralElement,
		[EnumMember]
		LogSetupTimetables,
		[EnumMember]
		Language,
		/// <summary>
		/// OperatorGroup ends the positional run at 57. LogSearch below jumps to 60, so 58 and 59
		/// have no member.
		/// </summary>
		[EnumMember]
		OperatorGroup,
		/// <summary>
		/// LogSearch is 60, and LogMessage and LogSearchSetup equal it. The following members count
		/// on to AngivelseAfBilledemappen at 67, and WebKontrol then jumps to 69, leaving 68
		/// unused.
		/// </summary>
		[EnumMember]
		LogSearch = 60,
		[EnumMember]
		LogSearchParams,
		[EnumMember]
		PersonPicturePathSetup,
		/// <summary>
		/// BackupSettings is 63, also BackupSetting, DatabaseBackupSetting and Overview_Backup.
		/// Backup (72), DatabaseBackup (603) and dbBackupSettings (1327) are separate values.
		/// </summary>
		[EnumMember]
		BackupSettings,
		[EnumMember]
		DASHieraki,
		[EnumMember]
		UdfyldningAfSoegenavn,
		[EnumMember]
		NoegleDataPinKoder,
		[EnumMember]
		AngivelseAfBilledemappen,
		/// <summary>
		/// WebKontrol is 69. WebControl, SetupPageWebControl, WebControlConfiguration and Linkage
		/// (through WebControl) equal it, but dbWebControl is 1406.
		/// </summary>
		[EnumMember]
		WebKontrol = 69,
		[EnumMember]
		Database,
		[EnumMember]
		DatabaseOpsaetning,
		[EnumMember]
		Backup,
		[EnumMember]
		DataExchangeImport,
		[EnumMember]
		VedligeholdDatabasen,
		[EnumMember]
		ToemDatabasen,
		/// <summary>
		/// PollerService is 76 here, while SoftwareNumber has a member of the same name at 12520. A
		/// cast between the two enums does not map one to the other.
		/// </summary>
		[EnumMember]
		PollerService,
		[EnumMember]
		Administrer,
		[EnumMember]
		Polling,
		[EnumMember]
		EkstraArbejdsstationer,
		[EnumMember]
		RunningPrograms,
		[EnumMember]
		Sommertid,
		[EnumMember]
		SpecialdagOgDeltUndtagelse,
		[EnumMember]
		SystemOversigt,
		[EnumMember]
		TyveriAlarmStyring,
		[EnumMember]
		PollerMessage,
		/// <summary>
		/// IDCard is 86, together with IDCARD, IDCardDesign, IdCardDesign, ID2000Layout and IdCard.
		/// Graphics, picture and text follow as 87 to 89, while dbIDCard is 1347.
		/// </summary>
		[EnumMember]
		IDCard,
		[EnumMember]
		IDCardGraphics,
		[EnumMember]
		IDCardPicture,
		[EnumMember]
		IDCardText,
		[EnumMember]
		DataExchangeExport,
		[EnumMember]
		DataExchangeItem,
		[EnumMember]
		LogDBCleanup,
		[EnumMember]
		HelpTopics,
		/// <summary>
		/// VideoServer is 94, and UL_Client names the same number. VideoCamera (95) is also Camera,
		/// while Kamera (728), IPCamera (696) and Video (1286) are separate values.
		/// </summary>
		[EnumMember]
		VideoServer,
		[EnumMember]
		VideoCamera,
		[EnumMember]
		VideoCameraControlpointLink,
		[EnumMember]
		HelpDocumentation,
		[EnumMember]
		ExternalComponents,
		[EnumMember]
		RemoteSupport,
		[EnumMember]
		LogWindow,
		[EnumMember]
		PollerUserAccount,
		[EnumMember]
		VideoViewer,
		[EnumMember]
		DataExchangeInternalResource,
		[EnumMember]
		DataExchangeExternalResource,

		// Print Setup
		[EnumMember]
		PrintSetup,
		[EnumMember]
		PrintSetupItem,

		// Område
		[EnumMember]
		Area,
		/// <summary>
		/// Area, just above, is 107 and gathers AREA, Areas, AreaController, Arealplan, NavRoot,
		/// ObjectArea, OUTSIDE_AREA, dlgArea and more. AreaPersonRelation is 108, and dbArea (1322)
		/// is a separate value.
		/// </summary>
		[EnumMember]
		AreaPersonRelation,

		// Tasks
		[EnumMember]
		Task = 119,

		// Auto backup setup
		[EnumMember]
		AutoBackupSettings,
		/// <summary>
		/// Task jumps to 119 after a gap from 108, and the auto-backup members count on from 120 to
		/// 122. AutoBackup is an alias of AutoBackupDaily (121), while dbAutoBackupDaily and the
		/// other db auto-backup names are 1324 to 1326.
		/// </summary>
		[EnumMember]
		AutoBackupDaily,
		[EnumMember]
		AutoBackupInterval,

		// External components
		[EnumMember]
		ExternalComponentsMilestone,
		[EnumMember]
		ExternalComponentsOnvif,

		// Domain Object Model
		[EnumMember]
		PersonGruppeAdgangsRettighed,

		[EnumMember]
		KPunktAdgangsRettighed,

		/// <summary>
		/// SecurityV2 ends this run at 127. Encryption equals it, while UL_SECURITY_INFO_V2 (1205)
		/// and dbSecurityV2 (1391) do not.
		/// </summary>
		[EnumMember]
		SecurityV2,

		// DEPRECATED
		[EnumMember]
		PollerWindow = 200,
		/// <summary>
		/// PollerWindow, above, is 200, and the three obsolete locality groups follow as 201 to
		/// 203.
		/// </summary>
		[EnumMember]
		TidsbestemtIPLokalitetsGruppe_OBSOLETE,
		[EnumMember]
		ModemLokalitetsGruppe_OBSOLETE,
		[EnumMember]
		IPModemLokalitetsGruppe_OBSOLETE,
		/// <summary>
		/// AlarmOverviewWindow (210) and AlarmOverview (397) are different values. So are
		/// LoginWindow (220) and Login (310).
		/// </summary>
		[EnumMember]
		AlarmOverviewWindow = 210,
		[EnumMember]
		LoginWindow = 220,

		//UNKNOWN
		[EnumMember]
		AdgangsEditor = 300,
		/// <summary>
		/// AdgangsEditor is 300 and the members after it count on, so OpretSlet is 301, with Delete
		/// as an alias. CREATE_OBJECT and DELETE_OBJECT resolve instead to EditItemsMenu (636).
		/// </summary>
		[EnumMember]
		OpretSlet,
		[EnumMember]
		Note,
		[EnumMember]
		BrugesAf,
		[EnumMember]
		NiveauSkift,
		[EnumMember]
		SpecialDagNavne,
		/// <summary>
		/// IDNummer jumps to 307, leaving 306 unused. ID (691), Id and IdNumber (699) are separate
		/// values.
		/// </summary>
		[EnumMember]
		IDNummer = 307,
		[EnumMember]
		Overvaagning,
		[EnumMember]
		LokalitetsType,
		[EnumMember]
		Login,
		[EnumMember]
		Indstillinger,
		/// <summary>
		/// This jump to 313 leaves 312 unused. The next jump, to ControlpointInput (319), leaves
		/// 318 unused.
		/// </summary>
		[EnumMember]
		AfslutteProgram = 313,
		[EnumMember]
		KPunktsOversigt,
		[EnumMember]
		AfstilleSkaermAlarmer,
		[EnumMember]
		AlarmVisning,
		[EnumMember]
		GyldighedsPeriodeChange,
		/// <summary>
		/// ControlpointInput is 319 and ControlPointInput is its alias. Input (711) and
		/// ControlPointGroupInput (481) are other numbers.
		/// </summary>
		[EnumMember]
		ControlpointInput = 319,
		[EnumMember]
		ControlpointOutput,
		[EnumMember]
		AccessStatisticsLogEntry,
		[EnumMember]
		TableException,
		[EnumMember]
		ForcedSecurityLevelSetup,
		[EnumMember]
		DataExchangePrimaryObjects,
		[EnumMember]
		CalculatedEffectiveAccessRights,
		[EnumMember]
		DataExchangePrimaryObjectsPrioritized,
		[EnumMember]
		DataExchangeSubObjectsPrioritized,
		[EnumMember]
		LogFileViewer,
		[EnumMember]
		DataExchangeSubObjects,
		[EnumMember]
		AreaBoundary,
		/// <summary>
		/// AreaView is 331 here, while SoftwareNumber.AreaView is 137; the same name does not give
		/// the same number across enums.
		/// </summary>
		[EnumMember]
		AreaView,
		[EnumMember]
		AreaOverview,
		[EnumMember]
		AreaPersonOverview,
		[EnumMember]
		PersonInArea,
		[EnumMember]
		DataExchangeSummaries,
		[EnumMember]
		AntiPassbackConfiguration,
		[EnumMember]
		StayTimeConfiguration,
		/// <summary>
		/// PollerStatus is 338, shared by POLLER_STATUS, DbPollerStatus and dbPollerStatus.
		/// GroupDoorAccessRight then jumps to 340, leaving 339 unused.
		/// </summary>
		[EnumMember]
		PollerStatus,
		[EnumMember]
		GroupDoorAccessRight = 340,
		[EnumMember]
		Servere,
		/// <summary>
		/// WebAPI is 342. WebApi, WebApiConfiguration, BadgePersonalOperator and
		/// WebApiOperatorRightBase equal it. SetupPageWebApi (1108) and WebAPISetup (1298) do not.
		/// </summary>
		[EnumMember]
		WebAPI,
		[EnumMember]
		DatabaseImport,
		/// <summary>
		/// TimePeriod jumps to 346 after DatabaseImport's 343, so 344, 345 and 347 have no member.
		/// </summary>
		[EnumMember]
		TimePeriod = 346,
		/// <summary>
		/// SecurityTimetableException is 348, the last value of the positional block, and
		/// SecurityTimetableExtended and SecurityTimetableLevelEx equal it. SecurityTimetableLevel
		/// (1069) and SecurityTimetableLevelExItem (1071) are new values.
		/// </summary>
		[EnumMember]
		SecurityTimetableException = 348,
		// Other spellings that callers use for the members above.
		AREA = Area,
		/// <summary>
		/// The names in this block have no [EnumMember], so they exist only in code. Each equals
		/// the member it names, and C# also lets them name members declared further down.
		/// </summary>
		AREA_OVERVIEW = AreaOverview,
		AccessEditor = AdgangsEditor,
		AccessRight = AdgangsRettighed,
		AccessRights = AdgangsRettighed,
		Adgangsrettighed = AdgangsRettighed,
		AfdelingList = AfdelingsListe,
		Afdelingsliste = AfdelingsListe,
		AlarmOpsaetning = AlarmSetup,
		AlarmView = AlarmVisning,
		Alarmsetup = AlarmSetup,
		Areas = Area,
		AutoBackupSetting = AutoBackupSettings,
		AutobackupSettings = AutoBackupSettings,
		BackupSetting = BackupSettings,
		CalendarPeriod = KalenderPeriode,
		Camera = VideoCamera,
		/// <summary>
		/// ControlPoint, ControlPoints, Controlpoint, controlpoint, KontrolPunkt and Kpunkt equal
		/// KPunkt (1), as do later names such as AccessPoint, Building, Installation and LockPoint.
		/// DBKPunkt and dbKPunkt (561), and dbControlpoint (1330), are separate values.
		/// </summary>
		ControlPoint = KPunkt,
		ControlPointAccessRight = EffektivAdgangsRettighed,
		/// <summary>
		/// ControlPointAlarmSetup resolves through AlarmOpsaetning to AlarmSetup (43).
		/// ControlpointAlarmSetup resolves to KPunktAlarmSetup (44), so the two spellings, which
		/// differ only in the case of one letter, compare unequal. A case-insensitive Enum.Parse of
		/// that text has two candidates with different values.
		/// </summary>
		ControlPointAlarmSetup = AlarmOpsaetning,
		ControlPointInput = ControlpointInput,
		ControlPointOutput = ControlpointOutput,
		ControlPoints = KPunkt,
		Controlpoint = KPunkt,
		ControlpointAlarmSetup = KPunktAlarmSetup,
		DAS = DASGruppe,
		DASGroup = DASGruppe,
		DBAlarmSetup = AlarmSetup,
		DBTimetable = Tidstabel,
		DasGroup = DASGruppe,
		DasGruppe = DASGruppe,
		Dasgroup = DASGruppe,
		DataExchangePrimaryObject = DataExchangePrimaryObjects,
		DataExchangeSubObject = DataExchangeSubObjects,
		DataExchangeSummary = DataExchangeSummaries,
		DatabaseSetup = DatabaseOpsaetning,
		Delete = OpretSlet,
		Department = Afdeling,
		Departmentlist = AfdelingsListe,
		Departments = Afdeling,
		EffectiveAccessRight = EffektivAdgangsRettighed,
		EffectiveAccessRights = EffektivAdgangsRettighed,
		Effektivadgangsrettighed = EffektivAdgangsRettighed,
		ExceptionPeriod = UndtagelsesPeriode,
		ExternalComponent = ExternalComponents,
		ExternalComponentMilestone = ExternalComponentsMilestone,
		ExternalComponentOnvif = ExternalComponentsOnvif,
		Forholdsordre = ForholdsOrdre,
		/// <summary>
		/// GATEWAY, Gateway and GateWay equal Lokalitet (21). Gateways (675) and GatewayNumber
		/// (674) are separate values.
		/// </summary>
		GATEWAY = Lokalitet,
		Gateway = Lokalitet,
		GatewayConnector = LokalitetsForbindelse,
		Group = PersonGruppe,
		GroupDoorAccessRights = GroupDoorAccessRight,
		Gruppe = PersonGruppe,
		Gyldighedsperiode = GyldighedsPeriode,
		IDCARD = IDCard,
		IDCardDesign = IDCard,
		IdCardDesign = IDCard,
		IdCardGraphics = IDCardGraphics,
		IdCardPicture = IDCardPicture,
		IdCardText = IDCardText,
		Indstillingsomgivelse = IndstillingsOmgivelse,
		InputSetup = InputOpsaetning,
		InputOpsætning = InputOpsaetning,
		Inputopsaetning = InputOpsaetning,
		Kalenderperiode = KalenderPeriode,
		Key = Noegle,
		KontrolPunkt = KPunkt,
		Kpunkt = KPunkt,
		LANGUAGE = Language,
		List = Liste,
		Locality = Lokalitet,
		LocalityConnection = LokalitetsForbindelse,
		LocalityNumber = LokalitetsNummer,
		LocalityType = LokalitetsType,
		Localityconnection = LokalitetsForbindelse,
		Log = LogEntry,
		LogDBCleanupSetup = LogDBCleanup,
		LogSetup = LogOpsaetning,
		LogSetupTimeTable = LogSetupTimetables,
		LogSetuptimeTable = LogSetupTimetables,
		Lokalitetsforbindelse = LokalitetsForbindelse,
		Lokalitetsnummer = LokalitetsNummer,
		MasterData = Stamdata,
		ModemSetup = ModemOpsaetning,
		Modemopsaetning = ModemOpsaetning,
		NONE = None,
		Noegles = Noegle,
		OPERATOR_MODULE_RIGHT = OperatoerModulRettighed,
		OperatorModuleRights = OperatoerModulRettighed,
		Operators = Operator,
		OutputSetup = OutputOpsaetning,
		OutputOpsætning = OutputOpsaetning,
		Outputopsaetning = OutputOpsaetning,
		OvervaagningsTidstabel = Tidstabel,
		PERSON = Person,
		PERSONGROUPS = PersonGruppe,
		PERSON_GROUP = PersonGruppe,
		PERSON_GROUP_MEMBERSHIP = PersonGroupMembership,
		PERSON_PICTURE_PATH = PersonPicturePathSetup,
		POLLER_STATUS = PollerStatus,
		PRINT_SETUP = PrintSetup,
		PRINT_SETUP_ITEM = PrintSetupItem,
		PeriodType = PeriodeType,
		Periodetype = PeriodeType,
		PersonGroup = PersonGruppe,
		PersonGroups = PersonGruppe,
		Persongruppe = PersonGruppe,
		Picture = Billede,
		PicturePathSetup = PersonPicturePathSetup,
		PollerMessages = PollerMessage,
		ProgramModule = ProgramModul,
		Program_opsaetning = ProgramSetup,
		SEARCH_NAME_SETUP = PersonSearchNameSetup,
		STAMDATA = Stamdata,
		ScreenAlarm = ControlPointScreenAlarm,
		SearchNameSetup = PersonSearchNameSetup,
		SecurityLevelChange = SikkerhedsniveauSkift,
		SecurityLevelTimeTable = SikkerhedsniveauTidstabel,
		SecurityLevelTimetable = SikkerhedsniveauTidstabel,
		/// <summary>
		/// SecurityTimetable here is SikkerhedsniveauTidstabel (24), while SecurityTimetables
		/// (1072) and dbSikkerhedsniveauTidstabel (1395) are separate. In
		/// SecurityTimetableFunction, a member of the same name is 3.
		/// </summary>
		SecurityTimetable = SikkerhedsniveauTidstabel,
		Settings = Indstillinger,
		SikkerhedsNiveauTidstabel = SikkerhedsniveauTidstabel,
		Sikkerhedsniveau = SikkerhedsniveauTidstabel,
		SpecialDayCalendar = SpecialdagsKalender,
		SpecialDayCalender = SpecialdagsKalender,
		SpecialDayCalenders = SpecialdagsKalender,
		SpecialDayName = SpecialDagNavne,
		Specialdag = SpecialdagsKalender,
		StamData = Stamdata,
		Tidstabelundtagelse = TidstabelUndtagelse,
		TimeTable = Tidstabel,
		TimeTableException = TidstabelUndtagelse,
		TimeTables = Tidstabel,
		Timetable = Tidstabel,
		TimetableException = TidstabelUndtagelse,
		TimetableExceptions = TidstabelUndtagelse,
		Timetables = Tidstabel,
		UndtagelsePeriode = UndtagelsesPeriode,
		UniLockAccessRight = AdgangsRettighed,
		UniLockChipCard = Noegle,
		UniLockControlPoint = KPunkt,
		UniLockControlpoint = KPunkt,
		UniLockPerson = Person,
		UniLockPersonGroup = PersonGruppe,
		UniLockTimeTable = Tidstabel,
		UsedBy = BrugesAf,
		ValidityPeriod = GyldighedsPeriode,
		VideoCameraControlPointLink = VideoCameraControlpointLink,
		WebControl = WebKontrol,
		controlpoint = KPunkt,
		dbControlPointScreenAlarm = ControlPointScreenAlarm,
		dbIDCardGraphics = IDCardGraphics,
		dbIDCardPicture = IDCardPicture,
		dbIDCardText = IDCardText,
		/// <summary>
		/// dbPerson is an alias of Person (14), as are DBPerson, kObjId_Person and person. In the
		/// later block, most db-prefixed names get numbers of their own instead.
		/// </summary>
		dbPerson = Person,
		dbSecurityLevelTimetable = SikkerhedsniveauTidstabel,
		kObjId_Person = Person,
		kObjId_Timer = Tidstabel,
		operatorsettings = OperatorSettings,
		person = Person,
		persongroup = PersonGruppe,
		// Values that callers use and the list above lacks.
		[EnumMember]
		SharedExceptionPeriod = UndtagelsesPeriode,
		[EnumMember]
		WebApiConfiguration = WebAPI,
		/// <summary>
		/// ApplicationRoot is 351. The numbers 349, 350 and 352 hold no member, because
		/// SharedExceptionPeriod, WebApiConfiguration and KPunktGruppe reuse older values.
		/// </summary>
		[EnumMember]
		ApplicationRoot = 351,
		// Other spellings that callers use for the members above.
		PrioritetsListe = Liste,
		FeltVisningsNavn = PersonMasterFieldNaming,
		NavnefeltUdfyldning = UdfyldningAfSoegenavn,
		// Values that callers use and the list above lacks.
		[EnumMember]
		KPunktGruppe = PersonGruppe,
		/// <summary>
		/// The two CVR connection types are new values, 353 and 354, and differ from
		/// LokalitetsForbindelse (22).
		/// </summary>
		[EnumMember]
		CVR_14_2_IPLokalitetsForbindelse = 353,
		[EnumMember]
		CVR_16_IPLokalitetsForbindelse = 354,
		// Other spellings that callers use for the members above.
		DASGROUP = DASGroup,
		/// <summary>
		/// These aliases point at other aliases and resolve in steps. For example, DBPerson goes
		/// through dbPerson to Person (14), and dbAlarmSetup goes through DBAlarmSetup to
		/// AlarmSetup (43).
		/// </summary>
		DBPerson = dbPerson,
		EXCEPTIONPERIOD = ExceptionPeriod,
		GROUP = Group,
		GateWay = GATEWAY,
		/// <summary>
		/// KpunktGruppe, like KPunktGruppe, equals PersonGruppe (15), not KPunkt (1).
		/// ControlPointGroup (480) and dbKpunktGruppe (1356) are separate values.
		/// </summary>
		KpunktGruppe = KPunktGruppe,
		NavneFeltUdfyldning = NavnefeltUdfyldning,
		WebApi = WebAPI,
		dbAlarmSetup = DBAlarmSetup,
		// Values that callers use and the list above lacks.
		[EnumMember]
		ADGroup = 355,
		/// <summary>
		/// From ADGroup (355) on, numbers rise with position. A new member takes its position's
		/// number, while a marked alias uses up the position but reuses an older value. For
		/// example, 366, between AccCustomerContract (365) and AccessMode (367), is unused because
		/// AccessGroup equals DASGruppe (40).
		/// </summary>
		[EnumMember]
		ALARM_SERVER = 356,
		[EnumMember]
		ALARM_SERVER_EVENTS = 357,
		[EnumMember]
		ALARM_SERVER_LOG = 358,
		[EnumMember]
		ALARM_SERVER_NOTIFICATION = 359,
		[EnumMember]
		ALARM_SERVER_OPERATOR_CONFIRMATION = 360,
		[EnumMember]
		ALARM_SERVER_SETUP = 361,
		[EnumMember]
		ANY = 362,
		[EnumMember]
		AO_Gruppe = 363,
		[EnumMember]
		AccContractView = 364,
		[EnumMember]
		AccCustomerContract = 365,
		/// <summary>
		/// AccessGroup is marked but equals DASGruppe (40). AccessTimePeriod (371) and
		/// AccessTimetable (372) are new values, not aliases of TidsPeriode or Tidstabel.
		/// </summary>
		[EnumMember]
		AccessGroup = DASGruppe,
		[EnumMember]
		AccessMode = 367,
		[EnumMember]
		AccessPoint = KPunkt,
		[EnumMember]
		AccessPointLogs = 369,
		[EnumMember]
		AccessRestriction = 370,
		[EnumMember]
		AccessTimePeriod = 371,
		[EnumMember]
		AccessTimetable = 372,
		[EnumMember]
		AccessUser = 373,
		[EnumMember]
		AccessUserKeys = 374,
		[EnumMember]
		AccessUserMasterData = 375,
		[EnumMember]
		Accountings = 376,
		[EnumMember]
		AckOutbox = 377,
		[EnumMember]
		Acknowledge = 378,
		[EnumMember]
		ActiveSever = 379,
		/// <summary>
		/// Add_Member_to_List equals Person (14), as do Key_Set, Locktag, PersonAdgang, PersonHuman
		/// and PERSON_NAME further down.
		/// </summary>
		[EnumMember]
		Add_Member_to_List = Person,
		[EnumMember]
		Adgang = 381,
		[EnumMember]
		AdgangsEditorOpsaetning = 382,
		[EnumMember]
		AdgangsRettighedArealer = 383,
		[EnumMember]
		Administrate = 384,
		[EnumMember]
		Administration = 385,
		[EnumMember]
		AdministrationsGrupper = 386,
		[EnumMember]
		AktivVindue = 387,
		[EnumMember]
		Aktivitetsniveau = 388,
		/// <summary>
		/// Alarm names AlarmOverview before it is declared, so it is 397, like SkaermAlarmOversigt
		/// and UserAlarmTable. ControlPointScreenAlarm (26) and AlarmSetup (43) stay separate.
		/// </summary>
		[EnumMember]
		Alarm = AlarmOverview,
		[EnumMember]
		AlarmAcknowledge = 390,
		[EnumMember]
		AlarmComment = 391,
		[EnumMember]
		AlarmEvent = DASGruppe,
		[EnumMember]
		AlarmGroup = 393,
		[EnumMember]
		AlarmGroups = DASGruppe,
		[EnumMember]
		AlarmGruppe = 395,
		[EnumMember]
		AlarmManagement = 396,
		[EnumMember]
		AlarmOverview = 397,
		/// <summary>
		/// AlarmScreen has no [EnumMember], unlike its neighbours, and equals
		/// ControlPointScreenAlarm (26).
		/// </summary>
		AlarmScreen = ControlPointScreenAlarm,
		/// <summary>
		/// AlarmSetupKPunkt is marked and equals KPunktAlarmSetup (44), while
		/// AlarmSetupOverKPunktSetup (400) is a new value.
		/// </summary>
		[EnumMember]
		AlarmSetupKPunkt = KPunktAlarmSetup,
		[EnumMember]
		AlarmSetupOverKPunktSetup = 400,
		[EnumMember]
		AlarmStatus = 401,
		[EnumMember]
		AlarmStatusChange = 402,
		[EnumMember]
		Alarmer = 403,
		[EnumMember]
		Alarmomraade = DASGruppe,
		[EnumMember]
		Alarms = 405,
		[EnumMember]
		AneToolConfiguration = 406,
		[EnumMember]
		ApartmentModule = 407,
		[EnumMember]
		ApiAccess = 408,
		[EnumMember]
		Application = 409,
		[EnumMember]
		AreaController = Area,
		[EnumMember]
		AreaControllerOverview = 411,
		[EnumMember]
		AreaEventGroup = 412,
		[EnumMember]
		AreaGroup = 413,
		[EnumMember]
		AreaList = 414,
		[EnumMember]
		AreaMaster = 415,
		[EnumMember]
		AreaMonitoring = 416,
		[EnumMember]
		AreaMonitoringAlarm = 417,
		[EnumMember]
		AreaMonitoringEvent = 418,
		[EnumMember]
		AreaMonitoringLog = 419,
		[EnumMember]
		AreaMonitoringPerson = 420,
		[EnumMember]
		AreaMonitoringState = 421,
		[EnumMember]
		AreaStatusView = 422,
		[EnumMember]
		AreaTableLocalDAS = 423,
		[EnumMember]
		Arealplan = Area,
		AutoBackup = AutoBackupDaily,
		[EnumMember]
		AutoBackupLog = 426,
		[EnumMember]
		AutoBackupState = 427,
		[EnumMember]
		AutoGenerateSearchName = 428,
		[EnumMember]
		BackupDatabase = 429,
		[EnumMember]
		BackupTableName = 430,
		[EnumMember]
		BackupTableType = 431,
		[EnumMember]
		BadgePersonal = 432,
		BadgePersonalOperator = WebAPI, // the Web API store's gate right (PartitionDevice, BadgePersonalOperator) is the editor's WebAPI right under the root
		[EnumMember]
		Bell = 434,
		/// <summary>
		/// BelongsTo equals LokalitetsNummer (41), as do PrealarmNummer and dbLokalitetsNumre.
		/// </summary>
		BelongsTo = LokalitetsNummer,
		[EnumMember]
		BrugerKaldFunktion = 436,
		[EnumMember]
		BrugerProfil = Noegle,
		[EnumMember]
		Building = KPunkt,
		[EnumMember]
		BuiltInOperatorGroup = 439,
		[EnumMember]
		Bulk_Edit_PeopleForm = 440,
		[EnumMember]
		CAProcedureVariables = 441,
		[EnumMember]
		CCTVCameraLinkings = 442,
		/// <summary>
		/// CEI names SharedExceptions before it is declared. That member equals UndtagelsesPeriode,
		/// so CEI is 13.
		/// </summary>
		[EnumMember]
		CEI = SharedExceptions,
		[EnumMember]
		COM = 444,
		/// <summary>
		/// CREATE_OBJECT and DELETE_OBJECT both equal EditItemsMenu (636), so they cannot be told
		/// apart, while EDIT_OBJECT has its own value, 634.
		/// </summary>
		[EnumMember]
		CREATE_OBJECT = EditItemsMenu,
		[EnumMember]
		CV72 = Lokalitet,
		[EnumMember]
		CV72Setup = Lokalitet,
		[EnumMember]
		CalculatedEffectiveRight = 448,
		[EnumMember]
		Calendar = 449,
		[EnumMember]
		CalendarTimeTable = 450,
		[EnumMember]
		CardHolderLayout = 451,
		CardMaster = Stamdata,
		[EnumMember]
		CardPersonMapping = 453,
		[EnumMember]
		CardPersonMappings = 454,
		[EnumMember]
		CardReaderMode = 455,
		[EnumMember]
		CardReaderTypes = 456,
		[EnumMember]
		CardReaders = 457,
		[EnumMember]
		CardreaderModeSelect = 458,
		[EnumMember]
		Categories = 459,
		[EnumMember]
		Certificate = 460,
		[EnumMember]
		CertificateAuthority = 461,
		[EnumMember]
		ClearDatabase = 462,
		[EnumMember]
		ClientDriverInfo = 463,
		[EnumMember]
		ClipboardItems = 464,
		[EnumMember]
		Collect_Keys = 465,
		[EnumMember]
		CommPort = 466,
		[EnumMember]
		CommonEventReport = 467,
		[EnumMember]
		CommonFunctionality = 468,
		[EnumMember]
		Companies = 469,
		[EnumMember]
		Company = 470,
		ConditionOrder = Forholdsordre,
		[EnumMember]
		Config = 472,
		[EnumMember]
		Configuration = 473,
		[EnumMember]
		ConnectLocality = 474,
		[EnumMember]
		ConnectOverview = 475,
		[EnumMember]
		ConnectionSetup = 476,
		[EnumMember]
		ControlDayPeriod = 477,
		/// <summary>
		/// ControlPointAlarm, ControlPointAlarmMapping, DASConfiguration, KPunktDASSetup and
		/// cDASAlarmSetup all equal KPunktAlarmSetup (44). DASGroupAlarmSetup and
		/// KPunktDefaultDASSetup go through AlarmOpsaetning to 43.
		/// </summary>
		[EnumMember]
		ControlPointAlarm = KPunktAlarmSetup,
		[EnumMember]
		ControlPointAlarmMapping = KPunktAlarmSetup,
		[EnumMember]
		ControlPointGroup = 480,
		[EnumMember]
		ControlPointGroupInput = 481,
		[EnumMember]
		ControlPointGroupOutput = 482,
		[EnumMember]
		ControlPointProcedure = 483,
		[EnumMember]
		ControlPointProcedureAction = 484,
		[EnumMember]
		ControlPointProcedureControlPoint = 485,
		[EnumMember]
		ControlPointProcedureEventHookTrigger = 486,
		[EnumMember]
		ControlPointProcedureLinkTrigger = 487,
		[EnumMember]
		ControlPointProcedureLog = 488,
		[EnumMember]
		ControlPointProcedureScreenAlarmTrigger = 489,
		[EnumMember]
		ControlPointProcedureState = 490,
		[EnumMember]
		ControlPointScreenAlarmsSetup = ControlPointScreenAlarm,
		ControlPointSetup = KPunktAlarmSetup,
		[EnumMember]
		ControlPointV2 = KPunkt,
		ControlUnit = KPunkt,
		/// <summary>
		/// ControlUnitAlarm equals KPunkt (1), like ControlUnit, ControlPointV2 and CouplingLink.
		/// It is not one of the alarm setup values 43 or 44.
		/// </summary>
		[EnumMember]
		ControlUnitAlarm = KPunkt,
		[EnumMember]
		ControlsTimetable = 496,
		[EnumMember]
		ConventusUnit = 497,
		[EnumMember]
		Coupling = 498,
		[EnumMember]
		CouplingExternalInputAction = 499,
		[EnumMember]
		CouplingExternalOutputAction = 500,
		[EnumMember]
		CouplingLink = KPunkt,
		[EnumMember]
		CpuAndPollerLink = 502,
		[EnumMember]
		Cpus = 503,
		[EnumMember]
		CreateAndDelete = 504,
		[EnumMember]
		CreateentryPassword = 505,
		[EnumMember]
		CrlSetup = 506,
		[EnumMember]
		CrlTimetableEntry = 507,
		[EnumMember]
		CrmAcknowledgements = 508,
		[EnumMember]
		CrossReferenceExport = 509,
		[EnumMember]
		CrossReferenceImport = 510,
		[EnumMember]
		CsAdAlertConfig = 511,
		[EnumMember]
		CsAdAlias = 512,
		[EnumMember]
		CsAdAliasGroup = 513,
		[EnumMember]
		CsAdCertificate = 514,
		[EnumMember]
		CsAdDomains = 515,
		[EnumMember]
		CsAdLogs = 516,
		[EnumMember]
		CsAdNodes = 517,
		[EnumMember]
		CsAdOperators = 518,
		[EnumMember]
		CsAdPublish = 519,
		[EnumMember]
		CsAdPwdPolicies = 520,
		[EnumMember]
		CsAdSettings = 521,
		[EnumMember]
		CsAdSubnodes = 522,
		[EnumMember]
		CsAdSyncSettings = 523,
		[EnumMember]
		CsAdSynchronizationSchedule = 524,
		[EnumMember]
		CsAdministratorGroup = 525,
		[EnumMember]
		CsAdministrators = 526,
		[EnumMember]
		CsClient = 527,
		[EnumMember]
		CsDoubleTrustRelationShip = 528,
		[EnumMember]
		CsFavoritePrinters = 529,
		[EnumMember]
		CsJobs = 530,
		[EnumMember]
		CsOperator = 531,
		[EnumMember]
		CsOperatorGroup = 532,
		[EnumMember]
		CsOperatorPrinterGroups = 533,
		[EnumMember]
		CsOperatorPrinters = 534,
		[EnumMember]
		CsOperatorPrivileges = 535,
		[EnumMember]
		CsPreference = 536,
		[EnumMember]
		CsPrinterDrivers = 537,
		[EnumMember]
		CsPrinterPorts = 538,
		[EnumMember]
		CsPrintserver = 539,
		[EnumMember]
		CsPrintservers = 540,
		[EnumMember]
		CsSubNets = 541,
		[EnumMember]
		CsSysOperator = 542,
		[EnumMember]
		CsSystemOptions = 543,
		[EnumMember]
		CsTcpFrameStructure = 544,
		[EnumMember]
		CsTransferToSubnodesJob = 545,
		[EnumMember]
		CsVirtualPrinters = 546,
		[EnumMember]
		CustomTableDisplay = 547,
		[EnumMember]
		DASAlarm = 548,
		[EnumMember]
		DASAlarmGroupType = DASGruppe,
		[EnumMember]
		DASConfiguration = KPunktAlarmSetup,
		[EnumMember]
		DASGroupAlarmSetup = AlarmOpsaetning,
		[EnumMember]
		DASHierarchy = 552,
		[EnumMember]
		DATA_CONTROL_POINT = 553,
		[EnumMember]
		DATA_PERSON = 554,
		[EnumMember]
		DATA_TIMEINTERVAL = 555,
		[EnumMember]
		DBAdgangsProfil = 556,
		[EnumMember]
		DBAlarm = AlarmSetup,
		[EnumMember]
		DBAreaBoundary = 558,
		[EnumMember]
		DBGyldighedsPeriode = 559,
		[EnumMember]
		DBIndstillingsOmgivelse = 560,
		[EnumMember]
		DBKPunkt = 561,
		[EnumMember]
		DBListe = 562,
		[EnumMember]
		DBLogSoegeParameter = 563,
		[EnumMember]
		DBLogSoegning = 564,
		[EnumMember]
		DBNoegle = Noegle,
		[EnumMember]
		DBOmraade = 566,
		[EnumMember]
		DBTimetableRelatedConfigItemDefLog = 567,
		[EnumMember]
		DBTimetableRelatedConfigItemDefOutput = 568,
		[EnumMember]
		DBTimetableRelatedMonitoring = 569,
		[EnumMember]
		DELETE_OBJECT = EditItemsMenu,
		[EnumMember]
		DENUMIO_INPUT = 571,
		[EnumMember]
		DENUMIO_OUTPUT = 572,
		[EnumMember]
		DMA = DASGruppe,
		[EnumMember]
		DOMGroup = 574,
		[EnumMember]
		DOMOperator = 575,
		[EnumMember]
		DOMPerson = 576,
		[EnumMember]
		DailyReportSetup = 577,
		/// <summary>
		/// DasStore equals AlarmGroup (393), while AlarmGroups is DASGruppe (40) and AlarmGruppe is
		/// 395. The three near-identical names give three different values.
		/// </summary>
		[EnumMember]
		DasStore = AlarmGroup,
		[EnumMember]
		DataEksport = 579,
		/// <summary>
		/// DataExchangeBlock equals DataExchange (48), while DataExchangeBlockItem (581) is new.
		/// </summary>
		DataExchangeBlock = DataExchange,
		[EnumMember]
		DataExchangeBlockItem = 581,
		[EnumMember]
		DataExchangeChannel = DataExchange,
		DataExchangeExternalResourceItem = DataExchangeExternalResource,
		[EnumMember]
		DataExchangeLog = 584,
		/// <summary>
		/// The Items spellings resolve through the Object aliases. DataExchangePrimaryItems becomes
		/// DataExchangePrimaryObjects (324) and DataExchangeSubItems becomes DataExchangeSubObjects
		/// (329). The ItemsState names (587, 594) are new values.
		/// </summary>
		DataExchangePrimaryItems = DataExchangePrimaryObject,
		DataExchangePrimaryItemsPrioritized = DataExchangePrimaryObjectsPrioritized,
		[EnumMember]
		DataExchangePrimaryItemsState = 587,
		[EnumMember]
		DataExchangePrimaryObjectPrioritized = DataExchangePrimaryObjectsPrioritized,
		[EnumMember]
		DataExchangeResourceItem = 589,
		[EnumMember]
		DataExchangeResourceLock = 590,
		/// <summary>
		/// DataExchangeSource resolves through AlarmOpsaetning to AlarmSetup (43), so it compares
		/// equal to the alarm setup names.
		/// </summary>
		DataExchangeSource = AlarmOpsaetning,
		DataExchangeSubItems = DataExchangeSubObject,
		DataExchangeSubItemsPrioritized = DataExchangeSubObjectsPrioritized,
		[EnumMember]
		DataExchangeSubItemsState = 594,
		[EnumMember]
		DataExchangeSubObjectPrioritized = DataExchangeSubObjectsPrioritized,
		DataExchangeSummaryBlock = DataExchangeSummaries,
		[EnumMember]
		DataExchangeSummaryBlock2 = 597,
		[EnumMember]
		DataExchangeSummaryItem = 598,
		[EnumMember]
		DataExchangeSummaryState = 599,
		[EnumMember]
		DataExport = 600,
		[EnumMember]
		DataExportItem = 601,
		[EnumMember]
		DataImport = 602,
		[EnumMember]
		DatabaseBackup = 603,
		[EnumMember]
		DatabaseBackupSetting = BackupSettings,
		[EnumMember]
		DatabaseConfiguration = 605,
		[EnumMember]
		DatabaseExport = 606,
		[EnumMember]
		DatabaseMaintenance = 607,
		[EnumMember]
		DatoTid = UndtagelsesPeriode,
		/// <summary>
		/// DbException names ExceptionItems (649) ahead of its declaration, as do Exception,
		/// KeyHandlingLog, AdgangPeriode and dbException. TableException (322) and OtherException
		/// (902) are different values.
		/// </summary>
		[EnumMember]
		DbException = ExceptionItems,
		[EnumMember]
		DbGroupAccessRightValidityPeriods = 610,
		[EnumMember]
		DbPollerStatus = PollerStatus,
		[EnumMember]
		DefaultEntryRights = 612,
		[EnumMember]
		DefaultExitRights = 613,
		[EnumMember]
		DelayedOpeningStatuses = 614,
		[EnumMember]
		DevEventLocalMessages = 615,
		[EnumMember]
		DevLogHistory = 616,
		[EnumMember]
		Dialog = 617,
		/// <summary>
		/// DisableAlarm names SkaermAlarmOversigtLaes ahead of its declaration, so it is 1128.
		/// SkaermAlarmOversigt, by contrast, is the alarm overview, 397.
		/// </summary>
		[EnumMember]
		DisableAlarm = SkaermAlarmOversigtLaes,
		[EnumMember]
		DistributedAlarm = 619,
		[EnumMember]
		Documentation = 620,
		[EnumMember]
		Doer = 621,
		DomControlpoint = KPunkt,
		DomPersonGroup = PersonGruppe,
		/// <summary>
		/// Domain is 626. After Doer (621), the two unmarked Dom aliases use up 622 and 623, and
		/// 624 and 625 are skipped, so a new member's number cannot be read from position alone.
		/// </summary>
		[EnumMember]
		Domain = 626,
		[EnumMember]
		Door = 627,
		DoorControlGroup = DASGruppe,
		[EnumMember]
		DoorController = 629,
		[EnumMember]
		DoorGroup = PersonGruppe,
		[EnumMember]
		DoorModels = 631,
		[EnumMember]
		Doors = 632,
		[EnumMember]
		Driftsperson = DataExchangeSubObjects,
		[EnumMember]
		EDIT_OBJECT = 634,
		[EnumMember]
		ENVIRONMENT_SETTINGS = 635,
		[EnumMember]
		EditItemsMenu = 636,
		[EnumMember]
		EditPersongroup = 637,
		[EnumMember]
		EffektivePersonTilhoerer = 638,
		[EnumMember]
		EffektiveSecurityTimetables = 639,
		[EnumMember]
		EmbeddedHwPacketExtension = 640,
		Encryption = SecurityV2,
		[EnumMember]
		Environment = 642,
		[EnumMember]
		EnvironmentSetup = IndstillingsOmgivelse,
		[EnumMember]
		EnvironmentSetupKeyData = 644,
		[EnumMember]
		Event = 645,
		[EnumMember]
		EventHookSetup = 646,
		[EnumMember]
		Events = 647,
		Exception = ExceptionItems,
		[EnumMember]
		ExceptionItems = 649,
		[EnumMember]
		ExitDevice = 650,
		[EnumMember]
		Export = 651,
		[EnumMember]
		ExportDriverResult = 652,
		[EnumMember]
		ExportDriverSetup = 653,
		[EnumMember]
		ExternalControlMachine = Lokalitet,
		[EnumMember]
		ExternalResource = 655,
		[EnumMember]
		F40Responses = 656,
		[EnumMember]
		FELTVISNING = 657,
		[EnumMember]
		FORM_EDT_PRINT_GROUP = 658,
		[EnumMember]
		FaellesPinKoder = 659,
		[EnumMember]
		FeltVisningsNavne = 660,
		[EnumMember]
		FieldName = 661,
		[EnumMember]
		Frame = 662,
		[EnumMember]
		FriendlyTableReference = 663,
		[EnumMember]
		Funktioner = 664,
		[EnumMember]
		G = BuiltInOperatorGroup,
		[EnumMember]
		GROUPS_MEMBERSHIP = 667,
		[EnumMember]
		Gangnumre = 668,
		[EnumMember]
		Gangnumretyper = 669,
		[EnumMember]
		GateRelationship = 670,
		[EnumMember]
		GatewayAndLocality = Lokalitet,
		GatewayConnection = LokalitetsForbindelse,
		GatewayController = LokalitetsForbindelse,
		[EnumMember]
		GatewayNumber = 674,
		[EnumMember]
		Gateways = 675,
		[EnumMember]
		General = 676,
		[EnumMember]
		GeneralSettings = 677,
		GenericPartModem = ModemOpsaetning,
		[EnumMember]
		GroupAccessRightValidityPeriod = 679,
		[EnumMember]
		GroupAccessRightValidityPeriods = 680,
		[EnumMember]
		GroupCardWiegand = 681,
		[EnumMember]
		GroupControlPointAccessRight = 682,
		[EnumMember]
		GroupDom = 683,
		[EnumMember]
		GroupMember = 684,
		[EnumMember]
		Groups = 685,
		[EnumMember]
		GruppePrioritetsListe = 686,
		[EnumMember]
		GruppeSamling = PersonGruppe,
		[EnumMember]
		HOLIDAY = 688,
		[EnumMember]
		HOLIDAY_CALENDAR = 689,
		[EnumMember]
		Holidays = 690,
		[EnumMember]
		ID = 691,
		[EnumMember]
		ID2000Layout = IDCard,
		[EnumMember]
		IDCardLayoutMasterCaption = 693,
		[EnumMember]
		IDCardLayoutMasterField = 694,
		[EnumMember]
		IDCardLayoutOwnTextField = 695,
		[EnumMember]
		IPCamera = 696,
		[EnumMember]
		IPCom = 697,
		[EnumMember]
		IdNumber = 699,
		[EnumMember]
		IdentificationMethod = 700,
		Image = Billede,
		[EnumMember]
		ImageFolder = 702,
		[EnumMember]
		Import = 703,
		[EnumMember]
		ImportOverExport = 704,
		[EnumMember]
		IndgangAb = DBTimetableRelatedConfigItemDefOutput,
		[EnumMember]
		IndgangEj = DBTimetableRelatedConfigItemDefLog,
		[EnumMember]
		IndgangsOpsaetning = 707,
		[EnumMember]
		IndstillingIndgang = 708,
		[EnumMember]
		IndstillingUdgang = 709,
		[EnumMember]
		InfTimetable = SikkerhedsniveauTidstabel,
		[EnumMember]
		Input = 711,
		[EnumMember]
		InputFunction = 712,
		[EnumMember]
		Inputs = 714,
		[EnumMember]
		Installation = KPunkt,
		[EnumMember]
		IntrusionAlarmHandler = 716,
		/// <summary>
		/// Invalid is marked and equals None (0), as does Undefined, so it is the default value,
		/// not a separate error code.
		/// </summary>
		[EnumMember]
		Invalid = None,
		[EnumMember]
		IpPollerUserName = 718,
		[EnumMember]
		Issue_Spare_Keys = 719,
		[EnumMember]
		JobType = 720,
		[EnumMember]
		KPOINT = KPunkt,
		[EnumMember]
		KPunktDASRelation = 723,
		[EnumMember]
		KPunktDASSetup = KPunktAlarmSetup,
		[EnumMember]
		KPunktDasType = 725,
		[EnumMember]
		KPunktDefaultDASSetup = AlarmOpsaetning,
		[EnumMember]
		KPunktList = 727,
		[EnumMember]
		Kamera = 728,
		[EnumMember]
		KeyBlockDataSetStates = 729,
		[EnumMember]
		KeyBlockDataTypes = 730,
		[EnumMember]
		KeyBlockEntities = 731,
		KeyHandlingLog = ExceptionItems,
		/// <summary>
		/// KeyLog, SupplerendeLog and PollerConfigItemDefLog equal InputOpsaetning (3). KeyPersonal
		/// just below equals ControlPointScreenAlarm (26).
		/// </summary>
		KeyLog = InputOpsaetning,
		KeyLog_UnknownKey = OutputOpsaetning,
		KeyOwner = Noegle,
		KeyPersonal = ControlPointScreenAlarm,
		[EnumMember]
		KeyProfile = 737,
		[EnumMember]
		KeyRings = 738,
		[EnumMember]
		Key_Set = Person,
		[EnumMember]
		Kommunikation = 740,
		[EnumMember]
		Kontrolgruppe = DASGruppe,
		[EnumMember]
		Kontrolpunkt_Base = 742,
		[EnumMember]
		Kpunkt2AycRelation = 743,
		[EnumMember]
		LDAreaRelationEvent = 744,
		[EnumMember]
		LOCAL_AP = 745,
		[EnumMember]
		LOCAL_AP_ASSIGNMENT = 746,
		[EnumMember]
		LOCATION = 747,
		[EnumMember]
		LOCK_NODE = 748,
		[EnumMember]
		LOCK_NODE_ASSEMBLY_ASSIGNMENT = 749,
		[EnumMember]
		LOCK_NODE_GROUP = 750,
		[EnumMember]
		LOCK_NODE_GROUP_MEMBERSHIP = 751,
		[EnumMember]
		LOCK_NODE_METADATA = 752,
		[EnumMember]
		LOCK_NODE_METADATA_TEMPLATE = 753,
		[EnumMember]
		LOCK_NODE_NAME_METADATA = 754,
		[EnumMember]
		LOCK_NODE_TYPE = 755,
		[EnumMember]
		LS10_2Program = 756,
		[EnumMember]
		LagFastWG = 757,
		[EnumMember]
		LagWG = 758,
		[EnumMember]
		LastDatabaseChange = 759,
		[EnumMember]
		LcControlPoint = KPunkt,
		[EnumMember]
		LcLocality = Lokalitet,
		[EnumMember]
		LcLocalityConnection = LokalitetsForbindelse,
		[EnumMember]
		LicensSetup = 763,
		[EnumMember]
		LicenseManagement = 764,
		[EnumMember]
		LicenseRefactor = 765,
		[EnumMember]
		LicenseRefactorModule = 766,
		[EnumMember]
		LicenseRefactorType = 767,
		[EnumMember]
		LicenseValidity = License,
		[EnumMember]
		LiftGroupEx = 769,
		Linkage = WebControl,
		[EnumMember]
		ListElement = 771,
		[EnumMember]
		LiveDataAreaEvent = 772,
		[EnumMember]
		LocalAlarmSetup = 773,
		[EnumMember]
		LocalControlpointDasInfo = 774,
		[EnumMember]
		Locale = 775,
		[EnumMember]
		LocalityConnectionDialUp = 776,
		[EnumMember]
		LocalityConnectionFTP = 777,
		[EnumMember]
		LocalityConnectionIP = 778,
		[EnumMember]
		LocalityConnectionIPTimed = LokalitetsForbindelse,
		[EnumMember]
		LocalityDisplayRuleSetup = 780,
		[EnumMember]
		LocalityStatusReader = 781,
		[EnumMember]
		LocationItem = Lokalitet,
		[EnumMember]
		LocationItemType = 784,
		[EnumMember]
		LockCode = 785,
		[EnumMember]
		LockPoint = KPunkt,
		[EnumMember]
		Locktag = Person,
		[EnumMember]
		LogClearCommand = 788,
		[EnumMember]
		LogConfigs = 789,
		[EnumMember]
		LogDatabaseCleanup = 790,
		[EnumMember]
		LogEvent = 791,
		[EnumMember]
		LogInCloseButton = 792,
		[EnumMember]
		LogKPunkt = 793,
		[EnumMember]
		LogKPunkt_Timetable = 794,
		[EnumMember]
		LogMessage = LogSearch,
		[EnumMember]
		LogOpsaetningControlPointRelation = 796,
		[EnumMember]
		LogOpsaetningKpunktRelation = 797,
		[EnumMember]
		LogSearchElement = 798,
		[EnumMember]
		LogSearchItem = 799,
		LogSearchParameter = LogSearchParams,
		LogSearchSetup = LogSearch,
		[EnumMember]
		LogSettingFunction = 802,
		[EnumMember]
		LogView = 803,
		[EnumMember]
		LogViewer = 804,
		[EnumMember]
		Logging = 805,
		[EnumMember]
		LogoText = LogOpsaetning,
		[EnumMember]
		Lokationer = 807,
		[EnumMember]
		Looker = Operator,
		[EnumMember]
		Lredger = 809,
		[EnumMember]
		Lredgerid = 810,
		[EnumMember]
		Lredgerinformation = 811,
		[EnumMember]
		MANAGE_AP = 812,
		[EnumMember]
		MANAGE_DATA = 813,
		[EnumMember]
		MANAGE_DATA_DICTIONARY_NODE = 814,
		[EnumMember]
		MANAGE_DATA_DICTIONARY_PERSON = 815,
		[EnumMember]
		MANAGE_DATA_GENERAL = 816,
		[EnumMember]
		MANAGE_DATA_NODE_TYPES = 817,
		[EnumMember]
		MachineLog = 818,
		[EnumMember]
		Macro = 819,
		[EnumMember]
		MainBoards = 820,
		[EnumMember]
		MainController = 821,
		[EnumMember]
		MaintainDatabase = 822,
		[EnumMember]
		MasterDoorController = 823,
		[EnumMember]
		MemoryMappedFileData = 824,
		[EnumMember]
		MemoryMappedFileHeader = 825,
		[EnumMember]
		MemoryMappedFileIndex = 826,
		[EnumMember]
		MenuBlueAyBySelectionKpointOverview = 827,
		[EnumMember]
		MenuYellowExport = 828,
		[EnumMember]
		MenuYellowImport = 829,
		[EnumMember]
		MicrosoftExchangeResource = 830,
		[EnumMember]
		Modem = 831,
		[EnumMember]
		ModemConfigV16 = LokalitetsForbindelse,
		[EnumMember]
		ModemSetting = 833,
		[EnumMember]
		Monitoring = 834,
		[EnumMember]
		MulighedsGrupper = 835,
		[EnumMember]
		MultipleMifareSectorsAccess = 836,
		[EnumMember]
		MyOperator = 837,
		[EnumMember]
		NODE_EVENT = 838,
		[EnumMember]
		NameFieldFill = 839,
		[EnumMember]
		NameNotUnique = 840,
		[EnumMember]
		NavRoot = Area,
		[EnumMember]
		Netvaerk = 842,
		[EnumMember]
		NoValue = 843,
		[EnumMember]
		Nodes = 844,
		[EnumMember]
		NoegleEjerGyldighed = GyldighedsPeriode,
		[EnumMember]
		NoegleTildeling = 846,
		[EnumMember]
		Nogle = 847,
		[EnumMember]
		Notes = Note,
		[EnumMember]
		OPERATOR_NAME = 849,
		[EnumMember]
		OPERATOR_RIGHT = 850,
		[EnumMember]
		OT_Area = Area,
		[EnumMember]
		OT_ControlPoint = KPunkt,
		[EnumMember]
		OT_SpecialOpening = DASGruppe,
		[EnumMember]
		OT_Tab_Area_AntiPassback = 854,
		[EnumMember]
		OT_Tab_Area_StayTime = 855,
		[EnumMember]
		OT_Tab_Notes = 856,
		[EnumMember]
		OT_Tab_UsedBy = 857,
		[EnumMember]
		OT_TimeTable = Tidstabel,
		[EnumMember]
		OUTSIDE_AREA = Area,
		ObjectArea = Area,
		[EnumMember]
		ObjectGroup = PersonGruppe,
		[EnumMember]
		ObjectInfoType = 862,
		[EnumMember]
		Omgivelser = 863,
		[EnumMember]
		Ommis = DASGruppe,
		[EnumMember]
		OmmisHierarchy = 865,
		[EnumMember]
		Onvif = 866,
		OnvifCamera = ExternalComponentsOnvif,
		[EnumMember]
		OpenDoor = 868,
		[EnumMember]
		OperationAuthorizationSettings = 869,
		[EnumMember]
		OperationLog = 870,
		[EnumMember]
		OperatorAction = 871,
		OperatorConfigIsland = OperatorSettings,
		[EnumMember]
		OperatorDepartment = Afdeling,
		[EnumMember]
		OperatorDom = 874,
		[EnumMember]
		OperatorGroupDom = 875,
		[EnumMember]
		OperatorGroupTypeItem = 876,
		[EnumMember]
		OperatorGroupUL = OperatorGroup,
		[EnumMember]
		OperatorLogging = 878,
		[EnumMember]
		OperatorMessage = 879,
		[EnumMember]
		OperatorMessageSetup = 880,
		[EnumMember]
		OperatorModule = 881,
		[EnumMember]
		OperatorModuleEnablerName = 882,
		[EnumMember]
		OperatorModuleSetup = 883,
		[EnumMember]
		OperatorModuler = 884,
		/// <summary>
		/// OperatorPersonal equals ForcedSecurityLevelSetup (323), while dbForcedSecurityLevelSetup
		/// is 1343.
		/// </summary>
		OperatorPersonal = ForcedSecurityLevelSetup,
		[EnumMember]
		OperatorRights = 887,
		[EnumMember]
		OperatorRoles = 888,
		[EnumMember]
		OperatorSessionActiveWindow = 889,
		[EnumMember]
		OperatorSessionConfiguration = 890,
		[EnumMember]
		OperatorSessionLog = 891,
		[EnumMember]
		OperatorSessionState = 892,
		[EnumMember]
		OperatorSessionWindows = 893,
		OperatorSetup = IndstillingsOmgivelse,
		[EnumMember]
		OperatorStyrer = 895,
		OperatorTasks = Task,
		[EnumMember]
		OperatorUL = Operator,
		[EnumMember]
		OperatorUnitRight = 898,
		[EnumMember]
		Operatorers = 899,
		[EnumMember]
		Opsaetning = 900,
		[EnumMember]
		Optager = 901,
		[EnumMember]
		OtherException = 902,
		[EnumMember]
		Output = 903,
		[EnumMember]
		OutputFunction = 904,
		[EnumMember]
		OutputSetupTimeTablePeriod = 906,
		[EnumMember]
		Outputs = 907,
		[EnumMember]
		Overvagning = DBTimetableRelatedMonitoring,
		[EnumMember]
		OverviewPollerCache = 909,
		[EnumMember]
		OverviewSystemCache = 910,
		[EnumMember]
		Overview_Backup = BackupSettings,
		[EnumMember]
		Overview_Client = 912,
		/// <summary>
		/// Some Overview_ names resolve to setup pages: Overview_Connection to SetupPageDatabase
		/// (1087), Overview_Hardware to SetupPagePollerServiceAdministration (1103) and
		/// Overview_Poller to SetupPageHwPollSetup (1094). Overview_Backup is BackupSettings (63),
		/// and the rest get new numbers.
		/// </summary>
		[EnumMember]
		Overview_Connection = SetupPageDatabase,
		[EnumMember]
		Overview_Database = 914,
		[EnumMember]
		Overview_Datafile = 915,
		[EnumMember]
		Overview_Hardware = SetupPagePollerServiceAdministration,
		[EnumMember]
		Overview_Network = 917,
		[EnumMember]
		Overview_Poller = SetupPageHwPollSetup,
		[EnumMember]
		Overview_Server = 919,
		[EnumMember]
		Overview_Service = 920,
		[EnumMember]
		Overview_Software = 921,
		[EnumMember]
		Overview_System = 922,
		[EnumMember]
		OverwatchSetup = 923,
		[EnumMember]
		PCList = 924,
		[EnumMember]
		PERSON_CONTACT_DATA = 925,
		[EnumMember]
		PERSON_KEY_DATA = 926,
		[EnumMember]
		PERSON_KEY_OPERATION = 927,
		/// <summary>
		/// PERSON_MASTER_DATA names PersonInfo (954) ahead of its declaration. It does not equal
		/// Stamdata (16), which MasterData names.
		/// </summary>
		[EnumMember]
		PERSON_MASTER_DATA = PersonInfo,
		[EnumMember]
		PERSON_NAME = Person,
		[EnumMember]
		PERSON_NOT_KEY = 930,
		[EnumMember]
		PERSON_NOT_KEY_FILTERED = 931,
		[EnumMember]
		PERSON_PIN_CODE = 932,
		[EnumMember]
		PERSON_SUBSTITUTE = 933,
		[EnumMember]
		PLControlPoint = KPunkt,
		[EnumMember]
		PLLocality = Lokalitet,
		[EnumMember]
		PLLocalityConnection = LokalitetsForbindelse,
		[EnumMember]
		PLLocalityConnectionCOM = 937,
		[EnumMember]
		PLLocalityConnectionIP = 938,
		POLLER_ACCOUNT = PollerUserAccount,
		PartitionDevice = Application, // the root of the editor's rights tree, parent of every top-level right
		[EnumMember]
		PcInfo = 941,
		[EnumMember]
		Period = 942,
		[EnumMember]
		Perioder = 943,
		[EnumMember]
		Permission = Lokalitet,
		[EnumMember]
		PersonAccessRights = 945,
		[EnumMember]
		PersonActivityLogView = AreaPersonOverview,
		[EnumMember]
		PersonAdgang = Person,
		PersonDateAndTimes = GyldighedsPeriode,
		[EnumMember]
		PersonDoorAccessRights = 949,
		[EnumMember]
		PersonField = Stamdata,
		[EnumMember]
		PersonGroupMember = 951,
		[EnumMember]
		PersonHuman = Person,
		[EnumMember]
		PersonInDoorGroup = 953,
		[EnumMember]
		PersonInfo = 954,
		[EnumMember]
		PersonKPunkt = KPunkt,
		[EnumMember]
		PersonLinks = 957,
		PersonMembershipLog = EffektivAdgangsRettighed,
		[EnumMember]
		PersonPersonGroup = PersonGroupMembership,
		PersonSearchSetup = PersonSearchNameSetup,
		[EnumMember]
		PersonService = 962,
		[EnumMember]
		PersonSteps = 963,
		[EnumMember]
		PersonTimeIntervals = 964,
		PersonValidityPeriod = PersonGroupMembership,
		[EnumMember]
		Person_List = 966,
		[EnumMember]
		Person_PersonGruppe = 967,
		[EnumMember]
		Person_RA = Person,
		[EnumMember]
		Personalesag = 969,
		[EnumMember]
		Personer = 970,
		[EnumMember]
		PersonsGroup = 971,
		[EnumMember]
		PinPersonMapping = 972,
		[EnumMember]
		PinPersonMappings = 973,
		[EnumMember]
		Placeholder_BrugesAf_SikkerhedsniveauTidstabel = 974,
		[EnumMember]
		Placeholder_Notat_SikkerhedsniveauTidstabel = 975,
		[EnumMember]
		Poller = 976,
		[EnumMember]
		PollerApplication = 977,
		[EnumMember]
		PollerCommand = 978,
		[EnumMember]
		PollerComputer = 979,
		[EnumMember]
		PollerConfigItemDefLog = InputOpsaetning,
		[EnumMember]
		PollerConfigItemDefOutput = OutputOpsaetning,
		PollerContext = PollerUserAccount,
		[EnumMember]
		PollerControlPoint = KPunkt,
		[EnumMember]
		PollerDASGroup = DASGruppe,
		[EnumMember]
		PollerDataChanged = 985,
		[EnumMember]
		PollerDisplayalarm = 986,
		[EnumMember]
		PollerDisplayalarmset = 987,
		[EnumMember]
		PollerEventAck = 988,
		PollerEventID = PollerMessage,
		[EnumMember]
		PollerLocalSubscriber = KPunkt,
		[EnumMember]
		PollerMessageAck = 991,
		[EnumMember]
		PollerOverview = OverviewPollerCache,
		[EnumMember]
		PollerPollerObject = 993,
		[EnumMember]
		PollerView = 994,
		[EnumMember]
		Pollers = 995,
		[EnumMember]
		Pool = 996,
		[EnumMember]
		PrealarmNummer = LokalitetsNummer,
		[EnumMember]
		Preference = 998,
		[EnumMember]
		Print = 999,
		[EnumMember]
		Printers = 1000,
		[EnumMember]
		Prioritet = 1001,
		[EnumMember]
		Priority = 1002,
		[EnumMember]
		PriorityList = 1003,
		[EnumMember]
		ProcrunningTasks = 1005,
		[EnumMember]
		Program = 1006,
		[EnumMember]
		PropertyItem = 1007,
		[EnumMember]
		PublishHistory = 1008,
		[EnumMember]
		QueryEventLogger = 1009,
		[EnumMember]
		QueryEventLoggerParameter = 1010,
		[EnumMember]
		RDAreaPersonRelations = 1011,
		[EnumMember]
		REFERENCE_AP = 1012,
		[EnumMember]
		RESTGateway = 1013,
		[EnumMember]
		RESTGatewaySetup = 1014,
		[EnumMember]
		RESTServer = 1015,
		[EnumMember]
		RESTServerRoute = 1016,
		[EnumMember]
		RESTServerSetup = 1017,
		[EnumMember]
		Read_Unikey_Identity = 1018,
		[EnumMember]
		Readers = 1019,
		[EnumMember]
		Reality = 1020,
		[EnumMember]
		Registreringsgrupper = 1021,
		[EnumMember]
		Relaisenheder = 1022,
		[EnumMember]
		RelationSetup = 1023,
		[EnumMember]
		RelayGroup = 1024,
		[EnumMember]
		RelayModes = 1025,
		[EnumMember]
		Relays = 1026,
		[EnumMember]
		RenbeRix = 1027,
		[EnumMember]
		ReportAreaAdmin = 1028,
		[EnumMember]
		Reports = 1029,
		[EnumMember]
		RequestValues = 1030,
		[EnumMember]
		Reservation = 1031,
		[EnumMember]
		Resource = 1032,
		[EnumMember]
		Revision = 1033,
		[EnumMember]
		Right = 1034,
		[EnumMember]
		Rights = 1035,
		[EnumMember]
		RunCommand = 1036,
		[EnumMember]
		SCHEDULE = 1037,
		[EnumMember]
		SCHEDULE_EXCEPTION = 1038,
		[EnumMember]
		SCHEDULE_INTERVAL = 1039,
		[EnumMember]
		STANDARD_OBJECT_KEYCODE = 1040,
		[EnumMember]
		STANDARD_OBJECT_PERSON = 1041,
		[EnumMember]
		STANDARD_OBJECT_PERSON_PERIOD = 1042,
		[EnumMember]
		STANDARD_OBJECT_PERSON_STAMDATA = 1043,
		[EnumMember]
		STANDARD_OBJECT_SHARED_EXCEPTION_PERIOD = 1044,
		[EnumMember]
		SUBSTITUTE_SCHEDULE_HISTORY = 1045,
		[EnumMember]
		SUBSTITUTE_SCHEDULE_IN_ASSIGNMENT = 1046,
		[EnumMember]
		SUBSTITUTE_SCHEDULE_NOTIFICATION = 1047,
		[EnumMember]
		SUBSTITUTE_SCHEDULE_OUT_ASSIGNMENT = 1048,
		[EnumMember]
		SUBSTITUTE_SCHEDULE_REASON = 1049,
		[EnumMember]
		SYSTEM = 1050,
		[EnumMember]
		ScheduledLogSetup = 1051,
		[EnumMember]
		ScheduledTask = 1052,
		[EnumMember]
		Schedules = 1053,
		[EnumMember]
		Sciforma = 1054,
		[EnumMember]
		SciformaTeam = 1055,
		[EnumMember]
		SearchPerson = 1056,
		[EnumMember]
		SearchUsingKeyAndPinCode = 1057,
		[EnumMember]
		SecConditionStepsExceptions = UndtagelsesPeriode,
		[EnumMember]
		SecConditionTimetables = SikkerhedsniveauTidstabel,
		[EnumMember]
		SecLevelTimeTableState = 1060,
		[EnumMember]
		SecLevelTimetable = SikkerhedsniveauTidstabel,
		[EnumMember]
		Security = 1062,
		[EnumMember]
		SecurityLevel = SikkerhedsniveauTidstabel,
		[EnumMember]
		SecurityLevelChangeList = 1064,
		[EnumMember]
		SecurityLevelChanged = 1065,
		[EnumMember]
		SecurityLevelExceptions = 1066,
		[EnumMember]
		SecurityLevelTimebook = SikkerhedsniveauTidstabel,
		[EnumMember]
		SecurityTimetableExtended = SecurityTimetableException,
		[EnumMember]
		SecurityTimetableLevel = 1069,
		SecurityTimetableLevelEx = SecurityTimetableException,
		[EnumMember]
		SecurityTimetableLevelExItem = 1071,
		[EnumMember]
		SecurityTimetables = 1072,
		[EnumMember]
		Seriel = 1073,
		[EnumMember]
		Server = 1074,
		[EnumMember]
		ServerInstallation = 1075,
		[EnumMember]
		ServerStatus = 1076,
		[EnumMember]
		Servers = 1077,
		[EnumMember]
		ServiceAdministration = 1078,
		[EnumMember]
		ServiceCommand = 1079,
		[EnumMember]
		SetAntipassbackSettings = 1080,
		[EnumMember]
		SetDwellTimeSettings = 1081,
		[EnumMember]
		SettingsProgramSettings = 1082,
		[EnumMember]
		Setup = GeneralSettings,
		[EnumMember]
		SetupLogoAndHeader = 1084,
		[EnumMember]
		SetupMasterData = 1085,
		[EnumMember]
		SetupPageActiveClients = 1086,
		[EnumMember]
		SetupPageDatabase = 1087,
		[EnumMember]
		SetupPageDatabaseClear = 1088,
		[EnumMember]
		SetupPageDatabaseMaintenance = 1089,
		[EnumMember]
		SetupPageDatabaseRoot = 1090,
		[EnumMember]
		SetupPageDbBackup = 1091,
		[EnumMember]
		SetupPageDbExport = 1092,
		[EnumMember]
		SetupPageDbImport = 1093,
		[EnumMember]
		SetupPageHwPollSetup = 1094,
		[EnumMember]
		SetupPageKeyAndPincode = 1095,
		[EnumMember]
		SetupPageLanguage = 1096,
		[EnumMember]
		SetupPageLogDBCleanup = 1097,
		[EnumMember]
		SetupPageMasterData = 1098,
		[EnumMember]
		SetupPageOperatorRights = 1099,
		[EnumMember]
		SetupPagePictureFolder = 1100,
		[EnumMember]
		SetupPagePollControl = 1101,
		[EnumMember]
		SetupPagePollerService = 1102,
		[EnumMember]
		SetupPagePollerServiceAdministration = 1103,
		[EnumMember]
		SetupPageSearchNames = 1104,
		[EnumMember]
		SetupPageServere = 1105,
		[EnumMember]
		SetupPageShare = 1106,
		[EnumMember]
		SetupPageSummerTime = 1107,
		[EnumMember]
		SetupPageWebApi = 1108,
		SetupPageWebControl = WebKontrol,
		[EnumMember]
		SetupPanelPicturePath = 1110,
		[EnumMember]
		SetupPanelServiceAdministration = 1111,
		[EnumMember]
		SetupPanelSettings = 1112,
		[EnumMember]
		SetupPanel_ActiveClients = 1113,
		[EnumMember]
		SetupPersonOther = 1114,
		[EnumMember]
		SetupSearchName = 1115,
		[EnumMember]
		SetupWindow = 1116,
		[EnumMember]
		ShareFolder = 1117,
		SharedException = UndtagelsesPeriode, // a shared exception period's OID type (dbSharedExceptionPeriod)
		[EnumMember]
		SharedExceptions = UndtagelsesPeriode,
		[EnumMember]
		SharedTimeExceptionPeriod = 1120,
		[EnumMember]
		SharedTimeTable = UndtagelsesPeriode,
		[EnumMember]
		SidePoller = 1122,
		[EnumMember]
		SikkerhedsniveauTidstabel_Perioder = 1123,
		[EnumMember]
		Site = 1124,
		[EnumMember]
		Site_P = 1125,
		[EnumMember]
		Skabelon = 1126,
		[EnumMember]
		SkaermAlarmOversigt = AlarmOverview,
		[EnumMember]
		SkaermAlarmOversigtLaes = 1128,
		[EnumMember]
		SolvOpt = 1129,
		[EnumMember]
		SolvOptEvents = 1130,
		[EnumMember]
		SpaendingsStyringStyringsTilstand = 1131,
		[EnumMember]
		SpecialCalendar = SpecialdagsKalender,
		[EnumMember]
		SpecialCalendarDayNames = 1133,
		[EnumMember]
		SpecialCalendarDays = 1134,
		/// <summary>
		/// SpecialDay, SpecialCalendar, SpecialDaysCalendar and SpecialDayCalenderMaster equal
		/// SpecialdagsKalender (7). The period, day-name and entry names around them are new
		/// values.
		/// </summary>
		[EnumMember]
		SpecialDay = SpecialdagsKalender,
		[EnumMember]
		SpecialDayCalendarSearch = 1136,
		SpecialDayCalenderMaster = SpecialdagsKalender,
		[EnumMember]
		SpecialDayCalenderPeriod = 1138,
		[EnumMember]
		SpecialDayCalenderPeriodType = 1139,
		[EnumMember]
		SpecialDaysCalendar = SpecialdagsKalender,
		[EnumMember]
		SpecialDaysCalendarEntries = 1141,
		[EnumMember]
		SpecialDaysCalendarEntry = 1142,
		[EnumMember]
		SpecialDaysPeriod = 1143,
		[EnumMember]
		SpecialKoder = 1144,
		[EnumMember]
		SpecialdagListe = UndtagelsesPeriode,
		[EnumMember]
		Station = 1146,
		[EnumMember]
		Sted = 1147,
		[EnumMember]
		Stregkodelaeser = 1148,
		[EnumMember]
		SubObject = 1149,
		[EnumMember]
		SubProjectOperatorGroup = 1150,
		[EnumMember]
		Sublink1 = 1151,
		[EnumMember]
		SummerTime = 1152,
		[EnumMember]
		SummerTimeChange = 1153,
		[EnumMember]
		SupplerendeLog = InputOpsaetning,
		[EnumMember]
		SwipCards = 1155,
		[EnumMember]
		SystemCTF = 1156,
		[EnumMember]
		SystemData = 1157,
		[EnumMember]
		SystemList = 1158,
		[EnumMember]
		SystemLogError = 1159,
		[EnumMember]
		SystemStatus = OverviewSystemCache,
		[EnumMember]
		TREE_EDITOR = 1161,
		[EnumMember]
		TXTCom = 1162,
		[EnumMember]
		Table = Tidstabel,
		[EnumMember]
		Terminal = 1164,
		[EnumMember]
		TidsRegel = 1165,
		[EnumMember]
		Tidsstyring = OutputOpsaetning,
		[EnumMember]
		TidsstyringElement = 1167,
		[EnumMember]
		TidsstyringGruppe = 1168,
		[EnumMember]
		TidsstyringsKPunkt = 1169,
		[EnumMember]
		TidstabelAEx = Tidstabel,
		[EnumMember]
		TidstabelEntry = 1171,
		[EnumMember]
		TidstabelKPunkt = 1172,
		[EnumMember]
		Tidstabel_Sikkerhedsniveau = 1173,
		[EnumMember]
		TimeControlledSystemCard = 1174,
		[EnumMember]
		TimeEvent = 1175,
		[EnumMember]
		TimeModel = 1176,
		[EnumMember]
		TimePeriodType = 1177,
		[EnumMember]
		TimePolledLocalityConnection = 1178,
		[EnumMember]
		TimeTableDefinition = Tidstabel,
		[EnumMember]
		TimeTableExceptionPeriod = 1180,
		[EnumMember]
		TimeTablePeriod = TidstabelKPunkt,
		[EnumMember]
		Timebook = Tidstabel,
		TimetableAndDoor = Tidstabel,
		[EnumMember]
		TimetableEntry = 1184,
		[EnumMember]
		TimetablePeriods = 1187,
		[EnumMember]
		TimetableSecurityLevel = 1188,
		[EnumMember]
		TimetableSlv = Tidstabel,
		[EnumMember]
		TransactionLog = 1190,
		[EnumMember]
		Transfer = 1191,
		[EnumMember]
		TransferAccessGroup = 1192,
		/// <summary>
		/// UL equals SubProjectOperatorGroup (1150), not Unilock (1241) or UniLockSystem (1238).
		/// </summary>
		[EnumMember]
		UL = SubProjectOperatorGroup,
		[EnumMember]
		ULLicense = License,
		[EnumMember]
		ULSQLDatabase = 1195,
		[EnumMember]
		UL_CONTROL = 1196,
		[EnumMember]
		UL_CP = KPunkt,
		/// <summary>
		/// UL_Client equals VideoServer (94).
		/// </summary>
		[EnumMember]
		UL_Client = VideoServer,
		[EnumMember]
		UL_ControlPoint = KPunkt,
		[EnumMember]
		UL_LC = Lokalitet,
		[EnumMember]
		UL_LCC = LokalitetsForbindelse,
		[EnumMember]
		UL_LOCALITY = Lokalitet,
		[EnumMember]
		UL_LOCALITY_CONNECTION = LokalitetsForbindelse,
		[EnumMember]
		UL_SECURITY_INFO_V2 = 1205,
		[EnumMember]
		UL_door = 1206,
		[EnumMember]
		USED_NODE = 1207,
		[EnumMember]
		USER_ACCOUNT = PollerUserAccount,
		[EnumMember]
		USER_GROUP = 1209,
		[EnumMember]
		UTGeneralCSR = 1210,
		[EnumMember]
		UTGeneralDNRdn = 1211,
		[EnumMember]
		UTGeneralDNRdnPart = 1212,
		[EnumMember]
		UTGeneralDNs = 1213,
		[EnumMember]
		UTGeneralIP = 1214,
		[EnumMember]
		UTGeneralIPs = 1215,
		[EnumMember]
		UTInterval = Tidstabel,
		[EnumMember]
		UTKTrin = 1217,
		[EnumMember]
		UTPKCS10Certificate = 1218,
		[EnumMember]
		UTPKCS10CertificateRequest = 1219,
		[EnumMember]
		UTPKCS10CertificateRequests = 1220,
		[EnumMember]
		UTPKCS10Certificates = 1221,
		[EnumMember]
		UTPKCS8 = 1222,
		[EnumMember]
		Udgang = 1223,
		[EnumMember]
		UdgangsOpsaetning = 1224,
		[EnumMember]
		Undefined = None,
		[EnumMember]
		Undtagelse = UndtagelsesPeriode,
		[EnumMember]
		UniCardForm = 1227,
		[EnumMember]
		UniLockAdviserGroup = 1228,
		[EnumMember]
		UniLockAlarm = CrossReferenceImport,
		[EnumMember]
		UniLockChipCardSite = 1230,
		[EnumMember]
		UniLockFeatureFeatureInstallation = 1231,
		[EnumMember]
		UniLockFunctionDefinition = 1232,
		[EnumMember]
		UniLockObjectTypeControlpoint = KPunkt,
		[EnumMember]
		UniLockObjectTypeGroup = PersonGruppe,
		[EnumMember]
		UniLockObjectTypePerson = Person,
		[EnumMember]
		UniLockObjectTypeTimeTable = Tidstabel,
		[EnumMember]
		UniLockPersonGroupUsedBy = 1237,
		[EnumMember]
		UniLockSystem = 1238,
		[EnumMember]
		UniLockTimeTableUsedBy = CrossReferenceExport,
		[EnumMember]
		UniLockVaultCard = 1240,
		[EnumMember]
		Unilock = 1241,
		[EnumMember]
		UnilockConnectionString = 1242,
		[EnumMember]
		UnilockDetails = 1243,
		[EnumMember]
		UnilockFeatureClientUsb = 1244,
		[EnumMember]
		UnilockFeatureDocumentXchangeServer = 1245,
		[EnumMember]
		UnilockFeatureDocumentXchangeService = 1246,
		[EnumMember]
		UnilockFeatureGenaral = 1247,
		[EnumMember]
		UnilockFeatureGenaralContainer = 1248,
		[EnumMember]
		UnilockFeatureIdentificationOverrule = 1249,
		[EnumMember]
		UnilockFeatureIdentificationPriority = 1250,
		[EnumMember]
		UnilockFeatureIoModuleIndexAndPinout = 1251,
		[EnumMember]
		UnilockFeatureKenUsb = 1252,
		[EnumMember]
		UnilockFeatureKeyboardShortcuts = 1253,
		[EnumMember]
		UnilockFeatureLibrariesContainer = 1254,
		[EnumMember]
		UnilockFeatureNonstandardPrintDialogSettings = 1255,
		[EnumMember]
		UnilockFeatureNotificationEmailReport = 1256,
		[EnumMember]
		UnilockFeatureOtherIdentification = 1257,
		[EnumMember]
		UnilockFeatureSFTpmReader = 1258,
		[EnumMember]
		UnilockFeatureServiceLogs = 1259,
		[EnumMember]
		UnilockFeatureSharedUserIdentification = 1260,
		[EnumMember]
		UnilockFeatureSmtpServer = 1261,
		[EnumMember]
		UnilockFeatureUserAuthenticationContainer = 1262,
		[EnumMember]
		UnilockFeatureVirtualPrinterSettings = 1263,
		[EnumMember]
		UnilockLog = 1264,
		[EnumMember]
		UnilockLogMeta = 1265,
		[EnumMember]
		UnilockServer = 1266,
		[EnumMember]
		UnisightDetails = 1267,
		[EnumMember]
		UnitionArea = 1268,
		/// <summary>
		/// Unknown is 1269 and is not the default. A zero or uninitialised value is None, which
		/// Invalid and Undefined also name.
		/// </summary>
		[EnumMember]
		Unknown = 1269,
		[EnumMember]
		UntypedRowWithLargestTime = 1270,
		[EnumMember]
		Upgrade = 1271,
		[EnumMember]
		Usb = 1272,
		[EnumMember]
		UsedByFunctionality = 1273,
		[EnumMember]
		User = 1274,
		/// <summary>
		/// UserActivityLog equals ULSQLDatabase (1195).
		/// </summary>
		[EnumMember]
		UserActivityLog = ULSQLDatabase,
		[EnumMember]
		UserAlarmTable = AlarmOverview,
		[EnumMember]
		UserManual = 1278,
		[EnumMember]
		UserProfile = PersonGroupMembership,
		[EnumMember]
		UserType = 1280,
		[EnumMember]
		UthandlingItm = 1281,
		[EnumMember]
		VAULT_ROOT_ALARM_SERVER_OPERATOR_CONFIRMATION = 1282,
		[EnumMember]
		VIDEO_VIDEOCAMERA = VideoCamera,
		[EnumMember]
		VIDEO_VIDEOCAMERACONTROLPOINTLINK = VideoCameraControlpointLink,
		[EnumMember]
		Validity = GyldighedsPeriode,
		[EnumMember]
		Video = 1286,
		[EnumMember]
		VideoAlarm = 1287,
		[EnumMember]
		VideoEksport = 1288,
		[EnumMember]
		VideoLayout = 1289,
		[EnumMember]
		VideoReplay = 1290,
		[EnumMember]
		VideoServerSettings = 1291,
		[EnumMember]
		VideoViewerSettings = 1292,
		[EnumMember]
		VideoVisning = 1293,
		[EnumMember]
		View = 1294,
		[EnumMember]
		WebAPIClient = 1295,
		[EnumMember]
		WebAPIRoute = 1296,
		[EnumMember]
		WebAPIServer = 1297,
		[EnumMember]
		WebAPISetup = 1298,
		[EnumMember]
		WebAccess = 1299,
		WebApiOperatorRightBase = WebAPI, // the hubs' base right: the editor's WebAPI right
		[EnumMember]
		WebControlConfiguration = WebControl,
		[EnumMember]
		WebControlpoint = 1303,
		[EnumMember]
		WebLocality = 1304,
		[EnumMember]
		WindowareaOverview = 1305,
		[EnumMember]
		Windows = 1306,
		[EnumMember]
		WindowsLogin = 1307,
		[EnumMember]
		WirelessGateway = Lokalitet,
		[EnumMember]
		Wizard = 1309,
		WorkSchedule = UndtagelsesPeriode,
		[EnumMember]
		X509Certificate = 1311,
		[EnumMember]
		X509Certificates = 1312,
		[EnumMember]
		cAlarmSetup = AlarmSetup,
		[EnumMember]
		cDASAlarmSetup = KPunktAlarmSetup,
		[EnumMember]
		cDASGroup = DASGruppe,
		[EnumMember]
		cKontrolpunkt = KPunkt,
		[EnumMember]
		ctActiveWindowsInfo = 1317,
		/// <summary>
		/// From here most db-prefixed names are values of their own, so dbAfdeling (1318) is not
		/// Afdeling (32) and dbSikkerhedsniveauTidstabel (1395) is not SikkerhedsniveauTidstabel
		/// (24), although dbSecurityLevelTimetable above is. Check a db name's value before
		/// comparing it with its plain form.
		/// </summary>
		[EnumMember]
		dbAfdeling = 1318,
		[EnumMember]
		dbAfdelingsListe = 1319,
		[EnumMember]
		dbAktivVindue = 1320,
		[EnumMember]
		dbAlarmDasSetup = 1321,
		[EnumMember]
		dbArea = 1322,
		[EnumMember]
		dbAutoBackupDaily = 1324,
		[EnumMember]
		dbAutoBackupInterval = 1325,
		[EnumMember]
		dbAutoBackupSetting = 1326,
		[EnumMember]
		dbBackupSettings = 1327,
		[EnumMember]
		dbBillede = 1328,
		[EnumMember]
		dbCalculatedEffectiveRight = 1329,
		[EnumMember]
		dbControlpoint = 1330,
		[EnumMember]
		dbDASGroup = 1331,
		[EnumMember]
		dbDataExchange = 1332,
		[EnumMember]
		dbDataExchangeExternalResource = 1333,
		[EnumMember]
		dbDataExchangeItem = 1334,
		[EnumMember]
		dbDataExchangePrimaryObject = 1335,
		[EnumMember]
		dbDataExchangePrimaryObjectPrioritized = 1336,
		[EnumMember]
		dbDataExchangeSubObject = 1337,
		[EnumMember]
		dbDataExchangeSubObjectPrioritized = 1338,
		[EnumMember]
		dbDataExchangeSummary = 1339,
		[EnumMember]
		dbEffektivAdgangsRettighed = 1340,
		[EnumMember]
		dbFeltVisningsNavn = 1342,
		[EnumMember]
		dbForcedSecurityLevelSetup = 1343,
		[EnumMember]
		dbForholdsordre = 1344,
		[EnumMember]
		dbIDCard = 1347,
		[EnumMember]
		dbInformationPerson = 1349,
		[EnumMember]
		dbInputOpsaetning = 1350,
		[EnumMember]
		dbKalenderPeriode = 1352,
		[EnumMember]
		dbKeyGroup = 1353,
		[EnumMember]
		dbKeyGroupMember = 1354,
		[EnumMember]
		dbKeyOwnerBaseData = 1355,
		[EnumMember]
		dbKpunktGruppe = 1356,
		[EnumMember]
		dbLicense = 1357,
		[EnumMember]
		dbLocalArticles = 1359,
		[EnumMember]
		dbLocalClocks = 1360,
		[EnumMember]
		dbLocalContactList = 1361,
		[EnumMember]
		dbLocalTimeZones = 1362,
		[EnumMember]
		dbLocalWorkCodes = 1363,
		[EnumMember]
		dbLogEntry = 1364,
		[EnumMember]
		dbLogOpsaetning = 1365,
		[EnumMember]
		dbLokalitet = 1368,
		[EnumMember]
		dbLokalitetsForbindelse = 1369,
		[EnumMember]
		dbLokalitetsNummer = 1370,
		/// <summary>
		/// dbLokalitetsNumre equals LokalitetsNummer (41), while dbLokalitetsNummer, just above, is
		/// 1370; the two names differ only by the plural.
		/// </summary>
		[EnumMember]
		dbLokalitetsNumre = LokalitetsNummer,
		[EnumMember]
		dbMachineInfo = 1372,
		[EnumMember]
		dbMasterControlPakke = 1373,
		[EnumMember]
		dbModemOpsaetning = 1374,
		[EnumMember]
		dbNavnefeltUdfyldning = 1375,
		[EnumMember]
		dbOutputOpsaetning = 1377,
		[EnumMember]
		dbPeriodeType = 1378,
		[EnumMember]
		dbPersonBillede = 1379,
		[EnumMember]
		dbPersonBilledeInfo = 1380,
		[EnumMember]
		dbPersonGruppe = 1381,
		[EnumMember]
		dbPollerMessage = 1382,
		[EnumMember]
		dbPollerUserAccount = 1384,
		[EnumMember]
		dbPrintSetup = 1385,
		[EnumMember]
		dbPrintSetupItem = 1386,
		[EnumMember]
		dbPrioritet = 1387,
		[EnumMember]
		dbProgramModul = 1388,
		[EnumMember]
		dbProgramSetup = 1389,
		[EnumMember]
		dbProgramSetupLog = 1390,
		[EnumMember]
		dbSecurityV2 = 1391,
		[EnumMember]
		dbSharedException = 1392,
		/// <summary>
		/// dbSharedExceptionPeriod equals UndtagelsesPeriode (13), while dbSharedException is 1392.
		/// </summary>
		[EnumMember]
		dbSharedExceptionPeriod = UndtagelsesPeriode,
		[EnumMember]
		dbSikkerhedsniveauSkift = 1394,
		[EnumMember]
		dbSikkerhedsniveauTidstabel = 1395,
		[EnumMember]
		dbSpecialdagsKalender = 1396,
		[EnumMember]
		dbStamdata = 1397,
		[EnumMember]
		dbSubset = 1398,
		[EnumMember]
		dbSystemKonfiguration = 1399,
		[EnumMember]
		dbTidsPeriode = 1400,
		[EnumMember]
		dbTidstabel = 1401,
		[EnumMember]
		dbTidstabelUndtagelse = 1402,
		[EnumMember]
		dbVideoCamera = 1403,
		[EnumMember]
		dbVideoCameraControlpointLink = 1404,
		[EnumMember]
		dbVideoServer = 1405,
		[EnumMember]
		dbWebControl = 1406,
		[EnumMember]
		dlgArea = Area,
		/// <summary>
		/// The dummy names are numbered in string order, not by their digits. dummy1 is 1408,
		/// dummy10 to dummy16 are 1409 to 1415, dummy2 is 1416 and dummy9 is 1429; there is no
		/// dummy17 to dummy19.
		/// </summary>
		[EnumMember]
		dummy1 = 1408,
		[EnumMember]
		dummy10 = 1409,
		[EnumMember]
		dummy11 = 1410,
		[EnumMember]
		dummy12 = 1411,
		[EnumMember]
		dummy13 = 1412,
		[EnumMember]
		dummy14 = 1413,
		[EnumMember]
		dummy15 = 1414,
		[EnumMember]
		dummy16 = 1415,
		[EnumMember]
		dummy2 = 1416,
		[EnumMember]
		dummy20 = 1417,
		[EnumMember]
		dummy21 = 1418,
		[EnumMember]
		dummy22 = 1419,
		[EnumMember]
		dummy23 = 1420,
		[EnumMember]
		dummy24 = 1421,
		[EnumMember]
		dummy25 = 1422,
		[EnumMember]
		dummy3 = 1423,
		[EnumMember]
		dummy4 = 1424,
		[EnumMember]
		dummy5 = 1425,
		[EnumMember]
		dummy6 = 1426,
		[EnumMember]
		dummy7 = 1427,
		[EnumMember]
		dummy8 = 1428,
		[EnumMember]
		dummy9 = 1429,
		[EnumMember]
		eDASGroup = DASGruppe,
		[EnumMember]
		eDataExchange = 1431,
		[EnumMember]
		eDataExchangeItem = 1432,
		[EnumMember]
		eDataExchangePrimaryObject = 1433,
		[EnumMember]
		eDataExchangePrimaryObjectPrioritized = 1434,
		[EnumMember]
		eDataExchangeSubObject = 1435,
		[EnumMember]
		eDataExchangeSubObjectPrioritized = 1436,
		[EnumMember]
		eGroupAccessRightValidityPeriods = 1437,
		[EnumMember]
		eLokalitetsForbindelse = 1438,
		[EnumMember]
		eLokalitetsObjekt = 1439,
		[EnumMember]
		eTimeTable = 1440,
		[EnumMember]
		kObjId_AlarmLandeDefGroup = DASGruppe,
		[EnumMember]
		kObjId_AutomaticCouplingArea = Area,
		[EnumMember]
		kObjId_LandeFunctionGroup = 1443,
		[EnumMember]
		kObjId_Location = Lokalitet,
		[EnumMember]
		kObjId_SecurityLevel = SikkerhedsniveauTidstabel,
		[EnumMember]
		ptPerson = 1446,
		[EnumMember]
		uId_Pronestor_Room = 1447,
		[EnumMember]
		uId_SharedExceptionPeriod = 1448,
		[EnumMember]
		IdCard = IDCard,
		/// <summary>
		/// Worktimetable (1450) is separate from Tidstabel (10) and from WorkSchedule, which equals
		/// UndtagelsesPeriode (13).
		/// </summary>
		[EnumMember]
		Worktimetable = 1450,
		/// <summary>
		/// PrealarmSignal, at 1451, is the highest value in the enum, while PrealarmNummer is
		/// LokalitetsNummer (41).
		/// </summary>
		[EnumMember]
		PrealarmSignal = 1451,
		// Other spellings that callers use for the members above.
		GATEWAY_CONNECTOR = GatewayConnector,
		/// <summary>
		/// These names differ from their targets only in letter case. C# names are case-sensitive,
		/// so both spellings exist and share one value; for example, dbAreaBoundary and
		/// DBAreaBoundary are both 558.
		/// </summary>
		dbAreaBoundary = DBAreaBoundary,
		dbGyldighedsPeriode = DBGyldighedsPeriode,
		dbIndstillingsOmgivelse = DBIndstillingsOmgivelse,
		dbKPunkt = DBKPunkt,
		dbListe = DBListe,
		dbLogSoegeParameter = DBLogSoegeParameter,
		dbLogSoegning = DBLogSoegning,
		dbNoegle = DBNoegle,
		DomOperator = DOMOperator,
		/// <summary>
		/// DomPerson equals Person (14), while DOMPerson, differing only in case, is 576.
		/// DomOperator, by contrast, equals DOMOperator (575).
		/// </summary>
		DomPerson = Person,
		dbException = DbException,
		dbGroupAccessRightValidityPeriods = DbGroupAccessRightValidityPeriods,
		dbPollerStatus = DbPollerStatus,
		Id = ID,
		KPoint = KPOINT,
		Location = Lokalitet,
		OperatorRight = OPERATOR_RIGHT,
		PersonKeyData = PERSON_KEY_DATA,
		PersonName = PERSON_NAME,
		Priority_List = PriorityList,
		TimetableExceptionPeriod = TimeTableExceptionPeriod,
		TimetablePeriod = TimeTablePeriod,
		UL_Locality = UL_LOCALITY,
		UserGroup = USER_GROUP,
		WebApiSetup = WebAPISetup,
		Undtagelsesperiode = UndtagelsesPeriode,
		PersonDirectAccessRight = PersonDoorAccessRights,
		// The access-right validity periods are stored as exception periods (ExceptionList: OwnerOid, Identification).
		AdgangPeriode = ExceptionItems,
		/// <summary>
		/// KeyGroup equals PersonGruppe (15), while dbKeyGroup (1353) and dbKeyGroupMember (1354)
		/// are separate values.
		/// </summary>
		KeyGroup = PersonGruppe,
	}
}
