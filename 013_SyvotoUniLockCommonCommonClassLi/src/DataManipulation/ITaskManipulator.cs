/*
 * Contract for DomTask records and their active state. Save hands back a task id through taskId;
 * tasks can be loaded by id, all at once, or by the object that uses them, and deleted by id.
 * Update, IsActive and GetActive work on the active flag, while InitializeCache and CacheChanged
 * tie it to a cache.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface ITaskManipulator
  {
    event Action CacheChanged;
    /// <summary>
    /// Deleted passes the UniLockDBResult of the delete together with the task id.
    /// </summary>
    event Action<UniLockDBResult, long> Deleted;

    UniLockDBResult Save(out long taskId, DomTask task, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    UniLockDBResult Delete(long taskId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    UniLockDBResult Load(out DomTask task, long taskId);
    UniLockDBResult LoadAll(out List<DomTask> allTasks);
    UniLockDBResult LoadFromUsedByObject(out List<DomTask> tasks, long usedByObjectId);

    UniLockDBResult LoadActiveTasksFromExceptionPeriodOid(long sharedExceptionOid, out List<long> taskOids);

    UniLockDBResult Update(long taskId, bool active);
    bool IsActive(long taskId);
    UniLockDBResult GetActive(out List<long> taskIds);
    UniLockDBResult InitializeCache();
  }
}
