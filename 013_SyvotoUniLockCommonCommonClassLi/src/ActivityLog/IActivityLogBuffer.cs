using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.ActivityLog
{
    /// <summary>
    /// The server's buffer of the latest activity logs, which it hands to clients.
    /// </summary>
    public interface IActivityLogBuffer : IBaseLogBuffer
    {
        event Action<LDLogEntryId> Added;

        bool Add(LDLogEntryId log);

        List<LDLogEntryId> GetLogs();
    }
}
