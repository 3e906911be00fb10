/*
 * Saves and loads person groups, including each group's base record, department, person
 * memberships and per-control-point access rights with their time tables. Save runs SaveInternal
 * inside a transaction scope and logs an operator action. Only when the result is OK does it
 * complete the scope and then notify subscribers and clients; on any failure it clears uncompleted
 * poller messages. SaveInternal compares the stored memberships with the passed person list and
 * logs, forwards to the poller updater and persists only the differences. It then saves the access
 * rights and flags the affected live control points. Save and several Load methods turn exceptions
 * into UniLockDBResult values, while the other queries pass straight through to the group
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Group;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class GroupManipulator : DataManipulatorBase, IGroupManipulator
    {
        /// <summary>
        /// Creates the data contexts used for direct bulk deletes of group access rights.
        /// </summary>
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IGroupRepository m_GroupRepository;
        /// <summary>
        /// Reads, deletes and adds person-to-group membership rows. SaveInternal reaches it through
        /// the private wrappers, which turn failed results into exceptions.
        /// </summary>
        private readonly IPersonGroupMembershipManipulator m_PersonGroupMembershipManipulator;

        /// <summary>
        /// Each dependency is required, and a null one makes construction fail with
        /// ArgumentNullException. The factory is handed to the base constructor before its own null
        /// check runs.
        /// </summary>
        public GroupManipulator(IBusinessLayerFactory bizLayerFactory,
            IDataLayerOperationFactory databaseProvider,
            IGroupRepository groupRepository,
            IPersonGroupMembershipManipulator personGroupMembershipManipulator
        )
            : base(bizLayerFactory)
        {
            if (bizLayerFactory == null)
            {
                throw new ArgumentNullException(nameof(bizLayerFactory));
            }
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentNullException(nameof(databaseProvider));
            m_GroupRepository = groupRepository ?? throw new ArgumentNullException(nameof(groupRepository));
            m_PersonGroupMembershipManipulator = personGroupMembershipManipulator ?? throw new ArgumentNullException(nameof(personGroupMembershipManipulator));
        }

        /// <summary>
        /// saveToLog and showLog only affect the operator action log entry.
        /// limitGroupMembershipChanges makes SaveInternal refuse more than 1000 membership changes.
        /// No exception escapes: every failure comes back as the returned result.
        /// </summary>
        public UniLockDBResult Save(dbPersonGruppe personGroup, List<long> persons, List<dbGroupControlPointAccessRight> controlpointAccessRights, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true, bool limitGroupMembershipChanges = false)
        {
            var result = UniLockDBResult.OK;
            try
            {
                // Read before SaveInternal runs, so that the log number and the New/Change event
                // reflect whether the group existed before this save.
                var isNewObject = personGroup.IsNewObject();
                // A caller-supplied Guid on a new group is kept; only an empty one is replaced, so
                // the operator action and the subscription update always carry a real Guid.
                if (isNewObject && personGroup.Guid == Guid.Empty)
                {
                    personGroup.Guid = Guid.NewGuid();
                }
                // If Complete is not reached, because the result is not OK or an exception is
                // thrown, disposing the scope rolls back the database work done by SaveInternal.
                using (TransactionScope ts = TransactionScopeFactory.Get())
                {
                    result = SaveInternal(personGroup, persons, controlpointAccessRights, sessionInfo, limitGroupMembershipChanges);
                    // Built after SaveInternal, so it reads the group's OID as it stands after
                    // saving.
                    var action = new dbOperatorAction(isNewObject ? PollingLogNumber.VOgruppeAngelegt : PollingLogNumber.VOgruppeGeaendert, personGroup.OID, personGroup.ObjectName, personGroup.Guid);
                    if (result.IsOk)
                    {
                        DataManipulation.OperatorActionInternal.SaveLogInternal(action, sessionInfo, saveToLog, showLog);
                        ts.Complete();
                        // These notifications come after Complete but still inside the using
                        // block; with TransactionScope, the actual commit happens when the scope
                        // is disposed.
                        SubscriptionEngine.SetupUpdated(personGroup.Guid, personGroup.OID, isNewObject ? ObjectChangedEvent.New : ObjectChangedEvent.Change);
                        ServerToClientMessageHandler.SendObjectChangedMessage(personGroup.OID, isNewObject ? ObjectChangedEvent.New : ObjectChangedEvent.Change);
                    }
                }
            }
            catch (DataManipulationException dde)
            {
                // A DataManipulationException brings its own result, so the caller sees the
                // specific failure. Only Error severity is traced.
                result = dde.Result;
                if (result.FailSeverity == FunctionFailSeverity.Error)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dde.ToString()));
                }
            }
            catch (Exception ex)
            {
                // Any other exception becomes a generic DBerror result that names the group being
                // saved.
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.DBerror,
                    PersistenceInfo.PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(personGroup)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            finally
            {
                // Runs for every non-OK outcome, including TooManyGroupMembershipChanges and
                // caught exceptions, but only when the engine is available.
                if (!result.IsOk && IsEngineAvailable)
                {
                    PollerMessageHandler.RemoveUncompletedMessages();
                }
            }
            return result;
        }

        /// <summary>
        /// The object is resolved from identificationField using the field kind given by
        /// uniqueField. Both out values start as empty objects, so they hold a value even if the
        /// first lookup throws.
        /// </summary>
        public UniLockDBResult Load(out dbPersonGruppe personGroup, out List<dbGroupControlPointAccessRight> controlpointAccessRights, object identificationField, DaoUniqueField uniqueField)
        {
            personGroup = new dbPersonGruppe();
            controlpointAccessRights = new List<dbGroupControlPointAccessRight>();
            var result = UniLockDBResult.OK;
            try
            {
                long id;
                DataLayerWrapped.GetBaseTypeIdObjectOid(out id, UniLockObjectType.PersonGruppe, identificationField, uniqueField);
                DataLayerWrapped.LoadBaseTypeDomObject(out personGroup, UniLockObjectType.PersonGruppe, id);
                DataLayerWrapped.LoadDepartment(out personGroup.Department, personGroup.OID);
                // The result comes from LoadAccessRights, which catches its own exceptions. An
                // access-rights failure is therefore returned as that method's Error result and
                // does not reach the catch blocks below.
                result = LoadAccessRights(personGroup.OID, out controlpointAccessRights);
            }
            catch (DataManipulationException dde)
            {
                result = dde.Result;
                if (result.FailSeverity == FunctionFailSeverity.Error)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dde.ToString()));
                }
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.DBerror,
                    PersistenceInfo.PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonGruppe)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Unlike Save and Load, this traces every DataManipulationException whatever its severity.
        /// A groupOid of 0 yields an empty list with an OK result.
        /// </summary>
        public UniLockDBResult LoadPersonsInGroup(long groupOid, out List<long> personsIds)
        {
            var result = UniLockDBResult.OK;
            personsIds = new List<long>();
            try
            {
                LoadPersons(groupOid, out personsIds);
            }
            catch (DataManipulationException dde)
            {
                result = dde.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dde.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.DBerror,
                    PersistenceInfo.PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(groupOid)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return result;
        }

        public UniLockDBResult LoadAllPersonGroups(out List<dbPersonGruppe> personGroups)
        {
            // Stays null if the repository throws before assigning it.
            personGroups = null;
            UniLockDBResult result;
            try
            {
                result = m_GroupRepository.LoadAllPersonGroups(out personGroups);
            }
            catch (DataManipulationException dde)
            {
                result = dde.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dde.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.DBerror,
                    PersistenceInfo.PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonGruppe)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Every exception, including DataManipulationException, becomes a plain Error result with
        /// the exception attached. accessRights can be left null on failure, and callers that
        /// ignore the result must allow for that.
        /// </summary>
        public UniLockDBResult LoadAccessRights(long groupOid, out List<dbGroupControlPointAccessRight> accessRights)
        {
            accessRights = null;
            UniLockDBResult result;
            try
            {
                result = m_GroupRepository.LoadAccessRights(groupOid, out accessRights);
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Finds the data exchanges that reference the group: exports are recorded under
        /// CrossReferenceExport and imports under CrossReferenceImport.
        /// </summary>
        public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField)
        {
            var result = UniLockDBResult.OK;
            usedByObjects = new UsedByObjects();
            try
            {
                long groupOid;
                DataLayerWrapped.GetBaseTypeIdObjectOid(out groupOid, UniLockObjectType.PersonGruppe, identificationField, uniqueField);
                DataLayerWrapped.LoadDataExchangesUsingPersonGroup(out var dataExchanges, groupOid, Common.Types.DataExchange.Common.DataExchangeType.Export);
                usedByObjects.AddObjects(UniLockObjectType.CrossReferenceExport, dataExchanges);
                // Reuses the same out variable for the import query after the export results have
                // already been added.
                DataLayerWrapped.LoadDataExchangesUsingPersonGroup(out dataExchanges, groupOid, Common.Types.DataExchange.Common.DataExchangeType.Import);
                usedByObjects.AddObjects(UniLockObjectType.CrossReferenceImport, dataExchanges);
            }
            catch (DataManipulationException dde)
            {
                result = dde.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dde.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.DBerror,
                    PersistenceInfo.PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonGruppe)
                );
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Deletes all access-right rows of the group in one set-based statement through
        /// Z.EntityFramework.Plus BatchDelete, without loading the entities first. Only
        /// DataManipulationException is caught here, so other exceptions reach the caller.
        /// </summary>
        public UniLockDBResult DeleteControlPointAccessRights(long groupOid)
        {
            var result = UniLockDBResult.OK;
            try
            {
                using (UniLockDataContext dataContext = m_DatabaseProvider.GetUniLockDataContext())
                {
                    var accessRightsToBeDeleted = dataContext.GroupDoorAccessRights.Where(ar => ar.GroupOID == groupOid);
                    new Z.EntityFramework.Plus.BatchDelete().Execute(accessRightsToBeDeleted);
                }
            }
            catch (DataManipulationException ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception: {ex}"));
                result = UniLockDBResult.Error;
            }
            return result;
        }

        public UniLockDBResult SaveControlPointAccessRights(long groupOid, IEnumerable<dbGroupControlPointAccessRight> accessRights)
        {
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// This method and the pass-through queries below catch nothing, so repository exceptions
        /// propagate unchanged.
        /// </summary>
        public UniLockDBResult LoadGroupsUsedByControlPoint(long controlPointOid, out List<dbGroupControlPointAccessRight> groupsUsingControlPoint)
        {
            return m_GroupRepository.LoadGroupsUsedByControlPoint(controlPointOid, out groupsUsingControlPoint);
        }

        /// <summary>
        /// The HashSet collapses repeated time tables. For example, three groups using tables 5, 5
        /// and 7 give {5, 7}. If the group lookup fails, the set stays empty and the failed result
        /// is returned.
        /// </summary>
        public UniLockDBResult LoadTimeTableOidsUsedByGroups(long controlPointOid, out HashSet<long> timeTableOidsUsedByGroups)
        {
            timeTableOidsUsedByGroups = new HashSet<long>();
            var result = LoadGroupsUsedByControlPoint(controlPointOid, out var groupsUsingControlPoint);
            if (result.IsOk)
            {
                foreach (var group in groupsUsingControlPoint)
                {
                    timeTableOidsUsedByGroups.Add(group.TimeTableOid);
                }
            }
            return result;
        }

        public UniLockDBResult LoadPersonsWithDirectAccessToControlPoint(long controlPointOid, out List<dbPersonsAccessInfo> personsWithDirectAccess)
        {
            return m_GroupRepository.LoadPersonsWithDirectAccessToControlPoint(controlPointOid, out personsWithDirectAccess);
        }
        public UniLockDBResult LoadGroupsWithTimeTableRelatedToControlPoint(long controlPointOid, long timeTableOid, out List<dbTimetableRelatedObjects> relatedGroups)
        {
            return m_GroupRepository.LoadGroupsWithTimeTableRelatedToControlPoint(controlPointOid, timeTableOid, out relatedGroups);
        }
        public UniLockDBResult LoadGroupsUsingTimeTable(long timeTableOid, out dbOIDDictionary groups)
        {
            return m_GroupRepository.LoadGroupsUsingTimeTable(timeTableOid, out groups);
        }

        /// <summary>
        /// Steps that return nothing report failure by throwing, and Save turns those exceptions
        /// into results. The order matters: the old memberships and access rights must be read
        /// before the new ones are written.
        /// </summary>
        private UniLockDBResult SaveInternal(dbPersonGruppe personGroup, List<long> persons, List<dbGroupControlPointAccessRight> controlpointAccessRights, dbSessionInfo sessionInfo, bool limitGroupMembershipChanges = false)
        {
            UniLockDBResult result;

            DataLayerWrapped.VerifyUniqueNameComplied(UniLockObjectType.PersonGruppe, personGroup.OID, personGroup.ObjectName, PersistenceInfo.PersistenceAction.Save);

            DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(personGroup, UniLockObjectType.PersonGruppe, personGroup.OID, checkUnique: true);
            DataLayerWrapped.SaveDepartment(personGroup.Department, personGroup.OID);
            // Runs after the base record is saved, so every passed access right is stamped with
            // the group's OID as it stands after saving. This changes the caller's objects in
            // place.
            ProcessAccessRights(controlpointAccessRights, personGroup.OID);

            List<PersonGroupMembership> existingMemberships;

            // Maps each newly requested control point to its time table. If a control point
            // appears twice, the later entry wins: (10,1) followed by (10,2) gives {10:2}.
            var changedControlpointOids = new Dictionary<long, long>();
            foreach (var changedCpRight in controlpointAccessRights)
            {
                changedControlpointOids[changedCpRight.ControlPointOid] = changedCpRight.TimeTableOid;
            }

            // An OID of 0 means there are no stored memberships to read, so every passed person
            // counts as added.
            if (personGroup.OID != 0)
            {
                LoadPersonGroupMemberships(out existingMemberships, personGroup.OID);
            }
            else
            {
                existingMemberships = new List<PersonGroupMembership>();
            }

            InitializeAddedPersons(out var addedPersons, personGroup.OID, persons);

            // After this call, existingMemberships holds only members to remove and addedPersons
            // only members to add. For example, stored {1,2,3} and passed {2,3,4} give removed {1}
            // and added {4}. A person OID repeated in either list makes ToDictionary throw, which
            // Save reports as DBerror.
            RemoveDuplicateElements(ref existingMemberships, ref addedPersons, p => p.PersonOid);

            // The cap counts changes, not group size: 600 removals plus 401 additions make 1001,
            // which is rejected. The return happens before any logging, poller update or
            // membership write, and Save then leaves the scope uncompleted.
            if (limitGroupMembershipChanges)
            {
                if (existingMemberships.Count + addedPersons.Count > 1000)
                {
                    result = UniLockDBResult.TooManyGroupMembershipChanges;
                    return result;
                }
            }

            LogRemovedPersons(personGroup, existingMemberships, sessionInfo);
            LogAddedPersons(personGroup, addedPersons, sessionInfo);

            var poller = PollerFactory.GetPollerObjectsUpdater();
            // The poller updater receives the same removal and addition lists that are then
            // written to the database.
            poller.UpdatePersonGroup(personGroup, existingMemberships, addedPersons, sessionInfo);

            SaveChangedPersons(existingMemberships, addedPersons);

            // Read before SaveAccessRights runs, so these are still the previous rights. The
            // returned result is not checked.
            LoadAccessRights(personGroup.OID, out var oldControlpointAccessRights);

            // True whenever any member was removed or added after duplicates were dropped.
            var personsChanged = existingMemberships.Count != 0 || addedPersons.Count != 0;
            // Widens changedControlpointOids to every control point whose effective access
            // changed. With new {10:1, 11:2}, old {10:1, 12:3} and no member changes, the result
            // is {11:2, 12:3}. With member changes, it is {10:1, 11:2, 12:3}.
            AddOrRemoveOldControlPoints(changedControlpointOids, oldControlpointAccessRights, personsChanged);

            m_GroupRepository.SaveAccessRights(personGroup.OID, controlpointAccessRights);

            // Both id lists are materialised first, so the lazy Except results still see the
            // pre-save and post-save sets when the log methods enumerate them.
            GetRemovedAndAddedControlPointIds(
                oldControlpointAccessRights.Select(r => r.ControlPointOid).ToList(),
                controlpointAccessRights.Select(r => r.ControlPointOid).ToList(),
                out var removedControlPointIds,
                out var addedControlPointIds);

            LogAddedControlPoints(personGroup, addedControlPointIds, sessionInfo);
            LogRemovedControlPoints(personGroup, removedControlPointIds, sessionInfo);

            // Only the keys are used here. Control points that the poller cannot find are skipped
            // without error.
            foreach (var controlpointOid in changedControlpointOids.Keys)
            {
                if (PollerObjectsFinder.GetControlUnit(controlpointOid, out var controlpoint))
                {
                    controlpoint.AccessRightsDirty = true;
                }
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Creates one hidden log entry per removed member and adds the live person's details only
        /// when the poller knows that person. The entries are handed over as one batch.
        /// </summary>
        private void LogRemovedPersons(dbPersonGruppe personGroup, List<PersonGroupMembership> removedPersons, dbSessionInfo sessionInfo)
        {
            var personLogEntries = new List<dbLogEntry>();
            foreach (var person in removedPersons)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.PpersonAusGruppeEntfernt, sessionInfo)
                {
                    PersonOid = person.PersonOid,
                    ShowLog = false
                };

                logEntry.AddPersonGroup(personGroup);
                if (PollerObjectsFinder.GetPerson(logEntry.PersonOid, out var ldPerson))
                {
                    logEntry.AddPerson(ldPerson);
                }
                personLogEntries.Add(logEntry);
            }
            ActivityLogHandler.AddLogs(personLogEntries);
        }

        /// <summary>
        /// Mirrors LogRemovedPersons for new members, using the added-to-group log number.
        /// </summary>
        private void LogAddedPersons(dbPersonGruppe personGroup, List<PersonGroupMembership> addedPersons, dbSessionInfo sessionInfo)
        {
            var personLogEntries = new List<dbLogEntry>();
            foreach (var person in addedPersons)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.PpersonZuGruppeHinzugefuegt, sessionInfo)
                {
                    PersonOid = person.PersonOid,
                    ShowLog = false
                };
                logEntry.AddPersonGroup(personGroup);
                if (PollerObjectsFinder.GetPerson(logEntry.PersonOid, out var ldPerson))
                {
                    logEntry.AddPerson(ldPerson);
                }
                personLogEntries.Add(logEntry);
            }
            ActivityLogHandler.AddLogs(personLogEntries);
        }

        /// <summary>
        /// Creates one hidden entry per control point dropped from the group, attaching the live
        /// control point when the poller finds it.
        /// </summary>
        private void LogRemovedControlPoints(dbPersonGruppe personGroup, IEnumerable<long> removedControlPointIds, dbSessionInfo sessionInfo)
        {
            var logEntries = new List<dbLogEntry>();
            foreach (var controlpointId in removedControlPointIds)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.PpersonAusGruppeEntfernt_Kontrollpunktliste_geaendert, sessionInfo)
                {
                    ControlPointOid = controlpointId,
                    ShowLog = false
                };
                logEntry.AddPersonGroup(personGroup);
                if (PollerObjectsFinder.GetControlUnit(controlpointId, out var cp))
                {
                    logEntry.AddControlPoint(cp);
                }
                logEntries.Add(logEntry);
            }
            ActivityLogHandler.AddLogs(logEntries);
        }

        /// <summary>
        /// Same as LogRemovedControlPoints, but for control points newly granted to the group.
        /// </summary>
        private void LogAddedControlPoints(dbPersonGruppe personGroup, IEnumerable<long> addedControlPointIds, dbSessionInfo sessionInfo)
        {
            var logEntries = new List<dbLogEntry>();
            foreach (var controlpointId in addedControlPointIds)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.PpersonZuGruppeHinzugefuegt_Kontrollpunktliste_geaendert, sessionInfo)
                {
                    ControlPointOid = controlpointId,
                    ShowLog = false
                };
                logEntry.AddPersonGroup(personGroup);
                if (PollerObjectsFinder.GetControlUnit(controlpointId, out var cp))
                {
                    logEntry.AddControlPoint(cp);
                }
                logEntries.Add(logEntry);
            }
            ActivityLogHandler.AddLogs(logEntries);
        }

        /// <summary>
        /// Computes a set difference in each direction, which also drops repeated ids. For example,
        /// old {10,12} and new {10,11} give removed {12} and added {11}. Evaluation is deferred
        /// until the results are enumerated.
        /// </summary>
        private static void GetRemovedAndAddedControlPointIds(List<long> oldControlPointIds, List<long> newControlPointIds, out IEnumerable<long> removedControlPointIds, out IEnumerable<long> addedControlPointIds)
        {
            removedControlPointIds = oldControlPointIds
                    .Except(newControlPointIds);

            addedControlPointIds = newControlPointIds
                    .Except(oldControlPointIds);
        }

        /// <summary>
        /// Without member changes, an old control point that is unchanged (same key and same time
        /// table) is removed from the map, while an old one missing from the new set is added. A
        /// time-table change keeps the new value. With member changes, every old control point is
        /// added and overwrites the value. Only the keys matter to the caller.
        /// </summary>
        private void AddOrRemoveOldControlPoints(IDictionary<long, long> changedControlpointOids, IEnumerable<dbGroupControlPointAccessRight> oldControlpointAccessRights, bool personsChanged)
        {
            foreach (var cp in oldControlpointAccessRights)
            {
                if (personsChanged)
                {
                    changedControlpointOids[cp.ControlPointOid] = cp.TimeTableOid;
                }
                else
                {
                    if (changedControlpointOids.TryGetValue(cp.ControlPointOid, out var ttOid))
                    {
                        if (ttOid == cp.TimeTableOid)
                        {
                            changedControlpointOids.Remove(cp.ControlPointOid);
                        }
                    }
                    else
                    {
                        changedControlpointOids[cp.ControlPointOid] = cp.TimeTableOid;
                    }
                }
            }
        }

        /// <summary>
        /// Every new membership gets priority 0. A null persons list makes Select throw, which Save
        /// reports as DBerror.
        /// </summary>
        private void InitializeAddedPersons(out List<PersonGroupMembership> addedPersons, long groupOid, List<long> persons)
        {
            addedPersons = persons.Select(personOid =>
                new PersonGroupMembership
                {
                    GroupOid = groupOid,
                    PersonOid = personOid,
                    Priority = 0
                }).ToList();
        }

        /// <summary>
        /// Removals are written before additions, and null or empty lists skip their storage call.
        /// </summary>
        private void SaveChangedPersons(List<PersonGroupMembership> removedPersons, List<PersonGroupMembership> addedPersons)
        {
            if (removedPersons != null && removedPersons.Count > 0)
            {
                DeletePersonGroupMemberships(removedPersons);
            }
            if (addedPersons != null && addedPersons.Count > 0)
            {
                AddNewPersonsToGroup(addedPersons);
            }
        }

        /// <summary>
        /// A groupOid of 0 returns an empty list without querying storage.
        /// </summary>
        private void LoadPersons(long groupOid, out List<long> personsIds)
        {
            personsIds = new List<long>();
            if (groupOid != 0)
            {
                LoadPersonGroupMemberships(out var foundMemberships, groupOid);
                foreach (var membership in foundMemberships)
                {
                    personsIds.Add(membership.PersonOid);
                }
            }
        }

        private void LoadPersonGroupMemberships(out List<PersonGroupMembership> personGroupMemberships, long groupOid)
        {
            var result = m_PersonGroupMembershipManipulator.LoadByGroupId(out personGroupMemberships, groupOid);

            var persistInfo = PersistFactories.PersistInfo.Get(result,
                PersistenceInfo.PersistenceAction.Load,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonGroupMembership),
                PersistFactories.MessageInfo.Get("LoadPriorities  groupOid={0}", groupOid));

            // The condition is true unless the result is OK or empty, so a group without members
            // does not count as a failure.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo, FunctionFailSeverity.Error);
        }

        private void DeletePersonGroupMemberships(List<PersonGroupMembership> personGroupMemberships)
        {
            var result = m_PersonGroupMembershipManipulator.DeletePersonGroupMemberships(personGroupMemberships);

            var persistInfo = PersistFactories.PersistInfo.Get(result,
                PersistenceInfo.PersistenceAction.Delete,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonGroupMembership),
                PersistFactories.MessageInfo.Get("DeletePriorities"));

            // Unlike loading, an empty result here counts as a failure, because only IsOk passes.
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error);
        }

        private void AddNewPersonsToGroup(List<PersonGroupMembership> personGroupMemberships)
        {
            var result = m_PersonGroupMembershipManipulator.AddNewPersonsToGroup(personGroupMemberships);

            var persistInfo = PersistFactories.PersistInfo.Get(result,
               PersistenceInfo.PersistenceAction.Save,
               PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonGroupMembership),
               PersistFactories.MessageInfo.Get("AddNewPersonsToGroup"));

            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Error);
        }
        /// <summary>
        /// Keys found in both lists are dropped from both, leaving only the entries unique to each
        /// side. The output order follows dictionary enumeration, and a key repeated within one
        /// list makes ToDictionary throw ArgumentException.
        /// </summary>
        private void RemoveDuplicateElements<TKey, TValue>(ref List<TValue> elementsA, ref List<TValue> elementsB, Func<TValue, TKey> keySelector)
        {
            Func<TValue, TValue> valueSelector = i => i;

            var tmpA = elementsA.ToDictionary(keySelector, valueSelector);
            var tmpB = elementsB.ToDictionary(keySelector, valueSelector);

            elementsA = tmpA
                .Where(kvp => !tmpB.ContainsKey(kvp.Key))
                .Select(kvp => kvp.Value)
                .ToList();

            elementsB = tmpB
                 .Where(kvp => !tmpA.ContainsKey(kvp.Key))
                 .Select(kvp => kvp.Value)
                 .ToList();
        }

        /// <summary>
        /// Overwrites GroupOid on each passed right, so rights supplied for a new group or another
        /// group all point at this group's OID.
        /// </summary>
        private void ProcessAccessRights(IEnumerable<dbGroupControlPointAccessRight> directAccessRights, long groupOid)
        {
            foreach (var accessRight in directAccessRights)
            {
                accessRight.GroupOid = groupOid;
            }
        }
    }
}
