/*
 * Saves, loads, deletes, searches and usage-checks security level timetables, putting a cache in
 * front of the timetable repository and turning failures into UniLockDBResult values. Save and
 * Delete first validate or check usage, then write the change and an operator-action log entry
 * inside one transaction scope. After the commit they evict the cache entry and notify listeners:
 * the class events, the subscription engine and a server-to-client message. Save also tells the
 * poller engine when it is available. Load reads the cache first and falls back to resolving the
 * id and loading from the repository. Delete depends on LoadUsedBy, which gathers other timetables
 * and control points that reference the timetable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Validators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Three helpers are built internally. The business-layer factory, repository, timetable cache
    /// and identifier cache are injected, and each must be non-null.
    /// </summary>
    public class SecurityLevelTimetableManipulator : ISecurityLevelTimetableManipulator, IManipulatorNotifications
    {
        /// <summary>
        /// Supplies the transaction scopes that Save and Delete use to commit the repository write
        /// and the operator log entry together.
        /// </summary>
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        /// <summary>
        /// Builds the UniLockDBResult and object-info values that the private wrappers and catch
        /// blocks return.
        /// </summary>
        private readonly IPersistenceFactories m_PersistFactories;
        private readonly IObjectValidator<SecurityTimetable> m_SecurityTimetableValidator;
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ISecurityTimetableRepository m_SecurityTimetableRepository;
        /// <summary>
        /// Keyed by primary key for eviction and by identification field for lookup. Save and
        /// Delete remove the entry in their finally blocks, so the next Load rereads the
        /// repository.
        /// </summary>
        private readonly ISecurityLevelTimetableCache m_SecurityTimetableCache;
        /// <summary>
        /// Supplies the list of timetable OIDs that LoadAll iterates.
        /// </summary>
        private readonly IObjectIdentifierCache m_ObjectIdentifierCache;

        #region Event Definitions

        /// <summary>
        /// Raised by SendNotifications with the oid and Guid, only after the transaction for a save
        /// or delete has completed.
        /// </summary>
        public event Action<long, Guid> Created;
        public event Action<long, Guid> Updated;
        public event Action<long, Guid> Deleted;
        #endregion

        #region Construction
        public SecurityLevelTimetableManipulator(IBusinessLayerFactory bizLayerFactory,
                                                 ISecurityTimetableRepository securityTimetableRepository,
                                                 ISecurityLevelTimetableCache securityLevelTimetableCache,
                                                 IObjectIdentifierCache objectIdentifierCache)
        {
            // These three are created here and not injected, so a caller cannot substitute them.
            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
            m_SecurityTimetableValidator = new SecurityTimetableValidator();

            // Each injected dependency is checked at once, so a missing one fails at construction
            // rather than on first use.
            m_BizLayerFactory = bizLayerFactory ?? throw new ArgumentNullException(nameof(bizLayerFactory));
            m_SecurityTimetableRepository = securityTimetableRepository ?? throw new ArgumentNullException(nameof(securityTimetableRepository));
            m_SecurityTimetableCache = securityLevelTimetableCache ?? throw new ArgumentNullException(nameof(securityLevelTimetableCache));
            m_ObjectIdentifierCache = objectIdentifierCache ?? throw new ArgumentNullException(nameof(objectIdentifierCache));
        }
        #endregion

        /// <summary>
        /// Saves a new or existing SecurityTImetable
        /// </summary>
        /// <param name="securityTimetable"></param>
        /// <param name="sessionInfo"></param>
        /// <param name="saveToLog"></param>
        /// <param name="showLog"></param>
        /// <returns></returns>
        public UniLockDBResult Save(SecurityTimetable securityTimetable, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result;

            try
            {
                #region Validation
                // verify the object has a unique name and compliance (such as invalid chars)
                if (!(result = VerifyUniqueNameComplied(securityTimetable)).IsOk)
                {
                    // Returning from inside the try still runs the finally block, so the cache
                    // entry is evicted even when validation fails.
                    return result;
                }

                // peform an object level validation with key fields set to required
                if (!(result = m_SecurityTimetableValidator.Validate(securityTimetable, PersistenceAction.Save, FunctionFailSeverity.Normal)).IsOk)
                {
                    return result;
                }
                #endregion

                // Both flags start true, so a new timetable reports both its levels and its
                // exception periods as changed to the poller engine.
                var securityLevelChangesChanged = true;
                var exceptionPeriodChanged = true;

                // update
                var newObject = securityTimetable.IsNewObject();

                // The new/existing decision is taken before the save, so the log number and event
                // type describe the object as it arrived.
                if (!newObject)
                {
                    // Load the existing object
                    Load(out var existingSecurityTimetable, securityTimetable.OID);

                    // The comparison is by position. Levels [A,B] against [B,A] count as changed
                    // even though they hold the same items.
                    if (AreEqual(existingSecurityTimetable.SecurityLevels, securityTimetable.SecurityLevels))
                    {
                        securityLevelChangesChanged = false;
                    }

                    // The exception periods count as unchanged only when the exception list, the
                    // special-day flag and the calendar OID all match the stored object.
                    if (AreEqual(existingSecurityTimetable.SecurityTimetableExceptions, securityTimetable.SecurityTimetableExceptions)
                        && existingSecurityTimetable.UseSpecialDayCalendar == securityTimetable.UseSpecialDayCalendar
                        && existingSecurityTimetable.SpecialDayCalendarOid == securityTimetable.SpecialDayCalendarOid)
                    {
                        exceptionPeriodChanged = false;
                    }
                }

                // The repository save and the operator log entry share this scope. If either part
                // fails before Complete, disposing the scope rolls back both.
                using (TransactionScope transScope = m_TransactionScopeFactory.Get())
                {
                    // save the SecurityTimetable
                    if (!(result = SaveSecurityTimetable(securityTimetable)).IsOk)
                    {
                        // The scope is disposed without Complete, so nothing written in it is
                        // committed.
                        return result;
                    }

                    ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().
                            DataManipulation).OperatorActionInternal.SaveLogInternal(
                                new dbOperatorAction(newObject ? PollingLogNumber.LogSecurityTimetableNew : PollingLogNumber.LogSecurityTimetableUpdated,
                                                     securityTimetable.OID,
                                                     securityTimetable.ObjectName,
                                                     securityTimetable.Guid),
                                                     sessionInfo,
                                                     saveToLog,
                                                     showLog);

                    // Commits the save and the log entry. The notifications below run only after
                    // this point.
                    transScope.Complete();
                }


                // in case of changed securitylevel or times, clear cache
                m_SecurityTimetableCache.RemoveByPrimaryKey(securityTimetable.OID);

                // The same event type goes to the local events, the subscription engine and the
                // client message handler: Added for a new object, Changed otherwise.
                SendNotifications(securityTimetable.OID, securityTimetable.Guid, newObject ? ObjectChangedEvent.Added : ObjectChangedEvent.Changed);
                SubscriptionEngine.SetupUpdated(securityTimetable.Guid, securityTimetable.OID, newObject ? ObjectChangedEvent.Added : ObjectChangedEvent.Changed);
                m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(securityTimetable.OID, newObject ? ObjectChangedEvent.Added : ObjectChangedEvent.Changed);

                // Notify poller engine.  Engine might not be available, in case of running Database Import or UniSeneAdmin application.
                // In which case no need to notify 
                if (m_BizLayerFactory.GetPollerFactory().IsEngineAvailable)
                {
                    // The poller receives the two flags computed before the save, so it can tell
                    // which parts of the timetable changed.
                    m_BizLayerFactory.GetPollerFactory().GetPollerEngine().SaveSecurityLevelTimetable(securityTimetable.OID, securityLevelChangesChanged, exceptionPeriodChanged);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the notification calls after the commit,
                // becomes an Exception result for Save instead of reaching the caller.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(securityTimetable), FunctionFailSeverity.Normal);
                SyvotoTrace.Tracer.TraceError("SecurityLevelTimetableManipulator::Save  Exception  {0}", ex.ToString());
            }
            finally
            {
                // provide that the cache is ALWAYS updated, including with exception
                m_SecurityTimetableCache.RemoveByPrimaryKey(securityTimetable.OID);
            }            

            return result;
        }

        public UniLockDBResult Load(out SecurityTimetable securityTimetable, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.oid)
        {
            // OK is returned unchanged on a cache hit, since neither repository step runs.
            UniLockDBResult result = UniLockDBResult.OK;
            // The out value is assigned here before the try, because an early return or the catch
            // block may leave it unset otherwise.
            securityTimetable = new SecurityTimetable();

            try
            {
                // On a cache miss, the identification field (by default an OID) is first resolved
                // to an id, and then the full object is loaded by that id.
                if (!m_SecurityTimetableCache.TryGet(identificationField, uniqueField, out securityTimetable))
                {
                    // find the idetificationField
                    if (!(result = GetSecurityTimetableId(out long securityTimetableId, identificationField, uniqueField)).IsOk)
                    {
                        return result;
                    }

                    if (!(result = LoadSecurityTimetable(out securityTimetable, securityTimetableId)).IsOk)
                    {
                        return result;
                    }

                    // Only a non-null object is cached, so a null load result is returned to the
                    // caller but not stored.
                    if (securityTimetable != null)
                    {
                        m_SecurityTimetableCache.AddOrUpdate(securityTimetable);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported as a Load failure for the SecurityTimetable object type,
                // without a specific id.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SecurityTimetable), FunctionFailSeverity.Normal);
                SyvotoTrace.Tracer.TraceError("SecurityLevelTimetableManipulator::Load  Exception  {0}", ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Loads all Security Timetables. Validation checks should be performed by calling method.
        /// </summary>
        /// <param name="securityTimetables"></param>
        /// <returns></returns>
        public UniLockDBResult LoadAll(out List<SecurityTimetable> securityTimetables)
        {
            // With no identifiers, the loop never runs and the method returns OK with an empty
            // list.
            UniLockDBResult result = UniLockDBResult.OK;
            securityTimetables = new List<SecurityTimetable>();

            var securityTimetableIds = m_ObjectIdentifierCache.GetObjectIdentifierList(UniLockObjectType.SecurityTimetable);

            foreach (ObjectIdentifiers securityTimeTableId in securityTimetableIds)
            {
                // Each timetable goes through Load and so through the cache. The first failure
                // stops the loop and returns with the timetables gathered so far.
                if (!(result = Load(out SecurityTimetable securityTimetable, securityTimeTableId.Oid)).IsOk)
                {
                    return result;
                }

                securityTimetables.Add(securityTimetable);
            }

            // treat as a multi object operation
            return result;
        }

        public UniLockDBResult Delete(long securityTimetableId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            UniLockDBResult result;

            try
            {
                // check if being used
                if (!(result = IsSecurityTimetableInUse(securityTimetableId)).IsOk)
                {
                    return result;
                }

                // get the SecurityTimetable object, to find the name
                LoadSecurityTimetable(out SecurityTimetable securityTimetable, securityTimetableId);

                // The delete and the operator log entry commit together. A failed delete returns
                // before Complete, so no log entry is kept.
                using (TransactionScope transScope = m_TransactionScopeFactory.Get())
                {
                    // delete from database
                    if (!(result = DeleteSecurityTimetable(securityTimetableId)).IsOk)
                    {
                        // return failure with appropriate DbResult
                        return result;
                    }

                    ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().
                        DataManipulation).OperatorActionInternal.SaveLogInternal(
                            new dbOperatorAction(PollingLogNumber.LogSecurityTimetableDeleted,
                            securityTimetableId,
                            securityTimetable.ObjectName),
                            sessionInfo,
                            saveToLog,
                            showLog);

                    transScope.Complete();
                }

                // Evicted after the commit as well as in the finally block, so the cache entry is
                // gone before the notifications go out.
                m_SecurityTimetableCache.RemoveByPrimaryKey(securityTimetableId);

                SendNotifications(securityTimetableId, securityTimetable.Guid, ObjectChangedEvent.Deleted);
                SubscriptionEngine.SetupUpdated(securityTimetable.Guid, securityTimetableId, ObjectChangedEvent.Deleted);
                m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(securityTimetableId, ObjectChangedEvent.Deleted);
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Delete, m_PersistFactories.ObjectInfo.Get(securityTimetableId), FunctionFailSeverity.Normal);
                SyvotoTrace.Tracer.TraceError("SecurityLevelTimetableManipulator::Delete  Exception  {0}", ex.ToString());
            }
            finally
            {
                // provide that the cache is ALWAYS updated, including with exception
                m_SecurityTimetableCache.RemoveByPrimaryKey(securityTimetableId);
            }

            return result;
        }

        /// <summary>
        /// Gathers users from two sources into one UsedByObjects. An empty result from either
        /// source is accepted, not treated as an error.
        /// </summary>
        public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.oid)
        {
            usedByObjects = new UsedByObjects();
            UniLockDBResult result;

            try
            {
                if (!(result = GetSecurityTimetableId(out long securityTimetableId, identificationField, uniqueField)).IsOk)
                {
                    return result;
                }

                // IsOkOrEmptyResult lets a timetable with no referencing timetables continue on to
                // the control-point check.
                if (!(result = UsedByOtherSecurityTimetables(usedByObjects, securityTimetableId)).IsOkOrEmptyResult)
                {
                    return result;
                }

                if (!(result = UsedByControlPoints(usedByObjects, securityTimetableId)).IsOkOrEmptyResult)
                {
                    return result;
                }

                // Resets the result, because the last step may have returned an empty result and
                // callers such as IsSecurityTimetableInUse test IsOk.
                result = UniLockDBResult.OK;
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SecurityTimetable), FunctionFailSeverity.Normal);
                SyvotoTrace.Tracer.TraceError("SecurityLevelTimetableManipulator::LoadUsedBy  Exception  {0}", ex.ToString());
            }

            return result;
        }

        public UniLockDBResult UsingSharedException(long sharedExceptionId, out dbOIDDictionary usedByObjects)
        {
            // Passes straight through to the repository with no caching, wrapping or exception
            // handling here.
            return m_SecurityTimetableRepository.UsingSharedException(out usedByObjects, sharedExceptionId);
        }

        public UniLockDBResult UsingSpecialDayCalendar(long specialDayCalendarId, out dbOIDDictionary usedByObjects)
        {
            // Passes straight through to the repository, like UsingSharedException.
            return m_SecurityTimetableRepository.UsingSpecialDayCalendar(out usedByObjects, specialDayCalendarId);
        }

        public UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Stays an empty dictionary if the repository call throws, so callers always get a
            // non-null out value.
            searchResult = new dbOIDDictionary();

            try
            {
                // The repository's search result is copied into a new dbOIDDictionary.
                searchResult = new dbOIDDictionary(m_SecurityTimetableRepository.PerformSearch(searchParam));
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.SpecialDayCalendar), FunctionFailSeverity.Normal);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        private UniLockDBResult VerifyUniqueNameComplied(SecurityTimetable securityTimetable)
        {
            // Changes the caller's object in place. The trimmed, filtered name is the one checked
            // for uniqueness and later saved.
            securityTimetable.ObjectName = securityTimetable.ObjectName.Trim().RemoveIllegalCharacters();

            // The object's OID is passed along with the name, so the repository can tell this
            // timetable's own name apart from another timetable's.
            UniLockDBResult result = m_SecurityTimetableRepository.IsNameValid(securityTimetable.OID, securityTimetable.ObjectName);

            if (!result.IsOk)
            {
                // Re-wraps the repository's result code with the VerifyUnique action and the
                // timetable's object info.
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.VerifyUnique, m_PersistFactories.ObjectInfo.Get(securityTimetable), FunctionFailSeverity.Normal);
            }

            return result;
        }

        private UniLockDBResult SaveSecurityTimetable(SecurityTimetable securityTimetable)
        {
            // A failing repository result is re-wrapped with the Save action and object info. A
            // successful result is returned as it is.
            UniLockDBResult result = m_SecurityTimetableRepository.Save(securityTimetable);

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(securityTimetable), FunctionFailSeverity.Normal);
            }

            return result;
        }

        private UniLockDBResult LoadSecurityTimetable(out SecurityTimetable securityTimetable, long securityTimetableId)
        {
            // A failing load is re-wrapped with the Load action and the requested id. The out
            // value is whatever the repository set.
            UniLockDBResult result = m_SecurityTimetableRepository.Load(out securityTimetable, securityTimetableId);

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(securityTimetableId), FunctionFailSeverity.Normal);
            }

            return result;
        }

        private UniLockDBResult DeleteSecurityTimetable(long securityTimetableId)
        {
            // A failing delete is re-wrapped with the Delete action and the id.
            UniLockDBResult result = m_SecurityTimetableRepository.Delete(securityTimetableId);

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Delete, m_PersistFactories.ObjectInfo.Get(securityTimetableId), FunctionFailSeverity.Normal);
            }

            return result;
        }
        private UniLockDBResult GetSecurityTimetableId(out long securityTimetableId, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.oid)
        {
            // Resolves an identification field of the kind named by uniqueField to the numeric id.
            // A failure is re-wrapped as a Load failure.
            UniLockDBResult result = m_SecurityTimetableRepository.GetObjectId(out securityTimetableId, identificationField, uniqueField);

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable), FunctionFailSeverity.Normal);
            }

            return result;
        }

        private bool AreEqual(List<SecurityTimetableLevel> existingLevelShifts, List<SecurityTimetableLevel> securityLevelChanges)
        {
            // A count mismatch is decided at once. Otherwise each pair at the same index must be
            // ValueEquals.
            if (existingLevelShifts.Count != securityLevelChanges.Count)
            {
                return false;
            }

            for (int index = 0; index < existingLevelShifts.Count; index++)
            {
                if (!existingLevelShifts[index].ValueEquals(securityLevelChanges[index]))
                {
                    return false;
                }
            }

            return true;
        }

        private bool AreEqual(List<TimetableException> existingExceptionPeriods, List<TimetableException> editedExceptionPeriods)
        {
            // Same positional rule as the level comparison: lists of equal length compared index
            // by index with ValueEquals.
            if (existingExceptionPeriods.Count != editedExceptionPeriods.Count)
            {
                return false;
            }

            for (int index = 0; index < editedExceptionPeriods.Count; index++)
            {
                if (!existingExceptionPeriods[index].ValueEquals(editedExceptionPeriods[index]))
                {
                    return false;
                }
            }

            return true;
        }

        private UniLockDBResult IsSecurityTimetableInUse(long securityTimetableId)
        {
            UniLockDBResult result;
            // A failure to work out the users stops the delete, because the method returns that
            // failure before the in-use test.
            if (!(result = LoadUsedBy(out UsedByObjects usedByObjects, securityTimetableId)).IsOk)
            {
                return result;
            }

            // One referencing timetable or control point is enough to block the delete.
            if (usedByObjects.Any())
            {
                return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.SecurityTimetableInUse, PersistenceAction.Delete,
                    m_PersistFactories.ObjectInfo.Get(securityTimetableId), FunctionFailSeverity.NonFatal);
            }

            return UniLockDBResult.OK;
        }

        private void SendNotifications(long oid, Guid guid, ObjectChangedEvent eventType)
        {
            // Only these three event types raise an event. Any other value raises nothing.
            switch (eventType)
            {
                case ObjectChangedEvent.Added:
                    Created?.Invoke(oid, guid);
                    break;

                case ObjectChangedEvent.Changed:
                    Updated?.Invoke(oid, guid);
                    break;

                case ObjectChangedEvent.Deleted:
                    Deleted?.Invoke(oid, guid);
                    break;
            }
        }
        private UniLockDBResult UsedByOtherSecurityTimetables(UsedByObjects usedByObjects, long securityTimetableId)
        {
            UniLockDBResult result;
            // An empty result means no other timetable uses this one. The empty result is passed
            // back to LoadUsedBy, which accepts it.
            if (!(result = m_SecurityTimetableRepository.UsingOtherSecurityTimetable(out var securityTimetableDict, securityTimetableId)).IsOkOrEmptyResult)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(securityTimetableId), FunctionFailSeverity.Normal);
            }

            // The dictionary is added under the SecurityTimetable type, even when it is empty.
            usedByObjects.AddObjects(UniLockObjectType.SecurityTimetable, securityTimetableDict);

            return result;
        }

        private UniLockDBResult UsedByControlPoints(UsedByObjects usedByObjects, long securityTimetableOid)
        {
            UniLockDBResult result;
            // Control-point users come from the data-layer manipulator rather than from the
            // timetable repository. An empty result is accepted here too.
            if (!(result = m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadSikkerhedsniveauTidstabelUsers_KPunkter(out var controlPointDict, securityTimetableOid, false)).IsOkOrEmptyResult)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(securityTimetableOid), FunctionFailSeverity.Normal);
            }

            // Control points are added under their own object type, so usedByObjects keeps them
            // apart from referencing timetables.
            usedByObjects.AddObjects(UniLockObjectType.ControlPoint, controlPointDict);

            return result;
        }
    }
}
