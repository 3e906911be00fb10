namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Values are explicit and not in declaration order, so new members need an unused number rather
  /// than the next in line.
  /// </summary>
  public enum LogSearchFieldKind
  {
    RKL_KeyCount = 1,
    RKL_FromDate = 2,
    RKL_ToDate = 3,

    IKL_KeyDisabled = 4,
    IKL_KeyOutsideValidPeriod = 5,

    OPL_FromDate = 6,
    OPL_ToDate = 7,

    OPL_Operator_Responsible_Name = 8,
    OPL_Person_Name = 9,
    OPL_KPoint_Name = 10,
    OPL_Group_Name = 11,
    OPL_Timetable_Name = 12,
    OPL_SecurityTimetable_Name = 13,
    OPL_SpecialDayCalendar_Name = 14,
    /// <summary>
    /// Thirty, thirty-one and thirty-two were assigned after twenty-nine and are placed by topic
    /// rather than value.
    /// </summary>
    OPL_Shared_Exceptions_Name = 30,
    OPL_OperatorGroup_Name = 32,
    OPL_Operator_Name = 15,
    OPL_Location_Name = 16,
    OPL_DASGroup_Name = 17,
    OPL_Settings = 18,
    OPL_Operator_LoginOrOut = 19,
    OPL_Shared_Area_Name = 31,

    PL_FromDate = 20,
    PL_ToDate = 21,
    PL_KPoint_Name = 22,
    PL_Person_Name = 23,
    PL_LogType_Bitmask = 24,
    PL_INCLUDE_EMPTY_KPOINTS = 25,
    PL_INCLUDE_EMPTY_PERSONS = 26,

    PL_DailyPeriodFrom = 27,
    PL_DailyPeriodTo = 28,

    OPL_Control = 29,

    /// <summary>
    /// Access statistics fields start at one hundred, apart from the lower range.
    /// </summary>
    AS_MonthFromDate = 100,
    AS_MonthToDate = 101,
    AS_WeekFrom = 102,
    AS_WeekTo = 103,
    AS_WeekYearFrom = 104,
    AS_WeekYearTo = 105,

    AS_PeriodFromDate = 106,
    AS_PeriodToDate = 107,
    AS_DailyPeriodFrom = 108,
    AS_DailyPeriodTo = 109,

    AS_KPunktSingle = 110,
    AS_KPunktGroup = 111,

    AS_PersonSingle = 112,
    AS_PersonGroup = 113,
    AS_PersonKPunkt = 114,

    AS_UniquePerHour = 115,
    // Other spellings that callers use for the members above.
    MonthFrom = AS_MonthFromDate,
    MonthTo = AS_MonthToDate,
    WeekFrom = AS_WeekFrom,
    WeekTo = AS_WeekTo,
    WeekYearFrom = AS_WeekYearFrom,
    WeekYearTo = AS_WeekYearTo,
    PeriodFrom = AS_PeriodFromDate,
    PeriodTo = AS_PeriodToDate,
    KPunkt = AS_KPunktSingle,
    KPunktGroup = AS_KPunktGroup,
    PersonGroup = AS_PersonGroup,
    PersonKPunkt = AS_PersonKPunkt,
    UniquePersonPerHour = AS_UniquePerHour,
    OperatorLoginOrOut = OPL_Operator_LoginOrOut,
    USER_LOGIN = OPL_Operator_LoginOrOut,
    OperatorControl = OPL_Control,
    OPERATIONS_CONTROL = OPL_Control,
    Settings = OPL_Settings,
    SETTINGS = OPL_Settings,
    TimeTable = OPL_Timetable_Name,
    TIMING_PROFILE_NAME = OPL_Timetable_Name,
    SECURITY_TIMING_PROFILE_NAME = OPL_SecurityTimetable_Name,
    SpecialDayCalendar = OPL_SpecialDayCalendar_Name,
    SD_CALENDAR_NAME = OPL_SpecialDayCalendar_Name,
    Location = OPL_Location_Name,
    SITE_NAME = OPL_Location_Name,
    OperatorGroup = OPL_OperatorGroup_Name,
    OPERATOR_GROUP_NAME = OPL_OperatorGroup_Name,
    OPERATOR_NAME = OPL_Operator_Name,
    DASGroup = OPL_DASGroup_Name,
    DAS_GROUP_NAME = OPL_DASGroup_Name,
    SharedExceptions = OPL_Shared_Exceptions_Name,
    Areas = OPL_Shared_Area_Name,
    AREA_NAME = OPL_Shared_Area_Name,
    GROUP_NAME = OPL_Group_Name,
    CONTROL_KEYUSAGE_KEY_NOT_ACTIVE = IKL_KeyDisabled,
    CONTROL_KEYUSAGE_ALL_VALIDITYPERIODS_EXPIRED = IKL_KeyOutsideValidPeriod,
    SearchFieldPollerLogPerioidStart = PL_FromDate,
    SearchFieldPollerLogPerioidEnd = PL_ToDate,
    SearchFieldPollerLogKpunktName = PL_KPoint_Name,
    SearchFieldPollerLogPersonName = PL_Person_Name,
    SearchFieldPollerLogLogTypes = PL_LogType_Bitmask,
    SearchFieldLastUsedKeysKeyUse = RKL_KeyCount,
    SearchFieldLastUsedKeysDateFrom = RKL_FromDate,
    SearchFieldLastUsedKeysDateTo = RKL_ToDate,
    FilterLogType = PL_LogType_Bitmask,
    FilterLogTimeFrom = PL_FromDate,
    FilterLogTimeTo = PL_ToDate,
    FilterControlPoint = PL_KPoint_Name,
    FilterPersonName = PL_Person_Name,
  }
}
