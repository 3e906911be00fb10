/*
 * Converts the link between a data exchange, identified by its OID, and a resource, identified by
 * its GUID, between the entity row and the domain object. Both directions return null for null
 * input and copy the two keys unchanged.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    class DataExchangeResourceBridgeMapper : IDataExchangeResourceBridgeMapper
    {
        public DomDataExchangeResourceBridge MapToDomainObject(efDataExchangeResourceBridge entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            var reosurceBridge = new DomDataExchangeResourceBridge
            {
                DataExchangeOid = entityObject.DataExchange_OID,
                ResourceGuid = entityObject.DataExchangeResource_GUID
            };

            return reosurceBridge;
        }

        public efDataExchangeResourceBridge MapToEntityObject(DomDataExchangeResourceBridge domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            // The domain OID is cast to the entity's int column, so only OIDs within int range
            // survive the round trip.
            var bridge = new efDataExchangeResourceBridge()
            {
                DataExchange_OID = (int)domainObject.DataExchangeOid,
                DataExchangeResource_GUID = domainObject.ResourceGuid,

            };

            return bridge;
        }
    }
}
