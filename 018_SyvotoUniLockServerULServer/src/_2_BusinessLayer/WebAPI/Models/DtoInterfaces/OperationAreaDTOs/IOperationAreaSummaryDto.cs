/*
 * Runtime summary of an area on top of IRootDto: its type, how many persons are in it, and its
 * last event; the type and the count are not nullable.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationAreaDTOs
{
    public interface IOperationAreaSummaryDto : IRootDto
    {
        WebAPIAreaType AreaType { get; set; }
        int PersonsInAreaCount { get; set; }
        LastEventDto LastEvent { get; set; }
    }
}
