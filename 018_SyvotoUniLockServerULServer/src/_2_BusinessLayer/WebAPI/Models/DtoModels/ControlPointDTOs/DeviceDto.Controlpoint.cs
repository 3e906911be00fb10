using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.ValidationAttributes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs
{
  /// <summary>
  /// This is the device configuration of a control point. Which nested parts are required depends
  /// on DeviceType, as the member notes say.
  /// </summary>
  [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03", Name = "Device")]
  [KnownType(typeof(DeviceDto))]
  //A basetype has to be given to be able to serialize with the XmlSerializer
  [System.Xml.Serialization.XmlType(TypeName = "Device")]
  //JsonObject Id tells the serializer how to refer to this type, when a property is refering to this type.
  [JsonObject(Id = "Device")]
  public class DeviceDto : IDeviceDto
  {
    /// <summary>
    /// TypeValidator -> door if DeviceTYpe = Door
    /// </summary>
    [DataMember(Order = 0)]
    public WebAPIDeviceType? DeviceType { get; set; }

    /// <summary>
    /// Identification
    /// Ref       = required if DeviceType = Door
    /// Ref       = required if DeviceType = DAS
    /// Ref       = Required if DeviceType = Gateway
    /// objir     = true
    /// </summary>
    [DataMember(Order = 1)]
    public IdentificationDto Identification { get; set; }

    /// <summary>
    /// Monitoring
    /// Ref       = Required if DeviceType = Door
    /// Ref       = Required if DeviceType = DAS
    /// objir     = depending on Monitoring
    /// </summary>
    [DataMember(Order = 2)]
    public MonitoringDto Monitoring { get; set; }

    /// <summary>
    /// SecurityLevel
    /// Ref       = required if DeviceType = Door
    /// Ref       = required if DeviceType = Das
    /// Objir     = Depending on Devicetype
    /// </summary>
    [DataMember(Order = 3)]
    public SecurityLevelDto Securitylevel { get; set; }

    /// <summary>
    /// DasConfiguration
    /// Ref       = required if DeviceType = DAS
    /// Objir     = Depending on Monitoring
    /// </summary>
    [DataMember(Order = 4)]
    public DASConfigurationDto DASConfiguration { get; set; }

    /// <summary>
    /// Logs
    /// </summary>
    [DataMember(Order = 5)]
    [MaxLengthWrap(12)]
    public LogsettingDto[] LogSettings { get; set; }

    /// <summary>
    /// Inputs
    /// </summary>
    [DataMember(Order = 6)]
    [MaxLengthWrap(8)]
    public InputDto[] Inputs { get; set; }

    /// <summary>
    /// Outputs
    /// </summary>
    [DataMember(Order = 7)]
    [MaxLengthWrap(11)]
    public OutputDto[] Outputs { get; set; }
  }
}
