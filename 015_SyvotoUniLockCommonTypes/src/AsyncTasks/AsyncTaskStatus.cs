namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  /// <summary>
  /// Explicit values keep statuses stable; Unknown is zero, the default.
  /// </summary>
  public enum AsyncTaskStatus
  {
    Unknown = 0,
    Created = 1,
    Started = 2,
    Done = 3,
    Failed = 4,
    Timeout = 5,
    Stopped = 6,
  }
}
