using System;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// The bool field types exposed through the web API are exactly the cases listed; any other
    /// ElementBoolValues throws.
    /// </summary>
    public class WebAPILogBoolTypesMapper
    {
        /// <summary>
        /// Intentionally omits ElementBoolValues.LicenseAlmostFull since it was decided not to show it in UniLock Web API.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The element type is not mapped.</exception>
        public static WebAPILogBoolType MapToDto(ElementBoolValues elementType)
        {
            // LicenseAlmostFull reaches the default and throws, so callers must filter it out
            // before mapping or handle the exception.
            switch (elementType)
            {
                case ElementBoolValues.Unknown:
                    return WebAPILogBoolType.Unknown;
                case ElementBoolValues.IsAlarm:
                    return WebAPILogBoolType.IsAlarm;
                case ElementBoolValues.LicenseIsDemo:
                    return WebAPILogBoolType.LicenseIsDemo;
                case ElementBoolValues.IsExitReader:
                    return WebAPILogBoolType.IsExitReader;
                case ElementBoolValues.ServerIsDown:
                    return WebAPILogBoolType.ServerIsDown;
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }
    }
}
