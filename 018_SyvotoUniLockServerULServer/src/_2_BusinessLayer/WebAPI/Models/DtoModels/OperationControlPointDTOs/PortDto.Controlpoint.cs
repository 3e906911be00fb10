using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{
  /// <summary>
  /// This is the base for input and output ports. Subtypes rely on Number, Status and Description
  /// keeping Order 0 to 2.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "Port")]
  [KnownType(typeof(PortDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "Port")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "Port")]
  public class PortDto : IPortDto
  {
    /// <summary>
    /// Number
    /// </summary>
    [DataMember(Order = 0)]
    public int Number { get; set; }

    /// <summary>
    /// Status
    /// </summary>
    [DataMember(Order = 1)]
    public WebAPIPortStatus Status { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    [DataMember(Order = 2)]
    public string  Description { get; set; }

  }
}
