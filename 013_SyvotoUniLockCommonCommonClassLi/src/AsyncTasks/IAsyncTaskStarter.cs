/*
 * Declares six Start overloads and two event handlers. The Start overloads differ in how the
 * handlers are passed (a list, a params array, or one sub-task's number and callbacks) and in
 * whether an AsyncTaskCancellation comes back through an out parameter. Incoming progress and
 * completion events are fed into the two handlers.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  using System;
  using System.Collections.Generic;
  using Syvoto.UniLock.Common.Types.AsyncTasks;
  using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;

  /// <summary>
  /// Starts a server task and routes its progress and completion events, by sub-task number, to
  /// the handlers given at the start.
  /// </summary>
  public interface IAsyncTaskStarter {
    AsyncTaskStatus Start(Func<IAsyncTaskStarted> asyncTask, List<AsyncSubTaskHandler> eventHandlers);

    AsyncTaskStatus Start(Func<IAsyncTaskStarted> asyncTask, params AsyncSubTaskHandler[] eventHandlers);

    /// <summary>
    /// The defaults give sub-task 0 and no progress or completion callback.
    /// </summary>
    AsyncTaskStatus Start(Func<IAsyncTaskStarted> asyncTask, int subTaskNo = 0, Action<IAsyncTaskProgress> progress = null, Action<IAsyncTaskCompleted> completed = null);

    /// <summary>
    /// These out overloads are the ones that hand back a cancellation for the task just started.
    /// </summary>
    AsyncTaskStatus Start(out AsyncTaskCancellation cancellation, Func<IAsyncTaskStarted> asyncTask, List<AsyncSubTaskHandler> eventHandlers);

    AsyncTaskStatus Start(out AsyncTaskCancellation cancellation, Func<IAsyncTaskStarted> asyncTask, params AsyncSubTaskHandler[] eventHandlers);

    AsyncTaskStatus Start(out AsyncTaskCancellation cancellation, Func<IAsyncTaskStarted> asyncTask, int subTaskNo = 0, Action<IAsyncTaskProgress> progress = null, Action<IAsyncTaskCompleted> completed = null);

    Boolean ProgressEventHandler(IAsyncTaskProgress progress);

    Boolean CompletedEventHandler(IAsyncTaskCompleted completed);
  }
}
