using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  /// <summary>
  /// This is the contract for a gateway connection, identified by Guid.
  /// </summary>
  public interface IGatewayConnectionDto : IWebApiObject
  {
    /// <summary>
    /// Guid
    /// Ref       = require
    /// TypeRef   = system.Guid
    /// </summary>
    System.Guid Guid { get; set; }

    /// <summary>
    /// PollingActive
    //Ref       = require
    /// </summary>
    bool PollingActive { get; set; }

    /// <summary>
    /// OnlineStatus
    /// Ref       = require
    /// </summary>
    WebAPIObjectOnlineStatus Status { get; set; }

    /// <summary>
    /// LastStatusChange
    /// Ref       = require
    /// TypeRef   = system.DateTime
    /// </summary>
    DateTime LastStatusChange { get; set; }

  }
}
