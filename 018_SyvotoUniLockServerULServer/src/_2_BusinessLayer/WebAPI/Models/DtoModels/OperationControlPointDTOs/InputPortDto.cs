/*
 * Adds a counter to the shared port description. Its member order 4 puts Counter after the base
 * class members, which use orders 0 to 2.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "InputPort")]
  [KnownType(typeof(InputPortDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("InputPort")]
  [JsonObject(Id = "InputPort")]
  public class InputPortDto : PortDto, IInputPortDto
  {
    [DataMember(Order = 4)]
    public int Counter { get; set; }
  }
}
