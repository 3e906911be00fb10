using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{
  /// <summary>
  /// This is an input port. Its Counter uses Order 4, after the PortDto members at Order 0 to 2.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "InputPort")]
  [KnownType(typeof(InputPortDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "InputPort")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "InputPort")]
  public class InputPortDto : PortDto, IInputPortDto
  {
    /// <summary>
    /// Counter
    /// </summary>
    [DataMember(Order = 4)]
    public int Counter { get; set; }

  }
}
