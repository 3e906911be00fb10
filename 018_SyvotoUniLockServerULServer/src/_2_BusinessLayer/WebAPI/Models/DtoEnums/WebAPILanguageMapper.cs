/*
 * Converts between culture name strings and the Web API language enum in both directions,
 * supporting only da-DK and en-US.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPILanguageMapper
    {
        public static WebAPILanguage MapToDto(string type)
        {
            // A null name maps to Danish here, while MapToDomain maps a null language back to
            // null, so null does not round-trip.
            if (type == null)
                return WebAPILanguage.Danish;

            // The match is exact and case-sensitive, so en-us or en-GB reaches the throw below.
            switch (type)
            {
                case "da-DK":
                    return WebAPILanguage.Danish;
                case "en-US":
                    return WebAPILanguage.English;
            }

            throw new ArgumentOutOfRangeException("type", type, null);
        }


        public static string MapToDomain(WebAPILanguage? type)
        {
            if (type == null)
                return null;

            switch (type.GetValueOrDefault())
            {
                case WebAPILanguage.Danish:
                    return "da-DK";
                case WebAPILanguage.English:
                    return "en-US";
            }

            throw new ArgumentOutOfRangeException("type", type, null);
        }
    }
}
