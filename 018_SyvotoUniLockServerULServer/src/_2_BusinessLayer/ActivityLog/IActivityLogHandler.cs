/*
 * Declares the activity log service, whose life runs from Init to Stop. Logs are added singly or
 * as a list, and alarm logs are reset on behalf of a session. Activity and alarm logs are read
 * back through out parameters, with the alarm read also giving the logs grouped by source and
 * statistics. Every data call reports its outcome as a UniLockDBResult.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog
{
    public interface IActivityLogHandler
    {
        event Action<LDLogEntryId> LogAdded;


        void Init();

        void Stop();

        UniLockDBResult AddLog(dbLogEntry log);

        UniLockDBResult AddLogs(List<dbLogEntry> logs);

        UniLockDBResult ResetAlarmLogs(List<long> logIds, dbSessionInfo sessionInfo);

        UniLockDBResult GetActivityLogs(out List<LDLogEntryId> logs);

        UniLockDBResult GetAlarmLogs(
            out List<LDLogEntryId> logs, 
            out List<LDAlarmLogsBySource> logsBySources, 
            out List<LDAlarmLogStatistics> logStatistics);

        event Action<IEnumerable<PollingLogNumber>> AddFailed;
    }
}
