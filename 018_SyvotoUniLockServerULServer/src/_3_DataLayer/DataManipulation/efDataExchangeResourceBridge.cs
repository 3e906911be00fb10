/*
 * Entity joining a data exchange, by int OID, to a resource, by GUID, with navigation to that
 * resource.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System;

    public class efDataExchangeResourceBridge
    {
        public int DataExchange_OID { get; set; }
        public System.Guid DataExchangeResource_GUID { get; set; }
        public virtual efDataExchangeResources DataExchangeResources { get; set; }
    }
}
