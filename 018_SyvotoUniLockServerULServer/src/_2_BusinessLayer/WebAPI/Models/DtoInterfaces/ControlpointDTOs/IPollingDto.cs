/*
 * Polling settings of a control point: an on/off switch, the gateway referenced for polling, and a
 * numeric id.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IPollingDto
    {
        bool? Enabled { get; set; }
        ObjectReferenceDto Gateway { get; set; }
        int? IdNumber { get; set; }
    }
}
