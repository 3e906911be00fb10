/*
 * Names the licence rights and limits that features are checked against, such as extra
 * workstations, the control point count, many operators, person pictures, data export, localities,
 * DAS and DAS groups, validity periods, ID cards, video, the Web API and more special-day
 * calendars. The numbers are ids, not bits, and not every id below 29 is taken. From 29 to 82,
 * each added right has its own id. The unmarked names are aliases of marked members.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum LicenseRight
    {
        /// <summary>
        /// Unknown (0) is what an unset field of this type holds.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// ExtraWorkstations, CanRunAccessStatistics and CanRunCfgEditor all hold 1, so a
        /// comparison cannot tell them apart. A check for any one of them is also true for the
        /// other two. Their aliases CFGEditor, LicenseWorkstationCount and ULE_AE_USE_WS are 1 as
        /// well.
        /// </summary>
        [EnumMember]
        ExtraWorkstations = 1,

        [EnumMember]
        CanRunAccessStatistics = 1, // Har medtaget denne i stedet for CanRunOperationLog, for jeg vil gerne

        // bruge samme plads.
        [EnumMember]
        CanRunCfgEditor = 1,

        /// <summary>
        /// MaxCP, MaxNoKpunkter and PcMaxControlPoints all alias this id (5).
        /// </summary>
        [EnumMember]
        MaxNoOfKPunkts = 5,

        [EnumMember]
        CanUseManyOperators = 6,

        [EnumMember]
        CanUsePersonPicture = 7,

        [EnumMember]
        CanUseDataExport = 8,

        [EnumMember]
        CanUseAccessRegistration = 9,

        [EnumMember]
        CanUseLocalities = 11, // LicenceFlag38

        [EnumMember]
        CanUseFictiveSpecialdays = 14, // Fiktive specialdage -- Fjernet, men org. nr beholdes for reference.
        
        [EnumMember]
        CanUseDAS = 15, // DAS

        /// <summary>
        /// CanUseDASGroups (16) is an id separate from CanUseDAS (15). MULTIPLE_PANELS aliases the
        /// group right, while DAS and _002_DAS alias the plain one.
        /// </summary>
        [EnumMember]
        CanUseDASGroups = 16, // Sammettede alarmkredsløb
        
        [EnumMember]
        CanUseExternalLogs = 18, // Externe alarmer
       
        /// <summary>
        /// Four aliases equal this id (22): Gyldighedstyper, SetValidityPeriods, Validity and
        /// ValidityPeriods.
        /// </summary>
        [EnumMember]
        CanUseValidityPeriods = 22, // LicenceFlag27 //Gyldighedsperioder i systemet
        
        [EnumMember]
        CanRunULImport = 23, // Må køre UNiLim import
       
        [EnumMember]
        CanRunAreaView = 24, // Må køre areaview
       
        [EnumMember]
        CanUseIDCardDesign = 25,
       
        [EnumMember]
        CanUseVideo = 26,
       
        [EnumMember]
        CanUseWebApi = 27,
       
        /// <summary>
        /// Four aliases read as this id (28): ExtraSDCalendars, MAX_SPECIAL_DAY_CALENDARS,
        /// MaxSpecialDaysCalendars and SpecialDayCalendar.
        /// </summary>
        [EnumMember]
        CanUseMoreSpecialDayCalendars = 28,
        // Other spellings that callers use for the members above.
        Sikkerhedsniveau = SecurityLevel,
        AccessWebApiService = CanUseWebApi,
        AreaView = CanRunAreaView,
        CFGEditor = CanRunCfgEditor,
        CreateIDCard = CanUseIDCardDesign,
        DAS = CanUseDAS,
        /// <summary>
        /// Export, ExportModule and IntegrationFileExport all read as CanUseDataExport (8).
        /// </summary>
        Export = CanUseDataExport,
        ExportModule = CanUseDataExport,
        ExtraSDCalendars = CanUseMoreSpecialDayCalendars,
        Gyldighedstyper = CanUseValidityPeriods,
        IDCard = CanUseIDCardDesign,
        Import = CanRunULImport,
        IntegrationFileExport = CanUseDataExport,
        LeaveRegistration = CanUseAccessRegistration,
        LicenseWorkstationCount = ExtraWorkstations,
        Location = CanUseLocalities,
        LogExport = CanUseExternalLogs,
        MAX_SPECIAL_DAY_CALENDARS = CanUseMoreSpecialDayCalendars,
        MULTIPLE_PANELS = CanUseDASGroups,
        MaxCP = MaxNoOfKPunkts,
        MaxNoKpunkter = MaxNoOfKPunkts,
        MaxSpecialDaysCalendars = CanUseMoreSpecialDayCalendars,
        MultiUserMode = CanUseManyOperators,
        PcMaxControlPoints = MaxNoOfKPunkts,
        SetValidityPeriods = CanUseValidityPeriods,
        SpecialDayCalendar = CanUseMoreSpecialDayCalendars,
        StaffPicture = CanUsePersonPicture,
        ULE_AE_USE_AREA = CanRunAreaView,
        ULE_AE_USE_LOCATION = CanUseLocalities,
        ULE_AE_USE_WS = ExtraWorkstations,
        USERPICTURE = CanUsePersonPicture,
        /// <summary>
        /// UseVideoSurveillance, VideoSurveillance and VideoSurveillanceAvailable are all
        /// CanUseVideo (26).
        /// </summary>
        UseVideoSurveillance = CanUseVideo,
        Validity = CanUseValidityPeriods,
        ValidityPeriods = CanUseValidityPeriods,
        VideoSurveillance = CanUseVideo,
        VideoSurveillanceAvailable = CanUseVideo,
        WebAPI = CanUseWebApi,
        /// <summary>
        /// WebAPI, WebApi, WebAPI_configuration_Start and AccessWebApiService all equal
        /// CanUseWebApi (27). WebAPI and WebApi differ only in case, which C# treats as distinct
        /// names.
        /// </summary>
        WebAPI_configuration_Start = CanUseWebApi,
        WebApi = CanUseWebApi,
        _002_DAS = CanUseDAS,
        // Values that callers use and the list above lacks.
        [EnumMember]
        APBmax = 29,
        [EnumMember]
        Abris = 30,
        [EnumMember]
        AddAdgStatToPolcodeedit = 31,
        [EnumMember]
        AddCFGEditToPolcodeedit = 32,
        [EnumMember]
        AddingProgramAndModule = 33,
        [EnumMember]
        AnalyzeMode = 34,
        [EnumMember]
        AreaExpirationTime = 35,
        [EnumMember]
        AreaMonitoringAvailable = 36,
        [EnumMember]
        AsyncIo = 37,
        [EnumMember]
        BackUp = 38,
        [EnumMember]
        Basic_Feature_Area = 39,
        [EnumMember]
        EditControlPoints = 40,
        [EnumMember]
        Edit_TOTAL_Restrictions = 41,
        [EnumMember]
        EmailNotifications = 42,
        [EnumMember]
        EnableEffectiveAccessRightsCalculation = 43,
        [EnumMember]
        Ethernet = 44,
        [EnumMember]
        ExOfDelay = 45,
        [EnumMember]
        ExtendDualAccess = 46,
        [EnumMember]
        ExtendMultiAccess = 47,
        [EnumMember]
        ExtendedLogs = 48,
        [EnumMember]
        FindInLog2 = 49,
        [EnumMember]
        FunktionsMaksimalOpholdstidPaaOmraader = 50,
        [EnumMember]
        GenarateCFGLicense = 51,
        [EnumMember]
        GlobalAntiPassback = 52,
        [EnumMember]
        KPointModeRight = 53,
        [EnumMember]
        LicensingDisabled = 54,
        [EnumMember]
        LogReading = 55,
        [EnumMember]
        LogView = 56,
        [EnumMember]
        Ls10 = 57,
        [EnumMember]
        MaxGR = 58,
        [EnumMember]
        MaxOP = 59,
        [EnumMember]
        MultiContact = 60,
        [EnumMember]
        NewGatewayDeviceFirmware = 61,
        [EnumMember]
        PersonelView = 62,
        [EnumMember]
        PollInvSaldo = 63,
        [EnumMember]
        ROUTINGS_ACTIVE_DIRECTORY = 64,
        [EnumMember]
        RemoteAccess = 65,
        [EnumMember]
        ResetButton = 66,
        [EnumMember]
        SDOperation = 67,
        /// <summary>
        /// SecurityLevel (68) is also the value that Sikkerhedsniveau resolves to.
        /// </summary>
        [EnumMember]
        SecurityLevel = 68,
        [EnumMember]
        SpecialDayAndEx = 69,
        [EnumMember]
        Sync = 70,
        [EnumMember]
        TimeMaskho_DayRestriction = 71,
        [EnumMember]
        TimeOutChannels = 72,
        [EnumMember]
        TimeSchedule = 73,
        [EnumMember]
        TwoWayPeripherals = 74,
        [EnumMember]
        ULE_AE_USE_WVIRTSVR = 75,
        [EnumMember]
        ULPro_ModelX = 76,
        [EnumMember]
        Undtagelsesfunktioner = 77,
        [EnumMember]
        UniLock5 = 78,
        [EnumMember]
        UnilockGlobal = 79,
        [EnumMember]
        UnilockPlus = 80,
        [EnumMember]
        UserProfiles = 81,
        /// <summary>
        /// SimpleDAS (82) is its own id, distinct from CanUseDAS (15) and its aliases.
        /// </summary>
        [EnumMember]
        SimpleDAS = 82,
    }
}
