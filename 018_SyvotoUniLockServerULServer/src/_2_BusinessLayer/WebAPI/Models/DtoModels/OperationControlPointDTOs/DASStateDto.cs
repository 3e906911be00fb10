/*
 * Pairs a state enum value with a free-form data string for data contract, XML and JSON output,
 * with no constraints or logic.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlPointDTOs
{
  using DtoEnums;
  using DtoInterfaces.OperationControlpointDTOs;
  using Newtonsoft.Json;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  [DataContract(Namespace = Constants.DTO_NAMESPACE, Name = "DASState")]
  [KnownType(typeof(DASStateDto))]
  [XmlRoot(Namespace = Constants.DTO_NAMESPACE)]
  [XmlType("DASState")]
  [JsonObject(Id = "DASState")]
  public class DASStateDto : IDASStateDto
  {
    [DataMember(Order = 0)]
    public WebAPIDASState State { get; set; }

    /// <summary>
    /// This class places no format or length limit on the text.
    /// </summary>
    [DataMember(Order = 1)]
    public string Data { get; set; }
  }
}
