using System;
using System.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.SharedLibrary.Logging
{
    /// <summary>
    /// Writes errors to the Windows application event log under the source Application, while
    /// Enabled. A failure to write is traced, never thrown.
    /// </summary>
    public static class SystemLog
    {
        public static string Application { get; set; } = "UniLock";

        public static bool Enabled { get; set; }

        public static void Exception(Exception exception, bool includeStackTrace)
        {
            if (!Enabled || exception == null)
            {
                return;
            }

            string text = includeStackTrace ? exception.ToString() : exception.GetType().FullName + ": " + exception.Message;
            try
            {
                EventLog.WriteEntry(Application, text, EventLogEntryType.Error);
            }
            catch (System.Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning("SystemLog::Exception  could not write to the event log: {0}", ex.Message);
            }
        }
    }
}
