/*
 * Change message for a person: the change kind, a reference to the person, and an array of that
 * person's states per area, so one message can cover several areas.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.OperationAreaDTOs
{
    public interface IOperationAreaPersonChangedDto
    {
        WebAPIObjectChangedType ObjectChangedType { get; set; }
        ObjectReferenceDto Person { get; set; }
        AreaPersonStateDto[] AreaStates { get; set; }
    }
}
