/*
 * Converts between the shared DASType contract enum and the Web API DASType. Undefined on the
 * domain side pairs with None on the API side, while Local and DASGroup keep their names.
 * MapToDomain is an extension method on the API enum. Both directions throw
 * ArgumentOutOfRangeException for an unlisted value, such as an integer cast into either enum.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public static class WebAPIDASTypeMapper
    {
        public static WebAPIDASType MapToDto(Common.Types.DataContracts.Enums.DASType type)
        {
            switch (type)
            {
                case Common.Types.DataContracts.Enums.DASType.Undefined:    return WebAPIDASType.None;
                case Common.Types.DataContracts.Enums.DASType.Local:        return WebAPIDASType.Local;
                case Common.Types.DataContracts.Enums.DASType.DASGroup:     return WebAPIDASType.DASGroup;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

        }

        public static Common.Types.DataContracts.Enums.DASType MapToDomain(this WebAPIDASType type)
        {
            switch (type)
            {
                case WebAPIDASType.None:        return DASType.Undefined;
                case WebAPIDASType.Local:       return DASType.Local;
                case WebAPIDASType.DASGroup:    return DASType.DASGroup;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
