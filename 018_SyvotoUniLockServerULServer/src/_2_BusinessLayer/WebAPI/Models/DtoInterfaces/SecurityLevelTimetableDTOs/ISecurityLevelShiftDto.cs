/*
 * One shift in a security level time table: the security level set at a time of day on a day type.
 * The time of day is held both as a TimeSpan and as a string.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs
{
    public interface ISecurityLevelShiftDto
    {
        TimeSpan TimeOfDaydata { get; set; }
        WebAPISecurityLevelType? SecurityLevel { get; set; }
        WebAPISpecialDayType? Day { get; set; }
        string TimeOfDay { get; set; }
    }
}
