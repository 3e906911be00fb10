/*
 * DAS state of a control point, given as a WebAPIDASState value and a Data string.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationControlpointDTOs
{
    public interface IDASStateDto
    {
        WebAPIDASState State { get; set; }
        string Data { get; set; }
    }
}
