using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    /// <summary>
    /// Mapping between the entity and domain objects that TaskActionMapper carries out.
    /// </summary>
    internal interface ITaskActionMapper
    {
        DomTaskAction MapToDomainObject(efTaskActions entityObject);
        efTaskActions MapToEntityObject(DomainObjectInfo<DomTaskAction> domainObjectInfo);
    }
}
