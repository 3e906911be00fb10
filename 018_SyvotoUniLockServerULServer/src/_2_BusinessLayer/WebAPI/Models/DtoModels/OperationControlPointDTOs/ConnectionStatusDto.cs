/*
 * Groups the connection state of a control point and of a gateway with one combined online status,
 * for data contract, XML and JSON output. The class computes nothing, so the code that fills it
 * decides how CombinedStatus relates to the two parts.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoEnums;
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "ConnectionStatus")]
  [KnownType(typeof(ConnectionStatusDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("ConnectionStatus")]
  [JsonObject(Id = "ConnectionStatus")]
  public class ConnectionStatusDto : IConnectionStatusDto
  {
    [DataMember(Order = 0)]
    public ControlPointConnectionDto ControlPoint { get; set; }

    [DataMember(Order = 1)]
    public GatewayConnectionDto Gateway { get; set; }

    [DataMember(Order = 2)]
    public WebAPIObjectOnlineStatus CombinedStatus { get; set; }
  }
}
