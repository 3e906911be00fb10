/*
 * Handles the function of a timetable exception, which is a single
 * WebAPITimeTableExceptionFunction on the API side. On the domain side it is a TimetableFunction
 * plus, for day-based functions, a separate day. When mapped to the domain, the seven weekdays and
 * six special days all collapse to Spl_Day, either as the enum (MapToDomain) or as its long value
 * (MapToFunctionValue). MapToSpecialDay recovers which day the function named, and the
 * WebAPISpecialDayType overload of MapToDto goes the other way, from a day to the matching
 * function. The domain-to-API MapToDto knows only On and Off, so a Spl_Day or NA function read
 * back comes out as Unknown.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public static class WebAPITimeTableExceptionFunctionMapper
    {
        /// <summary>
        /// Only On and Off are listed; NA, Spl_Day and any other TimetableFunction value give
        /// Unknown instead of throwing.
        /// </summary>
        public static WebAPITimeTableExceptionFunction MapToDto(Common.Types.DataContracts.Enums.TimetableFunction type)
        {
            switch (type)
            {
                case Common.Types.DataContracts.Enums.TimetableFunction.On:         return WebAPITimeTableExceptionFunction.On;
                case Common.Types.DataContracts.Enums.TimetableFunction.Off:        return WebAPITimeTableExceptionFunction.Off;
                default:
                    return WebAPITimeTableExceptionFunction.Unknown;
            }
        }
        /// <summary>
        /// TimeTable is stored as NA. Unknown is not listed and throws, so the Unknown that
        /// MapToDto returns for other domain functions cannot be mapped back.
        /// </summary>
        public static Common.Types.DataContracts.Enums.TimetableFunction MapToDomain(WebAPITimeTableExceptionFunction type)
        {
            switch (type)
            {
                case WebAPITimeTableExceptionFunction.On:
                    return Common.Types.DataContracts.Enums.TimetableFunction.On;
                case WebAPITimeTableExceptionFunction.Off:
                    return Common.Types.DataContracts.Enums.TimetableFunction.Off;
                case WebAPITimeTableExceptionFunction.TimeTable:
                    return Common.Types.DataContracts.Enums.TimetableFunction.NA;
                // All thirteen day functions map to the same Spl_Day value. The day itself is
                // dropped here and is available only through MapToSpecialDay.
                case WebAPITimeTableExceptionFunction.Monday:
                case WebAPITimeTableExceptionFunction.Tuesday:
                case WebAPITimeTableExceptionFunction.Wednesday:
                case WebAPITimeTableExceptionFunction.Thursday:
                case WebAPITimeTableExceptionFunction.Friday:
                case WebAPITimeTableExceptionFunction.Saturday:
                case WebAPITimeTableExceptionFunction.Sunday:
                case WebAPITimeTableExceptionFunction.SpecialDayA:
                case WebAPITimeTableExceptionFunction.SpecialDayB:
                case WebAPITimeTableExceptionFunction.SpecialDayC:
                case WebAPITimeTableExceptionFunction.SpecialDayD:
                case WebAPITimeTableExceptionFunction.SpecialDayE:
                case WebAPITimeTableExceptionFunction.SpecialDayF:
                    return Common.Types.DataContracts.Enums.TimetableFunction.Spl_Day;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Uses the same case table as MapToDomain but returns the enum's underlying value widened
        /// to long, so On becomes (long)TimetableFunction.On. A change to one table needs the same
        /// change in the other, since the two are kept separately.
        /// </summary>
        public static long MapToFunctionValue(WebAPITimeTableExceptionFunction? type)
        {
            if (type.HasValue)
            {
                switch (type.Value)
                {
                    case WebAPITimeTableExceptionFunction.On:       return (long)Common.Types.DataContracts.Enums.TimetableFunction.On;
                    case WebAPITimeTableExceptionFunction.Off:      return (long)Common.Types.DataContracts.Enums.TimetableFunction.Off;
                    case WebAPITimeTableExceptionFunction.TimeTable: return (long)Common.Types.DataContracts.Enums.TimetableFunction.NA;
                    case WebAPITimeTableExceptionFunction.Monday:
                    case WebAPITimeTableExceptionFunction.Tuesday:
                    case WebAPITimeTableExceptionFunction.Wednesday:
                    case WebAPITimeTableExceptionFunction.Thursday:
                    case WebAPITimeTableExceptionFunction.Friday:
                    case WebAPITimeTableExceptionFunction.Saturday:
                    case WebAPITimeTableExceptionFunction.Sunday:
                    case WebAPITimeTableExceptionFunction.SpecialDayA:
                    case WebAPITimeTableExceptionFunction.SpecialDayB:
                    case WebAPITimeTableExceptionFunction.SpecialDayC:
                    case WebAPITimeTableExceptionFunction.SpecialDayD:
                    case WebAPITimeTableExceptionFunction.SpecialDayE:
                    case WebAPITimeTableExceptionFunction.SpecialDayF:
                        return (long)Common.Types.DataContracts.Enums.TimetableFunction.Spl_Day;
                    default:
                        // Unknown lands here, as in MapToDomain.
                        throw new ArgumentOutOfRangeException(nameof(type), type, null);
                }
            }

            // Reached only when type is null. A null function is rejected here, while
            // MapToSpecialDay treats null as NormalDay.
            throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }
        /// <summary>
        /// Overload of MapToDto chosen when the argument is a WebAPISpecialDayType. NormalDay has
        /// no day function and throws, as does any unlisted value. For example, Saturday gives
        /// WebAPITimeTableExceptionFunction.Saturday, which MapToSpecialDay turns back into
        /// Saturday.
        /// </summary>
        public static WebAPITimeTableExceptionFunction MapToDto(WebAPISpecialDayType type)
        {
            switch (type)
            {
                case WebAPISpecialDayType.Monday:       return WebAPITimeTableExceptionFunction.Monday;
                case WebAPISpecialDayType.Tuesday:      return WebAPITimeTableExceptionFunction.Tuesday;
                case WebAPISpecialDayType.Wednesday:    return WebAPITimeTableExceptionFunction.Wednesday;
                case WebAPISpecialDayType.Thursday:     return WebAPITimeTableExceptionFunction.Thursday;
                case WebAPISpecialDayType.Friday:       return WebAPITimeTableExceptionFunction.Friday;
                case WebAPISpecialDayType.Saturday:     return WebAPITimeTableExceptionFunction.Saturday;
                case WebAPISpecialDayType.Sunday:       return WebAPITimeTableExceptionFunction.Sunday;
                case WebAPISpecialDayType.SpecialDayA:  return WebAPITimeTableExceptionFunction.SpecialDayA;
                case WebAPISpecialDayType.SpecialDayB:  return WebAPITimeTableExceptionFunction.SpecialDayB;
                case WebAPISpecialDayType.SpecialDayC:  return WebAPITimeTableExceptionFunction.SpecialDayC;
                case WebAPISpecialDayType.SpecialDayD:  return WebAPITimeTableExceptionFunction.SpecialDayD;
                case WebAPISpecialDayType.SpecialDayE:  return WebAPITimeTableExceptionFunction.SpecialDayE;
                case WebAPISpecialDayType.SpecialDayF:  return WebAPITimeTableExceptionFunction.SpecialDayF;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Extension method on the nullable function; each of the thirteen day functions returns
        /// the day of the same name.
        /// </summary>
        public static WebAPISpecialDayType MapToSpecialDay(this WebAPITimeTableExceptionFunction? function)
        {
            if (function.HasValue)
            {
                switch (function.Value)
                {
                    case WebAPITimeTableExceptionFunction.Monday:       return WebAPISpecialDayType.Monday;
                    case WebAPITimeTableExceptionFunction.Tuesday:      return WebAPISpecialDayType.Tuesday;
                    case WebAPITimeTableExceptionFunction.Wednesday:    return WebAPISpecialDayType.Wednesday;
                    case WebAPITimeTableExceptionFunction.Thursday:     return WebAPISpecialDayType.Thursday;
                    case WebAPITimeTableExceptionFunction.Friday:       return WebAPISpecialDayType.Friday;
                    case WebAPITimeTableExceptionFunction.Saturday:     return WebAPISpecialDayType.Saturday;
                    case WebAPITimeTableExceptionFunction.Sunday:       return WebAPISpecialDayType.Sunday;
                    case WebAPITimeTableExceptionFunction.SpecialDayA:  return WebAPISpecialDayType.SpecialDayA;
                    case WebAPITimeTableExceptionFunction.SpecialDayB:  return WebAPISpecialDayType.SpecialDayB;
                    case WebAPITimeTableExceptionFunction.SpecialDayC:  return WebAPISpecialDayType.SpecialDayC;
                    case WebAPITimeTableExceptionFunction.SpecialDayD:  return WebAPISpecialDayType.SpecialDayD;
                    case WebAPITimeTableExceptionFunction.SpecialDayE:  return WebAPISpecialDayType.SpecialDayE;
                    case WebAPITimeTableExceptionFunction.SpecialDayF:  return WebAPISpecialDayType.SpecialDayF;

                }
            }
            // Reached for null and for On, Off, TimeTable, Unknown or any other non-day value,
            // since the switch has no default. NormalDay therefore means the function names no
            // day, and passing it to the WebAPISpecialDayType overload of MapToDto throws.
            return WebAPISpecialDayType.NormalDay;

        }
    }
}
