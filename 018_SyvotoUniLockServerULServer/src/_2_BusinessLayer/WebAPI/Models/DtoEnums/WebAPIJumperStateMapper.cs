/*
 * Converts an IO port status into an optional Web API jumper state, turning Unknown and Undefined
 * into null rather than reporting On or Off.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIJumperStateMapper
    {
        public static WebAPIJumperState? MapToDto(IOPortStatus status)
        {
            switch (status)
            {
                case IOPortStatus.Unknown:
                case IOPortStatus.Undefined:
                    return null;
                case IOPortStatus.Off:
                    return WebAPIJumperState.Off;
                case IOPortStatus.On:
                    return WebAPIJumperState.On;
                // Any status outside the four listed throws, so callers never receive an invented
                // value.
                default:
                    throw new ArgumentOutOfRangeException("status", status, null);
            }
        }
    }
}
