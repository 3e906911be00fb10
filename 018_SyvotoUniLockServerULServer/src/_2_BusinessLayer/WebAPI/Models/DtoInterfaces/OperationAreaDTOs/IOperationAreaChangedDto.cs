/*
 * Change message for an area: a non-nullable change kind from WebAPIObjectChangedType and the
 * summary of the area it concerns.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationAreaDTOs
{
    public interface IOperationAreaChangedDto
    {
        WebAPIObjectChangedType ObjectChangedType { get; set; }
        OperationAreaSummaryDto Area { get; set; }
    }
}
