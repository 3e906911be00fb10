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
    Default = 6,
    Events = 7,
    OperatorLogs = 10,
    OutsideValidity = 11,
    ValidEventsCount = 18,
    // Other spellings that callers use for the members above.
    UNUSED_KEYS = UnusedKeys,
    RARELY_USED_KEYS = RarelyUsedKeys,
    // The log viewer sets the kinds on the right, its grid keys the column sets by the names on
    // the left; the server's log loader picks its loader by the search config's kind.
    Poller = Polling,
    SearchForLogs = Polling,
    PollerLogTableSearch = Polling,
    DBLog = Operator,
    LogTableSearch = Operator,
    PersonPresence = UnusedKeys,
    VisitorLog = RarelyUsedKeys,
    // The poller loader asks for the date fields of the polled logs, which the poller search
    // sends as DefaultFromDate/DefaultToDate.
    LogsFromPolled = Default,
  }
}
