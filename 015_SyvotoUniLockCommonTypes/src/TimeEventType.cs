using System;

namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Explicit values keep each kind of time event stable.
  /// </summary>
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
    CalendarPeriod = 7,
    ControlBar = 8,
    Daily = 9,
    InsertMode = 10,
    Line = 11,
    Regular = 12,
    SecurityLevelException = 13,
    SecurityLevelSpecial = 14,
    Time = 15,
    TimeBackground = 16,
    TimeTableControl = 17,
    SecurityLevelTable = 18,
    SecurityLevelTableInsert = 19,
    SecurityLevelTableRelated = 20,
    TimetableException = 21,
  }
}
