using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    using System;

    using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class LogEventAlarmReset : IPollerEventDataContainer
    {

        /// <summary>
        /// The alarmLogIds are the log FromId and log ToId pairs identifying the reset alarms.
        /// </summary>
        [DataMember]
        public List<Int64> AlarmLogIds { get; private set; }
        /// <summary>
        /// Statistics updates that come with the same alarm reset.
        /// </summary>
        [DataMember]
        public List<LDAlarmLogStatisticsUpdate> AlarmLogStatisticsUpdates { get; private set; }
        /// <summary>
        /// Stores the caller's list references without copying them or checking for null, so later
        /// changes to those lists show through this object.
        /// </summary>
        public LogEventAlarmReset(List<LDAlarmLogStatisticsUpdate> alarmLogStatisticsUpdates, List<Int64> alarmLogIds)
        {
            this.AlarmLogIds = alarmLogIds;
            this.AlarmLogStatisticsUpdates = alarmLogStatisticsUpdates;
        }
    }
}
