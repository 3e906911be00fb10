/*
 * Starts asynchronous tasks through a function supplied by the caller and keeps, for each returned
 * token, the list of sub-task handlers to run when progress or completion events for that token
 * arrive. Every Start overload ends up in StartTask, which registers the handlers only when the
 * task reports Started. In that case the overloads with an out parameter also return a
 * cancellation object. Incoming events are routed by token and sub-task number under a single lock
 * on the shared dictionary, and a completion for sub-task 0 ends tracking of the token.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.AsyncTasks {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Syvoto.UniLock.Common.Types.AsyncTasks;
  using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;

  public class AsyncTaskStarter : IAsyncTaskStarter {
    /// <summary>
    /// Maps each token to its handler list; it also serves as the lock object for every read and
    /// write.
    /// </summary>
    private readonly Dictionary<IAsyncTaskToken, List<AsyncSubTaskHandler>> m_AsyncTasks;

    public AsyncTaskStarter() => m_AsyncTasks = new Dictionary<IAsyncTaskToken, List<AsyncSubTaskHandler>>();

    public AsyncTaskStatus Start(Func<IAsyncTaskStarted> asyncTask, List<AsyncSubTaskHandler> eventHandlers) => this.StartTask(asyncTask, eventHandlers).Status;

    public AsyncTaskStatus Start(Func<IAsyncTaskStarted> asyncTask, params AsyncSubTaskHandler[] eventHandlers) => this.Start(asyncTask, eventHandlers.ToList());

    public AsyncTaskStatus Start(Func<IAsyncTaskStarted> asyncTask, int subTaskNo, Action<IAsyncTaskProgress> progressEventHandler, Action<IAsyncTaskCompleted> completedEventHandler) =>
      this.Start(asyncTask, new AsyncSubTaskHandler(subTaskNo, progressEventHandler, completedEventHandler));

    public AsyncTaskStatus Start(out AsyncTaskCancellation cancellation, Func<IAsyncTaskStarted> asyncTask, List<AsyncSubTaskHandler> eventHandlers) {
      var asyncTaskStarted = this.StartTask(asyncTask, eventHandlers);
      // Cancellation is null whenever the task did not start, so callers must check the status or
      // null before using it.
      cancellation = asyncTaskStarted.Status == AsyncTaskStatus.Started ? new AsyncTaskCancellation(asyncTaskStarted.Token) : null;
      return asyncTaskStarted.Status;
    }

    public AsyncTaskStatus Start(out AsyncTaskCancellation cancellation, Func<IAsyncTaskStarted> asyncTask, params AsyncSubTaskHandler[] eventHandlers) => this.Start(out cancellation, asyncTask, eventHandlers.ToList());

    public AsyncTaskStatus Start(out AsyncTaskCancellation cancellation, Func<IAsyncTaskStarted> asyncTask, int subTaskNo, Action<IAsyncTaskProgress> progressEventHandler, Action<IAsyncTaskCompleted> completedEventHandler) =>
      this.Start(out cancellation, asyncTask, new AsyncSubTaskHandler(subTaskNo, progressEventHandler, completedEventHandler));

    public Boolean ProgressEventHandler(IAsyncTaskProgress progress) {
      var contain = false;
      lock (m_AsyncTasks) {
        // Events with a null argument or an unregistered token invoke nothing and return false.
        if (progress != null && m_AsyncTasks.ContainsKey(progress.Token)) {
          contain = true;
          try {
            // Exceptions from the callback are swallowed so that delivery continues; when no
            // handler matches the sub-task number, nothing is called.
            this.GetEventHandler(m_AsyncTasks, progress.Token, progress.SubTaskNo)?.HandelProgress?.Invoke(progress);
          }
          catch (Exception) {
          } //ignore
        }
      }
      return contain;
    }

    public Boolean CompletedEventHandler(IAsyncTaskCompleted completed) {
      var contain = false;
      lock (m_AsyncTasks) {
        if (completed != null && m_AsyncTasks.ContainsKey(completed.Token)) {
          contain = true;
          try {
            this.GetEventHandler(m_AsyncTasks, completed.Token, completed.SubTaskNo)?.HandelCompleted?.Invoke(completed);
          }
          catch (Exception) {
          } //ignore
          // Only a completion carrying sub-task 0 removes the token, after which later events for
          // it return false; completions of other sub-tasks keep the token registered.
          if (completed.SubTaskNo == 0) {
            m_AsyncTasks.Remove(completed.Token);
          }
        }
      }
      return contain;
    }

    private IAsyncTaskStarted StartTask(Func<IAsyncTaskStarted> asyncTask, List<AsyncSubTaskHandler> eventHandlers) {
      lock (m_AsyncTasks) {
        // The task function runs inside the lock, so an event for the new token waits until its
        // handlers are registered; Dictionary.Add throws if the token is already present.
        var asyncTaskStarted = asyncTask.Invoke();
        if (asyncTaskStarted.Status == AsyncTaskStatus.Started) {
          m_AsyncTasks.Add(asyncTaskStarted.Token, eventHandlers);
        }
        return asyncTaskStarted;
      }
    }

    private AsyncSubTaskHandler GetEventHandler(Dictionary<IAsyncTaskToken, List<AsyncSubTaskHandler>> asyncTasks, IAsyncTaskToken token, int subTaskNo) {
      var eventHandlers = asyncTasks[token];
      // The first handler with a matching number wins, and null comes back when none match or the
      // list itself is null.
      return eventHandlers?.FirstOrDefault(h => h.SubTaskNo == subTaskNo);
    }
  }
}
