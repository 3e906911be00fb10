/*
 * A started async task's token, start time, status and any UException.
 */
using Syvoto.SharedLibrary.Exceptions;
using System;

namespace Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted
{
  public interface IAsyncTaskStarted
  {
    IAsyncTaskToken Token { get; }

    DateTime StartTime { get; }
    AsyncTaskStatus Status { get; }

    UException Exception { get; }
  }
}
