/*
 * Coordinates an alarm-log cache built from three parts: a container of log entries and groupings,
 * a statistics model keyed by log category, and a grouping model that builds the displayed view.
 * One lock object guards all three. Initialize, Update and Remove write into the container and
 * statistics under that lock. The container raises events back here, which are forwarded to the
 * grouping model and counted as activity in the high-load handler; while that handler reports high
 * load, both models have their updates suspended. Outgoing events are raised inside try/catch, so
 * a subscriber's exception is traced instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public class AlarmLogController : IAlarmLogControllerInternal, IAlarmLogController
    {
        /// <summary>
        /// The single monitor for every container and model access. C# monitors are reentrant, so
        /// NotifyUpdated can read Count while InitGroupingModel is already running under this lock.
        /// </summary>
        private readonly object m_LockObject;
        private readonly IAlarmLogContainer m_Container;
        private readonly IAlarmLogStatisticsModel m_StatisticsModel;
        private readonly IAlarmLogGroupingModel m_GroupingModel;
        private readonly IHighLoadHandler m_HighLoadHandler;

        /// <summary>
        /// All subscriptions are made here, before any Initialize call, so events the container
        /// raises during initialization already reach the grouping model and high-load handler.
        /// </summary>
        public AlarmLogController(
            IAlarmLogContainer container, 
            IAlarmLogStatisticsModel statisticsModel, 
            IAlarmLogGroupingModel groupingModel,
            IHighLoadHandler highLoadHandler)
        {
            m_LockObject = new object();

            m_Container = container;
            m_Container.Updated += OnUpdated;
            m_Container.Removed += OnRemoved;
            m_Container.UpdatedStatisticsReset += OnUpdatedStatisticsReset;
            m_Container.UpdatedGroupingReset += OnUpdatedGroupingReset;

            m_StatisticsModel = statisticsModel;
            m_StatisticsModel.CurrentLogCategoryChanged += OnCurrentLogCategoryChanged;

            m_GroupingModel = groupingModel;
            m_GroupingModel.Changing += NotifyChangingGroupingView;
            m_GroupingModel.Changed += NotifyChangedGroupingView;

            m_HighLoadHandler = highLoadHandler;
            m_HighLoadHandler.Updated += OnHighLoadUpdated;
        }

        public int Count
        {
            get
            {
                lock (m_LockObject)
                {
                    return m_Container.Count;
                }
            }
        }

        /// <summary>
        /// The container and statistics are loaded first, then the grouping view is rebuilt.
        /// InitGroupingModel must come last because it reads the current category from the
        /// statistics model and all logs and groupings from the container.
        /// </summary>
        public void Initialize(
            IList<LDLogEntryId> logs, 
            IList<LDAlarmLogsBySource> logsBySources,
            IList<LDAlarmLogStatistics> logStatisticses)
        {
            lock (m_LockObject)
            {
                m_Container.Initialize(logs, logsBySources);
                m_StatisticsModel.Initialize(logStatisticses);
                InitGroupingModel();
            }
        }

        public void Update(
            LDLogEntryId log, 
            LDAlarmLogsBySource logsBySource,
            LDAlarmLogStatisticsUpdate logStatisticsUpdate)
        {
            lock (m_LockObject)
            {
                m_Container.Update(log, logsBySource);

                // The incoming reset flag is overwritten with the container's reset state for that
                // category. This keeps a per-category reset choice held in the container when
                // statistics are refreshed.
                logStatisticsUpdate.LogStatistics.Reset = m_Container.GetReset(logStatisticsUpdate.LogCategory);
                m_StatisticsModel.Update(logStatisticsUpdate);
            }

            // Raised after the lock is released; it takes the lock again only briefly, through
            // Count.
            NotifyUpdated();
        }

        public void Remove(IList<long> logIds, IList<LDAlarmLogStatisticsUpdate> logStatisticsUpdates)
        {
            lock (m_LockObject)
            {
                m_Container.Remove(logIds);

                foreach (var logStatisticsUpdate in logStatisticsUpdates)
                {
                    // Updates without statistics are still passed to the statistics model below;
                    // only the reset assignment is skipped for them.
                    if (logStatisticsUpdate.LogStatistics != null)
                    {
                        logStatisticsUpdate.LogStatistics.Reset = m_Container.GetReset(logStatisticsUpdate.LogCategory);
                    }
                }
                m_StatisticsModel.Update(logStatisticsUpdates);
                // Unlike Update, removal rebuilds the whole grouping view instead of patching
                // single entries, because OnRemoved only counts activity.
                InitGroupingModel();
            }
        }

        public event Action<int> Updated;
        public event Action ChangingGroupingView;
        public event Action<PollingLogCategory> ChangedGroupingView;
        public event Action<IList<long>> Reset;

        public PollingLogCategory CurrentLogCategory
        {
            get
            {
                lock (m_LockObject)
                {
                    return m_StatisticsModel.CurrentLogCategory;
                }
            }
        }

        public AdvancedBindingSource<PollingLogCategory> StatisticsModel
        {
            get { return m_StatisticsModel.Source; }
        }

        public MasterDetailBindingSource GroupingModel
        {
            get 
            { 
                return m_GroupingModel.Source; 
            }
        }

        /// <summary>
        /// Collects every sub-log id of every grouping, ignoring reset flags. It returns true even
        /// when no ids are found, in which case Reset subscribers receive an empty list.
        /// </summary>
        public bool ResetAll()
        {
            IList<long> logIds;

            lock (m_LockObject)
            {
                logIds = m_Container
                    .GetAllLogGroupings()
                    .SelectMany(o => o.GetLogsBySource().SubLogIds.Keys)
                    .ToList();
            }
            // Raised outside the lock, so Reset subscribers can call back into the controller
            // without holding it.
            NotifyReset(logIds);

            return true;
        }

        /// <summary>
        /// Uses only the ids the container marks for reset. A null or empty result returns false
        /// and raises no Reset event.
        /// </summary>
        public bool ResetSelected()
        {
            IList<long> logIds;

            lock (m_LockObject)
            {
                logIds = m_Container.GetLogIdsForReset();
            }

            if (logIds == null || !logIds.Any())
                return false;

            NotifyReset(logIds);

            return true;
        }

        public void UpdateReset(PollingLogCategory logCategory, bool reset)
        {
            lock (m_LockObject)
            {
                m_Container.UpdateReset(logCategory, reset);
            }
        }

        public void UpdateReset(uint logGroupingId, bool reset)
        {
            lock (m_LockObject)
            {
                m_Container.UpdateReset(logGroupingId, reset);                
            }
        }

        /// <summary>
        /// The result is false exactly when the container returns null for the id; in that case the
        /// out value is also null.
        /// </summary>
        public bool GetLog(out LDLogEntry log, uint logId)
        {
            lock (m_LockObject)
            {
                log = m_Container.GetLog(logId);
            }
            return log != null;
        }

        public bool GetLogGrouping(out LDLogEntryGrouping logGrouping, uint logGroupingId)
        {
            lock (m_LockObject)
            {
                logGrouping = m_Container.GetLogGrouping(logGroupingId);
            }
            return logGrouping != null;
        }

        public bool GetLogStatistics(out LDAlarmLogStatistics logStatistics, PollingLogCategory logCategory)
        {
            lock (m_LockObject)
            {
                logStatistics = m_StatisticsModel.GetLogStatistics(logCategory);
            }
            return logStatistics != null;
        }

        private void OnCurrentLogCategoryChanged()
        {
            lock (m_LockObject)
            {
                InitGroupingModel();
            }
        }

        /// <summary>
        /// Each updated entry adds one activity toward the high-load decision, and the grouping
        /// model is patched for that entry alone.
        /// </summary>
        private void OnUpdated(LDLogEntry log, LDLogEntryGrouping logGrouping)
        {
            m_HighLoadHandler.AddActivities(1);

            m_GroupingModel.Update(log, logGrouping);
        }

        /// <summary>
        /// Adds whatever count the container reports: a removal reported as 50 entries adds 50
        /// activities.
        /// </summary>
        private void OnRemoved(int count)
        {
            m_HighLoadHandler.AddActivities(count);
        }

        private void OnUpdatedStatisticsReset(PollingLogCategory logCategory, System.Windows.Forms.CheckState reset)
        {
            m_StatisticsModel.UpdateReset(logCategory, reset);
        }

        private void OnUpdatedGroupingReset(LDLogEntryGrouping logGrouping)
        {
            m_GroupingModel.UpdateReset(logGrouping);
        }

        /// <summary>
        /// Suspends statistics before grouping and resumes them in the reverse order, grouping
        /// first, so the two calls mirror each other.
        /// </summary>
        private void OnHighLoadUpdated(bool highLoad)
        { 
            lock (m_LockObject)
            {
                if (highLoad)
                {
                    m_StatisticsModel.SuspendUpdate();
                    m_GroupingModel.SuspendUpdate();
                }
                else
                {
                    m_GroupingModel.ResumeUpdate();
                    m_StatisticsModel.ResumeUpdate();
                }
            }
        }

        /// <summary>
        /// Change reports whether the view was actually changed. Updated, carrying the current
        /// Count, is raised only when it returns true. Callers hold the lock: Initialize, Remove
        /// and a category change in the statistics model.
        /// </summary>
        private void InitGroupingModel()
        {
            var result = m_GroupingModel.Change(
                m_StatisticsModel.CurrentLogCategory,
                m_Container.GetAllLogs(),
                m_Container.GetAllLogGroupings());
            
            if (result)
            {
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Unlike NotifyUpdated and NotifyReset, this handler and the next are invoked while the
        /// lock is held. Other threads calling into the controller wait until the subscribers
        /// return.
        /// </summary>
        private void NotifyChangingGroupingView()
        {
            try
            {
                lock (m_LockObject)
                {
                    // Copying the delegate to a local means a subscriber that detaches between the
                    // null check and the call cannot cause a null invocation.
                    var handler = ChangingGroupingView;
                    handler?.Invoke();
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(
                    "AlarmLogController::NotifyChangingGroupingView" +
                    "  Exception  {0}", exception.ToString());
            }
        }

        private void NotifyChangedGroupingView(PollingLogCategory logCategory)
        {
            try
            {
                lock (m_LockObject)
                {
                    var handler = ChangedGroupingView;
                    handler?.Invoke(logCategory);
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(
                    "AlarmLogController::NotifyChangedGroupingView" +
                    "  Exception  {0}", exception.ToString());
            }
        }

        private void NotifyUpdated()
        {
            try
            {
                var handler = Updated;
                handler?.Invoke(Count);
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(
                    "AlarmLogController::NotifyUpdated" +
                    "  Exception  {0}", exception.ToString());
            }
        }

        private void NotifyReset(IList<long> logIds)
        {
            try
            {
                var handler = Reset;
                handler?.Invoke(logIds);
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(
                    "AlarmLogController::NotifyReset" +
                    "  Exception  {0}", exception.ToString());
            }
        }
    }
}
