using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  /// <summary>
  /// This is the contract for DAS state. The notes say Data is limited to 32 characters.
  /// </summary>
  public interface IDASStateDto : IWebApiObject
  {
    /// <summary>
    /// Data
    /// Ref       = require
    /// TypeRef   = system.string
    /// max       = 32
    /// </summary>
    string Data { get; set; }
    
    /// <summary>
    /// State
    ///Ref       = require
    /// </summary>
    WebAPIDASState State { get; set; }
  }
}
