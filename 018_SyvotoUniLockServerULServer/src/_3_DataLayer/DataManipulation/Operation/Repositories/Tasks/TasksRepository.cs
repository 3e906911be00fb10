/*
 * Stores and reads tasks, together with their ordered actions and keyed conditions, in the UniLock
 * database. Every method opens its own data context from the injected factory and disposes it
 * before returning, so no entity tracking survives between calls. Writes go through the three
 * mappers: Save flattens a DomTask into a task row plus one row per action and condition. Load and
 * LoadAll read each task with both child collections and let the task mapper rebuild the domain
 * object. Results are reported as UniLockDBResult codes, with values handed back through out
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Z.EntityFramework.Plus;

#region Using

#endregion

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks
{
    public class TasksRepository : ITasksRepository, IObjectRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly ITaskMapper m_TaskMapper;
        private readonly ITaskActionMapper m_ActionMapper;
        private readonly ITaskConditionMapper m_ConditionMapper;

        #region *** Construction ***
        //---------------------------------------------------------------------
        public TasksRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory is rejected at construction, so later calls can open contexts without
            // null checks. The mappers are created here rather than injected.
            if (databaseProvider == null)
            {
                throw new ArgumentException(@"IDatabaseFactory must be provided");
            }
            m_DatabaseProvider = databaseProvider;
            m_TaskMapper = new TaskMapper();
            m_ActionMapper = new TaskActionMapper();
            m_ConditionMapper = new TaskConditionMapper();
        }
        #endregion

        #region *** Public methods ***
        //---------------------------------------------------------------------
        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The dictionary is keyed by OID with the task name as value. An empty table still
                // returns a non-null dictionary, together with EmptyResultSet.
                oidDictionary = new dbOIDDictionary(dataContext.Tasks.ToDictionary(o => o.OID, o => o.Name));
                return oidDictionary.Elements.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }

        //---------------------------------------------------------------------
        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary)
        {
            guidDictionary = new Dictionary<Guid, string>();
            return !guidDictionary.Any() ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
        }
        #region *** Identifiers ***
        //---------------------------------------------------------------------
        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList runs the query while the context is open, and the following Select is
                // LINQ to objects over that list, so identifierList can be enumerated after
                // disposal. Guid is always set to Guid.Empty.
                identifierList = dataContext.Tasks.Select(x => new { x.OID, x.Name }).ToList().Select(x => new ObjectIdentifiers
                {
                    Oid = x.OID,
                    Name = x.Name,
                    Guid = Guid.Empty
                });
                return identifierList.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
            }
        }
        #endregion

        //---------------------------------------------------------------------
        public UniLockDBResult Delete(long oid)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The Z.EntityFramework.Plus batch Delete runs each statement directly in the
                // database without SaveChanges, so the three deletes are separate statements. The
                // result code depends only on how many task rows were removed: 0 gives NotFound
                // even if child rows were deleted.
                var actionsDeleted = dataContext.Tasks
                    .Where(loc => loc.OID == oid)
                    .Delete();

                dataContext.TaskActions
                    .Where(loc => loc.Task_OID == oid)
                    .Delete();

                dataContext.TaskConditions
                    .Where(loc => loc.Task_OID == oid)
                    .Delete();

                return actionsDeleted > 0 ? UniLockDBResult.OK : UniLockDBResult.NotFound;
            }
        }

        //---------------------------------------------------------------------
        public UniLockDBResult GetName(out string name, long taskId)
        {
            // A task found with an empty or null name is reported the same way as a missing task,
            // as EmptyResultSet.
            name = string.Empty;

            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                var item = dataContext.Tasks.FirstOrDefault(o => o.OID == taskId);
                if (item != null)
                {
                    name = item.Name;
                }
            }

            return !string.IsNullOrEmpty(name) ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        //---------------------------------------------------------------------
        public UniLockDBResult GetObjectCount(out int objectCount)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                objectCount = dataContext.Tasks.Count();
            }
            return UniLockDBResult.OK;
        }

        //---------------------------------------------------------------------
        public UniLockDBResult Save(out long taskId, DomTask task)
        {
            efTasks efTask = null;
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                //No guarantees that the object saved in memory is stored in the database so need check
                if (!task.IsNewObject())
                {
                    // If the OID is not found, efTask stays null and the else branch creates a row
                    // with a newly generated id, which is returned in taskId instead of task.OID.
                    efTask = dataContext.Tasks.FirstOrDefault(t => t.OID == task.OID);
                }

                if (efTask != null)
                {
                    // need to get id to delete actions from database
                    taskId = efTask.OID;
                    // existing entity needed to remove actions, these hav to be remove becase they would eben the order when they are save back,
                    // there is no other way to know which action has been changed, because it can be move in a sequence
                    var existingActions = dataContext.TaskActions.Where(a => a.Task_OID == efTask.OID);
                    // RemoveRange only marks the old rows. They are deleted in the same
                    // SaveChanges as the rows re-added below, so the rewrite of actions and
                    // conditions commits together.
                    dataContext.TaskActions.RemoveRange(existingActions);
                    var existingConditions = dataContext.TaskConditions.Where(a => a.Task_OID == efTask.OID);
                    dataContext.TaskConditions.RemoveRange(existingConditions);
                }
                else
                {
                    // New ids continue after the highest existing OID; for example, a maximum of
                    // 500 gives 501. With an empty table, the first id is one above the base OID
                    // for the Task object type.
                    taskId = 1 + (dataContext.Tasks.Any() ?
                        // ReSharper disable once ReplaceWithSingleCallToMax
                        dataContext.Tasks.Select(o => o.OID).Max() :
                        UniLockOID.GetBaseOID(UniLockObjectType.Task));

                    efTask = new efTasks {OID = taskId};
                    dataContext.Tasks.Add(efTask);
                }
                m_TaskMapper.MapToEntityObject(task, efTask);

                // Each action is stored with its position in task.Actions as Index (0, 1, 2, ...),
                // so the sequence is recorded in the rows. Action types the mapper does not handle
                // return null and are dropped.
                var index = 0;
                foreach (var action in task.Actions)
                {
                    var efAction = m_ActionMapper.MapToEntityObject(EfConverters.DomainObjectInfo<DomTaskAction>.Get(action, taskId, index++));
                    if (efAction != null)
                    {
                        dataContext.TaskActions.Add(efAction);
                    }
                }

                foreach (KeyValuePair<int, DomTaskCondition> condition in task.Conditions)
                {
                    // Conditions pass their dictionary key as the index instead of a running
                    // counter.
                    var efCondition = m_ConditionMapper.MapToEntityObject(EfConverters.DomainObjectInfo<DomTaskCondition>.Get(condition.Value, taskId, condition.Key));
                    if (efCondition != null)
                    {
                        dataContext.TaskConditions.Add(efCondition);
                    }
                }

                // A single SaveChanges commits the removals, the task row and all added child
                // rows.
                dataContext.SaveChanges();
                return UniLockDBResult.OK;
            }
        }

        //---------------------------------------------------------------------
        public UniLockDBResult Load(out DomTask task, long taskId)
        {
            task = null;
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Both child collections are eagerly included because the mapper reads them after
                // the context is disposed. AsNoTracking skips change tracking since the entities
                // are only read.
                var efTask = dataContext.Tasks
                    .Include(t => t.TaskConditions)
                    .Include(t => t.TaskActions)
                    .AsNoTracking()
                    .FirstOrDefault(t => t.OID == taskId);

                if (efTask != null)
                {
                    task = m_TaskMapper.MapToDomainObject(efTask);
                }
            }

            return task == null ? UniLockDBResult.EmptyResultSet : UniLockDBResult.OK;
        }

        //---------------------------------------------------------------------
        public UniLockDBResult LoadAll(out List<DomTask> tasks)
        {
            tasks = new List<DomTask>();
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Every task is loaded with its actions and conditions in one query. An empty
                // table returns an empty list, never null, with EmptyResultSet.
                var efTasks = dataContext.Tasks
                    .Include(t => t.TaskConditions)
                    .Include(t => t.TaskActions)
                    .AsNoTracking()
                    .ToList();
                foreach (var efTask in efTasks)
                {
                    tasks.Add(m_TaskMapper.MapToDomainObject(efTask));
                }
            }
            return tasks.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        //---------------------------------------------------------------------
        public UniLockDBResult IsNameValid(long taskId, string name)
        {
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                if (string.IsNullOrEmpty(name))
                {
                    return UniLockDBResult.NameEmpty;
                }

                // A taskId of 0 marks a task not yet saved, so any task with the same name
                // conflicts. For a saved task its own row is excluded, so keeping its current name
                // returns OK.
                if ((taskId == 0) &&
                    (dataContext.Tasks.Any(o => o.Name == name)))
                {
                    return UniLockDBResult.NotUnique;
                }

                return dataContext.Tasks.Any(o => (o.OID != taskId) && (o.Name == name)) ? UniLockDBResult.NotUnique : UniLockDBResult.OK;
            }
        }

        //---------------------------------------------------------------------
        public UniLockDBResult LoadFromUsedByObjectId(out List<DomTask> tasks, long usedByObjectId)
        {
            tasks = new List<DomTask>();
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Collects the ids of tasks that refer to usedByObjectId, either through a shared
                // exception period action or through a control point input condition. Union
                // removes ids found by both, so each task is loaded once.
                var taskIdList = dataContext.TaskActions.OfType<efTaskActionSharedExceptionPeriod>().Where(a => a.SharedExceptionPeriod_OID == usedByObjectId).Select(a => a.Task_OID)
                    .Union(dataContext.TaskConditions.OfType<efTaskConditionControlPointInput>().Where(c => c.ControlPoint_OID == usedByObjectId).Select(c => c.Task_OID));

                foreach (var id in taskIdList)
                {
                    // Each id is loaded through Load, which opens its own context while this one
                    // is still open. Ids whose load does not return OK are skipped.
                    if (Load(out var task, id).IsOk)
                    {
                        tasks.Add(task);
                    }
                }
            }

            return tasks.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        //---------------------------------------------------------------------
        public UniLockDBResult LoadActiveTasksFromExceptionPeriodOid(long sharedExceptionOid, out List<long> taskOids)
        {
            taskOids = new List<long>();
            using (var dataContext = m_DatabaseProvider.GetUniLockDataContext())
            {
                // list of two tables, compares them and queries actions on enable and periods that belong to task
                // final result would contain task id and is it enabled
                var checkedTasks = from t in dataContext.Tasks
                    join con in dataContext.TaskActions.OfType<efTaskActionSharedExceptionPeriod>() on t.OID equals con.Task_OID
                    select new { t.OID, t.Enabled, con.SharedExceptionPeriod_OID } into x
                    where x.SharedExceptionPeriod_OID == sharedExceptionOid && x.Enabled.HasValue && x.Enabled.Value
                    select new { x.OID };

                // get ids of active tasks
                var tasksIds = from t in checkedTasks
                    join at in dataContext.ActiveTasks on t.OID equals at.Task_OID
                    select new { t.OID };
                
                // Enumerating tasksIds runs both joined queries as one database query. It selects
                // enabled tasks (a null Enabled counts as disabled) that have an action on
                // sharedExceptionOid and also have a row in ActiveTasks.
                foreach (var id in tasksIds)
                {
                    taskOids.Add(id.OID);
                }
            }
            return taskOids.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }
        #endregion
    }
}
