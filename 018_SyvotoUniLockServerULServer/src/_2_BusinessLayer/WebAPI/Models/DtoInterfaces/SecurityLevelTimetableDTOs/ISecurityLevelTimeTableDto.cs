/*
 * Full shape of a security level time table: the root fields, its shifts, its exceptions and a
 * special-day calendar setting. It mirrors ITimeTableDto, with security level shifts in place of
 * time periods.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs
{
    public interface ISecurityLevelTimeTableDto : IFullRootDto, IRootDto
    {
        SecurityLevelTimeTableExceptionDto[] Exceptions { get; set; }
        SecurityLevelShiftDto[] SecurityLevelShifts { get; set; }
        SecurityLevelTimeTableUseSpecialDayCalenderDto UseSpecialDayCalender { get; set; }
    }
}
