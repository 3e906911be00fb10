/*
 * Keeps a model of which people are in which areas in step with stored state, the log database and
 * operator requests. The load and save items move person-area relations and last events between
 * the model and storage through IAreaManipulator. They use LastStateSaveLogId and
 * LastProcessedLogId to mark what was saved and what was replayed. The log replay item reads
 * entries after LastProcessedLogId in pages, turns move entries and listed actions into model
 * changes, then notifies clients. The empty-areas and move-people items apply operator changes
 * directly and write a log for each change that does not involve the outside area. When that log's
 * id directly follows LastProcessedLogId, they advance the mark to it, so replay skips it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model.LogAreaActions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    /// <summary>
    /// Work item loads the stored monitoring state from database at the start of area monitoring to keep state on server between reboots.
    /// </summary>
    internal class LoadMonitoringStateWorkItem : IWorkItem
    {
        private readonly IAreaManipulator m_AreaManipulator;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadMonitoringStateWorkItem"/> class.
        /// </summary>
        /// <param name="areaManipulator">The area manipulator.</param>
        /// <exception cref="ArgumentNullException">areaManipulator</exception>
        public LoadMonitoringStateWorkItem(IAreaManipulator areaManipulator)
        {
            m_AreaManipulator = areaManipulator ?? throw new ArgumentNullException(nameof(areaManipulator));
        }

        /// <summary>
        /// Processes the model change.
        /// </summary>
        /// <param name="model">The model.</param>
        public void ProcessModelChange(ModelContainer model)
        {
            // The out values are used below even when the load does not report ok; only the model
            // updates are skipped then.
            if (m_AreaManipulator.LoadAreaPersonRelations(out long lastLoadedLogId, out List<LDAreaRelationEvent> areaPersonRelations).IsOk)
            {
                if (areaPersonRelations.Any())
                {
                    foreach (LDAreaRelationEvent relationEvent in areaPersonRelations)
                    {
                        // Events for people or areas that are no longer in the model are dropped
                        // here, so the next save also leaves them out, because it rebuilds its
                        // list from the model.
                        if (model.PersonDictionary.ContainsKey(relationEvent.PersonOID) && model.AreaConfigurations.ContainsKey(relationEvent.AreaOID))
                        {
                            // Names are refreshed from the current model rather than taken from
                            // storage, so renamed people or areas show their present names.
                            relationEvent.PersonName = model.PersonDictionary[relationEvent.PersonOID].Name;
                            relationEvent.AreaName = model.AreaConfigurations[relationEvent.AreaOID].AreaConfiguration.ObjectName;
                            // Each group fills one slot that SaveMonitoringStateWorkItem stores.
                            // Area goes to the person's per-area relation, Person to the person's
                            // last event, and Area2Area to the area's last event. Any other group
                            // value matches no case and is ignored.
                            switch (relationEvent.EventGroup)
                            {
                                case LDAreaRelationEventGroupEnum.Area:
                                    model.PersonDictionary[relationEvent.PersonOID].AreaRelations[relationEvent.AreaOID] = relationEvent;
                                    break;

                                case LDAreaRelationEventGroupEnum.Person:
                                    model.PersonDictionary[relationEvent.PersonOID].LastEvent = relationEvent;
                                    break;

                                case LDAreaRelationEventGroupEnum.Area2Area:
                                    model.AreaConfigurations[relationEvent.AreaOID].LastEvent = relationEvent;
                                    break;
                            }
                        }
                    }

                    // Picks the newest person last event for the overview. When EventTime is
                    // equal, the person whose name sorts last wins. With no last events at all,
                    // the result is null.
                    model.PersonOverview.LastAreaRelationEvent = model.PersonDictionary.Values.Where(p => p.LastEvent != null).OrderByDescending(p => p.LastEvent.EventTime).ThenByDescending(p => p.Name).Select(p => p.LastEvent).FirstOrDefault();
                }
            }

            // Runs whether or not the load reported ok. With both marks equal, the save item sees
            // nothing new until replay advances LastProcessedLogId, and replay resumes one past
            // the loaded id.
            model.LastStateSaveLogId = model.LastProcessedLogId = lastLoadedLogId;
        }
    }

    /// <summary>
    /// Work item exports modification to database at the end of area monitoring processing to keep state on server between reboots.
    /// </summary>
    internal class SaveMonitoringStateWorkItem : IWorkItem
    {
        private readonly IAreaManipulator m_AreaManipulator;
        /// <summary>
        /// When true, the save runs even if no log has been processed since the last save.
        /// </summary>
        private readonly bool m_ForceStateSave;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveMonitoringStateWorkItem"/> class.
        /// </summary>
        /// <param name="areaManipulator">The area manipulator.</param>
        /// <param name="forceStateSave">if set to <c>true</c> [force state save].</param>
        /// <exception cref="ArgumentNullException">areaManipulator</exception>
        public SaveMonitoringStateWorkItem(IAreaManipulator areaManipulator, bool forceStateSave = false)
        {
            m_AreaManipulator = areaManipulator ?? throw new ArgumentNullException(nameof(areaManipulator));
            m_ForceStateSave = forceStateSave;
        }

        /// <summary>
        /// Processes the model change.
        /// </summary>
        /// <param name="model">The model.</param>
        public void ProcessModelChange(ModelContainer model)
        {
            // Skips the write when no new log has been processed since the last save. For example,
            // with both marks at 500 nothing is stored unless the save is forced.
            if (model.LastStateSaveLogId != model.LastProcessedLogId || m_ForceStateSave)
            {
                // Rebuilds the three slots that the load item restores: every per-area relation,
                // then each non-null person last event, then each non-null area last event.
                List<LDAreaRelationEvent> areaPersonRelations = model.PersonDictionary.Values.SelectMany(p => p.AreaRelations.Values).ToList();
                areaPersonRelations.AddRange(model.PersonDictionary.Values.Where(p => p.LastEvent != null).Select(p => p.LastEvent));
                areaPersonRelations.AddRange(model.AreaConfigurations.Values.Where(p => p.LastEvent != null).Select(p => p.LastEvent));

                m_AreaManipulator.SaveAreaPersonRelations(model.LastProcessedLogId, areaPersonRelations);

                // Recording the mark makes later runs skip the write until replay moves
                // LastProcessedLogId again.
                model.LastStateSaveLogId = model.LastProcessedLogId;
            }
        }
    }

    /// <summary>
    /// Operator action that takes people out of areas and logs a PersonLeaveArea entry per removal
    /// in the caller's session. It works on the areas in AreasToEmpty, or on all areas when that
    /// list is empty; the outside area is never emptied.
    /// </summary>
    public class EmptyAreasWorkItem : AreaEventWorkItemBase
    {
        /// <summary>
        /// OIDs of the areas to empty; null or empty means all configured areas.
        /// </summary>
        public List<long> AreasToEmpty { get; set; } = new List<long>();

        public EmptyAreasWorkItem(IPollerFactory pollerFactor, IModelChangeHelper modelChangeHelper, IActivityLogPCFactory logCreator)
            : base(pollerFactor, modelChangeHelper, logCreator)
        {
        }

        /// <summary>
        /// Required: without it the work item changes nothing, because the logs and event causes
        /// come from this session.
        /// </summary>
        public dbSessionInfo SessionInfo { get; set; }

        public override void CoreProcessing(ModelContainer model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            if (model.PersonDictionary.Count == 0 || model.AreaConfigurations.Count == 0)
            {
                // nothing to process, everything is already set to default state
                return;
            }

            if (SessionInfo == null)
            {
                // no session, there will be no logs
                return;
            }

            if (AreasToEmpty == null || AreasToEmpty.Count == 0)
            {
                // empty all areas, except default config
                AreasToEmpty = model.AreaConfigurations.Keys.ToList();
            }

            // People are handled in name order, which sets the order in which the leave logs are
            // written.
            foreach (var personInArea in model.PersonDictionary.Values.OrderBy(p => p.Name))
            {
                foreach (long areaOid in AreasToEmpty)
                {
                    // Only current memberships are removed. The outside area is excluded even when
                    // listed, which is how the fall-back to all keys leaves the default
                    // configuration alone.
                    if (personInArea.AreaRelations.ContainsKey(areaOid) &&
                        areaOid != model.OutsideAreaView.AreaConfiguration.OID)
                    {
                        // The leave event is cloned from the stored relation, so its area details
                        // match the membership being ended.
                        var ldAreaRelationEvent = CreateClonedLeaveEvent(
                            personInArea, personInArea.AreaRelations[areaOid]);

                        RemovePersonFromArea(model, ldAreaRelationEvent, false);

                        // The log takes AreaName from the cloned event, so it carries the name
                        // stored with the relation.
                        var log = new dbLogEntry(PollingLogNumber.PersonLeaveArea, SessionInfo)
                        {
                            PersonOid = personInArea.OID,
                            PersonName = personInArea.Name,
                            PersonGuid = personInArea.Guid,
                            AreaOid = areaOid,
                            AreaName = ldAreaRelationEvent.AreaName
                        };

                        m_logCreator?.SaveAndSendLog(log);
                        // A manual log that directly follows the processed mark becomes the new
                        // mark. The log-replay work item then starts after it and does not apply
                        // this change a second time. Otherwise the mark stays, so pending logs are
                        // still replayed. This depends on SaveAndSendLog having assigned log.Oid.
                        if (log.Oid == model.LastProcessedLogId + 1)
                        {
                            model.LastProcessedLogId = log.Oid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a leave event from a stored relation. Area fields come from the clone, person
        /// fields from the model person, and the time and cause from the current moment and the
        /// session operator.
        /// </summary>
        private LDAreaRelationEvent CreateClonedLeaveEvent(LDAreaMonitoringPerson person, LDAreaRelationEvent originalEvent)
        {
            LDAreaRelationEvent ldAreaRelationEvent = originalEvent.Clone();
            ldAreaRelationEvent.EventType = LDAreaRelationEventTypeEnum.Leave;
            ldAreaRelationEvent.PersonName = person.Name;
            ldAreaRelationEvent.PersonOID = person.OID;
            ldAreaRelationEvent.PersonGuid = person.Guid;
            ldAreaRelationEvent.EventTime = DateTime.Now;
            ldAreaRelationEvent.EventCauseName = SessionInfo.OperatorName;
            ldAreaRelationEvent.EventCauseOID = SessionInfo.OperatorOID;

            return ldAreaRelationEvent;
        }
    }

    /// <summary>
    /// Work item for continuous processing of logs from database when some operation with people occurs
    /// </summary>
    internal class LoadAndProcessLogDatabaseWorkItem : IWorkItem
    {
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IModelChangeHelper m_ModelChangeHelper;
        private readonly IPollerFactory m_PollerFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadAndProcessLogDatabaseWorkItem"/> class.
        /// </summary>
        /// <param name="databaseFactory">The database factory.</param>
        /// <param name="pollerFactory">The poller factory.</param>
        /// <param name="modelChangeHelper">The model change helper.</param>
        /// <exception cref="ArgumentNullException">
        /// modelChangeHelper
        /// or
        /// databaseFactory
        /// or
        /// pollerFactory
        /// </exception>
        public LoadAndProcessLogDatabaseWorkItem(IDatabaseFactory databaseFactory, IPollerFactory pollerFactory, IModelChangeHelper modelChangeHelper)
        {
            m_ModelChangeHelper = modelChangeHelper ?? throw new ArgumentNullException(nameof(modelChangeHelper));
            m_DatabaseFactory = databaseFactory ?? throw new ArgumentNullException(nameof(databaseFactory));
            m_PollerFactory = pollerFactory ?? throw new ArgumentNullException(nameof(pollerFactory));
        }

        /// <summary>
        /// Processes the model change.
        /// </summary>
        /// <param name="model">The model.</param>
        public void ProcessModelChange(ModelContainer model)
        {
            // Page size. A page holding exactly this many entries is taken as a sign that more may
            // follow.
            int maxLogsCount = 1000;
            List<dbLogEntry> loadedLogEntries;

            var logLoader = new LogEntryLoaderAreaViewPersonStatus(m_DatabaseFactory);
            // Example: 2,500 new entries load as pages of 1,000, 1,000 and 500, and the short page
            // ends the loop. With exactly 1,000 entries, a second load returns none and ends it.
            // Each page starts one past LastProcessedLogId, which is advanced per entry.
            do
            {
                // load new logs since the last processed
                logLoader.LoadLogs(model.LastProcessedLogId + 1, out loadedLogEntries, maxLogsCount);

                // The mark follows each entry in turn, so the next page starts right after the
                // last entry handled.
                foreach (var logEntry in loadedLogEntries)
                {
                    ProcessLoadedLogEntry(model, logEntry);

                    // save the last log ID
                    model.LastProcessedLogId = logEntry.Oid;
                }

                // if some logs were loaded, try load more
            }
            while (loadedLogEntries.Count == maxLogsCount);

            // broadcast changes
            m_ModelChangeHelper.SendNotificationsToClients(model);
        }

        /// <summary>
        /// Sends one log entry through two independent checks. Move entries update memberships, and
        /// numbers listed in LogActionList run an action work item. An entry that matches both goes
        /// through both, the move first.
        /// </summary>
        private void ProcessLoadedLogEntry(ModelContainer model, dbLogEntry dbLogEntry)
        {
            if (dbLogEntry.LogNumber == PollingLogNumber.PersonEnterArea ||
                dbLogEntry.LogNumber == PollingLogNumber.PersonLeaveArea ||
                dbLogEntry.LogNumber == PollingLogNumber.AreaStatePersonMove)
            {
                ProcessPersonMove(model, dbLogEntry);
            }

            if (LogActionList.ContainsKey(dbLogEntry.LogNumber))
            {
                IMultiStepWorkItem workItem;
                // DASArmed entries get their own work item type and every other listed action uses
                // the general one. Both run synchronously on the model here.
                if (LogActionList[dbLogEntry.LogNumber] == ActionType.DASArmed)
                {
                    workItem = new ProcessDASArmedLogEntryWorkItem(dbLogEntry, m_ModelChangeHelper, m_PollerFactory);
                }
                else
                {
                    workItem = new ProcessLogEntryWorkItem(dbLogEntry, m_ModelChangeHelper, m_PollerFactory);
                }

                workItem.CoreProcessing(model);
            }
        }

        /// <summary>
        /// Turns an enter, leave or area-state move entry into a relation change only when the
        /// entry names an area and both the person and the area are in the model. Otherwise the
        /// entry is ignored.
        /// </summary>
        private void ProcessPersonMove(ModelContainer model, dbLogEntry dbLogEntry)
        {
            if (dbLogEntry.AreaOid.HasValue && model.PersonDictionary.TryGetValue(dbLogEntry.PersonOid, out var person))
            {
                if (model.AreaConfigurations.TryGetValue(dbLogEntry.AreaOid.Value, out var area))
                {
                    // Names and ids come from the model rather than from the log; the time is the
                    // log's PC timestamp.
                    var ldAreaRelationEvent = new LDAreaRelationEvent
                    {
                        PersonName = person.Name,
                        PersonOID = person.OID,
                        PersonGuid = person.Guid,
                        AreaOID = area.AreaConfiguration.OID,
                        AreaName = area.AreaConfiguration.ObjectName,
                        AreaGuid = area.AreaConfiguration.Guid,
                        EventTime = dbLogEntry.PcDateTime,
                        EventCauseName = dbLogEntry.OperatorName
                    };

                    // Without an operator OID, the cause carries only the logged operator name.
                    if (dbLogEntry.OperatorOid.HasValue)
                    {
                        ldAreaRelationEvent.EventCauseOID = dbLogEntry.OperatorOid.Value;
                        ldAreaRelationEvent.EventCauseGuid = dbLogEntry.GetGuidValue(ElementGuidValues.OperatorGuid);
                    }

                    // An enter for an area the person is already in changes nothing, so repeated
                    // enter logs do not duplicate relations.
                    if (dbLogEntry.LogNumber == PollingLogNumber.PersonEnterArea && !person.AreaRelations.ContainsKey(ldAreaRelationEvent.AreaOID))
                    {
                        // person entered new area
                        ldAreaRelationEvent.EventType = LDAreaRelationEventTypeEnum.Enter;
                        m_ModelChangeHelper.AddAreaRelation(model, ldAreaRelationEvent);
                        return;
                    }

                    // A leave for an area the person is not in is ignored in the same way.
                    if (dbLogEntry.LogNumber == PollingLogNumber.PersonLeaveArea && person.AreaRelations.ContainsKey(ldAreaRelationEvent.AreaOID))
                    {
                        // person left area
                        ldAreaRelationEvent.EventType = LDAreaRelationEventTypeEnum.Leave;
                        m_ModelChangeHelper.RemoveAreaRelation(model, ldAreaRelationEvent);
                        return;
                    }

                    // An AreaStatePersonMove entry removes the person from the logged area, as a
                    // leave (MoveArea = Left).
                    if (dbLogEntry.LogNumber == PollingLogNumber.AreaStatePersonMove && person.AreaRelations.ContainsKey(ldAreaRelationEvent.AreaOID))
                    {
                        // person was moved to the unknown area (default area)
                        ldAreaRelationEvent.EventType = LDAreaRelationEventTypeEnum.MoveArea;
                        m_ModelChangeHelper.RemoveAreaRelation(model, ldAreaRelationEvent);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Operator action for the people in PersonOIDList. It first removes them from the areas in
    /// RemoveFromAreaList, then adds them to the areas in AddToAreaList. Each change writes a log
    /// unless the area is the outside area.
    /// </summary>
    public class MovePeopleWorkItem : AreaEventWorkItemBase
    {
        /// <summary>
        /// Target area OIDs; duplicates collapse when they are copied into a set.
        /// </summary>
        public List<long> AddToAreaList { get; set; } = new List<long>();

        /// <summary>
        /// Area OIDs to leave; only memberships the person actually has are removed.
        /// </summary>
        public List<long> RemoveFromAreaList { get; set; } = new List<long>();

        /// <summary>
        /// People to move; OIDs that are not in the model are skipped.
        /// </summary>
        public List<long> PersonOIDList { get; set; } = new List<long>();

        public MovePeopleWorkItem(IPollerFactory pollerFactor, IModelChangeHelper modelChangeHelper, IActivityLogPCFactory logCreator)
            : base(pollerFactor, modelChangeHelper, logCreator)
        {
        }

        /// <summary>
        /// Required here too: without it nothing is changed.
        /// </summary>
        public dbSessionInfo SessionInfo { get; set; }

        public override void CoreProcessing(ModelContainer model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            if (model.PersonDictionary.Count == 0 || model.AreaConfigurations.Count == 0)
            {
                // nothing to process, everything is already set to default state
                return;
            }

            if (SessionInfo == null)
            {
                return; // no session, there will be no logs
            }

            HashSet<long> addOids = new HashSet<long>(AddToAreaList);
            HashSet<long> removeOids = new HashSet<long>(RemoveFromAreaList);
            // Example: a person only in the outside area with AddToAreaList {7} leaves the outside
            // area without a log, then enters area 7 with a PersonEnterArea log.
            if (addOids.Any())
            {
                // dragging from default config
                removeOids.Add(model.OutsideAreaView.AreaConfiguration.OID);
            }

            // The selection is copied before any change, and name order sets the order of the
            // logs.
            foreach (var person in model.PersonDictionary.Values.Where(p => PersonOIDList.Contains(p.OID)).OrderBy(p => p.Name).ToList())
            {
                // Remove first
                foreach (long areaOid in person.AreaRelations.Keys.ToList())
                {
                    // Acts only on areas the person is in that also exist in the model. Copying
                    // the keys in the loop above keeps the iteration valid if RemovePersonFromArea
                    // changes the relations.
                    if (removeOids.Contains(areaOid) && model.AreaConfigurations.TryGetValue(areaOid, out var areaConfigModel))
                    {
                        LDAreaRelationEvent ldAreaRelationEvent = CreateLdAreaRelationEvent(person, areaConfigModel);
                        ldAreaRelationEvent.EventType = LDAreaRelationEventTypeEnum.Leave;

                        RemovePersonFromArea(model, ldAreaRelationEvent, false);

                        // The outside area is matched by reference to OutsideAreaView, and leaving
                        // it writes no log.
                        if (areaConfigModel != model.OutsideAreaView)
                        {
                            // send log about manual change, unless this is visit to default configuration
                            LogChange(model, PollingLogNumber.PersonLeaveArea, person, areaConfigModel);
                        }
                    }
                }

                // Add after
                foreach (long areaOid in addOids)
                {
                    // Removal runs first, so an area in both lists is left and then re-entered,
                    // giving a leave log followed by an enter log. An area the person is still in
                    // is skipped.
                    if (!person.AreaRelations.ContainsKey(areaOid) && model.AreaConfigurations.TryGetValue(areaOid, out var areaConfigModel))
                    {
                        LDAreaRelationEvent ldAreaRelationEvent = CreateLdAreaRelationEvent(person, areaConfigModel);
                        ldAreaRelationEvent.EventType = LDAreaRelationEventTypeEnum.Enter;

                        AddPersonToArea(model, ldAreaRelationEvent, false);

                        if (areaConfigModel != model.OutsideAreaView)
                        {
                            // send log about manual change, unless this is visit to default configuration
                            LogChange(model, PollingLogNumber.PersonEnterArea, person, areaConfigModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one manual log in the operator's session, taking the area id, name and GUID from
        /// the configuration.
        /// </summary>
        private void LogChange(ModelContainer model, PollingLogNumber action, LDAreaMonitoringPerson ldPersonInArea, AreaConfigurationModel area)
        {
            var log = new dbLogEntry(action, SessionInfo)
            {
                PersonOid = ldPersonInArea.OID,
                PersonName = ldPersonInArea.Name,
                PersonGuid = ldPersonInArea.Guid,
                AreaOid = area.AreaConfiguration.OID,
                AreaName = area.AreaConfiguration.ObjectName,
                AreaGuid = area.AreaConfiguration.Guid,
            };

            m_logCreator?.SaveAndSendLog(log);
            // As with emptying areas, the manual log's ID moves the replay mark forward when it
            // directly follows it, so this change is not processed again from the log.
            if (log.Oid == model.LastProcessedLogId + 1)
            {
                model.LastProcessedLogId = log.Oid;
            }
        }

        /// <summary>
        /// Creates a new event stamped with the current time and with the session operator as
        /// cause; the caller sets EventType.
        /// </summary>
        private LDAreaRelationEvent CreateLdAreaRelationEvent(LDAreaMonitoringPerson ldPersonInArea, AreaConfigurationModel area)
        {
            return new LDAreaRelationEvent
            {
                PersonName = ldPersonInArea.Name,
                PersonOID = ldPersonInArea.OID,
                PersonGuid = ldPersonInArea.Guid,
                AreaOID = area.AreaConfiguration.OID,
                AreaName = area.AreaConfiguration.ObjectName,
                AreaGuid = area.AreaConfiguration.Guid,
                EventTime = DateTime.Now,
                EventCauseName = SessionInfo.OperatorName,
                EventCauseOID = SessionInfo.OperatorOID
            };
        }
    }
}
