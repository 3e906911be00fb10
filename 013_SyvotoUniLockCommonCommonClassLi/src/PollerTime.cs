/*
 * Keeps one process-wide offset between the local clock and the poller's clock, and converts the
 * current local time into poller time. Until SetTime is called, the offset holds TimeSpan.MinValue
 * as a marker. The string readers then return "-", and the DateTime reader returns
 * DateTime.MinValue.
 */
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Formatting;
using System;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    public static class PollerTime
    {
        private static TimeSpan m_Offset = TimeSpan.MinValue;

        public static void SetTime(DateTime pollerTime)
        {
            // Example: local 12:00:05 and poller 12:00:00 give +5 s. The readers subtract this
            // from the local clock, so they report poller time.
            m_Offset = DateTime.Now.Subtract(pollerTime);
        }

        public static string GetLocalTimeAsString()
        {
            try
            {
                // The MinValue marker means SetTime has not run yet.
                if (m_Offset != TimeSpan.MinValue)
                {
                    DateTime tmpTime = DateTime.Now;
                    return FormatUtils.FormatTime_HMS(tmpTime.Subtract(m_Offset));
                }
                else
                    return "-";
            }
            catch (Exception ex)
            {
                // After an exception the method falls through and returns an empty string, which
                // differs from the "-" returned before SetTime.
                DebugInfo.GetMethodInfo(ex.Message);
            }

            return string.Empty;
        }

        public static string GetLocalDateTimeAsString()
        {
            if (m_Offset == TimeSpan.MinValue)
                return "-";
            return FormatUtils.FormatTime_YMD_HMS(DateTime.Now.Subtract(m_Offset));
        }

        public static DateTime GetLocalDateTimeAsDateTime()
        {
            if (m_Offset == TimeSpan.MinValue)
                return DateTime.MinValue;
            return DateTime.Now.Subtract(m_Offset);
        }
    }
}
