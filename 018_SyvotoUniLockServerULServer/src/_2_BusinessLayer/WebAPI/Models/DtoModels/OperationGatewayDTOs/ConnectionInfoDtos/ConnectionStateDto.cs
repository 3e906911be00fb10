/*
 * Reports whether polling is active for a gateway, when its status last changed and its online
 * status, and exposes these through IConnectionStatusDto.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationGatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayDTOs.ConnectionInfoDtos
{
    [DataContract(Name = "ConnectionState", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(ConnectionStateDto))]
    [XmlType(TypeName = "ConnectionState")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "ConnectionState")]
    public class ConnectionStateDto : IConnectionStatusDto
    {
        [DataMember(Order = 0)]
        public bool PollingActive { get; set; }

        private DateTime m_LastStatusChange;
        [DataMember(Order = 1)]
        public DateTime LastStatusChange
        {
            get { return m_LastStatusChange; }
            // The setter converts to UTC, so the stored timestamp is always universal. A value
            // with an Unspecified Kind is assumed to be local before conversion. If the property
            // is never set, the getter returns DateTime.MinValue.
            set { m_LastStatusChange = value.ToUniversalTime(); }
        }

        [DataMember(Order = 2)]
        public WebAPIObjectOnlineStatus Status { get; set; }
    }
}
