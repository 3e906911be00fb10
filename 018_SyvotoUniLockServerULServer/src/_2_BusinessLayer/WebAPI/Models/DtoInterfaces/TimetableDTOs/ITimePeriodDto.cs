/*
 * A time period running from a start day and time to an end day and time. Each time is held both
 * as a TimeSpan and as a string.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs
{
    public interface ITimePeriodDto
    {
        WebAPISpecialDayType? EndDay { get; set; }
        TimeSpan Enddata { get; set; }
        WebAPISpecialDayType? StartDay { get; set; }
        TimeSpan Startdata { get; set; }
        string End { get; set; }
        string Start { get; set; }
    }
}
