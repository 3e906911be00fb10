/*
 * Describes one change to alarm log statistics: no action, removal of a category, or an update
 * with new statistics. The constructor is private, so instances come only from the three factory
 * methods, and each method fixes which fields are filled. Check Function before reading
 * LogStatistics, because only updates carry it.
 */
namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog
{
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.ActivityLog;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    [KnownType(typeof(LDAlarmLogStatisticsUpdate))]
    public class LDAlarmLogStatisticsUpdate
    {
        public static LDAlarmLogStatisticsUpdate GetNoAction()
        {
            // No category applies, so Undefined is used and the statistics stay null.
            return new LDAlarmLogStatisticsUpdate(AlarmLogStatisticsFunction.NoAction, PollingLogCategory.Undefined, null);
        }

        public static LDAlarmLogStatisticsUpdate GetRemove(PollingLogCategory logCategory)
        {
            // A removal needs only the category, so LogStatistics stays null.
            return new LDAlarmLogStatisticsUpdate(AlarmLogStatisticsFunction.Remove, logCategory, null);
        }

        public static LDAlarmLogStatisticsUpdate GetUpdate(PollingLogCategory logCategory, LDAlarmLogStatistics logStatistics)
        {
            // The category is passed separately from the statistics object's own LogCategory, and
            // the two values are never compared.
            return new LDAlarmLogStatisticsUpdate(AlarmLogStatisticsFunction.Update, logCategory, logStatistics);
        }

        private LDAlarmLogStatisticsUpdate(AlarmLogStatisticsFunction function, PollingLogCategory logCategory, LDAlarmLogStatistics logStatistics)
        {
            this.Function = function;
            this.LogCategory = logCategory;
            this.LogStatistics = logStatistics;
        }

        [DataMember]
        public AlarmLogStatisticsFunction Function { get; private set; }

        [DataMember]
        public PollingLogCategory LogCategory { get; private set; }

        [DataMember]
        public LDAlarmLogStatistics LogStatistics { get; private set; }
    }
}
