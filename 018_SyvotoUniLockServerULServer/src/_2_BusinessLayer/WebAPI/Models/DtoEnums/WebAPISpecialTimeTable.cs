/*
 * Defines the Web API form of the special timetable setting and converts it to and from the domain
 * SpecialTimetables enum. Both mapper methods match the four members by name and throw
 * ArgumentOutOfRangeException on anything else.
 */
using System;
using System.ComponentModel;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// Represents the different types of special time table types that can be set in place of a normal or 'regular' security level time table.
    /// </summary>
    public enum WebAPISpecialTimeTable
    {
        /// <summary>
        /// The member values are 0, 1, 2 and 4 rather than 0 to 3. The enum carries no Flags
        /// attribute, and the mappers accept only single exact members.
        /// </summary>
        [Description("NoSpecialTimetable")]
        NoSpecialTimetable = 0x00, 

        [Description("AlwaysTimetable")]
        AlwaysTimetable = 0x01, 

        [Description("NeverTimetable")]
        NeverTimetable = 0x02, 

        [Description("NoneTimetable")]
        NoneTimetable = 0x04 
    }
    

    /// <summary>
    /// Mapping is by member name, so the numeric values above matter only to callers that cast the
    /// enum to or from a number.
    /// </summary>
    public class WebAPISpecialTimeTableMapper {
        public static WebAPISpecialTimeTable MapToDto(SpecialTimetables type) {
            switch (type) {
                case SpecialTimetables.NoSpecialTimetable:
                    return WebAPISpecialTimeTable.NoSpecialTimetable;
                case SpecialTimetables.AlwaysTimetable:
                    return WebAPISpecialTimeTable.AlwaysTimetable;
                case SpecialTimetables.NeverTimetable:
                    return WebAPISpecialTimeTable.NeverTimetable;
                case SpecialTimetables.NoneTimetable:
                    return WebAPISpecialTimeTable.NoneTimetable;
                default:
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }

        public static SpecialTimetables MapToDomain(WebAPISpecialTimeTable type) {
            switch (type) {
                case WebAPISpecialTimeTable.NoSpecialTimetable:
                    return SpecialTimetables.NoSpecialTimetable;
                case WebAPISpecialTimeTable.AlwaysTimetable:
                    return SpecialTimetables.AlwaysTimetable;
                case WebAPISpecialTimeTable.NeverTimetable:
                    return SpecialTimetables.NeverTimetable;
                case WebAPISpecialTimeTable.NoneTimetable:
                    return SpecialTimetables.NoneTimetable;
                default:
                    // A combined value such as AlwaysTimetable | NeverTimetable, which is 0x03,
                    // matches no case and throws here.
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }
}
}
