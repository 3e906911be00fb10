/*
 * Maps the single WebAPISecurityLevelTimeTableExceptionFunction enum against two other enums: the
 * domain SecurityLevelType for its Level_ members, and WebAPISpecialDayType for its weekday and
 * SpecialDay members. Unknown serves as the neutral value on the function side and NormalDay on
 * the special-day side, so NormalDay goes out as Unknown and comes back as NormalDay. The
 * directions handle unmatched input differently: some methods throw, while others fall back to
 * Unknown or NormalDay. MapToDomain skips the switches entirely and returns the raw number.
 */
using System;
using SecurityLevelType = Syvoto.UniLock.Common.Types.DataContracts.Enums.SecurityLevelType;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPISecurityLevelTimeTableExceptionFunctionMapper
    {
        /// <summary>
        /// Only the thirteen Level_ members are mapped. Any other SecurityLevelType value, defined
        /// or not, returns Unknown rather than throwing.
        /// </summary>
        public static WebAPISecurityLevelTimeTableExceptionFunction MapToDto(SecurityLevelType type)
        {
            // The switch compares members by name through the SecurityLevelType alias from the
            // using directive, so the two enums do not need matching numbers for this method.
            switch (type) {
                case SecurityLevelType.Level_00:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_00;
                case SecurityLevelType.Level_01:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_01;                
                case SecurityLevelType.Level_10:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_10;
                case SecurityLevelType.Level_11:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_11;
                case SecurityLevelType.Level_12:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_12;
                case SecurityLevelType.Level_20:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_20;
                case SecurityLevelType.Level_21:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_21;
                case SecurityLevelType.Level_22:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_22;
                case SecurityLevelType.Level_30:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_30;
                case SecurityLevelType.Level_31:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_31;
                case SecurityLevelType.Level_32:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_32;
                case SecurityLevelType.Level_40:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_40;
                case SecurityLevelType.Level_41:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Level_41;
                // Example: a SecurityLevelType built by casting a number that names no member
                // skips every case and returns Unknown.
                default:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Unknown;
            }
        }

        /// <summary>
        /// Reverses the SecurityLevelType overload of MapToDto for the Level_ members only. Passing
        /// Unknown or a day member such as Monday throws, so a value produced by MapToDto's Unknown
        /// fallback cannot be sent back through here.
        /// </summary>
        public static SecurityLevelType MapToSecurityLevelType(WebAPISecurityLevelTimeTableExceptionFunction type)
        {
            switch (type) {
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_00:
                    return SecurityLevelType.Level_00;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_01:
                    return SecurityLevelType.Level_01;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_10:
                    return SecurityLevelType.Level_10;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_11:
                    return SecurityLevelType.Level_11;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_12:
                    return SecurityLevelType.Level_12;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_20:
                    return SecurityLevelType.Level_20;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_21:
                    return SecurityLevelType.Level_21;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_22:
                    return SecurityLevelType.Level_22;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_30:
                    return SecurityLevelType.Level_30;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_31:
                    return SecurityLevelType.Level_31;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_32:
                    return SecurityLevelType.Level_32;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_40:
                    return SecurityLevelType.Level_40;
                case WebAPISecurityLevelTimeTableExceptionFunction.Level_41:
                    return SecurityLevelType.Level_41;
                // Unknown, every weekday member and every SpecialDay member reach this branch.
                default:
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }

        /// <summary>
        /// The overload is chosen by argument type. Given a WebAPISpecialDayType it produces a day
        /// member of the function enum, while the other MapToDto produces a Level_ member.
        /// </summary>
        public static WebAPISecurityLevelTimeTableExceptionFunction MapToDto(WebAPISpecialDayType type)
        {
            switch (type) {
                // A normal day has no function of its own and is reported as Unknown.
                // MapToSpecialDay turns Unknown back into NormalDay through its default branch.
                case WebAPISpecialDayType.NormalDay:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Unknown;
                case WebAPISpecialDayType.Monday:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Monday;
                case WebAPISpecialDayType.Tuesday:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Tuesday;
                case WebAPISpecialDayType.Wednesday:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Wednesday;
                case WebAPISpecialDayType.Thursday:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Thursday;
                case WebAPISpecialDayType.Friday:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Friday;
                case WebAPISpecialDayType.Saturday:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Saturday;
                case WebAPISpecialDayType.Sunday:
                    return WebAPISecurityLevelTimeTableExceptionFunction.Sunday;
                case WebAPISpecialDayType.SpecialDayA:
                    return WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayA;
                case WebAPISpecialDayType.SpecialDayB:
                    return WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayB;
                case WebAPISpecialDayType.SpecialDayC:
                    return WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayC;
                case WebAPISpecialDayType.SpecialDayD:
                    return WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayD;
                case WebAPISpecialDayType.SpecialDayE:
                    return WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayE;
                case WebAPISpecialDayType.SpecialDayF:
                    return WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayF;
                default:
                    // An undefined WebAPISpecialDayType number throws here, unlike the
                    // SecurityLevelType overload, which returns Unknown.
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }
        /// <summary>
        /// Never throws: null, Unknown and every Level_ member all come back as NormalDay. Example:
        /// Level_20 maps to NormalDay, while SpecialDayC maps to SpecialDayC.
        /// </summary>
        public static WebAPISpecialDayType MapToSpecialDay(WebAPISecurityLevelTimeTableExceptionFunction? function)
        {
            // A null function is treated the same as Unknown without entering the switch.
            if (!function.HasValue) return WebAPISpecialDayType.NormalDay;

            switch (function.Value) {
                case WebAPISecurityLevelTimeTableExceptionFunction.Monday:
                    return WebAPISpecialDayType.Monday;
                case WebAPISecurityLevelTimeTableExceptionFunction.Tuesday:
                    return WebAPISpecialDayType.Tuesday;
                case WebAPISecurityLevelTimeTableExceptionFunction.Wednesday:
                    return WebAPISpecialDayType.Wednesday;
                case WebAPISecurityLevelTimeTableExceptionFunction.Thursday:
                    return WebAPISpecialDayType.Thursday;
                case WebAPISecurityLevelTimeTableExceptionFunction.Friday:
                    return WebAPISpecialDayType.Friday;
                case WebAPISecurityLevelTimeTableExceptionFunction.Saturday:
                    return WebAPISpecialDayType.Saturday;
                case WebAPISecurityLevelTimeTableExceptionFunction.Sunday:
                    return WebAPISpecialDayType.Sunday;
                case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayA:
                    return WebAPISpecialDayType.SpecialDayA;
                case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayB:
                    return WebAPISpecialDayType.SpecialDayB;
                case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayC:
                    return WebAPISpecialDayType.SpecialDayC;
                case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayD:
                    return WebAPISpecialDayType.SpecialDayD;
                case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayE:
                    return WebAPISpecialDayType.SpecialDayE;
                case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayF:
                    return WebAPISpecialDayType.SpecialDayF;
                // Level_ members and Unknown land here, so the result alone does not show whether
                // a security-level function or no function was passed.
                default:
                    return WebAPISpecialDayType.NormalDay;
            }
        }
        /// <summary>
        /// This method does no matching at all. The enum is cast to int and widened to long, so
        /// every value, including Unknown, day members and undefined numbers, is returned as its
        /// raw number.
        /// </summary>
        public static long MapToDomain(WebAPISecurityLevelTimeTableExceptionFunction function)
        {
            return (int)function; //Both enums are same - Just different type
        }
}
}
