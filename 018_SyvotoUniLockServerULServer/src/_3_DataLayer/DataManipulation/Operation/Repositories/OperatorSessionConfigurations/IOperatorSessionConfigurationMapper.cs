using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorSessionConfigurationMapper carries out.
    /// </summary>
    internal interface IOperatorSessionConfigurationMapper
    {
        OperatorSessionConfiguration MapToDomainObject(efOperatorSessionConfigurations entityObject);
        void MapToEntityObject(OperatorSessionConfiguration domainObject, efOperatorSessionConfigurations entityObject);
    }
}
