/*
 * A completion notice sent as poller event data. Its token ties it to the task, and it carries end
 * time, status, result, message, exception and sub-task number.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.SharedLibrary.Exceptions;
using System;

namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  public interface IAsyncTaskCompleted : IPollerEventDataContainer
  {
    IAsyncTaskToken Token { get; }

    DateTime CompleteTime { get; }
    AsyncTaskStatus Status { get; }

    IAsyncTaskData Result { get; }

    string UserMessage { get; }

    UException Exception { get; }

    int SubTaskNo { get; }
  }
}
