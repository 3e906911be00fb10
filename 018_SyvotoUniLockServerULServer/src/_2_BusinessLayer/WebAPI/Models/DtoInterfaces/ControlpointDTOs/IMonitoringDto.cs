/*
 * Holds two monitoring sections, open monitoring and duress code, as concrete DTO classes rather
 * than interfaces.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SurveillanceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IMonitoringDto
    {
        OpenMonitoringDto OpenMonitoring { get; set; }

        DuressCodeDto DuressCode { get; set; }
    }
}
