using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  /// <summary>
  /// This is the contract for a control point connection as seen by this server.
  /// </summary>
  public interface IControlpointConnectionDto : IWebApiObject
  {
    /// <summary>
    ///  Poller refers to the device, as being controlled by this instance of the server.
    /// </summary>
    bool PollingActive { get; set; }

    /// <summary>
    ///  UniLockServer OnlineStatus
    ///  Ref       = require
    /// </summary>
    WebAPIObjectOnlineStatus Status { get; set; }

    /// <summary>
    ///  LastStatusChange
    ///  Ref       = require
    ///  TypeRef   = system.DateTime
    /// </summary>
    System.DateTime LastStatusChange { get; set; }
  }
}
