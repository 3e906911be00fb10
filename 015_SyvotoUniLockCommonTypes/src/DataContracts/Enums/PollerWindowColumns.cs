/*
 * Names the columns of the alarm and log views as enums and turns an integer column index into an
 * alarm column. Only an index that matches a defined member is cast; any other index becomes
 * Unknown.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    public class PollerWindowColumns
    {
        public enum PollerWindowColumnsAlarm
        {
            Unknown = -1,
            PcTime = 0,
            ControlPointTime,
            Event,
            Where,
            Who,
            Level
        }

        public enum PollerWindowColumnsLog
        {
            Unknown = -1,
            PcTime = 0,
            ControlPointTime,
            Event,
            Where,
            Who,
            Level
        }

        public static PollerWindowColumnsAlarm GetAlarmColumnNumber(int columnNumber)
        {
            var result = PollerWindowColumnsAlarm.Unknown;

            // IsDefined checks for an exact member value, so 0..5 give PcTime..Level, while 6 or
            // -2 leave Unknown.
            if (Enum.IsDefined(typeof(PollerWindowColumnsAlarm), columnNumber))
            {
                result = (PollerWindowColumnsAlarm)columnNumber;
            }

            return result;
        }
    }
}
