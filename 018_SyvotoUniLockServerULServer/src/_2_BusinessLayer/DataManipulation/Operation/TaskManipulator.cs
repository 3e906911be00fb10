/*
 * Manages task records for the business layer by wrapping a task repository and an active-task
 * repository, keeping an in-memory TaskCache keyed by task OID, and turning repository failures
 * and SqlExceptions into UniLockDBResult values. Save, Delete and Update each run their database
 * writes inside a TransactionScope. Save and Delete write an operator log entry inside that same
 * scope, and after the commit they notify clients through the server-to-client message handler.
 * Reads check the cache before the repository, and LoadAll fills the whole cache from the database
 * the first time it finds the cache empty. Cache change notifications are relayed through
 * CacheChanged, and a successful delete also raises Deleted.
 */
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// All public methods except IsActive report their outcome as a UniLockDBResult; a SqlException
    /// is caught and converted into that result rather than thrown to the caller.
    /// </summary>
    public class TaskManipulator : ITaskManipulator
    {
        #region private members
        /// <summary>
        /// Queried on each call rather than stored, to reach the operator log handler and the
        /// server-to-client message handler.
        /// </summary>
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ITasksRepository m_TasksRepository;
        private readonly IActiveTasksRepository m_ActiveTasksRepository;
        /// <summary>
        /// Each write operation asks it for a new scope, so separate calls never share a
        /// transaction.
        /// </summary>
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        /// <summary>
        /// Builds the UniLockDBResult and object-info values returned on the failure paths.
        /// </summary>
        private readonly IPersistenceFactories m_PersistFactories;
        /// <summary>
        /// Holds DomTask objects keyed by OID. InitializeCache fills it in one step, Save and Load
        /// add or replace single entries, and Delete removes them.
        /// </summary>
        private readonly ITaskCache m_TaskCache;
        #endregion
        #region public members
        /// <summary>
        /// Relayed from the inner cache by TaskCacheChanged.
        /// </summary>
        public event Action CacheChanged;
        #endregion
        #region constructor
        /// <summary>
        /// The three injected dependencies are required. Transaction factory, persistence factories
        /// and cache are created here, so each instance owns a separate cache that starts empty.
        /// </summary>
        public TaskManipulator(IBusinessLayerFactory bizLayerFactory, ITasksRepository tasksRepository, IActiveTasksRepository activeTasksRepository)
        {
            if (bizLayerFactory == null)
            {
                throw new ArgumentNullException("bizLayerFactory");
            }
            if (tasksRepository == null)
            {
                throw new ArgumentNullException("tasksRepository");
            }
            if (activeTasksRepository == null)
            {
                throw new ArgumentNullException("activeTasksRepository");
            }
            m_BizLayerFactory = bizLayerFactory;
            m_TasksRepository = tasksRepository;
            m_ActiveTasksRepository = activeTasksRepository;

            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
            m_TaskCache = new TaskCache();
            // Subscribed before any method can touch the cache, so every cache change from here on
            // reaches CacheChanged.
            m_TaskCache.CacheChanged += TaskCacheChanged;
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when nothing subscribes to CacheChanged.
        /// </summary>
        private void TaskCacheChanged()
        {
            CacheChanged?.Invoke();            
        }
        #endregion
        
        /// <summary>
        /// Raised only after a delete transaction has completed, with the OK result and the deleted
        /// task id.
        /// </summary>
        public event Action<UniLockDBResult, long> Deleted;
        #region public methods
        /// <summary>
        /// taskId starts at 0 and is still 0 if the name check fails. Otherwise the repository's
        /// save sets it.
        /// </summary>
        public UniLockDBResult Save(out long taskId, DomTask task, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            taskId = 0;
            UniLockDBResult dbResult;
            try
            {
                // Runs before the transaction is opened and rewrites task.ObjectName in place, so
                // the caller's object keeps the trimmed name even if the save fails.
                if (!(dbResult = VerifyUniqueNameComplied(task)).IsOk)
                {
                    return dbResult;
                }
                // Taken before the write, so that assigning the OID below cannot change it. It
                // picks both the log entry type (configured or modified) and the client event
                // (added or modified).
                bool isNew = task.IsNewObject();

                // The task row and its log entry commit together. Returning early disposes the
                // scope without Complete, which rolls back whatever was written.
                using (TransactionScope transactionScope = m_TransactionScopeFactory.Get())
                {
                    if (!(dbResult = SaveTask(out taskId, task)).IsOk)
                    {
                        return dbResult;
                    }

                    // Copies the generated id onto the task so that the log entry and the cached
                    // object carry it.
                    task.OID = taskId;
                    ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal
                        .SaveLogInternal(new dbOperatorAction(isNew
                            ? Common.Types.DataContracts.Enums.PollingLogNumber.TaskConfigured
                            : Common.Types.DataContracts.Enums.PollingLogNumber.TaskModified, taskId,
                            task.ObjectName), sessionInfo, saveToLog, showLog);

                    // Reached only after both writes succeed; an exception from SaveLogInternal
                    // leaves the scope uncompleted.
                    transactionScope.Complete();
                }

                // These assignments happen after the commit and only change the in-memory child
                // objects that go into the cache.
                foreach (DomTaskAction taskAction in task.Actions)
                {
                    taskAction.TaskId = taskId;
                }

                foreach (DomTaskCondition condition in task.Conditions.Values)
                {
                    condition.TaskId = taskId;
                }

                // The cache and clients are updated only after a committed save, so a rolled-back
                // save is neither cached nor announced.
                m_TaskCache.AddOrUpdateElement(taskId, task);
                m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(
                    taskId,
                    isNew
                        ? Common.Types.DataContracts.Enums.ObjectChangedEvent.Added
                        : Common.Types.DataContracts.Enums.ObjectChangedEvent.Modified);
            }
            catch (DataManipulationException ex)
            {
                // The exception already carries a complete result, which is returned unchanged.
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Save  DataManipulationException  {0}", ex.ToString());
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // The object info is built from the task's type, because a new task may not have
                // an id yet.
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Write,
                    m_PersistFactories.ObjectInfo.Get(task.ObjectType),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Save  Exception  {0}", ex.ToString());
            }

            return dbResult;
        }

        /// <summary>
        /// Deactivation, deletion, the log entry and cache removal all happen inside one scope.
        /// Deleted and the client message follow only once that scope has completed.
        /// </summary>
        public UniLockDBResult Delete(long taskId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            UniLockDBResult dbResult;
            try
            {
                using (TransactionScope transactionScope = m_TransactionScopeFactory.Get())
                {
                    // Clears the task's active state first, inside the same scope, so a later
                    // failure rolls this back as well.
                    if (!(dbResult = UpdateActiveTasks(taskId, false)).IsOk)
                    {
                        return dbResult;
                    }

                    // DeleteTask reads the task name before deleting the row, because the log
                    // entry below needs it.
                    if (!(dbResult = DeleteTask(out string name, taskId)).IsOk)
                    {
                        return dbResult;
                    }

                    ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal
                        .SaveLogInternal(new dbOperatorAction(Common.Types.DataContracts.Enums.PollingLogNumber.TaskDeleted, taskId, name), null, null, sessionInfo, saveToLog, showLog);

                    // Removed inside the scope, before Complete is called.
                    m_TaskCache.RemoveElement(taskId);

                    transactionScope.Complete();
                }

                // At this point dbResult holds the OK result from DeleteTask.
                NotifyDeleted(dbResult, taskId);
                m_BizLayerFactory.GetServerToClientMessageHandler().SendObjectChangedMessage(taskId, Common.Types.DataContracts.Enums.ObjectChangedEvent.Deleted);

            }
            catch (DataManipulationException ex)
            {
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Delete  DataManipulationException  {0}", ex.ToString());
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Delete,
                    m_PersistFactories.ObjectInfo.Get(taskId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Delete  Exception  {0}", ex.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Cache-first lookup. For example, the first Load of id 5 misses, reads the repository and
        /// caches the task on success; a second Load of 5 is served from the cache without a
        /// database read. A failed read caches nothing.
        /// </summary>
        public UniLockDBResult Load(out DomTask task, long taskId)
        {
            // Stays null unless the cache or the repository provides a task.
            task=null;
            UniLockDBResult dbResult;
            try
            {
                if (m_TaskCache.TryGetValue(taskId, out task))
                {
                    dbResult = UniLockDBResult.OK;
                }
                else
                {
                    dbResult = LoadTaskFromId(out task, taskId);
                    if (dbResult.IsOk)
                    {
                        m_TaskCache.AddOrUpdateElement(taskId, task);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(taskId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Load  Exception  {0}", ex.ToString());
            }

            return dbResult;
        }

        /// <summary>
        /// The database is read only when the cache holds no entries. Any entry, even one added by
        /// Load or Save, skips the read, so the result is whatever the cache holds.
        /// </summary>
        public UniLockDBResult LoadAll(out List<DomTask> allTasks)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            allTasks = new List<DomTask>();
            try
            {
                if (m_TaskCache == null || m_TaskCache.GetItemCount()==0)
                {
                    // If initialisation fails, allTasks stays the empty list created above, and
                    // the failure result is returned.
                    dbResult = InitializeCache();
                }

                if (dbResult.IsOk)
                {
                    // Copies the cached values into a new list, so changing the list does not
                    // change the cache.
                    allTasks = m_TaskCache.GetValues().ToList();
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(DebugInfo.GetMethodInfo()),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Load  Exception  {0}", ex.ToString());
            }

            return dbResult;
        }

        /// <summary>
        /// Goes straight to the repository; the tasks found here are not added to the cache.
        /// </summary>
        public UniLockDBResult LoadFromUsedByObject(out List<DomTask> tasks, long usedByObjectId)
        {
            tasks = new List<DomTask>();
            UniLockDBResult dbResult;
            try
            {
                dbResult = LoadTaskFromUsedByObjectId(out tasks, usedByObjectId);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(usedByObjectId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::LoadFromUsedByObject  Exception  {0}", ex.ToString());
            }

            return dbResult;
        }

        /// <summary>
        /// Returns task OIDs only. A repository failure is rewrapped with the exception period OID
        /// as its object info.
        /// </summary>
        public UniLockDBResult LoadActiveTasksFromExceptionPeriodOid(long sharedExceptionOid, out List<long> taskOids)
        {
            taskOids = new List<long>();
            UniLockDBResult dbResult;
            try
            {
                // The repository assigns taskOids itself, replacing the empty list set above.
                dbResult = m_TasksRepository.LoadActiveTasksFromExceptionPeriodOid(sharedExceptionOid, out taskOids);
                if (!dbResult.IsOk)
                {
                    dbResult = m_PersistFactories.UniLockDbResult.Get(dbResult.Result,
                        PersistenceAction.Read,
                        m_PersistFactories.ObjectInfo.Get(sharedExceptionOid),
                        Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(sharedExceptionOid),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::LoadFromUsedByObject  Exception  {0}", ex.ToString());
            }

            return dbResult;
           
        }
        
        /// <summary>
        /// Changes only the active state, in its own scope. Complete is called whether or not the
        /// returned result is OK.
        /// </summary>
        public UniLockDBResult Update(long taskId, bool active)
        {
            UniLockDBResult dbResult;
            try
            {
                using (TransactionScope transactionScope = m_TransactionScopeFactory.Get())
                {
                    dbResult = UpdateActiveTasks(taskId, active);

                    transactionScope.Complete();
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(taskId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Update  Exception  {0}", ex.ToString());
            }

            return dbResult;
        }

        /// <summary>
        /// Returns false both when the task is inactive and when the query throws a SqlException;
        /// only the trace output shows which case happened.
        /// </summary>
        public bool IsActive(long taskId)
        {
            try
            {
                return  m_ActiveTasksRepository.IsActive(taskId);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                SyvotoTrace.Tracer.TraceError("TaskManipulator::IsActive  Exception  {0}", ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// Reads active task ids straight from the active-task repository, without the cache.
        /// Failures are described by the task object type rather than by a specific id.
        /// </summary>
        public UniLockDBResult GetActive(out List<long> taskIds)
        {
            taskIds = new List<long>();
            UniLockDBResult dbResult;
            try
            {
                dbResult = GetActiveTasks(out taskIds);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.Task),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::GetActive  Exception  {0}", ex.ToString());
            }

            return dbResult;
        }

        /// <summary>
        /// Loads every task and replaces the cache contents when the result is OK or empty. For
        /// example, tasks with OIDs 3 and 7 become cache keys 3 and 7. Two tasks sharing an OID
        /// make ToDictionary throw an ArgumentException, which is not caught here.
        /// </summary>
        public UniLockDBResult InitializeCache()
        {
            UniLockDBResult dbResult;
            try
            { 
                
                dbResult = m_TasksRepository.LoadAll(out List<DomTask> allTasks);
                if (dbResult.IsOkOrEmptyResult)
                {
                    m_TaskCache.InitCache(allTasks.ToDictionary(at => at.OID));
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex,
                    Common.Types.DataContracts.Enums.UniLockDBResultEnums.PersistenceFailure,
                    PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(DebugInfo.GetMethodInfo()),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
                SyvotoTrace.Tracer.TraceError("TaskManipulator::Load  Exception  {0}", ex.ToString());
            }

            return dbResult;
        }
        #endregion
        #region private methods
         /// <summary>
         /// Normalises the name (trim, then remove illegal characters) before the repository checks
         /// that it is unique. The task's own OID is passed along with the name. A null ObjectName
         /// throws from Trim, and Save does not catch that exception.
         /// </summary>
         private UniLockDBResult VerifyUniqueNameComplied(DomTask task)
        {
            task.ObjectName = task.ObjectName.Trim().RemoveIllegalCharacters();
            UniLockDBResult dbResult = m_TasksRepository.IsNameValid(task.OID, task.ObjectName);
            if(!dbResult.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.UniqueName,
                    m_PersistFactories.ObjectInfo.Get(task.ObjectType),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
            }

            return dbResult;
        }
    
        /// <summary>
        /// The same pattern is used by all the private repository wrappers below: the repository
        /// result is returned as is when OK, and is otherwise rebuilt with the matching persistence
        /// action and object info at Error severity.
        /// </summary>
        private UniLockDBResult SaveTask(out long taskId, DomTask task)
        {
            UniLockDBResult dbResult = m_TasksRepository.Save(out taskId, task);
            if (!dbResult.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Write,
                    m_PersistFactories.ObjectInfo.Get(task.ObjectType),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
            }
            return dbResult;
        }

        private UniLockDBResult DeleteTask(out string name, long taskId)
        {
            // The result of the name lookup is not checked; the name is used only for the delete
            // log entry.
            m_TasksRepository.GetName(out name, taskId);

            UniLockDBResult dbResult = m_TasksRepository.Delete(taskId);
            if (!dbResult.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Delete,
                    m_PersistFactories.ObjectInfo.Get(taskId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
            }

            return dbResult;
        }

        private UniLockDBResult LoadTaskFromId(out DomTask task, long taskId)
        {
            UniLockDBResult dbResult = m_TasksRepository.Load(out task, taskId);

            if (!dbResult.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(taskId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
            }

            return dbResult;
        }

        private UniLockDBResult LoadTaskFromUsedByObjectId(out List<DomTask> tasks, long usedByObjectId)
        {
            UniLockDBResult dbResult = m_TasksRepository.LoadFromUsedByObjectId(out tasks, usedByObjectId);

            if (!dbResult.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(usedByObjectId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
            }

            return dbResult;
        }

        /// <summary>
        /// Reports a failed active-state write as a Write action on the given task id.
        /// </summary>
        private UniLockDBResult UpdateActiveTasks(long taskId, bool active)
        {
            UniLockDBResult dbResult = m_ActiveTasksRepository.Update(taskId, active);
            if (!dbResult.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Write,
                    m_PersistFactories.ObjectInfo.Get(taskId),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
            }
            return dbResult;
        }

        private UniLockDBResult GetActiveTasks(out List<long> taskIds)
        {
            UniLockDBResult dbResult = m_ActiveTasksRepository.GetActive(out taskIds);
            if (!dbResult.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.Task),
                    Common.Types.DataContracts.Enums.FunctionFailSeverity.Error);
            }
            return dbResult;
        }
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void NotifyDeleted(UniLockDBResult result, long taskId)
        {
            Deleted?.Invoke(result, taskId);
        }
        #endregion
    }
}
