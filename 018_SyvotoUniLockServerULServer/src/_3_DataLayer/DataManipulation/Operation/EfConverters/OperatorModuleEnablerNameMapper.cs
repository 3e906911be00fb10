/*
 * Converts the enabler-name record between entity and domain form, creating a new object in each
 * direction and returning null for null input.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters {
    internal class OperatorModuleEnablerNameMapper : IOperatorModuleEnablerNameMapper {
        public DomOperatorModuleEnablerName MapToDomainObject(efOperatorModuleEnablerName entityObject)
        {
            if (entityObject == null)
                return null;

            var enablerName = new DomOperatorModuleEnablerName {
                                                                   OperatorId = entityObject.Operator_OID,
                                                                   EnablingDate = entityObject.EnablingDate ?? DatetimeExtensions.MinValueDB,
                                                                   OperatorName = entityObject.OperatorName
                                                               };
            return enablerName;
        }

        public efOperatorModuleEnablerName MapToEntityObject(DomOperatorModuleEnablerName domainObject)
        {
            if (domainObject == null)
                return null;

            var entityObject = new efOperatorModuleEnablerName {
                                                                   Operator_OID = 0,
                                                                   EnablingDate = domainObject.EnablingDate > DatetimeExtensions.MinValueDB ? domainObject.EnablingDate : DateTime.Now,
                                                                   OperatorName = domainObject.OperatorName
                                                               };
            return entityObject;
        }
    }
}
