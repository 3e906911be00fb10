/*
 * Base port fields, extended by IInputPortDto: a description, the port number and the current
 * WebAPIPortStatus.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IPortDto
    {
        string Description { get; set; }
        int Number { get; set; }
        WebAPIPortStatus Status { get; set; }
    }
}
