/*
 * Saves, deletes and loads shared exception periods: named objects that own a sorted list of dated
 * exceptions. Each save or delete writes the object, its exception rows and an operator log entry
 * inside one transaction. Only after that does it drop the cached copy, raise the change events
 * and notify clients, the engine and subscribers. Loads read the cache first and fill it on a
 * miss. A delete is refused while any timetable, security level timetable, client backup data
 * exchange or person still references the period. Failures come back as a UniLockDBResult rather
 * than being thrown to callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using DataContracts = Syvoto.UniLock.Common.Types.DataContracts;
using Diagnostics = Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Public methods catch their own exceptions and turn them into a result. Private helpers throw
    /// DataManipulationException so that a failure inside a transaction scope leaves before
    /// Complete and rolls the work back.
    /// </summary>
    public class SharedExceptionPeriodManipulator : DataManipulatorBase, ISharedExceptionPeriodManipulator, IManipulatorNotifications
    {
        /// <summary>
        /// Capacity passed to the dbSharedExceptionPeriod constructor in Load and
        /// LoadActiveAndFutureExceptions. Objects built by the data layer in LoadAll do not receive
        /// it here.
        /// </summary>
        private const int maxExceptionPeriodsForEachSharedException = 50;

        /// <summary>
        /// A SharedExceptionPeriod has just been created
        /// Arg1: OID
        /// Arg2: Guid
        /// </summary>
        public event Action<long, Guid> Created;

        /// <summary>
        /// A SharedExceptionPeriod has just been updated
        /// Arg1: OID
        /// Arg2: Guid
        /// </summary>
        public event Action<long, Guid> Updated;

        /// <summary>
        /// A SharedExceptionPeriod has just been deleted
        /// Arg1: OID
        /// Arg2: Guid
        /// </summary>
        public event Action<long, Guid> Deleted;

        /// <summary>
        /// A SharedExceptionPeriod has just been saved or deleted
        /// Arg1: OID
        /// </summary>
        public event Action<long> SharedExceptionPeriodChanged;

        /// <summary>
        /// Cache keyed by primary key. Load adds to it on a miss, and Save and ExecuteDelete remove
        /// the entry once their transaction is done, so the next Load reads fresh data.
        /// </summary>
        private readonly ISharedExceptionCache m_SharedExceptionCache;

        /// <summary>
        /// The base constructor receives bizLayerFactory before the null check below runs, so the
        /// check only guards this class's own use of it.
        /// </summary>
        public SharedExceptionPeriodManipulator(IBusinessLayerFactory bizLayerFactory, ISharedExceptionCache sharedExceptionCache)
            : base(bizLayerFactory)
        {
            if (bizLayerFactory == null)
                throw new ArgumentNullException("bizLayerFactory");
          
            m_SharedExceptionCache = sharedExceptionCache ?? throw new ArgumentNullException("sharedExceptionCache" );
        }

        /// <summary>
        /// The OID passed in is handed to ExecuteDelete as the shared exception period OID. Any
        /// exception that escapes it becomes an ErrorWithException result with ServerRestart
        /// severity.
        /// </summary>
        public UniLockDBResult Delete(long securityLevelTimetableOid, DataContracts.DAO.dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            UniLockDBResult result;
            try
            {
                // ExecuteDelete turns DataManipulationException into a result itself, so the
                // catches below mostly see other exception types.
                result = ExecuteDelete(securityLevelTimetableOid, sessionInfo, saveToLog, showLog);
            }

            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ErrorWithException, PersistenceAction.Delete,
                  PersistFactories.ObjectInfo.Get(securityLevelTimetableOid),
                  FunctionFailSeverity.ServerRestart);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns OK only if the name check, the transaction and every notification after it
        /// succeed. A notification failure still returns an error even though the data is already
        /// committed.
        /// </summary>
        public UniLockDBResult Save(DataContracts.DAO.dbSharedExceptionPeriod sharedException, DataContracts.DAO.dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                // isNew is read before the base save, so later steps still know whether to log and
                // announce an insert or an update.
                bool isNew = sharedException.IsNewObject();

                // Generate new Guid for new dbSharedExceptionsPeriod, to match with validation check later.
                if (isNew && sharedException.Guid == Guid.Empty)
                    sharedException.Guid = Guid.NewGuid();

                
                // throw dataManipulationException if name is not unique
                DataLayerWrapped.VerifyUniqueNameComplied(UniLockObjectType.SharedExceptionPeriod, sharedException.OID, sharedException.ObjectName, PersistenceAction.Save );

                // Everything from the trigger check through the log entry commits together. A
                // throw before Complete rolls back the object, its exception rows and the log
                // entry.
                using (TransactionScope scope = TransactionScopeFactory.Get())
                {
                    // Runs before any write, so a rejected save changes nothing.
                    CheckForDeletedActiveTrigger(sharedException);

                    DataLayerWrapped.SaveBaseTypeDomObject(sharedException, UniLockObjectType.SharedExceptionPeriod, checkUnique: true);

                    sharedException.ExceptionContainer.EnsureValidPeriods();  // Undgå overlappende og cirkulære perioder
                    // The exception rows are written in PeriodBegin order after EnsureValidPeriods
                    // has adjusted the container. Both list helpers receive the OID read after the
                    // base save.
                    List<dbException> sortedExceptions = sharedException.ExceptionContainer.Elements.OrderBy(p => p.PeriodBegin).ToList();
                    // Delete runs before save for the same owner, with the same list. Either
                    // helper throws unless its result is strictly OK.
                    DeleteExceptionList (sortedExceptions, sharedException.OID);
                    SaveExceptionList(sortedExceptions, sharedException.OID);

                    DataManipulation.OperatorActionInternal.SaveLogInternal(new DataContracts.DAO.dbOperatorAction(isNew ? PollingLogNumber.SharedExceptionInserted : PollingLogNumber.SharedExceptionUpdated,
                        sharedException.OID, sharedException.ObjectName, sharedException.Guid), sessionInfo, saveToLog, showLog);
                    scope.Complete();
                }

                // Invalidation happens only after the scope is disposed, so a concurrent Load
                // cannot re-cache the pre-commit state from this save.
                m_SharedExceptionCache.RemoveByPrimaryKey(sharedException.OID);

                if (isNew)
                    Created?.Invoke(sharedException.OID,sharedException.Guid);
                else
                    Updated?.Invoke(sharedException.OID, sharedException.Guid);
                // SharedExceptionPeriodChanged is raised on both insert and update, after Created
                // or Updated.
                SharedExceptionPeriodChanged?.Invoke(sharedException.OID);

                ServerToClientMessageHandler.SendObjectChangedMessage(sharedException.OID,
                    isNew ? ObjectChangedEvent.ItemInserted : ObjectChangedEvent.ItemUpdated);

                // The engine is only told when it is available. No retry is made later if it is
                // not.
                if (IsEngineAvailable)
                    Engine.SaveSharedExceptionPeriod(sharedException.OID);    // Notify the ArcEngine that a dbSharedExceptionPeriod has been changed

                SubscriptionEngine.SetupUpdated(sharedException.Guid, sharedException.OID, isNew ? ObjectChangedEvent.ItemInserted : ObjectChangedEvent.ItemUpdated);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ErrorWithException, PersistenceAction.Save,
                  PersistFactories.ObjectInfo.Get(sharedException),
                  FunctionFailSeverity.ServerRestart);
                SyvotoTrace.Tracer.TraceError("SharedExceptionPeriodManipulator::Save  Exception  {0}", ex.ToString() );
            }
            return result;
        }

        /// <summary>
        /// Collects every object referencing the period into usedByObjects. It stays empty when
        /// nothing refers to it, and is partly filled if a later query fails.
        /// </summary>
        public UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Oid)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            usedByObjects = new UsedByObjects();

            try
            {
                long oid;
                // The OID is looked up as UniLockObjectType.SharedExceptionPeriod, since the four
                // queries below are keyed on a shared exception period OID.
                DataLayerWrapped.GetBaseTypeIdObjectOid(out oid, UniLockObjectType.SharedExceptionPeriod, identificationField, uniqueField);

                // The two timetable helpers throw unless their result is OK or empty, so "no
                // users" is not an error. Any throw skips the remaining queries.
                LoadTimetablesUsingSharedException( out var timetables, oid);
                usedByObjects.AddObjects(UniLockObjectType.Timetable, timetables);
                LoadSecurityTimetablesUsingSharedException(out var securityTimetables, oid);
                usedByObjects.AddObjects(UniLockObjectType.SecurityLevelTimetable, securityTimetables);
                // Only data exchanges of type ClientBackup are looked up, so other exchange types
                // never block a delete.
                DataLayerWrapped.LoadDataExchangesUsingSharedExceptionPeriod(out var dataExchanges, oid, DataExchangeType.ClientBackup);
                usedByObjects.AddObjects(UniLockObjectType.DataExchange, dataExchanges);
                DataLayerWrapped.LoadPersonsUsingSharedExceptionPeriod(out var persons, oid);
                usedByObjects.AddObjects(UniLockObjectType.Person, persons);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ErrorWithException, PersistenceAction.Load,
                   PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable),
                   FunctionFailSeverity.ServerRestart);
                SyvotoTrace.Tracer.TraceError(Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Cache hit returns immediately with OK. On a miss the object is resolved to an OID,
        /// loaded, given its exception list, and then cached.
        /// </summary>
        public UniLockDBResult Load(out DataContracts.DAO.dbSharedExceptionPeriod sharedException, object identificationField, DaoUniqueField uniqueField)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            sharedException = new DataContracts.DAO.dbSharedExceptionPeriod(maxExceptionPeriodsForEachSharedException);
            try
            {
                // On a hit, the out value from the cache replaces the freshly constructed object.
                if (m_SharedExceptionCache.TryGet(identificationField, uniqueField, out sharedException))
                    return result;
              
                long oid;
                DataLayerWrapped.GetBaseTypeIdObjectOid(out oid, UniLockObjectType.SharedExceptionPeriod, identificationField, uniqueField);
                
                DataLayerWrapped.LoadBaseTypeDomObject(out sharedException, UniLockObjectType.SharedExceptionPeriod, oid);
                // The exception rows are loaded separately and attached, because the base object
                // load does not fill ExceptionContainer here.
                DataLayer.LoadExceptionList(oid, 0, out var exceptions);
                sharedException.ExceptionContainer = exceptions;
                if(sharedException != null)
                    m_SharedExceptionCache.AddOrUpdate(sharedException);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError("SharedExceptionPeriodManipulator::Load  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ErrorWithException, PersistenceAction.Load, 
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.SharedExceptionPeriod),
                    FunctionFailSeverity.ServerRestart);
                SyvotoTrace.Tracer.TraceError("SharedExceptionPeriodManipulator::Load  Exception  {0}", ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads every shared exception period straight from the data layer, bypassing and not
        /// filling the cache. It issues one exception list query per object. On any failure, the
        /// dictionary holds only what was added before it.
        /// </summary>
        public UniLockDBResult LoadAll( out Dictionary<long, dbSharedExceptionPeriod> allExceptionPeriods)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            allExceptionPeriods = new Dictionary<long, dbSharedExceptionPeriod>();
            try
            {
                DataLayer.LoadAllDomObjects(out var allObjects, UniLockObjectType.SharedExceptionPeriod, null);
                foreach(dbSharedExceptionPeriod sharedException in allObjects.Cast<dbSharedExceptionPeriod>().ToList())
                {
                    DataLayer.LoadExceptionList(sharedException.OID, 0, out var exceptions);
                    sharedException.ExceptionContainer = exceptions;
                    // Indexed assignment means a repeated OID keeps the last object instead of
                    // throwing.
                    allExceptionPeriods[sharedException.OID] = sharedException;
                }
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError("SharedExceptionPeriodManipulator::LoadAll  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ErrorWithException, PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.SharedExceptionPeriod),
                    FunctionFailSeverity.ServerRestart);
                SyvotoTrace.Tracer.TraceError("SharedExceptionPeriodManipulator::LoadAll  Exception  {0}", ex.ToString());
            }
            return result;
        }

        
        
        /// <summary>
        /// Builds trimmed copies holding only name, note and exceptions not yet ended. OID and Guid
        /// are not copied, so callers must rely on the dictionary key. If LoadAll fails, its result
        /// is returned with an empty dictionary.
        /// </summary>
        public UniLockDBResult LoadActiveAndFutureExceptions( int maxNumberOfPeriods, out Dictionary<long, dbSharedExceptionPeriod> activeAndFutureExceptions)
        {
            activeAndFutureExceptions = new Dictionary<long, dbSharedExceptionPeriod>();
            
            UniLockDBResult result = LoadAll(out var fullData);
            if (result.IsOkOrEmptyResult)
            {
                // One timestamp is taken for the whole pass, so every period is judged against the
                // same instant.
                DateTime now = DateTime.Now;
                foreach (KeyValuePair<long, dbSharedExceptionPeriod> kvp in fullData)
                {
                    dbSharedExceptionPeriod partialData = new dbSharedExceptionPeriod(maxExceptionPeriodsForEachSharedException);
                    partialData.ObjectName = kvp.Value.ObjectName;
                    partialData.Note = kvp.Value.Note;
                    foreach (dbException exception in kvp.Value.ExceptionContainer.Elements)
                    {
                        // An exception ending exactly at now is kept; only ones ending strictly
                        // earlier are skipped.
                        if (exception.PeriodEnd < now)
                            continue;   // Exception period is passed
                        var newException = new dbException()
                        {
                            PeriodName = exception.PeriodName,
                            PeriodBegin = exception.PeriodBegin,
                            PeriodEnd = exception.PeriodEnd,
                            OwnerFunction = exception.OwnerFunction,
                            OwnerOid = exception.OwnerOid,
                            OwnerPriority = exception.OwnerPriority,
                            Priority = exception.Priority
                        };
                        // The cap is checked after adding. With maxNumberOfPeriods 3 and
                        // exceptions ending yesterday, tomorrow, next week, next month and next
                        // year, yesterday is skipped and the next three are kept. With 0 or less,
                        // one exception is still kept. Which ones are kept depends on the order of
                        // the source container.
                        partialData.ExceptionContainer.AddSorted(newException);
                        if (partialData.ExceptionContainer.Count >= maxNumberOfPeriods)
                            break;
                    }
                    activeAndFutureExceptions[kvp.Key] = partialData;
                }
            }
            return result;
        }

        /// <summary>
        /// Resolves the object's name and Guid first, then in one transaction checks that nothing
        /// uses it, deletes its exceptions and the object, and logs the removal. Notifications
        /// follow only after commit.
        /// </summary>
        private UniLockDBResult ExecuteDelete(long sharedExceptionOid, DataContracts.DAO.dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                DataLayerWrapped.LoadBaseTypeDomObject(out DataContracts.DAO.dbBaseTypeDOM sharedException, UniLockObjectType.SharedExceptionPeriod, sharedExceptionOid);
                // The Guid is read by reflection from the runtime type, since the loaded value is
                // typed as dbBaseTypeDOM.
                Guid sharedExceptionGuid = (Guid)sharedException?.GetType().GetProperty("Guid")?.GetValue(sharedException);

                using (TransactionScope scope = TransactionScopeFactory.Get())
                {
                    // Runs inside the scope, so a "still in use" throw rolls back before anything
                    // is deleted.
                    CheckDependencies(sharedExceptionOid);
                    // Owned exception rows are removed by OwnerOid before the owner itself.
                    DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.Exception, "OwnerOid", sharedExceptionOid);
                    DataLayerWrapped.DeleteBaseTypeIdObject(sharedExceptionOid);

                    DataManipulation.OperatorActionInternal.SaveLogInternal(new DataContracts.DAO.dbOperatorAction(PollingLogNumber.SharedExceptionRemoved,
                        sharedExceptionOid, sharedException.ObjectName, sharedExceptionGuid), null, null, sessionInfo, saveToLog, showLog);
                    scope.Complete();
                }
                m_SharedExceptionCache.RemoveByPrimaryKey(sharedExceptionOid);
                Deleted?.Invoke(sharedExceptionOid, sharedExceptionGuid);
                SharedExceptionPeriodChanged?.Invoke(sharedExceptionOid);
                BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(sharedExceptionOid, ObjectChangedEvent.ItemDeleted);
                SubscriptionEngine.SetupUpdated(sharedExceptionGuid, sharedExceptionOid, ObjectChangedEvent.ItemDeleted);
            }
            catch (DataManipulationException ex)
            {
                // A DataManipulationException raised here, including the "still in use" case,
                // becomes an ErrorWithException result. Other exceptions propagate to Delete.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.ErrorWithException, PersistenceAction.Delete,
                    PersistFactories.ObjectInfo.Get(sharedExceptionOid),
                    FunctionFailSeverity.ServerRestart);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }
            finally
            {
                // Runs on success and failure alike, so after any delete attempt the next Load
                // reads from the database.
                m_SharedExceptionCache.RemoveByPrimaryKey(sharedExceptionOid);
            }
            return result;
        }

        /// <summary>
        /// Throws with ServerRestart severity if the usage lookup itself fails. It throws with
        /// Debug severity and an OK-coded persistence info if any referencing object exists.
        /// </summary>
        private void CheckDependencies(long sharedExceptionOid)
        {
            IPersistenceInfo persistOk = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.OK, PersistenceAction.Delete,
                PersistFactories.ObjectInfo.Get(sharedExceptionOid),
                PersistFactories.MessageInfo.Get("CheckDependencies sharedExceptionOid={0}", sharedExceptionOid));

            // LoadUsedBy never throws; its result must be strictly OK here, so an empty-result
            // status would also block the delete.
            UniLockDBResult usedByResult = LoadUsedBy(out UsedByObjects usedByObjects, sharedExceptionOid);
            DataManipulationException.ThrowConditional(!usedByResult.IsOk, PersistFactories.PersistInfo.Get(usedByResult, PersistenceAction.Delete,
                PersistFactories.ObjectInfo.Get(sharedExceptionOid),
                PersistFactories.MessageInfo.Get("CheckDependencies LoadUsedBy sharedExceptionOid={0}", sharedExceptionOid)), FunctionFailSeverity.ServerRestart);
            DataManipulationException.ThrowConditional(usedByObjects.Any(), persistOk, FunctionFailSeverity.Debug);
        }



        /// <summary>
        /// Rejects the save if an exception created by an active task is no longer in the incoming
        /// container. Each active task OID must still appear as some exception's TaskOid.
        /// </summary>
        private void CheckForDeletedActiveTrigger(dbSharedExceptionPeriod exceptionPeriod)
        { 
            // Ny INSERT ingen akivering endnu
            if (exceptionPeriod.OID == 0)
                return;
         
            // Example: active tasks {7, 9} and incoming exceptions with TaskOid 7 and null leave
            // {9}, so the save is refused.
            BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Tasks.LoadActiveTasksFromExceptionPeriodOid(exceptionPeriod.OID, out var taskOids);
            HashSet<long> generatedExceptionTasks = new HashSet<long>();
            foreach (long taskOid in taskOids)
                generatedExceptionTasks.Add(taskOid);
            
            foreach (dbException exception in exceptionPeriod.ExceptionContainer.Elements)
            {
                if (exception.TaskOid != null)
                    generatedExceptionTasks.Remove((long)exception.TaskOid);
            }
            // Debug severity marks this as a rule the user broke rather than a server fault.
            if (generatedExceptionTasks.Count > 0)
                throw new DataManipulationException(UniLockDBResultEnums.ErrorWithException, "", "En periode genereret af en aktiv trigger kan ikke slettes", "", FunctionFailSeverity.Debug);
        }
        
        /// <summary>
        /// Throws unless the data layer reports strictly OK, which aborts the surrounding save
        /// transaction.
        /// </summary>
        private void SaveExceptionList(List<dbException> exceptions, long ownerOid)
        { 
            UniLockDBResult result = DataLayer.SaveExceptionList(exceptions, ownerOid);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.Exception),
                PersistFactories.MessageInfo.Get("SaveExceptionList"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.ServerRestart);
        }
        
        /// <summary>
        /// Like SaveExceptionList, anything but a strict OK throws and rolls back the save.
        /// </summary>
        private void DeleteExceptionList(List<dbException> exceptions, long ownerOid)
        { 
            UniLockDBResult result = DataLayer.DeleteExceptionList(exceptions, ownerOid, 0);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Delete, PersistFactories.ObjectInfo.Get(UniLockObjectType.Exception),
                PersistFactories.MessageInfo.Get("DeleteExceptionList"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.ServerRestart);
        }

        
        /// <summary>
        /// Loads all timetables using a certain shared exception
        /// </summary>   
        private void LoadTimetablesUsingSharedException( out DataContracts.DAO.dbOIDDictionary usedBy, long sharedExceptionPeriodId)
        {
            // Accepts an empty result, since a period with no timetables is normal.
            UniLockDBResult result = DataManipulation.Timetable.UsingSharedException(sharedExceptionPeriodId, out usedBy);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodId),
                PersistFactories.MessageInfo.Get("LoadTimetablesUsingSharedException  sharedExceptionPeriodId={0}", sharedExceptionPeriodId));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo, FunctionFailSeverity.ServerRestart);
        }

        /// <summary>Loades all security levels using a specific shared exception timetable.
        /// </summary>
        private void LoadSecurityTimetablesUsingSharedException(out DataContracts.DAO.dbOIDDictionary usedBy, long sharedExceptionPeriodId)
        {
            // Same contract as the timetable lookup: empty is fine, any other failure throws with
            // ServerRestart severity.
            UniLockDBResult result = DataManipulation.SecurityLevelTimetable.UsingSharedException(sharedExceptionPeriodId, out usedBy);
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodId),
               PersistFactories.MessageInfo.Get("LoadSecurityTimetablesUsingSharedException  sharedExceptionPeriodId={0}", sharedExceptionPeriodId));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo, FunctionFailSeverity.ServerRestart);
        }

    }
}
