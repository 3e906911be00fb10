/*
 * Converts an I/O port state between the domain enum and the web API enum, matching four values
 * one to one in each direction. Any other value throws ArgumentOutOfRangeException rather than
 * being mapped to Unknown.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIPortStatusMapper
    {
        /// <summary>
        /// Unknown is an ordinary mapped value here, not a fallback, so an undefined IOPortStatus
        /// throws instead of being reported as Unknown.
        /// </summary>
        public static WebAPIPortStatus MapToDto(IOPortStatus type)
        {
            switch (type)
            {
                case IOPortStatus.Unknown:
                    return WebAPIPortStatus.Unknown;
                case IOPortStatus.Low:
                    return WebAPIPortStatus.Low;
                case IOPortStatus.High:
                    return WebAPIPortStatus.High;
                case IOPortStatus.Waiting:
                    return WebAPIPortStatus.Waiting;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Each case is the inverse of a case in MapToDto, so a round trip returns the same value
        /// for all four members.
        /// </summary>
        public static IOPortStatus MapToDomain(WebAPIPortStatus type)
        {
            switch (type)
            {
                case WebAPIPortStatus.Unknown:
                    return IOPortStatus.Unknown;
                case WebAPIPortStatus.Low:
                    return IOPortStatus.Low;
                case WebAPIPortStatus.High:
                    return IOPortStatus.High;
                case WebAPIPortStatus.Waiting:
                    return IOPortStatus.Waiting;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
