/*
 * A task started and stopped on demand that raises progress and completion events under a timeout.
 */
using System;

namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  public interface IAsyncTask
  {
    event AsyncTaskProgressChangedDelegate ProgressChanged;
    event AsyncTaskCompletedDelegate Completed;

    TimeSpan Timeout { get; }

    bool SlidingTimeout { get; }

    void Start();
    void Stop(AsyncTaskStatus status = AsyncTaskStatus.Stopped);

  }
}
