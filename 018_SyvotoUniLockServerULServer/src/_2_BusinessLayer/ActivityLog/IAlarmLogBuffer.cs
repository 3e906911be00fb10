using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog
{
  /// <summary>
  /// The server's buffer of the alarm logs not yet reset, grouped by source, with the statistics
  /// per log category that it hands to clients.
  /// </summary>
  public interface IAlarmLogBuffer : IBaseLogBuffer
  {
    event Action<LDLogEntryId, LDAlarmLogsBySource, LDAlarmLogStatisticsUpdate> Added;

    event Action<IList<LDAlarmLogsBySource>, IList<LDAlarmLogStatisticsUpdate>, IList<long>> Removed;

    void Init(SortedList<long, LDLogEntryId> logs);

    bool Add(LDLogEntryId log);

    void Remove(IList<LDAlarmLogsBySource> logsBySources, IList<long> logIds);

    List<LDLogEntryId> GetLogs();

    SortedList<long, LDAlarmLogsBySource> GetLogsBySources(IList<long> logsBySourceIds);

    List<LDAlarmLogStatistics> GetLogStatistics();
  }
}
