/*
 * Adds no members to PortDto. The separate type gives output ports their own OutputPort contract
 * name, while the base's Number, Status and Description carry the data.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "OutputPort")]
  [KnownType(typeof(OutputPortDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("OutputPort")]
  [JsonObject(Id = "OutputPort")]
  public class OutputPortDto : PortDto, IOutputPortDto
  {
  }
}
