/*
 * Creates, changes, deletes, loads and searches operator groups, turning exceptions into
 * UniLockDBResult values for callers. Saves and deletes share one order: check the session's
 * editing rights against the stored group, check the name or whether the group is in use, then
 * write the group row, its memberships and an operator action log entry inside one transaction
 * scope. Only after the scope completes are web subscribers and RF pollers told about the change.
 * Loads look in the operator group cache by OID or Guid, fall back to the repository, and then
 * refresh the group's members from the membership manipulator. The cache entry for a group is
 * dropped after every save and delete so the next load rereads stored data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroup;
using Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// The public wrappers (Save, Delete, Load, LoadOperatorGroup, PerformSearch, LoadUsedBy) catch
    /// exceptions and return results. SaveInternal and DeleteInternal catch only DataException, so
    /// callers using them directly must expect validation exceptions.
    /// </summary>
    public class OperatorGroupManipulator : IOperatorGroupManipulator
    {
        /// <summary>
        /// Used for the data-exchange usage lookups and, in DeleteInternal, to get the poller
        /// message handler.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly IOperatorGroupRepository m_OperatorGroupRepository;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
        private readonly IOperatorGroupMembershipManipulator m_OperatorGroupMembershipManipulator;
        /// <summary>
        /// Stored via an 'as' cast, so saves and deletes need the injected manipulator to also
        /// implement IOperatorActionManipulatorInternal; otherwise this field is null when
        /// SaveLogInternal is called.
        /// </summary>
        private readonly IOperatorActionManipulatorInternal m_OperatorActionManipulator;
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        private readonly IPersistenceFactories m_PersistFactories;
        /// <summary>
        /// Holds groups reachable both by Guid (primary key) and by OID through
        /// OperatorGroupKeys.Oid; entries are removed by Guid.
        /// </summary>
        private readonly IOperatorGroupCache m_OperatorGroupCache;
        private readonly IManipulatorValidationHelper m_ValidationHelper;
        /// <summary>
        /// Resolved on first use in LoadAll and LoadUsedBy, where OIDs are listed or converted to
        /// Guids.
        /// </summary>
        private readonly Lazy<IObjectIdentifierCache> m_ObjectIdentifierCache;

        public OperatorGroupManipulator(IBusinessLayerFactory bizLayerFactory,
                                        IOperatorGroupRepository operatorGroupRepository,
                                        IOperatorActionManipulator operatorActionManipulator,
                                        IServerToClientMessageHandler serverToClientMessageHandler,
                                        IOperatorGroupMembershipManipulator operatorGroupMembershipManipulator,
                                        IOperatorGroupCache operatorGroupCache,
                                        IManipulatorValidationHelper validationHelper,
                                        Lazy<IObjectIdentifierCache> objectIdentifierCache)
        {
            // Only these two dependencies are checked; the others are stored even when null and
            // fail only when first used.
            if(bizLayerFactory == null) { throw new ArgumentNullException(nameof(bizLayerFactory)); }
            if(operatorGroupRepository == null) { throw new ArgumentNullException(nameof(operatorGroupRepository)); }

            m_BizLayerFactory = bizLayerFactory;
            m_OperatorGroupRepository = operatorGroupRepository;
            m_ServerToClientMessageHandler = serverToClientMessageHandler;
            m_OperatorGroupMembershipManipulator = operatorGroupMembershipManipulator;
            m_OperatorActionManipulator = operatorActionManipulator as IOperatorActionManipulatorInternal;
            // Each manipulator builds its own scope and result factories instead of receiving
            // them.
            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
            m_OperatorGroupCache = operatorGroupCache;
            m_ValidationHelper = validationHelper;
            m_ObjectIdentifierCache = objectIdentifierCache;
        }

        #region public methods

        /// <see cref="IOperatorGroupManipulator.Save"/>
        public UniLockDBResult Save(out long operatorGroupId, DomOperatorGroup operatorGroup, dbSessionInfo sessionInfo , bool saveToLog = true , bool showLog = true )
        {
            // Stays 0 if SaveInternal throws before returning.
            operatorGroupId = 0;
            UniLockDBResult result;

            try
            {
                result = SaveInternal(operatorGroup , sessionInfo , saveToLog , showLog );
                // Copied whenever SaveInternal returns, even with a failing result, so the caller
                // gets whatever OID the object holds at that point.
                operatorGroupId = operatorGroup.OID;
            }
            catch(StaticMembershipViolationException ex)
            {
                // Handled before the ValidationFail and generic handlers, so this exception type
                // gets its own StaticMembershipViolation code.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.StaticMembershipViolation,
                                                                PersistenceAction.Save , m_PersistFactories.ObjectInfo.Get(operatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ValidationFail, PersistenceAction.Save,
                                                                m_PersistFactories.ObjectInfo.Get(operatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(DataManipulationException ex)
            {
                // This exception already carries a finished result, so it is passed on unchanged.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(Exception ex)
            {
                // Any other exception is traced and reported as DataManipulationException for a
                // Save.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException, PersistenceAction.Save,
                                                                m_PersistFactories.ObjectInfo.Get(operatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        public UniLockDBResult SaveInternal(DomOperatorGroup operatorGroup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result;
            try
            {
                // The added/changed decision is taken before saving, because saving assigns the
                // OID that IsNewObject may depend on.
                var isNewObject = operatorGroup.IsNewObject();
                var objectChangeEvent = isNewObject ? ObjectChangedEvent.Added : ObjectChangedEvent.Changed;

                // A caller-supplied Guid on a new group is kept; only an empty one is replaced.
                // The Guid must be set before memberships are saved and the cache is cleared,
                // since both are keyed by it.
                if(isNewObject && operatorGroup.Guid == Guid.Empty)
                {
                    operatorGroup.Guid = Guid.NewGuid();
                }

                // ValidateEditingRights returns OK or throws; its throws reach Save's handlers,
                // passing through the finally below.
                if(!( result = ValidateEditingRights( sessionInfo , operatorGroup , objectChangeEvent ) ).IsOk ) { return result; }
                // Also rewrites operatorGroup.ObjectName to its trimmed, cleaned form, so the
                // normalized name is what gets saved.
                if(!( result = VerifyUniqueNameComplied( operatorGroup ) ).IsOk ) { return result; }

                // An early return before scope.Complete() leaves the scope uncompleted, so the
                // group row, memberships and log entry are committed together or not at all.
                using(var scope = m_TransactionScopeFactory.Get())
                {
                    if(!( result = SaveOperatorGroup( operatorGroup , out long operatorGroupId ) ).IsOk ) { return result; }
                    // New groups receive their database id here; the log entry and both
                    // notifications below need it.
                    operatorGroup.OID = operatorGroupId;

                    var operatorActionObj = new dbOperatorAction(isNewObject
                                                                     ? PollingLogNumber.Svc_OperatorGroup_Added
                                                                     : PollingLogNumber.Svc_OperatorGroup_Changed, operatorGroup.OID, operatorGroup.ObjectName);
                    // Logged inside the scope so the audit entry commits together with the data.
                    m_OperatorActionManipulator.SaveLogInternal(operatorActionObj, sessionInfo, saveToLog, showLog);

                    // Notifications below run only after the scope has been completed and
                    // disposed, so clients hear only about committed changes.
                    scope.Complete();
                }

                // Notify Web clients of the update
                SubscriptionEngine.SetupUpdated(operatorGroup.Guid, operatorGroup.OID, objectChangeEvent);

                // Notify RF Pollers of the update
                m_ServerToClientMessageHandler.SendObjectChangedMessage(operatorGroup.OID, objectChangeEvent);
            }
            catch(DataException dataException)
            {
                // Database errors become a DataManipulationException result; other exceptions
                // leave this method.
                result = m_PersistFactories.UniLockDbResult.Get(dataException, UniLockDBResultEnums.DataManipulationException,
                                                                PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(operatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{dataException.GetType().Name} {dataException}");
            }
            finally
            {
                // Runs on success, failure and thrown validation errors alike, so a stale or
                // half-updated cached copy is never served afterwards.
                m_OperatorGroupCache.RemoveByPrimaryKey(operatorGroup.Guid);
            }

            return result;
        }

        /// <see cref="IOperatorGroupManipulator.LoadAll"/>
        public UniLockDBResult LoadAll(out List<DomOperatorGroup> operatorGroups)
        {
            // With no identifiers the loop does nothing and the result is OK with an empty list.
            var result = UniLockDBResult.OK;
            operatorGroups = new List<DomOperatorGroup>();

            // Group ids come from the object identifier cache, not from a repository query.
            var keys = m_ObjectIdentifierCache.Value.GetObjectIdentifierList(UniLockObjectType.OperatorGroup);
            foreach(ObjectIdentifiers keyPair in keys)
            {
                // Each group goes through Load, so cached groups are reused and every group's
                // members are refreshed.
                result = Load(out DomOperatorGroup operatorGroup, keyPair.Oid );
                // Stops at the first failure; groups loaded before it stay in the list.
                if(!result.IsOk) break;
                operatorGroups.Add( operatorGroup );
            }

            // A failure is rebuilt as a new result from its code, for a Load with Warning
            // severity.
            if(!result.IsOk)
            {
                // convert UniLockDBResult to OperatorGroup result 
                return m_PersistFactories.UniLockDbResult.Get( result.Result , PersistenceAction.Load,
                                                               m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator), FunctionFailSeverity.Warning);
            }

            return result;
        }

        /// <see cref="IOperatorGroupManipulator.PerformSearch"/>
        public UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult)
        {
            var result = UniLockDBResult.OK;
            // Set first so the caller still gets an empty dictionary when the search throws.
            searchResult = new dbOIDDictionary();

            try
            {
                // The repository's search result is wrapped in a new dbOIDDictionary.
                searchResult = new dbOIDDictionary( m_OperatorGroupRepository.PerformSearch( searchParam ) );
            }
            catch(Exception ex)
            {
                // Any exception is traced and returned as a result; the object info carries only
                // an object type.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException,
                                                                PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <see cref="IOperatorGroupManipulator.Delete"/>
        public UniLockDBResult Delete(long operatorGroupId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            // Same exception-to-result wrapping as Save, without the StaticMembershipViolation
            // handler.
            UniLockDBResult result;

            try
            {
                result = DeleteInternal( operatorGroupId, sessionInfo, saveToLog, showLog );
            }
            catch(ULValidationException ex)
            {
                // Validation failures include the rights checks and the
                // RemoveBuiltInObjectException/OperatorValidationException throws in
                // ValidateChanges if those derive from ULValidationException.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ValidationFail, PersistenceAction.Save,
                                                                m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException,
                                                                PersistenceAction.Delete, m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Order matters: the group must be loaded before rights and usage can be checked, and both
        /// checks run before anything is written.
        /// </summary>
        public UniLockDBResult DeleteInternal(long operatorGroupId, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result;

            try
            {
                // LoadOperatorGroup reports EmptyResultSet for an unknown id, which stops here
                // before ValidateEditingRights would dereference a null group.
                if(!( result = LoadOperatorGroup( out var operatorGroup, operatorGroupId) ).IsOk) { return result; }
                // For deletes the change type is Removed, which ValidateChanges uses for the
                // Administrators group.
                if(!( result = ValidateEditingRights(sessionInfo, operatorGroup, ObjectChangedEvent.Removed ) ).IsOk) { return result; }
                // ObjectInUse or an Error returned by the usage check stops the delete.
                if(!( result = IsOperatorGroupInUse(operatorGroup) ).IsOk) { return result; }

                // An early return below skips scope.Complete(), so none of the delete's writes are
                // committed.
                using(var scope = m_TransactionScopeFactory.Get())
                {
                    if(!( result = DeleteOperatorGroup(operatorGroupId) ).IsOk) { return result; }

                    // Unlike SaveInternal, the cache is cleared only on this path and not in a
                    // finally block.
                    m_OperatorGroupCache.RemoveByPrimaryKey( operatorGroup.Guid );
                    // Memberships are removed by the group's Guid inside the same scope as the row
                    // delete.
                    m_OperatorGroupMembershipManipulator.DeleteMembershipsForId(operatorGroup.Guid);

                    // The log entry keeps the group's name, read from the object loaded before the
                    // delete.
                    dbOperatorAction operatorActionObj = new dbOperatorAction( PollingLogNumber.Svc_OperatorGroup_Deleted,
                                                                               operatorGroupId, operatorGroup.ObjectName);
                    m_OperatorActionManipulator.SaveLogInternal( operatorActionObj, sessionInfo, saveToLog, showLog );

                    // Notifications follow only a completed scope; the poller message uses the
                    // handler from m_BizLayerFactory rather than the injected one, and the id
                    // passed in.
                    scope.Complete();
                }

                // Notify Web clients of the update
                SubscriptionEngine.SetupUpdated(operatorGroup.Guid, operatorGroup.OID, ObjectChangedEvent.Removed);

                // Notify RF Pollers of the update
                m_BizLayerFactory.GetServerToClientMessageHandler()
                                 .SendObjectChangedMessage(operatorGroupId, ObjectChangedEvent.Removed);
            }
            catch(DataException dataException)
            {
                // Only database errors are caught here; validation exceptions go on to Delete.
                result = m_PersistFactories.UniLockDbResult.Get(dataException, UniLockDBResultEnums.DataManipulationException,
                                                                PersistenceAction.Delete, m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{dataException.GetType().Name} {dataException}");
            }

            return result;
        }

        /// <see cref="IOperatorGroupManipulator.Load"/>
        public UniLockDBResult Load(out DomOperatorGroup operatorGroup, long operatorGroupId)
        {
            // Unlike LoadOperatorGroup, this reports OK with a null group when no group is found,
            // so callers must check the output.
            var result = UniLockDBResult.OK;
            operatorGroup = null;

            try
            {
                // Cache first, then repository, then the built-in group; members are refreshed
                // whichever source answered.
                operatorGroup = LoadOperatorGroupInternal( operatorGroupId );
            }
            catch(ULValidationException ex)
            {
                // Both handlers trace the exception and describe the failed object by its OID.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ValidationFail, PersistenceAction.Load,
                                                                m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException, PersistenceAction.Load,
                                                                m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <see cref="IOperatorGroupManipulator.Load"/>
        public UniLockDBResult Load(out DomOperatorGroup operatorGroup, Guid operatorGroupId)
        {
            // Guid twin of Load(long); OK with a null group when nothing matches.
            var result = UniLockDBResult.OK;
            operatorGroup = null;

            try
            {
                operatorGroup = LoadOperatorGroupInternal( operatorGroupId );
            }
            catch(ULValidationException ex)
            {
                // With no numeric id available, the failure is described only by the object type.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ValidationFail, PersistenceAction.Load,
                                                                m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException, PersistenceAction.Load,
                                                                m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }


        /// <see cref="IOperatorGroupManipulator.LoadOperatorGroup"/>
        public UniLockDBResult LoadOperatorGroup(out DomOperatorGroup operatorGroup, long operatorGroupId)
        {
            // The output is null on every failure path.
            operatorGroup = null;
            UniLockDBResult result;

            try
            {
                operatorGroup = LoadOperatorGroupInternal(operatorGroupId);
                // A missing group becomes EmptyResultSet, the non-OK result that DeleteInternal
                // relies on to stop early.
                result = operatorGroup == null ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
            }
            catch(ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ValidationFail, PersistenceAction.Load,
                                                                m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException, PersistenceAction.Load,
                                                                m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <see cref="IOperatorGroupManipulator.LoadOperatorGroup"/>
        public UniLockDBResult LoadOperatorGroup(out DomOperatorGroup operatorGroup, Guid operatorGroupId)
        {
            // Guid twin of LoadOperatorGroup(long) with the same EmptyResultSet rule.
            operatorGroup = null;
            UniLockDBResult result;

            try
            {
                operatorGroup = LoadOperatorGroupInternal(operatorGroupId);
                // For example, an unknown Guid that is not the built-in group's gives a null group
                // and EmptyResultSet.
                result = operatorGroup == null ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
            }
            catch(ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ValidationFail, PersistenceAction.Load,
                                                                m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch(Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException,
                                                                PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorGroup));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <see cref="IOperatorGroupManipulator.LoadUsedBy"/>
        public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, long operatorGroupId)
        {
            // Created up front, so on an early return the caller sees whatever was added before
            // it.
            usedByObjects = new UsedByObjects();
            UniLockDBResult result;

            try
            {
                // The operator lookup is keyed by Guid while the data-exchange lookup below takes
                // the OID, so the id is converted first.
                var guid = m_ObjectIdentifierCache.Value.FromOidToGuid( operatorGroupId, UniLockObjectType.OperatorGroup );
                // An empty result counts as success and the data-exchange lookup still runs.
                if(!( result = m_OperatorGroupRepository.LoadOperatorsUsingOperatorGroup( out var operators, guid ) ).IsOkOrEmptyResult ) { return result; }
                usedByObjects.AddObjects(UniLockObjectType.Operator, operators);

                // Only NormalDataExchange entries are counted as users.
                if(!( result = LoadDataExchangesUsingOperatorGroup( out var dataExchanges, operatorGroupId, DataExchangeType.NormalDataExchange ) ).IsOkOrEmptyResult ) { return result; }
                usedByObjects.AddObjects(UniLockObjectType.DataExchange, dataExchanges);
            }
            catch(Exception ex)
            {
                // Any exception, including one from the Guid conversion, is traced and returned as
                // a Load failure.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DataManipulationException,
                                                                PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(operatorGroupId));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        #endregion public methods

        #region private method

        /// <summary>
        /// Returns OK or throws a ULValidationException or other exception; no failing result is
        /// ever returned.
        /// </summary>
        private UniLockDBResult ValidateEditingRights(dbSessionInfo sessionInfo, DomOperatorGroup operatorGroup, ObjectChangedEvent changeType)
        {
            var result = UniLockDBResult.OK;

            // Operator and OperatorGroups can only be edited by an Operator that belongs to the <Administrators> group

            var (sessionOperator, sessionGroup) = m_ValidationHelper.GetSessionOperatorInfo(sessionInfo);

            DomOperatorGroup dbOperatorGroup;
            // A new group is compared with itself, so ValidateChanges sees no membership
            // difference for it.
            if(operatorGroup.IsNewObject())
            {
                dbOperatorGroup = operatorGroup;
            }
            else
            {
                // The stored version is reloaded with members fresh from the membership
                // manipulator; its result is not checked, so a missing group leaves
                // dbOperatorGroup null.
                LoadOperatorGroup(out dbOperatorGroup, operatorGroup.OID);
            }

            // Sessions whose group type is Undefined or Administrators may go on; every other
            // session group throws here before any change rules are checked.
            if(sessionGroup.GroupType != OperatorGroupType.Undefined && sessionGroup.GroupType != OperatorGroupType.Administrators)
            {
                throw new ULValidationException("Only <Administrators> group can edit Operators and OperatorGroups");
            }

            // Compares stored (before) and submitted (after) versions of the same group.
            ValidateChanges(sessionGroup, dbOperatorGroup, operatorGroup, changeType);

            return result;
        }

        private void ValidateChanges(DomOperatorGroup sessionGroup, DomOperatorGroup beforeChanges, DomOperatorGroup afterChanges, ObjectChangedEvent changeType)
        {
            // Checked for every session, so no session can change or remove a group whose type is
            // Undefined in either version.
            if(beforeChanges.GroupType == OperatorGroupType.Undefined || afterChanges.GroupType == OperatorGroupType.Undefined)
            {
                throw new OperatorValidationException(OperatorValidationError.EditBuiltInOperator, "BuiltIn Operators are readonly", nameof(DomOperatorGroup.GroupType));
            }

            // Undefined session groups skip the membership rules below.
            if(sessionGroup.GroupType == OperatorGroupType.Undefined) { return; }

            // Validate Administrators' membership
            if(!beforeChanges.Members.All(afterChanges.Members.Contains) || beforeChanges.Members.Count != afterChanges.Members.Count)
            {
                // Reached when membership differs: a stored member is missing or the counts
                // differ. For example, before {A,B} and after {A,B,C} gives 3 ≠ 2, and after {A,A}
                // misses B. Only stored Administrators groups have rules here.
                if(beforeChanges.GroupType == OperatorGroupType.Administrators)
                {
                    // Added has no case, so new groups pass without further checks.
                    switch(changeType)
                    {
                        case ObjectChangedEvent.Changed:
                            // Each member id is loaded as an operator so its OperatorType can be
                            // checked.
                            var members = afterChanges.Members.Select(m_ValidationHelper.LoadOperator).ToList();
                            // The changed Administrators group must still contain at least one
                            // Administrator-type operator; for example, members {Admin, Bob} pass,
                            // while {Bob} throws.
                            if(members.Exists(x => x.OperatorType == OperatorType.Administrator))
                            {
                                // Administrator operator is part of the group
                                break;
                            }

                            throw new StaticMembershipViolationException("You can not remove the <Administrators> group from the Administrator operator");
                        // A removal throws here only when membership also differs between the two
                        // versions.
                        case ObjectChangedEvent.Removed:
                            throw new RemoveBuiltInObjectException("You can not remove the built-in Operators and OperatorGroups");
                    }
                }
            }
        }

        /// <summary>
        /// Verify that the object name isn't in conflict with other objects and that the object name complies with
        /// guide lines.
        /// </summary>
        /// <param name="operatorGroup"></param>
        /// <returns></returns>
        private UniLockDBResult VerifyUniqueNameComplied(DomOperatorGroup operatorGroup)
        {
            // Mutates the caller's object; a null ObjectName throws here.
            operatorGroup.ObjectName = operatorGroup.ObjectName.Trim().RemoveIllegalCharacters();
            // The group's OID is passed with the cleaned name to the repository's name check.
            var result = m_OperatorGroupRepository.IsNameValid(operatorGroup.OID, operatorGroup.ObjectName);
            if(!result.IsOk)
            {
                // A failing check is rebuilt as a Validate result with Information severity.
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Validate,
                                                              m_PersistFactories.ObjectInfo.Get(operatorGroup), FunctionFailSeverity.Information);
            }

            return result;
        }

        private UniLockDBResult SaveOperatorGroup(DomOperatorGroup operatorGroup, out long operatorGroupId)
        {
            // The repository returns the group's id, which is new for an added group.
            var result = m_OperatorGroupRepository.Save(operatorGroup, out operatorGroupId);
            if(result.IsOk)
            {
                // Memberships are saved only after the row is saved, keyed by the group's Guid.
                result = m_OperatorGroupMembershipManipulator.SaveMembershipsForOperatorGroup(operatorGroup.Guid, operatorGroup.Members);
            }

            // Runs whether or not the save worked, so Members is reloaded from the membership
            // manipulator and the cache entry is dropped either way.
            LoadMemberships(operatorGroup);
            m_OperatorGroupCache.RemoveByPrimaryKey(operatorGroup.Guid);

            if(!result.IsOk)
            {
                // A failure from either the row or the membership save is rebuilt as a Save
                // result.
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save,
                                                               m_PersistFactories.ObjectInfo.Get(operatorGroup));
            }

            return result;
        }

        private UniLockDBResult IsOperatorGroupInUse(DomOperatorGroup operatorGroup)
        {
            // A group that still has members counts as in use, before any database lookup.
            if(operatorGroup.Members.Any())
            {
                return UniLockDBResult.ObjectInUse;
            }

            UniLockDBResult result;
            // Only an exact Error result stops here; other non-OK results go on to the checks
            // below.
            if( ( result = m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory()
                                               .GetOperationFactory().GetDataManipulator()
                                               .LoadDataExchangesUsingOperatorGroup(out var dbDataExchanges,
                                                                                    operatorGroup.OID,
                                                                                    DataExchangeType.NormalDataExchange ) ) == UniLockDBResult.Error )
            {
                return result;
            }

            // An OK lookup result is taken as at least one data exchange using the group.
            if(result.IsOk)
            {
                return UniLockDBResult.ObjectInUse;
            }

            // Any other lookup result lets the delete go ahead.
            return UniLockDBResult.OK;
        }

        private UniLockDBResult DeleteOperatorGroup(long operatorGroupId)
        {
            // A failing delete result is rebuilt with the group's OID as object info.
            var result = m_OperatorGroupRepository.Delete(operatorGroupId);
            if(!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Delete,
                                                               m_PersistFactories.ObjectInfo.Get(operatorGroupId));
            }

            return result;
        }

        private DomOperatorGroup LoadOperatorGroupInternal(long operatorGroupId)
        {
            DomOperatorGroup operatorGroup;
            // Looked up in the cache by OID; on a miss the repository is asked.
            if( !m_OperatorGroupCache.TryGet( OperatorGroupKeys.Oid, operatorGroupId, out operatorGroup ) )
            {
                // Get object from Database if it is not stored in the cache
                operatorGroup = m_OperatorGroupRepository.LoadOperatorGroupById(operatorGroupId);
                // The built-in group is returned only when the repository has no row for its OID,
                // and it is neither cached nor given loaded members.
                if(operatorGroup == null && BuiltInOperatorGroup.Instance.OID == operatorGroupId)
                {
                    return BuiltInOperatorGroup.Instance;
                }

                // Missing groups are not cached, so each lookup of an unknown id reaches the
                // repository again.
                if(operatorGroup != null)
                {
                    m_OperatorGroupCache.AddOrUpdate( operatorGroup );
                }
            }

            // Members are reloaded on every call, cache hit or not, and written into the cached
            // instance; a null group passes through.
            LoadMemberships( operatorGroup );
            return operatorGroup;
        }

        private DomOperatorGroup LoadOperatorGroupInternal(Guid id)
        {
            DomOperatorGroup operatorGroup;
            // Same flow as the OID version, with the Guid as the cache's primary key.
            if( !m_OperatorGroupCache.TryGetByPrimaryKey( id, out operatorGroup ) )
            {
                // Get object from Database if it is not stored in the cache
                operatorGroup = m_OperatorGroupRepository.LoadOperatorGroupById(id);
                // The built-in group is matched by Guid and returned without caching or loaded
                // members.
                if(operatorGroup == null && BuiltInOperatorGroup.Instance.Guid == id)
                {
                    return BuiltInOperatorGroup.Instance;
                }

                if(operatorGroup != null)
                {
                    m_OperatorGroupCache.AddOrUpdate( operatorGroup );
                }
            }
            // As in the OID version, members are refreshed even on a cache hit.
            LoadMemberships( operatorGroup );
            return operatorGroup;
        }

        private void LoadMemberships(DomOperatorGroup operatorGroup)
        {
            // Null groups and groups whose type is Undefined keep their current Members.
            if(operatorGroup == null || operatorGroup.GroupType == OperatorGroupType.Undefined) { return; }

            // Members are replaced with what the membership manipulator returns for the group's
            // Guid.
            m_OperatorGroupMembershipManipulator.LoadMembershipsForOperatorGroup(operatorGroup.Guid, out var members);
            operatorGroup.Members = members;
        }

        private UniLockDBResult LoadDataExchangesUsingOperatorGroup(out dbOIDDictionary usedBy, long operatorGroupId, DataExchangeType exchangeType)
        {
            // Asks the operation data manipulator for exchanges of the given type that use the
            // group's OID.
            UniLockDBResult result = m_BizLayerFactory.GetDatabaseFactory()
                                    .GetDataLayerFactory().GetOperationFactory().GetDataManipulator()
                                    .LoadDataExchangesUsingOperatorGroup(out usedBy, operatorGroupId, exchangeType);

            // An empty result counts as success; other failures are rebuilt with Warning severity.
            if(!result.IsOkOrEmptyResult)
            {
                return m_PersistFactories.UniLockDbResult.Get( result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get( operatorGroupId ), FunctionFailSeverity.Warning );
            }
            return result;
        }

        #endregion private method
    }
}
