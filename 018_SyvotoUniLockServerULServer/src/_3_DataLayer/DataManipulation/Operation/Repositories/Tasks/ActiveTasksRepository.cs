/*
 * Tracks which tasks are running by keeping an ActiveTasks row per task OID next to the Tasks
 * table. It stamps LastStarted and LastStopped when a task changes state. Update turns a task on
 * or off, IsActive checks one task and GetActive lists active OIDs. Each call opens and disposes
 * its own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Z.EntityFramework.Plus;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks
{
    public class ActiveTasksRepository : IActiveTasksRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public ActiveTasksRepository(IDataLayerOperationFactory databaseProvider)
        {
            if (databaseProvider == null)
            {
                throw new ArgumentException("IDatabaseFactory must be provided");
            }
            m_DatabaseProvider = databaseProvider;
        }

        #region IActiveTaskRepository

        /// <summary>
        /// It returns NotFound before any write when no task has the OID. Activating a task that is
        /// already active changes nothing.
        /// </summary>
        public UniLockDBResult Update(long taskId, bool active)
        {
            using (var uniLock = m_DatabaseProvider.GetUniLockDataContext())
            {
                var task = uniLock.Tasks.FirstOrDefault(o => o.OID == taskId);

                if (task == null)
                {
                    return UniLockDBResult.NotFound;
                }

                var isActive = uniLock.ActiveTasks.Any(t => t.Task_OID == taskId);

                if (active)
                {
                    if (!isActive)
                    {
                        uniLock.ActiveTasks.Add(new efActiveTasks
                        {
                            Task_OID = taskId
                        });

                        // DateTime.Now gives local time.
                        task.LastStarted = DateTime.Now;
                    }
                }
                else
                {
                    // This Z.EntityFramework.Plus batch delete runs straight against the database,
                    // before and apart from SaveChanges below. It also runs when the task is
                    // inactive, matching no rows.
                    uniLock.ActiveTasks.Where(at => at.Task_OID == taskId).Delete();

                    // isActive was read before the delete, so LastStopped is stamped only on a
                    // real active-to-inactive change.
                    if (isActive)
                    {
                        task.LastStopped = DateTime.Now;
                    }
                }
                uniLock.SaveChanges();
            }
            return UniLockDBResult.OK;
        }

        public bool IsActive(long taskId)
        {
            using (var uniLock = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Both checks must pass, so an ActiveTasks row whose task is gone counts as
                // inactive.
                return uniLock.Tasks.Any(t => t.OID == taskId) && uniLock.ActiveTasks.Any(t => t.Task_OID == taskId);
            }
        }

        public UniLockDBResult GetActive(out List<long> taskIds)
        {
            taskIds = new List<long>();

            using (var uniLock = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Every ActiveTasks OID is read without checking Tasks.
                taskIds.AddRange(uniLock.ActiveTasks.Select(t => t.Task_OID));
            }

            // With no active tasks it returns EmptyResultSet and an empty, non-null list.
            return taskIds.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        #endregion IActiveTaskRepository
    }
}
