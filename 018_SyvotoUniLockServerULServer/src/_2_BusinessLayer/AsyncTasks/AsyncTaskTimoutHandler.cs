/*
 * Watches a dictionary of async tasks, shared with its owner, and raises TaskHasTimedOut for each
 * task whose start time plus timeout has passed. The constructor only wires up the timer.
 * TaskAdded runs a check at once, and RunTimer restarts the timer only while the dictionary still
 * has entries. Polling therefore stops when the dictionary empties and resumes on the next
 * TaskAdded call.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks
{
    public class AsyncTaskTimoutHandler
    {
        #region Members

        private readonly Dictionary<IAsyncTaskToken, IAsyncTaskContainer> m_Tasks;
        private readonly Timer m_Timer;

        #endregion Members

        #region Methods

        /// <summary>
        /// The interval is in milliseconds, so the default of 1000 checks once per second while
        /// tasks remain.
        /// </summary>
        public AsyncTaskTimoutHandler(Dictionary<IAsyncTaskToken, IAsyncTaskContainer> tasks, int timerInterval = 1000)
        {
            m_Tasks = tasks;
            m_Timer = new Timer();
            m_Timer.Interval = timerInterval;
            m_Timer.Elapsed += RunTimer;
        }

        public event Action<IAsyncTaskContainer> TaskHasTimedOut;

        public void TaskAdded()
        {
            RunTimer(this, null);
        }

        private void CheckIfTasksIsTimedOut()
        {
            List<IAsyncTaskContainer> taskArray;
            var systemTime = DateTime.UtcNow;
            // The lock is taken on the dictionary object itself, so the owner must lock the same
            // object when it changes entries. The values are copied so that handlers can remove
            // tasks while this method iterates.
            lock (m_Tasks)
            {
                taskArray = new List<IAsyncTaskContainer>(m_Tasks.Values);
            }

            foreach (var task in taskArray)
            {
                // systemTime is UTC, so the comparison only holds if StartTime is UTC as well. A
                // timed-out task that stays in the dictionary is reported again on every tick.
                if (task.StartTime.Add(task.Timeout) <= systemTime)
                {
                    RaiseTaskIsTimedOut(task);
                }
            }
        }

        private void RaiseTaskIsTimedOut(IAsyncTaskContainer task)
        {
            if (TaskHasTimedOut != null)
            {
                TaskHasTimedOut(task);
            }
        }

        private void RunTimer(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // The timer is stopped before the check so that a slow check or handler cannot
                // overlap with the next tick.
                m_Timer.Stop();
                CheckIfTasksIsTimedOut();
            }
            catch (Exception ex)
            {
                // The error is logged and the tasks are kept; the timer restarts below while any
                // remain, so the next tick checks them again.
                SyvotoTrace.Tracer.TraceError($"AsyncTaskTimoutHandler::RunTimer Exception {ex}");
            }
            finally
            {
                if (m_Tasks != null && m_Tasks.Count > 0)
                {
                    m_Timer.Start();
                }
            }
        }

        #endregion Methods
    }
}
