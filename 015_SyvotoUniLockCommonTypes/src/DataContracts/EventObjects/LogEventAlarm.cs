/*
 * An activity log event extended with alarm logs grouped by source and a statistics update. Both
 * are data members with private setters, set by the constructor.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class LogEventAlarm : LogEventActivity {
        public LogEventAlarm(LDLogEntryId log, LDAlarmLogsBySource logsBySource, LDAlarmLogStatisticsUpdate logStatisticsUpdate) : base(log) {
            LogsBySource = logsBySource;
            LogStatisticsUpdate = logStatisticsUpdate;
        }

        [DataMember]
        public LDAlarmLogsBySource LogsBySource { get; private set; }

        [DataMember]
        public LDAlarmLogStatisticsUpdate LogStatisticsUpdate { get; private set; }

        public override string ToString() {
            // string.Format prints a null LogsBySource as empty text after the comma.
            return string.Format("{0}, {1}", base.ToString(), LogsBySource);
        }
    }
}
