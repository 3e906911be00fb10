/*
 * Area state as a root object (Guid, Name, Validate) with an area summary and an array of
 * person-area relations.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface IOperationAreaDto : IRootDto
    {
        OperationAreaSummaryDto Area { get; set; }
        PersonAreaRelationDto[] PersonsInArea { get; set; }
    }
}
