/*
 * Converts calendar period lock states in both directions between the domain
 * CalendarPeriodLockedType and the Web API enum. Members are matched by name, and any value that
 * neither switch lists throws ArgumentOutOfRangeException.
 */
using System;
using System.ComponentModel;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Represents the type of locked calendar period
    /// </summary>
    public enum WebAPICalenderPeriodLockedType
    {
        /// <summary>
        /// The Description text differs from the member name, so code that reads the Description
        /// attribute gets "Free" rather than "NotLocked".
        /// </summary>
        [Description("Free")]
        NotLocked, 

        [Description("ScheduledPeriod")]
        LockedOnDate

    }

    public class WebAPICalenderPeriodLockedTypeMapper
    {
        public static WebAPICalenderPeriodLockedType MapToDto(CalendarPeriodLockedType type)
        {
            switch (type) {
                case CalendarPeriodLockedType.NotLocked:
                    return WebAPICalenderPeriodLockedType.NotLocked;
                case CalendarPeriodLockedType.LockedOnDate:
                    return WebAPICalenderPeriodLockedType.LockedOnDate;
                default:
                    // An undefined number cast to the enum lands here, and the exception carries
                    // both the parameter name and the offending value.
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }

        public static CalendarPeriodLockedType MapToDomain(WebAPICalenderPeriodLockedType type)
        {
            switch (type) {
                case WebAPICalenderPeriodLockedType.NotLocked:
                    return CalendarPeriodLockedType.NotLocked;
                case WebAPICalenderPeriodLockedType.LockedOnDate:
                    return CalendarPeriodLockedType.LockedOnDate;
                default:
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }
}
}
