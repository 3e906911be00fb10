/*
 * Keeps a master/detail binding source of grouped alarm log entries for one polling log category.
 * Change rebuilds everything: it clears the source, raises Changing, asks the factory for the
 * grouping view type of the new category, and initializes the master and detail table layouts for
 * that type. It then adds one master row per grouping of that category, plus a detail row for each
 * log whose id the grouping lists. Update and UpdateReset apply single changes afterwards, but
 * only when no rebuild is running, a category is set, and the grouping belongs to that category.
 * Master rows are keyed by the grouping's ObjectOid and detail rows by the log's Oid.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    public class AlarmLogGroupingModel:IAlarmLogGroupingModel
    {
        #region  Fields

        /// <summary>
        /// Maps a log category to a view type and supplies the master and detail table setups for
        /// that view type.
        /// </summary>
        private readonly AlarmLogGroupingViewFactory m_GroupingViewFactory;

        private readonly MasterDetailBindingSource   m_BindingSource;

        private readonly ActivityLogViewSetup        m_ViewSetup;

        /// <summary>
        /// Assigned only in Change. IsChangedLogCategory, Update and UpdateReset test it against
        /// LogCategoryUndefined, and ValidLogGrouping matches groupings against it.
        /// </summary>
        private PollingLogCategory                   m_LogCategory;
        /// <summary>
        /// Chosen in Change from the category. It decides which columns GetDetailTableDataRowsetup
        /// fills.
        /// </summary>
        private AlarmLogGroupingViewType             m_GroupingViewType;


        /// <summary>
        /// True for the whole of Change, from before the clear until after Changed fires. While it
        /// is set, Update and UpdateReset do nothing.
        /// </summary>
        private bool m_Changing;

        #endregion

        #region  Constructors

        public AlarmLogGroupingModel(AlarmLogGroupingViewFactory groupingViewFactory)
        {
            m_Changing = false;

            m_GroupingViewFactory = groupingViewFactory;

            m_BindingSource       = new MasterDetailBindingSource();
            m_ViewSetup           = new ActivityLogViewSetup();
        }

        #endregion

        #region  Events

        public event Action Changing;

        public event Action<PollingLogCategory> Changed;

        #endregion

        #region  Implementation: IAlarmLogGroupingModel

        public MasterDetailBindingSource Source { get { return m_BindingSource; } }

        /// <summary>
        /// Always returns true, even on failure. Any exception is traced and swallowed, and
        /// groupings not yet added when it happened are missing from the source.
        /// </summary>
        public bool Change(PollingLogCategory logCategory, IList<LDLogEntry> logs, IList<LDLogEntryGrouping> logGroupings)
        {
            try
            {
                m_Changing = true;
                // The source is cleared before Changing is raised, so handlers already see an
                // empty source.
                m_BindingSource.Clear();
                NotifyChanging();

                m_LogCategory         = logCategory;
                // The view type must be known before SetupBindingSource, because the table setups
                // are fetched per view type.
                m_GroupingViewType    = m_GroupingViewFactory.FindGroupingViewType(m_LogCategory);

                SetupBindingSource();

                // ValidLogGrouping compares with m_LogCategory, so this filter relies on the
                // assignment above. Groupings of other categories are skipped.
                foreach (var logGrouping in logGroupings.Where(ValidLogGrouping).ToList())
                {
                    AddLog(logs, logGrouping);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmLogGroupingModel::Change  Exception  {0}", ex.ToString());
            }
            finally
            {
                // Changed fires even after an exception. If the failure came before the category
                // was assigned, it reports the previous category.
                NotifyChanged(m_LogCategory);
                m_Changing = false;
            }

            return true;
        }

        /// <summary>
        /// Adds one log to an already built view. The master row is refreshed from the grouping,
        /// and the log's detail row is added or replaced.
        /// </summary>
        public void Update(LDLogEntry log, LDLogEntryGrouping logGrouping)
        {
            if (!this.m_Changing && ValidLogCategory(m_LogCategory) && ValidLogGrouping(logGrouping))
            {
                this.AddLog(log, logGrouping);
            }
        }

        /// <summary>
        /// Rewrites only the Reset cell of the grouping's master row, which is found by its
        /// ObjectOid key.
        /// </summary>
        public void UpdateReset(LDLogEntryGrouping logGrouping)
        {
            if (!this.m_Changing && ValidLogCategory(m_LogCategory) && ValidLogGrouping(logGrouping))
            {
                m_BindingSource.UpdateCell(m_BindingSource.MasterTableSetup, GetPrimaryKeySetup(logGrouping), m_ViewSetup.ColumnNameReset, logGrouping.Reset);
            }
        }

        /// <summary>
        /// Returns true when no category has been set yet or the argument differs. For example,
        /// current X and argument X gives false, while current X and argument Y gives true.
        /// </summary>
        public bool IsChangedLogCategory(PollingLogCategory logCategory)
        {
            if (!ValidLogCategory(m_LogCategory))
            {
                return true;
            }

            if (m_LogCategory != logCategory)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes straight through to the binding source. Pair each call with ResumeUpdate.
        /// </summary>
        public void SuspendUpdate()
        {
            m_BindingSource.SuspendUpdate();
        }

        public void ResumeUpdate()
        {
            m_BindingSource.ResumeUpdate();
        }

        /// <summary>
        /// Builds the wanted ids from the SubLogIds keys plus the non-null values. For {10: 11, 12:
        /// null} the ids are 10, 11 and 12. Every log whose Oid is among them is returned. The
        /// Where is lazy, but it runs over a copy of logs taken by ToList.
        /// </summary>
        private static IEnumerable<LDLogEntry> GetSelectedLogs(IList<LDLogEntry> logs, LDLogEntryGrouping logGrouping)
        {
            var logIds = new List<long>();
            logIds.AddRange(logGrouping.SubLogIds.Keys);
            logIds.AddRange(logGrouping.SubLogIds.Values.Where(l => { return (l.HasValue); } ).Cast<long>());

            return logs.ToList().Where(l => { return logIds.Contains(l.Oid); });
        }

        private bool ValidLogCategory(PollingLogCategory logCategory)
        {
            return (logCategory != PollingLogCategory.LogCategoryUndefined);
        }

        /// <summary>
        /// A grouping is valid only when its category equals the current one. While the current
        /// category is undefined, this holds only for groupings that are undefined too.
        /// </summary>
        private bool ValidLogGrouping(LDLogEntryGrouping logGrouping)
        {
            return (logGrouping.LogCategory == m_LogCategory);
        }

        #endregion

        #region  Private methods

        #region  Binding source

        private void SetupBindingSource()
        {
            var masterTableSetup = m_GroupingViewFactory.GetMasterTableSetup(m_GroupingViewType);
            var detailTableSetup = m_GroupingViewFactory.GetDetailTableSetup(m_GroupingViewType);

            // The relation name links the master and detail tables inside the binding source.
            m_BindingSource.Initialize(masterTableSetup, detailTableSetup, "MasterDetailRelation");
        }

        /// <summary>
        /// Single-log path used by Update. AddLog with a list is the bulk path used by Change.
        /// </summary>
        private void AddLog(LDLogEntry log, LDLogEntryGrouping logGrouping)
        {
            UpdateMasterTable(logGrouping);
            UpdateDetailTable(log, logGrouping);
        }

        private void AddLog(IList<LDLogEntry> logs, LDLogEntryGrouping logGrouping)
        {
            UpdateMasterTable(logGrouping);

            foreach (var log in GetSelectedLogs(logs, logGrouping))
            {
                UpdateDetailTable(log, logGrouping);
            }
        }

        /// <summary>
        /// Master rows go through with replace false, since no caller here passes true. Detail rows
        /// pass true.
        /// </summary>
        private void UpdateMasterTable(LDLogEntryGrouping logGrouping, bool replace = false)
        {
            var masterDataRowSetup = GetMasterTableDataRowSetup(logGrouping);
            m_BindingSource.AddOrUpdateRow(m_BindingSource.MasterTableSetup, masterDataRowSetup, replace);
        }

        private DataRowSetup GetMasterTableDataRowSetup(LDLogEntryGrouping logGrouping)
        {
            // AlarmCount is the number of SubLogIds keys. LogId and MaxLogId come from the
            // original and newest alarm logs of the grouping.
            return new DataRowSetup(GetPrimaryKeySetup(logGrouping), new Dictionary<string,object>
            {
                { m_ViewSetup.ColumnNameLogId       , logGrouping.OriginalAlarmLog.Value.Oid},
                { m_ViewSetup.ColumnNameMaxLogId    , logGrouping.NewestAlarmLog.Value.Oid},
                { m_ViewSetup.ColumnNameObjectOid   , logGrouping.ObjectOid             },
                { m_ViewSetup.ColumnNameLogText     , logGrouping.LogText               },
                { m_ViewSetup.ColumnNameWhere       , logGrouping.Where                 },
                { m_ViewSetup.ColumnNameAlarmCount  , logGrouping.SubLogIds.Count       },
                { m_ViewSetup.ColumnNameReset       , logGrouping.Reset                 },
            });
        }

        /// <summary>
        /// Groupings with the same ObjectOid share one master row. UpdateReset relies on this key
        /// to find the row.
        /// </summary>
        private PrimaryKeySetup GetPrimaryKeySetup(LDLogEntryGrouping logGrouping)
        {
            return new PrimaryKeySetup(new object[] { logGrouping.ObjectOid });
        }

        /// <summary>
        /// Each detail row carries ObjectOid, which ties it to its master row.
        /// </summary>
        private void UpdateDetailTable(LDLogEntry log, LDLogEntryGrouping logGrouping)
        {
            var detailDataRowSetup = GetDetailTableDataRowsetup(log, logGrouping);
            m_BindingSource.AddOrUpdateRow(m_BindingSource.DetailTableSetup, detailDataRowSetup, true);
        }

        private DataRowSetup GetDetailTableDataRowsetup(LDLogEntry log, LDLogEntryGrouping logGrouping)
        {
            // The view type picks the column set. Every case fills LogId and ObjectOid. Who is
            // added only in the Who variants, and ControlPointDateTime only in the control point
            // variants.
            switch (m_GroupingViewType)
            {
                case AlarmLogGroupingViewType.Undefined:
                {
                    return new DataRowSetup(GetPrimaryKeySetup(log), new Dictionary<string, object>
                    {
                        { m_ViewSetup.ColumnNameLogId     , log.Oid               },
                        { m_ViewSetup.ColumnNameObjectOid , logGrouping.ObjectOid },
                        { m_ViewSetup.ColumnNameLogText   , log.LogText           },
                    });
                }
                case AlarmLogGroupingViewType.SystemLog:
                {
                    return new DataRowSetup(GetPrimaryKeySetup(log), new Dictionary<string, object>
                    {
                        { m_ViewSetup.ColumnNameLogId     , log.Oid               },
                        { m_ViewSetup.ColumnNameObjectOid , logGrouping.ObjectOid },
                        { m_ViewSetup.ColumnNameIsAlarm   , log.IsAlarm           },
                        { m_ViewSetup.ColumnNamePcDateTime, log.PCDateTime        },
                        { m_ViewSetup.ColumnNameLogText   , log.LogText           },
                        { m_ViewSetup.ColumnNameInfo      , log.Info              },
                    });                    
                }
                case AlarmLogGroupingViewType.SystemLogWho:
                {
                    return new DataRowSetup(GetPrimaryKeySetup(log), new Dictionary<string, object>
                    {
                        { m_ViewSetup.ColumnNameLogId     , log.Oid               },
                        { m_ViewSetup.ColumnNameObjectOid , logGrouping.ObjectOid },
                        { m_ViewSetup.ColumnNameIsAlarm   , log.IsAlarm           },
                        { m_ViewSetup.ColumnNamePcDateTime, log.PCDateTime        },
                        { m_ViewSetup.ColumnNameLogText   , log.LogText           },
                        { m_ViewSetup.ColumnNameWho       , log.Who               },
                        { m_ViewSetup.ColumnNameInfo      , log.Info              },
                    });
                }
                case AlarmLogGroupingViewType.ControlPointLog:
                {
                    return new DataRowSetup(GetPrimaryKeySetup(log), new Dictionary<string, object>
                    {
                        { m_ViewSetup.ColumnNameLogId              , log.Oid                   },
                        { m_ViewSetup.ColumnNameObjectOid          , logGrouping.ObjectOid     },
                        { m_ViewSetup.ColumnNameIsAlarm            , log.IsAlarm               },
                        { m_ViewSetup.ColumnNamePcDateTime         , log.PCDateTime            },
                        { m_ViewSetup.ColumnNameControlPointDateTime, log.ControlpointDateTime },
                        { m_ViewSetup.ColumnNameLogText            , log.LogText               },
                        { m_ViewSetup.ColumnNameInfo               , log.Info                  },
                    });
                }
                case AlarmLogGroupingViewType.ControlPointLogWho:
                {
                    return new DataRowSetup(GetPrimaryKeySetup(log), new Dictionary<string, object>
                    {
                        { m_ViewSetup.ColumnNameLogId              , log.Oid                   },
                        { m_ViewSetup.ColumnNameObjectOid          , logGrouping.ObjectOid     },
                        { m_ViewSetup.ColumnNameIsAlarm            , log.IsAlarm               },
                        { m_ViewSetup.ColumnNamePcDateTime         , log.PCDateTime            },
                        { m_ViewSetup.ColumnNameControlPointDateTime, log.ControlpointDateTime },
                        { m_ViewSetup.ColumnNameWho                , log.Who                   },
                        { m_ViewSetup.ColumnNameInfo               , log.Info                  },
                    });
                }
                default:
                {
                    // An unknown view type throws. Inside Change this is caught, which stops the
                    // remaining groupings from being added. Inside Update it is not caught here.
                    throw new ArgumentOutOfRangeException(string.Format("AlarmLogGroupingModel::GetDetailTableDataRowsetup  Type = {0}", m_GroupingViewType));
                }
            }
        }

        /// <summary>
        /// A detail row is keyed by the log's Oid, so adding the same log again targets the same
        /// row.
        /// </summary>
        private PrimaryKeySetup GetPrimaryKeySetup(LDLogEntry log)
        {
            return new PrimaryKeySetup(new object[] { log.Oid });
        }

        /// <summary>
        /// A handler exception is traced rather than passed on, so Change continues with the
        /// rebuild.
        /// </summary>
        private void NotifyChanging()
        {
            try
            {
                // The delegate is copied to a local before the null check, so the check and the
                // call use the same handler list.
                var handlers = this.Changing;
                if (handlers != null)
                {
                    handlers();
                }
            }
            catch(Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmLogGroupingModel::NotifyChanging  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// As with NotifyChanging, handler exceptions are traced. This matters because the call
        /// runs in Change's finally block.
        /// </summary>
        private void NotifyChanged(PollingLogCategory logCategory)
        {
            try
            {
                var handlers = this.Changed;
                if (handlers != null)
                {
                    handlers(logCategory);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmLogGroupingModel::NotifyChanged  Exception  {0}", ex.ToString());
            }
        }
        #endregion
        #endregion
    }
}
