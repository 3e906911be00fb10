/*
 * A full root object holding an array of ExceptionPeriodDto periods. IRootDto is also inherited
 * through IFullRootDto.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces
{
    public interface ISharedExceptionDto : IRootDto, IFullRootDto
    {
        ExceptionPeriodDto[] Periods { get; set; }
    }
}
