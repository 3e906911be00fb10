/*
 * Adds a Counter to the shared port fields for input ports.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  public interface IInputPortDto : IPortDto
  {
    /// <summary>
    /// Counter
    /// </summary>
    int Counter { get; set; }

  }
}
