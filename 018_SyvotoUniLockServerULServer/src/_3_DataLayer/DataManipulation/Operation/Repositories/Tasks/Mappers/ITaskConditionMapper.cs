using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    /// <summary>
    /// Mapping between the entity and domain objects that TaskConditionMapper carries out.
    /// </summary>
    internal interface ITaskConditionMapper
    {
        DomainObjectInfo<DomTaskCondition> MapToDomainObject(efTaskConditions entityObject);
        efTaskConditions MapToEntityObject(DomainObjectInfo<DomTaskCondition> domainObjectInfo);
    }
}
