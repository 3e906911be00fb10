/*
 * Converts the live-data area type, whose members are upper case with underscores, to the Web API
 * area type through an explicit switch.
 */
using System;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIAreaTypeMapper
    {
        public static WebAPIAreaType MapToDto(LDAreaTypeEnum type)
        {
            switch (type)
            {
                case LDAreaTypeEnum.PERSON_OVERVIEW:
                    return WebAPIAreaType.PersonOverview;
                case LDAreaTypeEnum.OUTSIDE:
                    return WebAPIAreaType.Outside;
                case LDAreaTypeEnum.AREA:
                    return WebAPIAreaType.Area;
                default:
                    // Any other area type value throws, including any member the switch does not
                    // list.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
