namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
  /// <summary>
  /// This is the contract for device identification. Polling must be set.
  /// </summary>
  public interface IIdentificationDto : IWebApiObject
  {
    /// <summary>
    /// Polling
    /// Value required (otherwise the gateway cannot communicate with the controlpoint)
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos.PollingDto Polling { get; set; }

    /// <summary>
    /// KeyConfiguration
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos.KeyConfigurationDto KeyConfiguration { get; set; }

  }
}
