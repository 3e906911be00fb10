/*
 * Maps calendar day types into WebAPISpecialDayType from two sources, the domain
 * CalendarPeriodType and the framework DayOfWeek, and maps the API type back to
 * CalendarPeriodType. The two outbound overloads share the name MapToDto and are picked by
 * argument type; the CalendarPeriodType one is also an extension method. Outbound mapping never
 * throws and falls back to NormalDay. The inbound MapToDomain throws ArgumentOutOfRangeException
 * for null or an unlisted value.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public static class WebAPISpecialDayTypeMapper
    {
        /// <summary>
        /// Each of the fourteen listed period types keeps its own API value, with Special_A to
        /// Special_F becoming SpecialDayA to SpecialDayF.
        /// </summary>
        public static WebAPISpecialDayType MapToDto(this Common.Types.DataContracts.Enums.CalendarPeriodType type)
        {
            switch (type)
            {
                case Common.Types.DataContracts.Enums.CalendarPeriodType.NormalDay:     return WebAPISpecialDayType.NormalDay;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Monday:        return WebAPISpecialDayType.Monday;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Tuesday:       return WebAPISpecialDayType.Tuesday;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Wednesday:     return WebAPISpecialDayType.Wednesday;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Thursday:      return WebAPISpecialDayType.Thursday;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Friday:        return WebAPISpecialDayType.Friday;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Saturday:      return WebAPISpecialDayType.Saturday;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Sunday:        return WebAPISpecialDayType.Sunday;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Special_A:     return WebAPISpecialDayType.SpecialDayA;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Special_B:     return WebAPISpecialDayType.SpecialDayB;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Special_C:     return WebAPISpecialDayType.SpecialDayC;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Special_D:     return WebAPISpecialDayType.SpecialDayD;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Special_E:     return WebAPISpecialDayType.SpecialDayE;
                case Common.Types.DataContracts.Enums.CalendarPeriodType.Special_F:     return WebAPISpecialDayType.SpecialDayF;
                // Any period type not listed, including a new CalendarPeriodType member, is
                // reported as NormalDay. On the API side it then cannot be told apart from a real
                // NormalDay.
                default:
                    return WebAPISpecialDayType.NormalDay;
            }
        }

        /// <summary>
        /// DayOfWeek has seven members and all seven are listed, so the NormalDay fallback is
        /// reached only for an integer cast to DayOfWeek outside 0 to 6. For example,
        /// DayOfWeek.Sunday, whose value is 0, maps to Sunday, not NormalDay.
        /// </summary>
        public static WebAPISpecialDayType MapToDto(DayOfWeek type)
        {
            switch (type)
            {
                case DayOfWeek.Monday:      return WebAPISpecialDayType.Monday;
                case DayOfWeek.Tuesday:     return WebAPISpecialDayType.Tuesday;
                case DayOfWeek.Wednesday:   return WebAPISpecialDayType.Wednesday;
                case DayOfWeek.Thursday:    return WebAPISpecialDayType.Thursday;
                case DayOfWeek.Friday:      return WebAPISpecialDayType.Friday;
                case DayOfWeek.Saturday:    return WebAPISpecialDayType.Saturday;
                case DayOfWeek.Sunday:      return WebAPISpecialDayType.Sunday;
                default:
                    return WebAPISpecialDayType.NormalDay;
            }
        }
        /// <summary>
        /// Extension method on the nullable API type. Each of the fourteen listed values returns
        /// its own CalendarPeriodType, so values produced by the CalendarPeriodType overload of
        /// MapToDto round-trip unchanged.
        /// </summary>
        public static Common.Types.DataContracts.Enums.CalendarPeriodType MapToDomain(this WebAPISpecialDayType? type)
        {
            if (type.HasValue)
            {
                switch (type.Value)
                {
                    case WebAPISpecialDayType.NormalDay:        return Common.Types.DataContracts.Enums.CalendarPeriodType.NormalDay;
                    case WebAPISpecialDayType.Monday:           return Common.Types.DataContracts.Enums.CalendarPeriodType.Monday;
                    case WebAPISpecialDayType.Tuesday:          return Common.Types.DataContracts.Enums.CalendarPeriodType.Tuesday;
                    case WebAPISpecialDayType.Wednesday:        return Common.Types.DataContracts.Enums.CalendarPeriodType.Wednesday;
                    case WebAPISpecialDayType.Thursday:         return Common.Types.DataContracts.Enums.CalendarPeriodType.Thursday;
                    case WebAPISpecialDayType.Friday:           return Common.Types.DataContracts.Enums.CalendarPeriodType.Friday;
                    case WebAPISpecialDayType.Saturday:         return Common.Types.DataContracts.Enums.CalendarPeriodType.Saturday;
                    case WebAPISpecialDayType.Sunday:           return Common.Types.DataContracts.Enums.CalendarPeriodType.Sunday;
                    case WebAPISpecialDayType.SpecialDayA:      return Common.Types.DataContracts.Enums.CalendarPeriodType.Special_A;
                    case WebAPISpecialDayType.SpecialDayB:      return Common.Types.DataContracts.Enums.CalendarPeriodType.Special_B;
                    case WebAPISpecialDayType.SpecialDayC:      return Common.Types.DataContracts.Enums.CalendarPeriodType.Special_C;
                    case WebAPISpecialDayType.SpecialDayD:      return Common.Types.DataContracts.Enums.CalendarPeriodType.Special_D;
                    case WebAPISpecialDayType.SpecialDayE:      return Common.Types.DataContracts.Enums.CalendarPeriodType.Special_E;
                    case WebAPISpecialDayType.SpecialDayF:      return Common.Types.DataContracts.Enums.CalendarPeriodType.Special_F;
                    // An unlisted value throws here rather than falling back, unlike the outbound
                    // direction.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(type), type, null);
                }
            }

            // Reached only when type is null, so a missing day type surfaces as
            // ArgumentOutOfRangeException with a null actual value, not as NormalDay.
            throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }
    }
}
