/*
 * Shared port contract: a port number, a WebAPIPortStatus and a description, extended by the input
 * and output port interfaces.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  public interface IPortDto : IWebApiObject
  {
    /// <summary>
    /// Number
    /// </summary>
    int Number { get; set; }

    /// <summary>
    /// Status
    /// </summary>
    WebAPIPortStatus Status { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    string Description { get; set; }
  }
}
