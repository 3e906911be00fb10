/*
 * Wraps one running asynchronous task together with its token and relays the task's progress and
 * completion events to its own subscribers as token-stamped AsyncTaskProgress and
 * AsyncTaskCompleted objects. Each relayed event also records the time of the latest event, which
 * HasTimedOut uses for tasks with a sliding timeout; other tasks time out relative to StartTime.
 * The latest progress value is kept so it can be polled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks
{
    public class AsyncTaskContainer : IAsyncTaskContainer
    {
        public event ProgressChangedDelegate ProgressChanged;
        public event CompletedDelegate Completed;

        /// <summary>
        /// Null until the task raises its first event; stored in UTC to match the comparisons in
        /// HasTimedOut.
        /// </summary>
        private DateTime? m_LastEventTime;

        /// <summary>
        /// Subscribes to the task's events for the container's lifetime and never unsubscribes. A
        /// zero task timeout becomes one minute.
        /// </summary>
        public AsyncTaskContainer(IAsyncTaskToken token, IAsyncTask task, bool reportToClients = true)
        {
            this.Token = token;
            this.Task = task;
            this.ReportToClients = reportToClients;
            this.Task.ProgressChanged += this.RaiseProgressChanged;
            this.Task.Completed += this.RaiseCompleted;
            this.SetTimeout(task.Timeout);
        }

        public IAsyncTaskToken Token { get; private set; }
        public IAsyncTask Task { get; private set; }
        public bool ReportToClients { get; private set; }
        /// <summary>
        /// Must be set by the owner before HasTimedOut is used; left at its default, the
        /// fixed-timeout check counts from DateTime.MinValue and reports a timeout at once. It is
        /// compared with UtcNow, so it should be in UTC.
        /// </summary>
        public DateTime StartTime { get; set; }
        public TimeSpan Timeout { get; set; }
        public int Progress { get; private set; }

        public void RaiseCompleted(AsyncTaskStatus status, int subTaskNo, IAsyncTaskData result, string userMessage, Exception exception)
        {
            this.m_LastEventTime = DateTime.UtcNow;
            this.Completed?.Invoke(new AsyncTaskCompleted(this.Token, status, subTaskNo, result, userMessage, exception));
        }

        /// <summary>
        /// Exposes each subscriber as a separate typed delegate by casting the invocation list;
        /// returns an empty list when nobody has subscribed.
        /// </summary>
        public IEnumerable<ProgressChangedDelegate> GetProgressChangedHandlers()
        {
            if (this.ProgressChanged != null)
                return this.ProgressChanged.GetInvocationList().Select(d => (ProgressChangedDelegate)d);
            // Else return empty list
            return new List<ProgressChangedDelegate>();
        }

        public IEnumerable<CompletedDelegate> GetCompletedHandlers()
        {
            if (this.Completed != null)
                return this.Completed.GetInvocationList().Select(d => (CompletedDelegate)d);
            // Else return empty list
            return new List<CompletedDelegate>();
        }

        /// <summary>
        /// Example with a one-minute Timeout: a sliding task whose last event was at t counts as
        /// timed out from t + 1 min onward, however long ago it started; before its first event, or
        /// for a non-sliding task, the deadline is StartTime + 1 min. Reaching the deadline exactly
        /// already counts as timed out.
        /// </summary>
        public bool HasTimedOut()
        {
            DateTime now = DateTime.UtcNow;
            if (this.Task.SlidingTimeout && this.m_LastEventTime != null)
            {
                return (this.m_LastEventTime.Value.Add(this.Timeout) <= now);
            }
            else
            {
                return (this.StartTime.Add(this.Timeout) <= now);
            }
        }

        private void RaiseProgressChanged(int progress, string text, int subTaskNo, IAsyncTaskData data)
        {
            this.m_LastEventTime = DateTime.UtcNow;

            this.Progress = progress;
            this.ProgressChanged?.Invoke(new AsyncTaskProgress(this.Token, progress, text, subTaskNo, data));
        }

        private void SetTimeout(TimeSpan timeout)
        {
            // Default timeout is 1 min
            if (timeout == default(TimeSpan)) { timeout = new TimeSpan(0, 1, 0); }
            this.Timeout = timeout;
        }
    }
}
