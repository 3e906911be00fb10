/*
 * Converts the yellow LED display mode between the domain enum and the web API enum, matching two
 * modes one to one. Any other value, in either direction, throws ArgumentOutOfRangeException.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIYellowLEDFunctionMapper
    {
        /// <summary>
        /// Only Show8Seconds and ShowAlways are accepted. There is no default or none mode to fall
        /// back on, so an undefined value throws.
        /// </summary>
        public static WebAPIYellowLEDFunction MapToDto(YellowLEDFunction yellowLedFunction)
        {
            switch (yellowLedFunction)
            {
                case YellowLEDFunction.Show8Seconds:
                    return WebAPIYellowLEDFunction.Show8Seconds;
                case YellowLEDFunction.ShowAlways:
                    return WebAPIYellowLEDFunction.ShowAlways;
                default:
                    throw new ArgumentOutOfRangeException(nameof(yellowLedFunction), yellowLedFunction, null);
            }
        }

        /// <summary>
        /// This is the inverse of MapToDto. A mode added to either enum needs a case in both
        /// methods, or it will throw at runtime.
        /// </summary>
        public static YellowLEDFunction MapToDomain(WebAPIYellowLEDFunction yellowLedFunction)
        {
            switch (yellowLedFunction)
            {
                case WebAPIYellowLEDFunction.Show8Seconds:
                    return YellowLEDFunction.Show8Seconds;
                case WebAPIYellowLEDFunction.ShowAlways:
                    return YellowLEDFunction.ShowAlways;
                default:
                    throw new ArgumentOutOfRangeException(nameof(yellowLedFunction), yellowLedFunction, null);
            }
        }
    }
}
