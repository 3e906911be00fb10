/*
 * Time event kinds 0 to 5, plus AllTime (6), Daily (9), SecurityLevelTable (18) and
 * SecurityLevelTableInsert (19). Every other name aliases one of these values: Line, Regular and
 * Time all equal TimeTable (1).
 */
using System;

namespace Syvoto.UniLock.Common.Types
{
  public enum TimeEventType
  {
    None = 0,
    TimeTable = 1,
    Exception = 2,
    SpecialDay = 3,
    Background = 4,
    Insert = 5,
    // Values that callers use and the list above lacks.
    AllTime = 6,
    CalendarPeriod = TimeTable,
    ControlBar = Insert,
    Daily = 9,
    InsertMode = Insert,
    Line = TimeTable,
    Regular = TimeTable,
    SecurityLevelException = Exception,
    SecurityLevelSpecial = SpecialDay,
    Time = TimeTable,
    TimeBackground = Background,
    TimeTableControl = TimeTable,
    SecurityLevelTable = 18,
    SecurityLevelTableInsert = 19,
    SecurityLevelTableRelated = Background,
    TimetableException = Exception,
  }
}
