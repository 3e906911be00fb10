using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that DataExchangeResourceBridgeMapper carries out.
    /// </summary>
    internal interface IDataExchangeResourceBridgeMapper
    {
        DomDataExchangeResourceBridge MapToDomainObject(efDataExchangeResourceBridge entityObject);
        efDataExchangeResourceBridge MapToEntityObject(DomDataExchangeResourceBridge domainObject);
    }
}
