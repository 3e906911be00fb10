using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
  /// <summary>
  /// This is the contract for device configuration. The arrays have length limits that are enforced
  /// on DeviceDto.
  /// </summary>
  public interface IDeviceDto : IWebApiObject
  {
    /// <summary>
    /// TypeValidator -> door if DeviceTYpe = Door
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums.WebAPIDeviceType? DeviceType { get; set; }

    /// <summary>
    /// Identification
    /// Ref       = required if DeviceType = Door
    /// Ref       = required if DeviceType = DAS
    /// Ref       = Required if DeviceType = Gateway
    /// objir     = true
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDto Identification { get; set; }

    /// <summary>
    /// Monitoring
    /// Ref       = Required if DeviceType = Door
    /// Ref       = Required if DeviceType = DAS
    /// objir     = depending on Monitoring
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.MonitoringDto Monitoring { get; set; }

    /// <summary>
    /// SecurityLevel
    /// Ref       = required if DeviceType = Door
    /// Ref       = required if DeviceType = Das
    /// Objir     = Depending on Devicetype
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecurityLevelDto Securitylevel { get; set; }

    /// <summary>
    /// DasConfiguration
    /// Ref       = required if DeviceType = DAS
    /// Objir     = Depending on Monitoring
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigurationDto DASConfiguration { get; set; }

    /// <summary>
    /// Logs
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.LogsettingDto[] LogSettings { get; set; }

    /// <summary>
    /// Inputs
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.InputDto[] Inputs { get; set; }

    /// <summary>
    /// Outputs
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.OutputDto[] Outputs { get; set; }
  }
}
