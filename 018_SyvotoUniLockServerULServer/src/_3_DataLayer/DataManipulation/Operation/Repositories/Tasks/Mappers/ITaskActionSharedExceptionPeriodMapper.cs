using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    /// <summary>
    /// Mapping between the entity and domain objects that TaskActionSharedExceptionPeriodMapper carries out.
    /// </summary>
    internal interface ITaskActionSharedExceptionPeriodMapper
    {
        DomTaskActionSharedExceptionPeriod MapToDomainObject(efTaskActionSharedExceptionPeriod entityObject);
        efTaskActionSharedExceptionPeriod MapToEntityObject(DomTaskActionSharedExceptionPeriod domainObjectInfo);
    }
}
