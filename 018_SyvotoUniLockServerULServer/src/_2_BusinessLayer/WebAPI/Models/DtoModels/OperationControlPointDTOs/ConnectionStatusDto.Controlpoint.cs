using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{
    /// <summary>
    /// This combines the control point and gateway connection states. The DataMember Order values
    /// set the element order on the wire, so ControlPoint comes first, then Gateway, then
    /// CombinedStatus.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "ConnectionStatus")]
    [KnownType(typeof(ConnectionStatusDto))]
    //A basetype has to be given to be able to serialize with the XmlSerializer
    [System.Xml.Serialization.XmlType(TypeName = "ConnectionStatus")]
    //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
    [JsonObject(Id = "ConnectionStatus")]
    public class ConnectionStatusDto : IConnectionStatusDto
    {
        /// <summary>
        /// CombinedStatus
        /// Ref       = require
        /// Ref       = ControlPointMustBeOnLineIfGatewayIsOnlineValidator
        /// Ref       = GatewayMustBeOnLineIfControlPointIsOnlineValidator
        /// </summary>
        [DataMember(Order = 2)]
        public WebAPIObjectOnlineStatus CombinedStatus { get; set; }

        /// <summary>
        ///  ControlPoint
        ///  Ref       = require
        /// </summary>
        [DataMember(Order = 0)]
        public ControlPointConnectionDto ControlPoint { get; set; }

        /// <summary>
        /// Gateway
        /// Ref       = require
        /// </summary>
        [DataMember(Order = 1)]
        public GatewayConnectionDto Gateway { get; set; }
    }
}
