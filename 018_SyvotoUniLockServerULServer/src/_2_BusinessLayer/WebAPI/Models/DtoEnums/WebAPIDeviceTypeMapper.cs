/*
 * Pairs each ULDeviceType with a Web API device type in both directions through two mirrored
 * switches, so a listed value survives a round trip unchanged. UNDEFINED and None form the pair
 * for an unset device. Any value outside the seven listed pairs makes either method throw
 * ArgumentOutOfRangeException carrying the parameter name and the offending value.
 */
using System;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIDeviceTypeMapper
    {
        /// <summary>
        /// A new ULDeviceType member needs a case here; without one, that device makes MapToDto
        /// throw instead of returning a default.
        /// </summary>
        public static WebAPIDeviceType MapToDto(ULDeviceType type)
        {
            switch (type)
            {
                case ULDeviceType.Unilock_Server:
                    return WebAPIDeviceType.LS10;

                case ULDeviceType.Unilock_CV_Device_Dot_Matrics:
                   return WebAPIDeviceType.CV72;

                case ULDeviceType.Unilock_CV_Device_Small_7_Segment:
                    return WebAPIDeviceType.CV12;

                case ULDeviceType.Unilock_CV_Device_7_Segment:
                    return WebAPIDeviceType.CV17;

                case ULDeviceType.Unilock_CV_Device_EmbededServer:
                    return WebAPIDeviceType.CV61;

                case ULDeviceType.UNDEFINED:
                    return WebAPIDeviceType.None;

                case ULDeviceType.LS10_LINUX_IP:
                    return WebAPIDeviceType.LS10IP;

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Mirror of MapToDto. A new WebAPIDeviceType member needs a matching case both here and in
        /// MapToDto to keep the round trip intact.
        /// </summary>
        public static ULDeviceType MapToDomain(WebAPIDeviceType type)
        {
            switch (type)
            {
                case WebAPIDeviceType.LS10:
                    return ULDeviceType.Unilock_Server;

                case WebAPIDeviceType.CV72:
                    return ULDeviceType.Unilock_CV_Device_Dot_Matrics;

                case WebAPIDeviceType.CV12:
                   return ULDeviceType.Unilock_CV_Device_Small_7_Segment;

                case WebAPIDeviceType.CV17:
                    return ULDeviceType.Unilock_CV_Device_7_Segment;

                case WebAPIDeviceType.CV61:
                    return  ULDeviceType.Unilock_CV_Device_EmbededServer;

                case WebAPIDeviceType.None:
                   return  ULDeviceType.UNDEFINED;

                case WebAPIDeviceType.LS10IP:
                    return ULDeviceType.LS10_LINUX_IP;

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

    }
}
