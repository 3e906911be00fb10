/*
 * Runs a background loop that calls Check on every alarm in the shared alarm list, then sleeps
 * until the earliest time any alarm asks to be checked again. Start runs the loop on a pool task.
 * Stop clears the running flag and signals the wait handle, so the current sleep ends at once. The
 * same wait handle is signalled whenever the list raises AlarmAdded, so a new alarm is checked
 * without waiting out the current sleep.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public class AlarmChecker : IAlarmChecker
    {
        private readonly IAlarmLogList m_AlarmLogList;
        /// <summary>
        /// Auto-reset, so one Set releases one wait. A Set made while the loop is busy checking is
        /// kept and makes the next WaitOne return immediately.
        /// </summary>
        private readonly AutoResetEvent m_Sleeper;
        private readonly ITimeController m_TimeController;
        private bool m_Running;
        private readonly object m_LockObject = new object();

        public AlarmChecker(IAlarmLogList alarmLogList, ITimeController timeController = null)
        {
            m_AlarmLogList = alarmLogList;
            m_AlarmLogList.AlarmAdded += OnAlarmAdded;
            m_TimeController = timeController ?? new TimeController();
            m_Sleeper = new AutoResetEvent(false);
        }

        private void OnAlarmAdded(IAlarm alarm)
        {
            WakeUp();
        }

        private void WakeUp()
        {
            m_Sleeper.Set();
        }

        public void Start()
        {
            m_Running = true;
            RunEngine();
        }

        public void Stop()
        {
            m_Running = false;
            m_Sleeper.Set();
        }

        private void RunEngine()
        {
            Task.Factory.StartNew(Engine);
        }

        /// <summary>
        /// Keeps the engine alive. If Engine_exe throws, the error is traced, the thread waits up
        /// to one second (less if signalled), and the inner loop restarts while m_Running is still
        /// true.
        /// </summary>
        private void Engine()
        {
            while (m_Running)
            {
                try
                {
                    Engine_exe();
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
                    m_Sleeper.WaitOne(new TimeSpan(0, 0, 1));
                }
            }
        }

        private void Engine_exe()
        {
            while (m_Running)
            {
                TimeSpan sleepTime;
                lock (m_LockObject)
                {
                    foreach (var alarmLog in m_AlarmLogList.GetAlarms())
                    {
                        alarmLog.Check();
                    }
                }
                sleepTime = GetSleepTime();
                m_Sleeper.WaitOne(sleepTime);
            }
        }

        /// <summary>
        /// Turns the earliest next-check time into a wait. No pending time (MaxValue) gives
        /// int.MaxValue milliseconds, about 24.8 days. A future time gives the difference, e.g.
        /// next check 10:05:00 at 10:03:30 gives 90 seconds. A time already due gives one second.
        /// </summary>
        private TimeSpan GetSleepTime()
        {
            TimeSpan sleepTime;
            var nextCheckTime = GetNextCheckTime();
            var currentTime = m_TimeController.GetCurrentUtcTime();

            if (nextCheckTime == DateTime.MaxValue)
            {
                sleepTime = new TimeSpan(0, 0, 0, 0, int.MaxValue);
            }
            else if (nextCheckTime > currentTime)
            {
                sleepTime = nextCheckTime.Subtract(currentTime);
            }
            else
            {
                sleepTime = new TimeSpan(0, 0, 1);
            }
            return sleepTime;
        }

        /// <summary>
        /// Starts from DateTime.MaxValue, so an empty list yields MaxValue. It then keeps the
        /// smallest GetNextCheckTime over all alarms, comparing ticks.
        /// </summary>
        private DateTime GetNextCheckTime()
        {
            var nextCheckTime = DateTime.MaxValue;
            lock (m_LockObject)
            {
                foreach (var alarmLog in m_AlarmLogList.GetAlarms())
                {
                    nextCheckTime = Min(nextCheckTime, alarmLog.GetNextCheckTime());
                }
            }
            return nextCheckTime;
        }

        private static DateTime Max(DateTime val1, DateTime val2)
        {
            return new DateTime(Math.Max(val1.Ticks, val2.Ticks));
        }

        private static DateTime Min(DateTime val1, DateTime val2)
        {
            // The result is built from ticks alone, so the DateTime kind of the inputs is not
            // carried over.
            return new DateTime(Math.Min(val1.Ticks, val2.Ticks));
        }
    }
}
