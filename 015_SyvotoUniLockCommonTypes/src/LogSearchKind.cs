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

    Operator
  }
}
