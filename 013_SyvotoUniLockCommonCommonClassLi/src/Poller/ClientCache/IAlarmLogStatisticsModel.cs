/*
 * The model behind the statistics binding source, keyed by PollingLogCategory. Initialize loads
 * statistics, and Update takes one update or a list. UpdateReset sets one category's reset state,
 * and GetLogStatistics returns one category's entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public interface IAlarmLogStatisticsModel
    {
        event Action CurrentLogCategoryChanged;

        AdvancedBindingSource<PollingLogCategory> Source { get; }

        PollingLogCategory CurrentLogCategory { get; }

        void Initialize(IList<LDAlarmLogStatistics> logStatisticses);

        void Update(LDAlarmLogStatisticsUpdate logStatisticsUpdate);
        void Update(IList<LDAlarmLogStatisticsUpdate> logStatisticsUpdates);

        /// <summary>
        /// Takes a CheckState, whereas the controllers' UpdateReset takes a bool.
        /// </summary>
        void UpdateReset(PollingLogCategory logCategory, CheckState reset);

        void SuspendUpdate();
        void ResumeUpdate();

        LDAlarmLogStatistics GetLogStatistics(PollingLogCategory logCategory);
    }
}
