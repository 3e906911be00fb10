using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that GatewayConnectorMapper carries out.
    /// </summary>
    public interface ILocalityConnectionMapper
    {
        GatewayConnector MapToDomainObject(efGatewayConnectors entityObject);
        void MapToEntityObject(GatewayConnector domainObject, efGatewayConnectors entityObject);
    }
}
