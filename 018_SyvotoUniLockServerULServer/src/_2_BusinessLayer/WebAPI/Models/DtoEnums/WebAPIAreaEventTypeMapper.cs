/*
 * Converts a live-data area relation event type to the Web API event type with a static switch.
 * Each case pairs the members explicitly, so the numeric values need not match between the enums.
 */
using System;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIAreaEventTypeMapper
    {
        public static WebAPIAreaEventType MapToDto(LDAreaRelationEventTypeEnum type)
        {
            switch (type)
            {
                case LDAreaRelationEventTypeEnum.Undefined:
                    return WebAPIAreaEventType.Undefined;
                case LDAreaRelationEventTypeEnum.Enter:
                    return WebAPIAreaEventType.Enter;
                case LDAreaRelationEventTypeEnum.Exit:
                    return WebAPIAreaEventType.Exit;
                // The source spells this member ExitDasArmed and the Web API spells it
                // ExitDASArmed, so only this explicit case links the two.
                case LDAreaRelationEventTypeEnum.ExitDasArmed:
                    return WebAPIAreaEventType.ExitDASArmed;
                case LDAreaRelationEventTypeEnum.ExitStayExpired:
                    return WebAPIAreaEventType.ExitStayExpired;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
