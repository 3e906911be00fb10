/*
 * Shared regexes and time helpers for the Web API: patterns built from WebAPIConstants, a parser
 * that also accepts the '-' separator, an hours-and-minutes formatter, and a conversion of a time
 * of day onto a fixed-year date.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models
{
    static class WebAPIUtilities
    {
        /// <summary>
        /// Match pattern should selectively replace unknown strings along with 'Dto'
        /// Removes 'DtoModels.'*'Dto' by default
        /// </summary>
        public static Regex ModelStateMessageCleanPattern = new Regex(@".+DtoModels\.|Dto", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private const RegexOptions regOpts = RegexOptions.IgnoreCase | RegexOptions.Compiled;

        public static Regex TimeSpanFormatPattern = new Regex(WebAPIConstants.TIMESPAN_VALIDATION, regOpts);

        public static Regex ControlPointIdNumberPattern = new Regex(WebAPIConstants.CONTROLPOINT_IDNUMBER_VALIDATION, regOpts);

        /// <summary>
        /// TimeSpan.TryParse that also reads the '-' separator TimeSpanFormatPattern allows, as ':'.
        /// </summary>
        public static bool TryParseTimeSpan(string value, out TimeSpan result)
        {
            // A null value stays null, and TryParse then returns false.
            return TimeSpan.TryParse(value?.Replace('-', ':'), out result);
        }

        public static string FormatTimeSpan(TimeSpan span)
        {
            // Uses only the Hours and Minutes components, so days and seconds are dropped:
            // 1.02:05:30 gives "02:05".
            return string.Format(WebAPIConstants.TIMESPAN_FORMAT, span.Hours, span.Minutes);
        }

        public static DateTime? TimeSpanToDateTime(DateTime source, TimeSpan? timeofday)
        {
            // The year is fixed at 2200 and the day is clamped to that month's length. Since 2200
            // is not a leap year, 29 February becomes 28 February. Milliseconds are dropped.
            if (timeofday.HasValue)
                return new DateTime(2200, source.Month, Math.Min(source.Day, DateTime.DaysInMonth(2200, source.Month)), timeofday.Value.Hours, timeofday.Value.Minutes, timeofday.Value.Seconds);

            return null;
        }
    }
}
