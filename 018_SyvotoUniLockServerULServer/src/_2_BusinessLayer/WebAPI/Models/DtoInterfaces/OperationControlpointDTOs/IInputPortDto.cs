/*
 * An input port: the IPortDto fields plus a Counter value.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IInputPortDto : IPortDto
    {
        int Counter { get; set; }
    }
}
