/*
 * The alarm log controller in two layers. IAlarmLogController serves consumers with the current
 * log category, binding-source models for statistics and groupings, reset toggles and
 * bool-returning lookups. IAlarmLogControllerInternal adds the feeding side, whose loading,
 * updating and removing also carry statistics data. It also adds a Reset event listing ids.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public interface IAlarmLogController
    {
        event Action<int> Updated;

        event Action ChangingGroupingView;
        event Action<PollingLogCategory> ChangedGroupingView;


        PollingLogCategory CurrentLogCategory { get; }


        AdvancedBindingSource<PollingLogCategory> StatisticsModel { get; }
        MasterDetailBindingSource GroupingModel { get; }

        void UpdateReset(PollingLogCategory logCategory, bool reset);
        void UpdateReset(uint logGroupingId, bool reset);

        bool ResetAll();
        bool ResetSelected();



        /// <summary>
        /// Each lookup reports success as a bool and returns the item through an out parameter.
        /// </summary>
        bool GetLog(out LDLogEntry log, uint logId);
        bool GetLogGrouping(out LDLogEntryGrouping logGrouping, uint logGroupingId);
        bool GetLogStatistics(out LDAlarmLogStatistics logStatistics, PollingLogCategory logCategory);
    }

    /// <summary>
    /// Its Initialize, Update and Remove match those of IAlarmLogContainer, each with one extra
    /// statistics argument.
    /// </summary>
    public interface IAlarmLogControllerInternal
        : IAlarmLogController
    {
        /// <summary>
        /// Carries an IList&lt;long&gt;, the same type that IAlarmLogContainer.GetLogIdsForReset
        /// returns.
        /// </summary>
        event Action<IList<long>> Reset;

        int Count { get; }

        void Initialize(IList<LDLogEntryId> logs, IList<LDAlarmLogsBySource> logsBySources, IList<LDAlarmLogStatistics> logStatisticses);
        void Update(LDLogEntryId log, LDAlarmLogsBySource logsBySource, LDAlarmLogStatisticsUpdate logStatisticsUpdate);
        void Remove(IList<long> logGroupingIds, IList<LDAlarmLogStatisticsUpdate> alarmLogStatisticsUpdates);

    }
}
