using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorRightMapper carries out.
    /// </summary>
    internal interface IOperatorRightMapper
    {
        DomOperatorRight MapToDomainObject(efOperatorGroupRights entityObject);
        efOperatorGroupRights MapToEntityObject(DomOperatorRight domainObject);
    }
}
