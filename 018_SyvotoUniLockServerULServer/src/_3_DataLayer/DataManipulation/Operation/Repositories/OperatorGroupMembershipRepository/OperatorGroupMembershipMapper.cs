/*
 * Maps operator group memberships, each linking an operator GUID to an operator group GUID.
 * Reading builds a new domain object. Writing fills an entity supplied by the caller instead of
 * creating one, so the caller attaches it to a context.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroupMembershipRepository
{
    internal class OperatorGroupMembershipMapper : IOperatorGroupMembershipMapper,
        EfConverters.ICreateDomainObjectMapper<Common.Types.DataContracts.DAO.OperatorGroupMembership, efOperatorGroupMembership>,
        EfConverters.IUpdateEntityObjectMapper<Common.Types.DataContracts.DAO.OperatorGroupMembership, efOperatorGroupMembership>
    {
        public Common.Types.DataContracts.DAO.OperatorGroupMembership MapToDomainObject(efOperatorGroupMembership entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            var domainObject = new Common.Types.DataContracts.DAO.OperatorGroupMembership()
            {
                Guid = entityObject.Guid,
                OperatorGroupGuid = entityObject.OperatorGroup_Guid,
                OperatorGuid = entityObject.Operator_Guid
            };

            return domainObject;
        }

        public void MapToEntityObject(Common.Types.DataContracts.DAO.OperatorGroupMembership domainObject, efOperatorGroupMembership entityObject)
        {
            // If either side is null, the entity is left untouched and no error is raised.
            if (entityObject == null || domainObject == null)
            {
                return;
            }

            // An empty GUID means a new membership, so the entity gets a fresh GUID. The domain
            // object keeps Guid.Empty, so the caller does not learn the stored key.
            entityObject.Guid =  domainObject.Guid == Guid.Empty ? Guid.NewGuid() : domainObject.Guid;
            entityObject.OperatorGroup_Guid = domainObject.OperatorGroupGuid;
            entityObject.Operator_Guid = domainObject.OperatorGuid;
        }
    }
}
