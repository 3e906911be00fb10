/*
 * Periodically asks every tracked task container whether it has timed out and raises
 * TaskHasTimedOut for each one that has. It works on the handler's own task dictionary, locking on
 * it for each read. The timer is created stopped and runs only while tasks are tracked. TaskAdded
 * triggers a check at once, and each check restarts the timer only if the dictionary is not empty.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks
{
    public class AsyncTaskTimeoutHandler
    {
        private readonly Dictionary<IAsyncTaskToken, IAsyncTaskContainer> m_Tasks;
        private readonly System.Timers.Timer m_Timer;

        public event Action<IAsyncTaskContainer> TaskHasTimedOut;

        public AsyncTaskTimeoutHandler(Dictionary<IAsyncTaskToken, IAsyncTaskContainer> tasks, int timerInterval = 1000)
        {
            m_Tasks = tasks;
            m_Timer = new System.Timers.Timer
            {
                Interval = timerInterval
            };
            m_Timer.Elapsed += RunTimer;
        }

        public void TaskAdded()
        {
            RunTimer(this, null);
        }

        private void RunTimer(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // Stopped first so ticks cannot overlap with a check still running.
                m_Timer.Stop();
                CheckIfTasksIsTimedOut();
            }
            catch (Exception ex)
            {
                // If a check fails, the error is logged and the tracked tasks are kept so that the
                // next tick checks them again.
                SyvotoTrace.Tracer.TraceError($"AsyncTaskTimeoutHandler::RunTimer Exception {ex}");
            }
            finally
            {
                lock (m_Tasks)
                {
                    // Idles once no tasks remain. With the default 1000 ms interval, checks run
                    // about every second until the last task is removed, then stop until the next
                    // TaskAdded.
                    if (m_Tasks != null && m_Tasks.Count > 0)
                    {
                        m_Timer.Start();
                    }
                }
            }
        }

        private void CheckIfTasksIsTimedOut()
        {
            // Works on a copy because TaskHasTimedOut subscribers remove tasks from the
            // dictionary, and the event is raised outside the lock.
            var allTasks = new List<IAsyncTaskContainer>();
            lock (m_Tasks)
            {
                allTasks.AddRange(m_Tasks.Values);
            }
            foreach (var task in allTasks)
            {
                if (task.HasTimedOut())
                {
                    RaiseTaskIsTimedOut(task);
                }
            }
        }

        private void RaiseTaskIsTimedOut(IAsyncTaskContainer task)
        {
            TaskHasTimedOut?.Invoke(task);
        }
    }
}
