/*
 * Wraps a single gateway reference, so the polling status can name the current, last checked and
 * last polled gateways with one contract type, GatewayConnectorPollingReferences.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationGatewayConnectorDTOs
{
    [DataContract(Name = "GatewayConnectorPollingReferences", Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [KnownType(typeof(GatewayConnectorPollingReferencesDto))]
    [XmlType(TypeName = "GatewayConnectorPollingReferences")]
    [XmlRoot(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    [JsonObject(Id = "GatewayConnectorPollingReferences")]
    public class GatewayConnectorPollingReferencesDto
    {
        [DataMember(Order = 0)]
        public ObjectReferenceDto Gateway { get; set; }
    }
}
