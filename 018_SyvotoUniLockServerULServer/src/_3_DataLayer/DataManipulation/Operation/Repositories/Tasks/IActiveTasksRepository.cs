/*
 * Declares storage of per-task active flags: set one flag, query one task, or list the ids of
 * active tasks through an out list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks
{
    public interface IActiveTasksRepository
    {
        UniLockDBResult Update(long taskId, bool active);
        bool IsActive(long taskId);
        UniLockDBResult GetActive(out List<long> taskIds);
    }
}
