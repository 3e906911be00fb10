/*
 * Copies the shared exception period reference and its action between the domain action and its
 * database row, storing the action enum as an integer.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    class TaskActionSharedExceptionPeriodMapper : ITaskActionSharedExceptionPeriodMapper
    {
        #region *** Implementation of IMapper<DomTaskActionSharedExceptionPeriod,efTaskActionSharedExceptionPeriod> ***
        //---------------------------------------------------------------------
        public DomTaskActionSharedExceptionPeriod MapToDomainObject(efTaskActionSharedExceptionPeriod entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // An Action integer with no matching TaskSharedExceptionPeriodActionType member falls
            // back to Activate instead of throwing, so this column never stops a row from loading.
            // Task id, index and type are set by TaskActionMapper, not here.
            return new DomTaskActionSharedExceptionPeriod
            {
                SharedExceptionPeriodId = entityObject.SharedExceptionPeriod_OID,
                Action = Enum.IsDefined(typeof(TaskSharedExceptionPeriodActionType), entityObject.Action) ? (TaskSharedExceptionPeriodActionType)entityObject.Action : TaskSharedExceptionPeriodActionType.Activate,
            };
        }
        //---------------------------------------------------------------------
        public efTaskActionSharedExceptionPeriod MapToEntityObject(DomTaskActionSharedExceptionPeriod domainObjectInfo)
        {
            if (domainObjectInfo == null)
            {
                return null;
            }

            // The enum is written as its integer value, which is the same number MapToDomainObject
            // checks when reading it back.
            return new efTaskActionSharedExceptionPeriod
            {
                SharedExceptionPeriod_OID = domainObjectInfo.SharedExceptionPeriodId,
                Action = (int)domainObjectInfo.Action
            };
        }
        #endregion
    }
}
