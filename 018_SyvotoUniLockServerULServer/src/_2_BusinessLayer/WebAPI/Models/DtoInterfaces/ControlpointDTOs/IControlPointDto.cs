/*
 * A control point is a full root object (Guid, name, timestamps, note, Validate) plus one Device
 * that holds all its settings.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IControlPointDto : IFullRootDto
    {
        DeviceDto Device { get; set; }
    }
}
