/*
 * Copies an operator's external-import fields between DomOperator and its import-information
 * entity in both directions, doing nothing when either argument is null. On the way to the entity,
 * the operator's OID is also written as its key.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters {
    internal class OperatorImportInformationMapper : IOperatorImportInformationMapper {
        public void MapToDomainObject(DomOperator domainObject, efOperatorImportInformation entityObject)
        {
            if (domainObject == null || entityObject == null)
                return;

            domainObject.ExternalId = entityObject.ExternalId;
            // This is a plain int-to-enum cast: a stored number with no matching OperatorType
            // member still converts without an error.
            domainObject.OperatorType = (OperatorType)entityObject.OperatorType;
            domainObject.OperatorCreator = entityObject.OperatorCreator;
            domainObject.ProgramCreator = entityObject.ProgramCreator;
        }

        public void MapToEntityObject(efOperatorImportInformation entityObject, DomOperator domainObject)
        {
            if (domainObject == null || entityObject == null)
                return;

            entityObject.Operator_OID = domainObject.OID;
            entityObject.ExternalId = domainObject.ExternalId;
            // Stored as the enum's integer value, the inverse of the cast on read.
            entityObject.OperatorType = (int)domainObject.OperatorType;
            entityObject.OperatorCreator = domainObject.OperatorCreator;
            entityObject.ProgramCreator = domainObject.ProgramCreator;
        }
    }
}
