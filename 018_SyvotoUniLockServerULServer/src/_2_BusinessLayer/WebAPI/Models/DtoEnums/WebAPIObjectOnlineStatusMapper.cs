/*
 * Converts a node's online status between the domain enum and the web API enum, matching the four
 * values one to one in both directions. Unlike the log-setting mapper, a value outside those four
 * cases throws ArgumentOutOfRangeException instead of falling back to Unknown.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIObjectOnlineStatusMapper
    {
        /// <summary>
        /// An undefined value, such as an integer cast to the enum, throws with the parameter name
        /// and the offending value attached to the exception.
        /// </summary>
        public static WebAPIObjectOnlineStatus MapToDto(ULNodeStatus type)
        {
            switch (type)
            {
                case ULNodeStatus.Unknown:
                    return WebAPIObjectOnlineStatus.Unknown;
                case ULNodeStatus.Online:
                    return WebAPIObjectOnlineStatus.Online;
                case ULNodeStatus.Offline:
                    return WebAPIObjectOnlineStatus.Offline;
                case ULNodeStatus.NotPolled:
                    return WebAPIObjectOnlineStatus.NotPolled;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// This mirrors MapToDto, so a new status added to either enum needs a case in both
        /// methods, or the new value will throw.
        /// </summary>
        public static ULNodeStatus MapToDomain(WebAPIObjectOnlineStatus type)
        {
            switch (type)
            {
                case WebAPIObjectOnlineStatus.Unknown:
                    return ULNodeStatus.Unknown;
                case WebAPIObjectOnlineStatus.Online:
                    return ULNodeStatus.Online;
                case WebAPIObjectOnlineStatus.Offline:
                    return ULNodeStatus.Offline;
                case WebAPIObjectOnlineStatus.NotPolled:
                    return ULNodeStatus.NotPolled;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
