/*
 * Full shape of a time table: the root fields, an array of time periods, an array of exceptions,
 * and the special-day calendar setting, all as concrete DTO classes.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs
{
    public interface ITimeTableDto : IFullRootDto, IRootDto
    {
        TimePeriodDto[] TimePeriods { get; set; }
        TimeTableExceptionDto[] Exceptions { get; set; }
        TimeTableUseSpecialDayCalenderDto UseSpecialDayCalender { get; set; }
    }
}
