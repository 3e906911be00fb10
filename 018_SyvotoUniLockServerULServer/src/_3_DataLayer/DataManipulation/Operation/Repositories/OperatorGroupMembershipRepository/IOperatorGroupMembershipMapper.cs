using System;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroupMembershipRepository
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorGroupMembershipMapper carries out.
    /// </summary>
    internal interface IOperatorGroupMembershipMapper
    {
        Common.Types.DataContracts.DAO.OperatorGroupMembership MapToDomainObject(efOperatorGroupMembership entityObject);
        void MapToEntityObject(Common.Types.DataContracts.DAO.OperatorGroupMembership domainObject, efOperatorGroupMembership entityObject);
    }
}
