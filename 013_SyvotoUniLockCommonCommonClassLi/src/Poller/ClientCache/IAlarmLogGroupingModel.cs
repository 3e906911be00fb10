/*
 * The model behind the grouping binding source. Change switches it to a log category with that
 * category's logs and groupings, and the Changing and Changed events go with the switch. Update
 * and UpdateReset apply single changes.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public interface IAlarmLogGroupingModel
    {
        event Action Changing;
        event Action<PollingLogCategory> Changed;

        MasterDetailBindingSource Source { get; }

        bool Change(PollingLogCategory logCategory, IList<LDLogEntry> logs, IList<LDLogEntryGrouping> logGroupings);

        void Update(LDLogEntry log, LDLogEntryGrouping logGrouping);
        void UpdateReset(LDLogEntryGrouping logGrouping);

        bool IsChangedLogCategory(PollingLogCategory logCategory);

        /// <summary>
        /// Declared as a pair with ResumeUpdate.
        /// </summary>
        void SuspendUpdate();
        void ResumeUpdate();
    }
}
