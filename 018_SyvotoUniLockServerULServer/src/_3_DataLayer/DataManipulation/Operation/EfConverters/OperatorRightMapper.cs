/*
 * Converts an operator-group access right between its entity and domain forms, building a new
 * object in each direction and returning null for null input. Object types and the right are
 * stored as their numeric enum values.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters {
    internal class OperatorRightMapper : IOperatorRightMapper {
        public DomOperatorRight MapToDomainObject(efOperatorGroupRights entityObject)
        {
            if (entityObject == null)
                return null;

            var right = new DomOperatorRight {
                                               OperatorGroupId = entityObject.OperatorGroup_Guid,
                                               RightObjectType = (UniLockObjectType)entityObject.ObjectType,
                                               SubRightObjectType = (UniLockObjectType)entityObject.SubObjectType,
                                               AccessRight = (AccessRight)(entityObject.AccessRight ?? 0)
                                           };
            return right;
        }

        public efOperatorGroupRights MapToEntityObject(DomOperatorRight domainObject)
        {
            if (domainObject == null)
                return null;

            var entityObject = new efOperatorGroupRights {
                                                             OperatorGroup_Guid = domainObject.OperatorGroupId,
                                                             ObjectType = (int)domainObject.RightObjectType,
                                                             SubObjectType = (int)domainObject.SubRightObjectType,
                                                             AccessRight = (short)domainObject.AccessRight
                                                         };
            return entityObject;
        }
    }
}
