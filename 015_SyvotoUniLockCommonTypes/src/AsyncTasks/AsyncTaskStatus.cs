/*
 * Async task states from 0 to 6. The aliases reuse those seven values, so Cancelled, Aborted and
 * Stopped are equal, and a switch may use only one name for each value as a case label.
 */
namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  public enum AsyncTaskStatus
  {
    Unknown = 0,
    Created = 1,
    Started = 2,
    Done = 3,
    Failed = 4,
    Timeout = 5,
    Stopped = 6,
    // Other spellings that callers use for the members above.
    Completed = Done,
    Success = Done,
    RanToCompletion = Done,
    Finished = Done,
    CompletedSuccessfully = Done,
    FINISHED = Done,
    Cancelled = Stopped,
    Canceled = Stopped,
    CanceledByUser = Stopped,
    Aborted = Stopped,
    Abort = Stopped,
    Interrupted = Stopped,
    Faulted = Failed,
    Error = Failed,
    Exception = Failed,
    ERROR = Failed,
    FaultedStop = Failed,
    Running = Started,
    Busy = Started,
    TimedOut = Timeout,
  }
}
