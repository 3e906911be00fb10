/*
 * Registers, starts, tracks and stops background tasks identified by tokens. Add wraps a task in a
 * container, stores it under a new token in a dictionary shared with the timeout handler, starts
 * it on a long-running thread and reports how the start went. The container's progress and
 * completion events go both to the caller's handlers and to this class, which forwards them to
 * clients when the container asks for it. A container leaves the dictionary on final completion,
 * on Stop, StopAll or timeout, or after a failed start, and its handlers are unhooked as it
 * leaves.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Tracing;
using System.Linq;
using System.Threading.Tasks;
using AsyncTaskStarted = Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks
{
    public class AsyncTaskHandler : IAsyncTaskHandler
    {
        private readonly BusinessLayerFactory m_BusinessLayerFactory;
        /// <summary>
        /// Keyed by token. The timeout handler also reads and locks this dictionary, so code here
        /// locks on it whenever it reads or changes it.
        /// </summary>
        private readonly Dictionary<IAsyncTaskToken, IAsyncTaskContainer> m_Tasks;
        private readonly AsyncTaskTimeoutHandler m_TimeOutHandler;
        /// <summary>
        /// Serialises StopAndRemoveTask and Count; it is separate from the lock on m_Tasks.
        /// </summary>
        private readonly object m_LockObject = new object();

        /// <summary>
        /// Without a business layer factory, no progress or completion is sent to clients. The
        /// interval, in milliseconds, sets how often the timeout handler checks tracked tasks.
        /// </summary>
        public AsyncTaskHandler(BusinessLayerFactory businessLayerFactory = null, int timeoutCheckInterval = 1000)
        {
            m_BusinessLayerFactory = businessLayerFactory;
            m_Tasks = new Dictionary<IAsyncTaskToken, IAsyncTaskContainer>();
            m_TimeOutHandler = new AsyncTaskTimeoutHandler(m_Tasks, timeoutCheckInterval);
            m_TimeOutHandler.TaskHasTimedOut += OnTaskHasTimedOut;
        }

        public int Count
        {
            get
            {
                lock (m_LockObject)
                {
                    return m_Tasks.Count;
                }
            }
        }

        /// <summary>
        /// The container is registered before the task starts, so completion raised from the task
        /// thread can find it. Started only means the task was handed to a thread. If any step
        /// throws, the container is removed, the error is traced, and the result carries Exception
        /// status, the error and a start time of DateTime.MaxValue. The token is null when the
        /// token itself could not be made.
        /// </summary>
        public AsyncTaskStarted.IAsyncTaskStarted Add(IAsyncTask task, bool reportToClients = true, ProgressChangedDelegate onProgressChanged = null, CompletedDelegate onCompleted = null)
        {
            IAsyncTaskToken taskToken = null;
            AsyncTaskStatus startStatus;
            Exception startException = null;
            IAsyncTaskContainer taskContainer = null;
            var startTaskTimeUtc = DateTime.MaxValue;
            try
            {
                taskToken = GetNewToken();
                taskContainer = new AsyncTaskContainer(taskToken, task, reportToClients);
                HookEvents(taskContainer, onProgressChanged, onCompleted);
                lock (m_Tasks)
                {
                    m_Tasks.Add(taskContainer.Token, taskContainer);
                }
                StartTask(taskContainer.Token, task);
                startTaskTimeUtc = DateTime.UtcNow;
                taskContainer.StartTime = startTaskTimeUtc;
                startStatus = AsyncTaskStatus.Started;
                // Runs a timeout check at once and restarts the timeout timer, now that at least
                // one task is tracked.
                m_TimeOutHandler.TaskAdded();
            }
            catch (Exception exception)
            {
                startException = exception;
                startStatus = AsyncTaskStatus.Exception;
                if (taskContainer != null)
                {
                    RemoveTaskContainer(taskContainer);
                }
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {exception}");
            }
            return new AsyncTaskStarted.AsyncTaskStarted(taskToken, startStatus, startTaskTimeUtc, startException);
        }

        /// <summary>
        /// An unknown token does nothing. A found task is stopped with Cancelled and then removed,
        /// which also unhooks its handlers.
        /// </summary>
        public void Stop(IAsyncTaskToken token)
        {
            IAsyncTaskContainer task;
            lock (m_Tasks)
            {
                task = m_Tasks.Where(t => t.Key.Equals(token)).Select(t => t.Value).SingleOrDefault();
            }
            if (task != null)
            {
                task.Task.Stop(AsyncTaskStatus.Cancelled);
                RemoveTaskContainer(task);
            }
        }

        public void StopAll()
        {
            // Iterates a copy of the values because each StopAndRemoveTask removes from the
            // dictionary, and changing a Dictionary while enumerating it throws.
            foreach (var task in new List<IAsyncTaskContainer>(m_Tasks.Values))
            {
                StopAndRemoveTask(task, AsyncTaskStatus.Cancelled);
            }
        }

        /// <summary>
        /// The caller's handlers and this class's handlers are all attached to the same container
        /// events.
        /// </summary>
        private void HookEvents(IAsyncTaskContainer taskContainer, ProgressChangedDelegate onProgressChanged, CompletedDelegate onCompleted)
        {
            taskContainer.ProgressChanged += onProgressChanged;
            taskContainer.ProgressChanged += TaskProgressChanged;
            taskContainer.Completed += onCompleted;
            taskContainer.Completed += TaskCompleted;
        }

        /// <summary>
        /// Removes every handler the container reports, the caller's included, so a removed
        /// container no longer reaches anyone. The cast needs the concrete AsyncTaskContainer; any
        /// other IAsyncTaskContainer would make it throw.
        /// </summary>
        private void UnhookEvents(IAsyncTaskContainer taskContainer)
        {
            var asyncTaskContainer = (AsyncTaskContainer) taskContainer;
            foreach (var progressChangedDelegate in asyncTaskContainer.GetProgressChangedHandlers())
            {
                taskContainer.ProgressChanged -= progressChangedDelegate;
            }
            foreach (var completedDelegate in asyncTaskContainer.GetCompletedHandlers())
            {
                taskContainer.Completed -= completedDelegate;
            }
        }

        /// <summary>
        /// Returns as soon as the task is queued. An exception from Start never reaches Add,
        /// because it is thrown on the task's own thread.
        /// </summary>
        private void StartTask(IAsyncTaskToken token, IAsyncTask task)
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    task.Start();
                }
                catch (Exception exception)
                {
                    // If Start throws, completion is raised while the task is still registered, so
                    // the caller's handler and TaskCompleted are both reached; the task is then removed.
                    IAsyncTaskContainer taskContainer;
                    TryGetTaskContainer(token, out taskContainer);
                    RaiseCompleted(taskContainer, AsyncTaskStatus.Exception, exception);
                    RemoveTaskContainer(token);
                }
            }, TaskCreationOptions.LongRunning);
        }
        
        /// <summary>
        /// The null check covers a container already removed, for example by a timeout. Exceptions
        /// thrown by completion handlers are traced and kept from the caller.
        /// </summary>
        private void RaiseCompleted(IAsyncTaskContainer taskContainer, AsyncTaskStatus status, Exception exception)
        {
            try
            {
                taskContainer?.RaiseCompleted(status, 0, null, "", exception);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError($"{DateTime.Now} AsyncTaskHandler::RaiseCompleted Exception {e}");
            }
        }

        /// <summary>
        /// A SubTaskNo of 0 counts as final: the container is removed and returned. Other numbers
        /// only look the container up. Clients are told only when the container was still
        /// registered and asks to report.
        /// </summary>
        private void TaskCompleted(IAsyncTaskCompleted taskCompleted)
        {
            IAsyncTaskContainer taskContainer;
            if (taskCompleted.SubTaskNo == 0)
            {
                taskContainer = RemoveTaskContainer(taskCompleted.Token);
            }
            else
            {
                if (!TryGetTaskContainer(taskCompleted.Token, out taskContainer))
                {
                    taskContainer = null;
                }
            }
            if (taskContainer != null && taskContainer.ReportToClients)
            {
                m_BusinessLayerFactory?.GetServerToClientMessageHandler().SendTaskCompleted(taskCompleted);
            }
        }

        /// <summary>
        /// Progress for a container no longer registered, or one that does not report to clients,
        /// is dropped.
        /// </summary>
        private void TaskProgressChanged(IAsyncTaskProgress progress)
        {
            IAsyncTaskContainer taskContainer;
            if (TryGetTaskContainer(progress.Token, out taskContainer) && (taskContainer != null && taskContainer.ReportToClients))
            {
                m_BusinessLayerFactory?.GetServerToClientMessageHandler().SendTaskProgressChanged(progress);
            }
        }

        private IAsyncTaskToken GetNewToken()
        {
            var token = new AsyncTaskToken();
            return token;
        }

        /// <summary>
        /// Invoked from the timeout handler, either on its timer thread or synchronously from
        /// TaskAdded.
        /// </summary>
        private void OnTaskHasTimedOut(IAsyncTaskContainer task)
        {
            StopAndRemoveTask(task, AsyncTaskStatus.TimedOut);
        }

        /// <summary>
        /// If Stop throws, completion is raised with the given status and the exception, so
        /// listeners still learn the outcome. The container is removed in every case.
        /// </summary>
        private void StopAndRemoveTask(IAsyncTaskContainer task, AsyncTaskStatus status)
        {
            lock (m_LockObject)
            {
                try
                {
                    task.Task.Stop(status);
                }
                catch (Exception exception)
                {
                    RaiseCompleted(task, status, exception);
                }
                finally
                {
                    RemoveTaskContainer(task);
                }
            }
        }

        private void RemoveTaskContainer(IAsyncTaskContainer taskContainer)
        {
            RemoveTaskContainer(taskContainer.Token);
        }

        /// <summary>
        /// Returns the removed container, or null when the token is not registered, so removing
        /// twice is harmless. The lock taken again in TryGetTaskContainer is re-entered by the same
        /// thread, as Monitor locks allow.
        /// </summary>
        private  IAsyncTaskContainer RemoveTaskContainer(IAsyncTaskToken token)
        {
            IAsyncTaskContainer taskContainer;
            lock (m_Tasks)
            {
                if (TryGetTaskContainer(token, out taskContainer))
                {
                    UnhookEvents(taskContainer);
                    m_Tasks.Remove(token);
                }
            }
            return taskContainer;
        }

        /// <summary>
        /// Locks because the dictionary is reached from the caller's thread, task threads and the
        /// timer thread.
        /// </summary>
        private bool TryGetTaskContainer(IAsyncTaskToken token, out IAsyncTaskContainer taskContainer)
        {
            bool foundTaskContainer;
            lock (m_Tasks)
            {
               foundTaskContainer = m_Tasks.TryGetValue(token, out taskContainer);
            }
            return foundTaskContainer;
        }
    }
}
