using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorGroupMembershipMapper carries out.
    /// </summary>
    internal interface IOperatorGroupMembershipMapper
    {
        void MapToDomainObject(DomOperator domainObject, efOperatorGroupMembership entityObject);
        void MapToEntityObject(efOperatorGroupMembership entityObject, DomOperator domainObject);
    }
}
