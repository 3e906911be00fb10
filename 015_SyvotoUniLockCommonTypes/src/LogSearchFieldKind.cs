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
  }
}
