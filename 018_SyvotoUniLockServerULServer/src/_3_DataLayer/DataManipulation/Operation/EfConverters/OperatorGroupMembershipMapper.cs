/*
 * Copies an operator's group membership between the domain operator and its membership entity, one
 * field set per direction; a null argument makes either method do nothing.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters {
    internal class OperatorGroupMembershipMapper : IOperatorGroupMembershipMapper {
        public void MapToDomainObject(DomOperator domainObject, efOperatorGroupMembership entityObject)
        {
            if (domainObject == null || entityObject == null)
                return;

            // Administrators keep their current group id; a null group OID maps to 0.
            if (!domainObject.Administrator)
                domainObject.OperatorGroupId = entityObject.OperatorGroup_OID ?? 0;
        }

        public void MapToEntityObject(efOperatorGroupMembership entityObject, DomOperator domainObject)
        {
            if (entityObject == null || domainObject == null)
                return;

            entityObject.Operator_OID = domainObject.OID;
            entityObject.Priority = 0;
            // Stores the id only if its OID encodes the OperatorGroup type, otherwise null.
            entityObject.OperatorGroup_OID = UniLockOID.GetTypeFromOID(domainObject.OperatorGroupId) == UniLockObjectType.OperatorGroup ? domainObject.OperatorGroupId : (long?)null;
        }
    }
}
