/*
 * Declares how tasks are stored and loaded: singly, all at once, or by the id of the object that
 * uses them. Status comes back as UniLockDBResult and the data through out parameters.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks
{
    public interface ITasksRepository : IObjectRepository
    {
        UniLockDBResult Save(out long taskId, DomTask task);
        UniLockDBResult Load(out DomTask task, long taskId);
        UniLockDBResult LoadAll(out List<DomTask> tasks);
        UniLockDBResult LoadFromUsedByObjectId(out List<DomTask> tasks, long usedByObjectId);
        /// <summary>
        /// Unlike the other methods, the out list here comes second and holds task ids rather than
        /// tasks.
        /// </summary>
        UniLockDBResult LoadActiveTasksFromExceptionPeriodOid(long sharedExceptionOid, out List<long> taskOids);
    }
}
