/*
 * Enable switch and reference for the special-day calendar of a security level time table, the
 * same shape as ITimetableUseSpecialDayCalenderDto.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs
{
    public interface ISecurityLevelTimetableUseSpecialDayCalenderDto
    {
        bool? Enabled { get; set; }
        ObjectReferenceDto SpecialDayCalender { get; set; }
    }
}
