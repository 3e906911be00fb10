namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Selects which kind of log search is run; Polling is fixed at zero.
  /// </summary>
  public enum LogSearchKind
  {
    Polling = 0,

    AccessStatistics,

    UnusedKeys,

    RarelyUsedKeys,

    Operator,
    // Other spellings that callers use for the members above.
    OPERATOR = Operator,
    POLLING = Polling,
    // Values that callers use and the list above lacks.
    DBLog = 5,
    Default = 6,
    Events = 7,
    LogTableSearch = 8,
    LogsFromPolled = 9,
    OperatorLogs = 10,
    OutsideValidity = 11,
    PersonPresence = 12,
    Poller = 13,
    PollerLogTableSearch = 14,
    SearchForLogs = 16,
    ValidEventsCount = 18,
    VisitorLog = 19,
    // Other spellings that callers use for the members above.
    UNUSED_KEYS = UnusedKeys,
    RARELY_USED_KEYS = RarelyUsedKeys,
  }
}
