/*
 * Describes the gateway connector's polling state for the Web API: the current action, the
 * connection state, references to the current, last checked and last polled gateways, and when,
 * and to which gateway, the next connection is due.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayConnectorDTOs
{
    [DataContract(Name = "GatewayConnectorPollingStatus", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(GatewayConnectorPollingStatusDto))]
    [XmlType(TypeName = "GatewayConnectorPollingStatus")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "GatewayConnectorPollingStatus")]
    public class GatewayConnectorPollingStatusDto
    {
        [DataMember(Order = 0)]
        public WebAPIPollingAction CurrentAction { get; set; }

        [DataMember(Order = 1)]
        public WebAPIGatewayConnectionState ConnectionState { get; set; }

        [DataMember(Order = 2)]
        public GatewayConnectorPollingReferencesDto Current { get; set; }

        private DateTime? m_NextConnection;
        [DataMember(Order = 3)]
        public DateTime? NextConnection
        {
            get { return m_NextConnection; }
            // Null stays null through the conditional access. Any other value is stored in UTC, so
            // 10:00 local time in a UTC+2 zone is kept as 08:00 UTC. A value whose Kind is
            // Unspecified is treated as local time.
            set { m_NextConnection = value?.ToUniversalTime(); }
        }

        [DataMember(Order = 4)]
        public ObjectReferenceDto NextConnectionGateway { get; set; }

        [DataMember(Order = 5)]
        public GatewayConnectorPollingReferencesDto LastChecked { get; set; }

        [DataMember(Order = 6)]
        public GatewayConnectorPollingReferencesDto LastPolled { get; set; }
    }
}
