/*
 * Callback shape for a task's end: status, plus optional sub-task number, result, message and
 * exception.
 */
using System;

namespace Syvoto.UniLock.Common.Types.AsyncTasks
{
  public delegate void AsyncTaskCompletedDelegate(AsyncTaskStatus status, int subTaskNo = 0, IAsyncTaskData result = null, string userMessage = "", Exception exception = null);
}
