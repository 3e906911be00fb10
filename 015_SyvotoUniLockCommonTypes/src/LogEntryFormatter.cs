using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// LogEntryFormatter class to extract values from a log number
    /// </summary>
    public static partial class LogEntryFormatter
    {
        /// <summary>
        /// returns the log type of the log
        /// </summary>
        public static LogType LogTypeFromLog(dbLogEntry log)
        {
            // The type is decided by the log number alone, so other fields of the entry never
            // affect it; a null entry throws NullReferenceException here.
            return LogTypeFromLog(log.LogNumber);
        }
    }
}
