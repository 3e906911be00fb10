/*
 * Holds the number, status and description shared by the input and output port types, which derive
 * from it. Its members use orders 0 to 2, so they come first in each derived port's serialized
 * form.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoEnums;
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "Port")]
  [KnownType(typeof(PortDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("Port")]
  [JsonObject(Id = "Port")]
  public class PortDto : IPortDto
  {
    [DataMember(Order = 0)]
    public int Number { get; set; }

    [DataMember(Order = 1)]
    public WebAPIPortStatus Status { get; set; }

    [DataMember(Order = 2)]
    public string Description { get; set; }
  }
}
