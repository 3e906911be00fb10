/*
 * Output ports add nothing beyond the shared port fields.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
  public interface IOutputPortDto : IPortDto
  { }
}
