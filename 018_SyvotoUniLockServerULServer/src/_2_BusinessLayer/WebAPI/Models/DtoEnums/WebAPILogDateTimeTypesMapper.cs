/*
 * Translates the tag that says which date-time a log element carries from the shared log contract
 * enum to the enum exposed by the Web API, one case per member, matched by name. Five members map.
 * Any other value, including an integer cast to the enum that names no member, raises
 * ArgumentOutOfRangeException carrying that value.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPILogDateTimeTypesMapper
    {
        /// <summary>
        /// Intentionally omits ElementDateTimeValues.NextService since it was decided not to show it in UniLock Web API.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The element type is not mapped.</exception>
        public static WebAPILogDateTimeType MapToDto(ElementDatetimeValues elementType)
        {
            // Only the kind of date-time is mapped here; the timestamp itself is never passed to
            // this method.
            switch (elementType)
            {
                case ElementDatetimeValues.Unknown:
                    return WebAPILogDateTimeType.Unknown;
                case ElementDatetimeValues.ControlPoint:
                    return WebAPILogDateTimeType.ControlPoint;
                case ElementDatetimeValues.OperatorDisarmTime:
                    return WebAPILogDateTimeType.OperatorDisarmTime;
                case ElementDatetimeValues.ProgramRevision:
                    return WebAPILogDateTimeType.ProgramRevision;
                case ElementDatetimeValues.WebAPICertificateExpireDate:
                    return WebAPILogDateTimeType.WebAPICertificateExpireDate;
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }
    }
}
