/*
 * Converts task actions between domain objects and Entity Framework rows by checking the concrete
 * subtype and handing it to the shared exception period mapper. That is the only subtype handled
 * here, so any other subtype maps to null. After the subtype mapper builds its result, the columns
 * that link the action to its task are filled in on top of it.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    class TaskActionMapper : ITaskActionMapper
    {
        private readonly ITaskActionSharedExceptionPeriodMapper m_SharedExceptionPeriodMapper;

        #region *** Ctor ***
        //---------------------------------------------------------------------
        public TaskActionMapper()
        {
            m_SharedExceptionPeriodMapper = new TaskActionSharedExceptionPeriodMapper();
        }
        #endregion


        #region *** Implementation of IMapper<DomTaskAction,efTaskActions> ***
        //---------------------------------------------------------------------
        public DomTaskAction MapToDomainObject(efTaskActions entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            DomTaskAction domainObject = null;
            // Only efTaskActionSharedExceptionPeriod rows are converted. Any other action row
            // leaves domainObject null, and that null is returned, so callers must skip it.
            if (entityObject is efTaskActionSharedExceptionPeriod entitySharedExceptionPeriod)
            {
                domainObject = m_SharedExceptionPeriodMapper.MapToDomainObject(entitySharedExceptionPeriod);
            }
            if (domainObject != null)
            {
                domainObject.TaskId = entityObject.Task_OID;
            }
            return domainObject;
        }

        //---------------------------------------------------------------------
        public efTaskActions MapToEntityObject(DomainObjectInfo<DomTaskAction> domainObjectInfo)
        {
            if (domainObjectInfo == null)
            {
                return null;
            }

            efTaskActions entityObject = null;
            if (domainObjectInfo.DomainObject is DomTaskActionSharedExceptionPeriod domTaskActionScheduler)
            {
                entityObject = m_SharedExceptionPeriodMapper.MapToEntityObject(domTaskActionScheduler);
            }
            if (entityObject != null)
            {
                // Oid carries the id of the owning task, not the action's own id; Save in
                // TasksRepository passes the task id here. A null Index is stored as 0.
                entityObject.Task_OID = domainObjectInfo.Oid;
                entityObject.Index = domainObjectInfo.Index.GetValueOrDefault();
                entityObject.Type = (int)domainObjectInfo.DomainObject.Type; // needed for filtering type in queries
            }
            return entityObject;
        }
        #endregion
    }
}
