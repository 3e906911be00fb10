/*
 * Counts import errors over runs and decides when an error is raised as an alarm. OnStarted marks
 * the run, and AlarmOnError counts an error and unmarks the run, so OnFinished resets the count
 * only after a run without errors. Errors thus add up over consecutive failing runs: with a
 * threshold of 3, a run with 2 errors leaves the count at 2, and the next run's first error
 * reaches 3 and alarms.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class ImportErrorReportingSetup
    {
        private readonly bool m_LogAsAlarm;
        private readonly int m_ErrorCountBeforeAlarm;

        /// <summary>
        /// Error will never log as alarm.
        /// </summary>
        public ImportErrorReportingSetup() : this(false, 0)
        {
        }

        /// <summary>
        /// Error will be logged as alarm after specified threshold <paramref name="errorCountBeforeAlarm"/> is reached.
        /// </summary>
        public ImportErrorReportingSetup(int errorCountBeforeAlarm) : this(true, errorCountBeforeAlarm)
        {
        }

        private ImportErrorReportingSetup(bool logAsAlarm, int errorCountBeforeAlarm)
        {
            m_LogAsAlarm = logAsAlarm;
            m_ErrorCountBeforeAlarm = errorCountBeforeAlarm;
        }

        public int ErrorCount { get; private set; }
        private bool m_ClearErrorCount;

        public void OnStarted()
        {
            m_ClearErrorCount = true;
        }

        public void OnFinished()
        {
            // Without alarm logging the count is always reset; otherwise it survives only if this
            // run called AlarmOnError.
            if (!m_LogAsAlarm || m_ClearErrorCount)
                ErrorCount = 0;
        }

        public bool AlarmOnError()
        {
            if (!m_LogAsAlarm)
                return false;
            m_ClearErrorCount = false;
            // A threshold of 0 or 1 makes every error an alarm.
            return ++ErrorCount >= m_ErrorCountBeforeAlarm;
        }
    }
}
