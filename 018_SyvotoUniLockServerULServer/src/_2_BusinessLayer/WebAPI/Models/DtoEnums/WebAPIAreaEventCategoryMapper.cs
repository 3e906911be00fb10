/*
 * Converts a live-data area event group to its Web API category with a static switch that pairs
 * members by name, not by number, so the two enums may be numbered differently.
 */
using System;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIAreaEventCategoryMapper
    {
        public static WebAPIAreaEventCategory MapToDto(LDAreaRelationEventGroupEnum type)
        {
            switch (type)
            {
                case LDAreaRelationEventGroupEnum.PersonLastEventForArea:
                    return WebAPIAreaEventCategory.PersonLastEventForArea;
                case LDAreaRelationEventGroupEnum.PersonLastEvent:
                    return WebAPIAreaEventCategory.PersonLastEvent;
                case LDAreaRelationEventGroupEnum.AreaLastEvent:
                    return WebAPIAreaEventCategory.AreaLastEvent;
                default:
                    // A group value outside the three listed cases throws, reporting the parameter
                    // name and the value, rather than falling back to a default category.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
