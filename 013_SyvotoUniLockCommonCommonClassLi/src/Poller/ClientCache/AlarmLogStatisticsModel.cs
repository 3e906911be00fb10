/*
 * Holds the alarm log statistics entries shown in a bound list and tracks which log category is
 * currently selected. Entries live in a SortedBindingList keyed by MaxLogId, which is the
 * DataSource of the AdvancedBindingSource exposed as Source. Every change follows one pattern:
 * lock the list, set m_Locked so position changes during the edit leave the selection alone, apply
 * the change, then in PostUpdate move Source back to the row of the selected category and
 * recompute CurrentLogCategory. CurrentLogCategoryChanged is raised only when the category really
 * changes, whether through an update or through the current row moving.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    ///     Alarm log statistics model.
    /// </summary>
    public class AlarmLogStatisticsModel : IAlarmLogStatisticsModel
    {
        #region Class fields

        /// <summary>
        ///     Bindingsource.
        /// </summary>
        private readonly AdvancedBindingSource<PollingLogCategory> m_BindingSource;

        /// <summary>
        ///     <see cref="LDAlarmLogStatistics" /> collection. MaxLogId is used as the key.
        /// </summary>
        private readonly SortedBindingList<long, LDAlarmLogStatistics> m_LogStatisticses;

        /// <summary>
        ///     Update lock.
        /// </summary>
        private bool m_Locked;

        #endregion

        #region Events

        /// <summary>
        ///     Current log category changed event.
        /// </summary>
        public event Action CurrentLogCategoryChanged;

        #endregion

        #region Initialization

        /// <summary>
        ///     Constructor.
        /// </summary>
        public AlarmLogStatisticsModel() {

            //-------------------------------------------

            m_LogStatisticses = new SortedBindingList<long, LDAlarmLogStatistics>();

            // The binding source reads m_LogStatisticses directly, so the model edits that list
            // itself and uses Source only to refresh rows and set the current position.
            m_BindingSource = new AdvancedBindingSource<PollingLogCategory> {
                DataSource = m_LogStatisticses
            };

            // Position changes made through Source reach UpdateCurrentLogCategory through this
            // handler; while a model update runs, m_Locked makes it ignore them.
            m_BindingSource.CurrentChanged += OnCurrentChanged;

            //-------------------------------------------

            CurrentLogCategory = PollingLogCategory.NotSpecified;

            //-------------------------------------------
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Bindingsource.
        /// </summary>
        public AdvancedBindingSource<PollingLogCategory> Source {
            get { return m_BindingSource; }
        }

        //------------------------------------------------

        /// <summary>
        ///     Log category.
        /// </summary>
        public PollingLogCategory CurrentLogCategory { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        ///     Initialize.
        /// </summary>
        /// <param name="logStatisticses">Alarm log statistics entities.</param>
        public void Initialize(System.Collections.Generic.IList<LDAlarmLogStatistics> logStatisticses) {
            // The list object is the lock for every public member, so updates and reads through
            // GetLogStatistics do not interleave. Monitor locks are reentrant, so events raised
            // inside the lock on the same thread can call back into the model.
            lock (m_LogStatisticses) {
                try {
                    PreUpdate();

                    //------------------------------

                    m_LogStatisticses.Clear();

                    // Each entry is stored under its MaxLogId key. If an Add throws partway, the
                    // entries added so far stay and the exception propagates after PostUpdate has
                    // run.
                    foreach (var logStatistics in logStatisticses)
                        Add(logStatistics);

                } finally {
                    // Runs even when clearing or adding throws, so m_Locked is cleared and the
                    // selection is worked out again from whatever the list now holds.
                    PostUpdate();
                }
            }
        }

        //-----------------------------------------

        /// <summary>
        ///     Update model.
        /// </summary>
        /// <param name="logStatisticsUpdate">Log statistics update.</param>
        public void Update(LDAlarmLogStatisticsUpdate logStatisticsUpdate) {
            lock (m_LogStatisticses) {
                try {
                    PreUpdate();

                    //------------------------------

                    UpdateLogStatistics(logStatisticsUpdate);

                } finally {
                    PostUpdate();
                }
            }
        }

        //-----------------------------------------

        /// <summary>
        ///     Update model.
        /// </summary>
        /// <param name="logStatisticsUpdates">Log statistics updates.</param>
        public void Update(System.Collections.Generic.IList<LDAlarmLogStatisticsUpdate> logStatisticsUpdates) {
            // The whole batch shares one lock and one PreUpdate/PostUpdate pair, so the position
            // is restored and the category re-evaluated once for the batch, not once per update.
            lock (m_LogStatisticses) {
                try {
                    PreUpdate();

                    //------------------------------

                    foreach (var update in logStatisticsUpdates)
                        UpdateLogStatistics(update);
                } finally {
                    PostUpdate();
                }
            }
        }

        //-----------------------------------------

        /// <summary>
        ///     Update reset.
        /// </summary>
        /// <param name="logCategory">Log category.</param>
        /// <param name="reset">Reset state.</param>
        public void UpdateReset(PollingLogCategory logCategory, CheckState reset) {
            lock (m_LogStatisticses) {
                try {
                    PreUpdate();

                    //------------------------------

                    LDAlarmLogStatistics logStatistics;

                    // When the category is NotSpecified or has no entry, nothing but PostUpdate
                    // happens.
                    if (GetStatistics(out logStatistics, logCategory)) {
                        // Only the first entry found for the category gets the new state.
                        // ResetItem at that entry's current index then makes Source re-announce
                        // that one row.
                        logStatistics.Reset = reset;

                        //----------------------------------

                        var position = m_LogStatisticses.IndexOfKey(logStatistics.MaxLogId);
                        Source.ResetItem(position);
                    }

                } finally {
                    PostUpdate();
                }
            }
        }

        //-----------------------------------------

        /// <summary>
        ///     Suspend updates.
        /// </summary>
        public void SuspendUpdate() {
            lock (m_LogStatisticses) {
                // Only forwards to Source, under the same lock as the updates.
                Source.SuspendUpdate();
            }
        }

        //-----------------------------------------

        /// <summary>
        ///     Resume updates.
        /// </summary>
        public void ResumeUpdate() {
            lock (m_LogStatisticses) {
                try {
                    // Set for the whole resume so that position changes it causes do not alter
                    // CurrentLogCategory. The row index of the current category, or -1 if it has
                    // none, is handed to ResumeUpdate. Unlike PostUpdate, no category
                    // recomputation follows.
                    m_Locked = true;

                    //--------------------------

                    Source.ResumeUpdate(true, GetCurrentPosition());
                } catch (Exception e) {
                    // Exceptions from resuming are traced, not rethrown, and the finally block
                    // clears m_Locked either way.
                    SyvotoTrace.Tracer.TraceError("AlarmLogStatisticsModel::ResumeUpdate  Exception  {0}", e.ToString());
                } finally {
                    m_Locked = false;
                }
            }
        }

        //---------------------------------------------------------

        /// <summary>
        ///     Get <see cref="LDAlarmLogStatistics" /> entity.
        /// </summary>
        /// <param name="logCategory">Log category.</param>
        /// <returns><see cref="LDAlarmLogStatistics" /> entity.</returns>
        /// <remarks>null, when Log category is NotSpecified or not found.</remarks>
        public LDAlarmLogStatistics GetLogStatistics(PollingLogCategory logCategory) {
            lock (m_LogStatisticses) {
                // Searches under the same lock as the updates, so it never sees the list between
                // the Remove and Add of one replacement; returns null when no entry matches.
                return m_LogStatisticses.Values.FirstOrDefault(l => l.LogCategory == logCategory);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        ///     Current position changed.
        /// </summary>
        private void OnCurrentChanged(object sender, EventArgs e) {
            // While m_Locked is set this does nothing, and PostUpdate recomputes the category once
            // the update ends.
            UpdateCurrentLogCategory();
        }

        #endregion

        #region Private methods

        /// <summary>
        ///     Update statistics.
        /// </summary>
        /// <param name="logStatisticsUpdate">Log statistics update.</param>
        private void UpdateLogStatistics(LDAlarmLogStatisticsUpdate logStatisticsUpdate) {
            // Delete drops every entry of the category. Update replaces them with the single new
            // entry, which is keyed by its own MaxLogId and may land at another index. Example:
            // category X stored under key 10 gets an update with MaxLogId 15, so key 10 is removed
            // and key 15 added. PostUpdate then finds X at its new index and keeps it selected.
            // Other function values are ignored.
            switch (logStatisticsUpdate.Function) {
                case AlarmLogStatisticsFunction.Delete:
                    Remove(logStatisticsUpdate.LogCategory);
                    break;

                // Source is then told which row changed, using the category of the newly added
                // entry.
                case AlarmLogStatisticsFunction.Update:
                    Remove(logStatisticsUpdate.LogCategory);
                    Add(logStatisticsUpdate.LogStatistics);

                    //-----------------------------------

                    Source.NotifyRowUpdated(logStatisticsUpdate.LogStatistics.LogCategory);

                    //-----------------------------------

                    break;

                default:
                    return;
            }
        }

        //-----------------------------------------------

        /// <summary>
        ///     Add <see cref="LDAlarmLogStatistics" />.
        /// </summary>
        /// <param name="logStatistics"><see cref="LDAlarmLogStatistics" />.</param>
        private void Add(LDAlarmLogStatistics logStatistics) {
            // Keyed by MaxLogId, so removal and index lookups elsewhere in the model go through an
            // entry's MaxLogId, never through its category.
            m_LogStatisticses.Add(logStatistics.MaxLogId, logStatistics);
        }

        //-----------------------------------------------

        /// <summary>
        ///     Remove <see cref="LDAlarmLogStatistics" />.
        /// </summary>
        /// <param name="logCategory">Log category.</param>
        /// <remarks>
        ///     More than log entry may correspond the to log category.
        /// </remarks>
        private void Remove(PollingLogCategory logCategory) {
            LDAlarmLogStatistics logStatistics;

            // Repeats the lookup until no entry with the category remains, since several entries,
            // each under its own MaxLogId, can share one category. NotSpecified or an empty list
            // ends it at once.
            while (GetStatistics(out logStatistics, logCategory))
                m_LogStatisticses.Remove(logStatistics.MaxLogId);
        }

        //-----------------------------------------------

        /// <summary>
        ///     Pre-update processing.
        /// </summary>
        private void PreUpdate() { m_Locked = true; }

        //---------------------------

        /// <summary>
        ///     Post-update processing.
        /// </summary>
        private void PostUpdate() {
            // The flag is cleared before SetPosition, so any CurrentChanged event that call raises
            // is handled. The explicit UpdateCurrentLogCategory call afterwards covers the case
            // where no event fires.
            m_Locked = false;
            // GetCurrentPosition finds the row of CurrentLogCategory, which m_Locked kept fixed
            // during the update, so the selection follows the category even after its row moved.
            // If the category is gone, it yields -1.
            Source.SetPosition(GetCurrentPosition());

            UpdateCurrentLogCategory();
        }

        //---------------------------

        /// <summary>
        ///     Get <see cref="LDAlarmLogStatistics" /> for specified log category.
        /// </summary>
        /// <param name="logStatistics">Log statistics.</param>
        /// <param name="logCategory">Log category.</param>
        /// <returns>true, when non-null statistics is provided.</returns>
        private bool GetStatistics(out LDAlarmLogStatistics logStatistics, PollingLogCategory logCategory) {
            logStatistics = null;
            // Returns false without searching when the list is empty or the category is
            // NotSpecified, so NotSpecified never matches an entry here.
            if (m_LogStatisticses.Any() && logCategory != PollingLogCategory.NotSpecified)
                logStatistics = m_LogStatisticses.Values.FirstOrDefault(s => s.LogCategory == logCategory);

            return logStatistics != null;
        }

        //---------------------------

        /// <summary>
        ///     Get current position in the binding list.
        /// </summary>
        /// <returns>Current position.</returns>
        private int GetCurrentPosition() {
            var position = -1;

            LDAlarmLogStatistics logStatistics;
            // -1 means no row: the current category is NotSpecified or has no entry left.
            if (GetStatistics(out logStatistics, CurrentLogCategory))
                position = m_LogStatisticses.IndexOfKey(logStatistics.MaxLogId);

            return position;
        }

        //---------------------------

        /// <summary>
        ///     Update current log category.
        /// </summary>
        private void UpdateCurrentLogCategory() {
            // Skipped while m_Locked is set, so list edits that shift the binding position cannot
            // overwrite the category PostUpdate uses to restore the selection.
            if (!m_Locked) {
                var logCategory = PollingLogCategory.NotSpecified;

                // No current row, or a current item that is not an LDAlarmLogStatistics, yields
                // NotSpecified.
                if (Source.Position >= 0) {
                    var logStatistics = Source.Current as LDAlarmLogStatistics;
                    if (logStatistics != null)
                        logCategory = logStatistics.LogCategory;
                }

                //----------------------------------

                SetCurrentLogCategory(logCategory);
            }
        }

        //--------------------------------
        
        /// <summary>
        ///     Set current log category.
        /// </summary>
        /// <param name="logCategory">Log category.</param>
        private void SetCurrentLogCategory(PollingLogCategory logCategory) {
            // Raising only on a real change keeps the back-to-back calls from CurrentChanged and
            // from PostUpdate from notifying twice for one change.
            if (CurrentLogCategory != logCategory) {
                CurrentLogCategory = logCategory;

                //----------------------

                NotifyCurrentLogCategoryChanged();
            }
        }

        //-----------------------------------------------

        /// <summary>
        ///     Notify current log category changed.
        /// </summary>
        private void NotifyCurrentLogCategoryChanged() {
            try {
                // Subscriber exceptions are traced and swallowed, so a failing handler cannot
                // break out of PostUpdate or the CurrentChanged handler.
                if (CurrentLogCategoryChanged != null)
                    CurrentLogCategoryChanged();
            } catch (Exception exception) {
                SyvotoTrace.Tracer.TraceError("AlarmLogStatisticsModel::NotifyCurrentLogCategoryChanged  Exception  {0}", exception.ToString());
            }
        }

        #endregion
    }
}
