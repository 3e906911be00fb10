/*
 * Translates the four client-to-server command kinds between the domain ClientToServerMessageType
 * and the serializable Web API enum. MapToDto and MapToDomain are inverse switches that pair
 * members by name and throw ArgumentOutOfRangeException on anything else.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    /// <summary>
    /// The Web API enum takes its numbers from its own declaration order, so DASDisarm is 0. Only
    /// the names, not the numbers, are relied on to line up with the domain enum.
    /// </summary>
    [Serializable]
    public enum WebAPIClientToServerMessageType
    {
        DASDisarm,
        DASArm,
        DASArmingTimeOverride,
        UnlockThenLock
    }

    public class WebAPIClientToServerMessageTypeMapper
    {
        /// <summary>
        /// The order of cases does not matter, because each domain member maps to the Web API
        /// member with the same name.
        /// </summary>
        public static WebAPIClientToServerMessageType MapToDto(ClientToServerMessageType type)
        {
            switch (type) {
                case ClientToServerMessageType.UnlockThenLock:
                    return WebAPIClientToServerMessageType.UnlockThenLock;
                case ClientToServerMessageType.DASArm:
                    return WebAPIClientToServerMessageType.DASArm;
                case ClientToServerMessageType.DASArmingTimeOverride:
                    return WebAPIClientToServerMessageType.DASArmingTimeOverride;
                case ClientToServerMessageType.DASDisarm:
                    return WebAPIClientToServerMessageType.DASDisarm;
                default:
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }

        /// <summary>
        /// A member added to either enum needs a case here and in MapToDto, or that value will
        /// throw at run time.
        /// </summary>
        public static ClientToServerMessageType MapToDomain(WebAPIClientToServerMessageType type)
        {
            switch (type) {
                case WebAPIClientToServerMessageType.DASDisarm:
                    return ClientToServerMessageType.DASDisarm;
                case WebAPIClientToServerMessageType.DASArm:
                    return ClientToServerMessageType.DASArm;
                case WebAPIClientToServerMessageType.DASArmingTimeOverride:
                    return ClientToServerMessageType.DASArmingTimeOverride;
                case WebAPIClientToServerMessageType.UnlockThenLock:
                    return ClientToServerMessageType.UnlockThenLock;
                default:
                    throw new ArgumentOutOfRangeException(@"type", type, null);
            }
        }
}
}
