using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The numbers are partly explicit and partly implicit; each member without a value takes the
	/// previous value plus one. For example, KPunkt = 1, then InputOpsaetning = 3, leaving 2
	/// unused. The explicit anchors 60, 69, 119, 200, 210, 220, 300, 307, 313, 319, 340, 346 and
	/// 348 pin the numbering. Adding a member before an anchor shifts every implicit value up to
	/// that anchor, and if the implicit run reaches an anchor's value, two names end up sharing one
	/// number. New members should go at the end of a group or take an explicit free value.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum UniLockObjectType
	{
		[EnumMember]
		None,
		// KONTROLPUNKTER
		[EnumMember]
		KPunkt,
		[EnumMember]
		InputOpsaetning = 3,
		[EnumMember]
		OutputOpsaetning,
		[EnumMember]
		LogOpsaetning,
		[EnumMember]
		ForholdsOrdre,

		// TIDSSTYRING
		[EnumMember]
		SpecialdagsKalender,
		[EnumMember]
		KalenderPeriode,
		[EnumMember]
		PeriodeType,
		[EnumMember]
		Tidstabel,
		[EnumMember]
		TidsPeriode,
		[EnumMember]
		TidstabelUndtagelse,
		[EnumMember]
		UndtagelsesPeriode,

		// NØGLER
		[EnumMember]
		Person,
		[EnumMember]
		PersonGruppe,
		[EnumMember]
		Stamdata,
		[EnumMember]
		Noegle,
		[EnumMember]
		GyldighedsPeriode,
		[EnumMember]
		AdgangsRettighed,
		[EnumMember]
		EffektivAdgangsRettighed,
			
		//LOKALITETER
		[EnumMember]
		Lokalitet,
		[EnumMember]
		LokalitetsForbindelse,
		[EnumMember]
		ModemOpsaetning,

		// Sikkerhedsniveau
		[EnumMember]
		SikkerhedsniveauTidstabel,
		[EnumMember]
		SikkerhedsniveauSkift,

		// OPERATØRER
		[EnumMember]
		ControlPointScreenAlarm,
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
		[EnumMember]
		Billede,
		[EnumMember]
		PersonSearchNameSetup,
		[EnumMember]
		PersonMasterFieldNaming,
		[EnumMember]
		PersonGroupMembership,
		[EnumMember]
		LogEntry,
		[EnumMember]
		OperatorLogEntry,
		[EnumMember]
		DASGruppe,
		[EnumMember]
		LokalitetsNummer,
		[EnumMember]
		OperatoerAdgangskodeOprettet,
		[EnumMember]
		AlarmSetup,
		[EnumMember]
		KPunktAlarmSetup,
		[EnumMember]
		CfgInfo,
		[EnumMember]
		License,
		[EnumMember]
		AfdelingsListe,
		[EnumMember]
		DataExchange,
		[EnumMember]
		ListCustomData,
		[EnumMember]
		ProgramSetup,
		[EnumMember]
		VinduesListe,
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
		[EnumMember]
		OperatorGroup,
		/// <summary>
		/// This value is pinned at 60, so the implicit run just before it must end below 60.
		/// </summary>
		[EnumMember]
		LogSearch = 60,
		[EnumMember]
		LogSearchParams,
		[EnumMember]
		PersonPicturePathSetup,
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
		/// This value is pinned at 69, which bounds the three members just above it.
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
		[EnumMember]
		AreaPersonRelation,

		// Tasks
		[EnumMember]
		Task = 119,

		// Auto backup setup
		[EnumMember]
		AutoBackupSettings,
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

		[EnumMember]
		SecurityV2,

		// DEPRECATED
		[EnumMember]
		PollerWindow = 200,
		[EnumMember]
		TidsbestemtIPLokalitetsGruppe_OBSOLETE,
		[EnumMember]
		ModemLokalitetsGruppe_OBSOLETE,
		[EnumMember]
		IPModemLokalitetsGruppe_OBSOLETE,
		[EnumMember]
		AlarmOverviewWindow = 210,
		[EnumMember]
		LoginWindow = 220,

		//UNKNOWN
		[EnumMember]
		AdgangsEditor = 300,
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
		[EnumMember]
		PollerStatus,
		[EnumMember]
		GroupDoorAccessRight = 340,
		[EnumMember]
		Servere,
		[EnumMember]
		WebAPI,
		[EnumMember]
		DatabaseImport,
		/// <summary>
		/// Values 345 and 347 are skipped because of the explicit numbers given here and below.
		/// </summary>
		[EnumMember]
		TimePeriod = 346,
		[EnumMember]
		SecurityTimetableException = 348,
		// Other spellings that callers use for the members above.
		AREA = Area,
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
		ControlPoint = KPunkt,
		ControlPointAccessRight = KPunktAdgangsRettighed,
		ControlPointAlarmSetup = KPunktAlarmSetup,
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
		GATEWAY = Lokalitet,
		Gateway = Lokalitet,
		GatewayConnector = LokalitetsForbindelse,
		Group = PersonGruppe,
		GroupDoorAccessRights = GroupDoorAccessRight,
		Gruppe = PersonGruppe,
		Gyldighedsperiode = GyldighedsPeriode,
		IDCARD = IDCard,
		IDCardDesign = IDCard,
		IdCard = IDCard,
		IdCardDesign = IDCard,
		IdCardGraphics = IDCardGraphics,
		IdCardPicture = IDCardPicture,
		IdCardText = IDCardText,
		Indstillingsomgivelse = IndstillingsOmgivelse,
		InputSetup = InputOpsaetning,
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
		dbPerson = Person,
		dbSecurityLevelTimetable = SikkerhedsniveauTidstabel,
		kObjId_Person = Person,
		kObjId_Timer = Tidstabel,
		operatorsettings = OperatorSettings,
		person = Person,
		persongroup = PersonGruppe,
		// Values that callers use and the list above lacks.
		[EnumMember]
		SharedExceptionPeriod = 349,
		[EnumMember]
		WebApiConfiguration = 350,
		[EnumMember]
		ApplicationRoot = 351,
		// Other spellings that callers use for the members above.
		PrioritetsListe = Liste,
		FeltVisningsNavn = PersonMasterFieldNaming,
		NavnefeltUdfyldning = UdfyldningAfSoegenavn,
		// Values that callers use and the list above lacks.
		[EnumMember]
		KPunktGruppe = 352,
		[EnumMember]
		CVR_14_2_IPLokalitetsForbindelse = 353,
		[EnumMember]
		CVR_16_IPLokalitetsForbindelse = 354,
	}
}
