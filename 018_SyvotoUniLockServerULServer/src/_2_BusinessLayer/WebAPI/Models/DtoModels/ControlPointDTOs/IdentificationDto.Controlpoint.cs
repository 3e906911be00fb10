using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
  /// <summary>
  /// This holds how a device is identified. Polling carries the IdNumber that must be unique (see
  /// DBIDNumberAlreadyInUse).
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "Identification")]
  [KnownType(typeof(IdentificationDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "Identification")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "Identification")]
  public class IdentificationDto : IIdentificationDto
  {
    /// <summary>
    /// Polling
    /// Value required (otherwise the gateway cannot communicate with the controlpoint)
    /// </summary>
    [DataMember(Order = 0)]
    public PollingDto Polling { get; set; }

    /// <summary>
    /// KeyConfiguration
    /// </summary>
    [DataMember(Order = 1)]
    public KeyConfigurationDto KeyConfiguration { get; set; }
  }
}
