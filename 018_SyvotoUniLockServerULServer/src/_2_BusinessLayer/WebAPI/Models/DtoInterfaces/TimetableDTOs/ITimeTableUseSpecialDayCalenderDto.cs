/*
 * Enable switch and reference for the special-day calendar that a time table uses.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs
{
    public interface ITimetableUseSpecialDayCalenderDto
    {
        bool? Enabled { get; set; }
        ObjectReferenceDto SpecialDayCalender { get; set; }
    }
}
