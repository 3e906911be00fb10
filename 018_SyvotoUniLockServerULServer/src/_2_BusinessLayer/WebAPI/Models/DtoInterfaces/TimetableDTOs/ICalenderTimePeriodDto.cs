/*
 * A time period tied to a special-day calendar: ITimePeriodDto plus a locked type, a day type and
 * a calendar reference. Here the two enums are not nullable, whereas the inherited StartDay and
 * EndDay are.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs
{
    public interface ICalenderTimePeriodDto : ITimePeriodDto
    {
        WebAPICalenderPeriodLockedType LockedType { get; set; }
        WebAPISpecialDayType DayType { get; set; }
        ObjectReferenceDto SpecialDayCalender { get; set; }
    }
}
