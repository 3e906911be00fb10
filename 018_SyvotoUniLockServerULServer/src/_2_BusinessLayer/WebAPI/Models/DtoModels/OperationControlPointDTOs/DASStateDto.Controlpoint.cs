using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs
{

  /// <summary>
  /// This is the DAS state. State is serialized before Data because of the Order values.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "DASState")]
  [KnownType(typeof(DASStateDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "DASState")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "DASState")]
  public class DASStateDto : IDASStateDto
  {
    /// <summary>
    /// Data
    /// Ref       = require
    /// TypeRef   = system.string
    /// max       = 32
    /// </summary>
    [DataMember(Order = 1)]
    public string Data { get; set; }

    /// <summary>
    /// State
    ///Ref       = require
    /// </summary>
    [DataMember(Order = 0)]
    public WebAPIDASState State { get; set; }
  }
}
