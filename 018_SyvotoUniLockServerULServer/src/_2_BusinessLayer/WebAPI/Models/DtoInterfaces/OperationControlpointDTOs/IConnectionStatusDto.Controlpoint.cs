namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  /// <summary>
  /// This contract for the combined control point and gateway connection state uses concrete DTO
  /// types, not interfaces.
  /// </summary>
  public interface IConnectionStatusDto : IWebApiObject
  {
    /// <summary>
    /// CombinedStatus
    /// Ref       = require
    /// Ref       = ControlPointMustBeOnLineIfGatewayIsOnlineValidator
    /// Ref       = GatewayMustBeOnLineIfControlPointIsOnlineValidator
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums.WebAPIObjectOnlineStatus CombinedStatus { get; set; }

    /// <summary>
    ///  ControlPoint
    ///  Ref       = require
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs.ControlPointConnectionDto ControlPoint { get; set; }

    /// <summary>
    /// Gateway
    /// Ref       = require
    /// </summary>
    Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationControlpointDTOs.GatewayConnectionDto Gateway { get; set; }

  }
}
