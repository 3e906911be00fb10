using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that DataExchangeInternalResourceMapper carries out.
    /// </summary>
    internal interface IDataExchangeInternalResourceMapper
    {
        DomDataExchangeResource MapToDomainObject(efDataExchangeResources entityObject);
        void MapToEntityObject(DomDataExchangeResource domainObject, efDataExchangeResources entityObject);
    }
}
