using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorImportInformationMapper carries out.
    /// </summary>
    internal interface IOperatorImportInformationMapper
    {
        void MapToDomainObject(DomOperator domainObject, efOperatorImportInformation entityObject);
        void MapToEntityObject(efOperatorImportInformation entityObject, DomOperator domainObject);
    }
}
