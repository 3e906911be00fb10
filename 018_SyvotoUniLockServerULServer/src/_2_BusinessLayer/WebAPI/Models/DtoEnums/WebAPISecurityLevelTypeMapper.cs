/*
 * Converts security levels between the domain SecurityLevelType and WebAPISecurityLevelType, and
 * neither direction ever throws. The outbound switch turns any unlisted level into Unkown. The
 * inbound method takes a nullable value and turns null or any unlisted value into
 * SikkerhedsNiveau_0. Thirteen levels pair up one-to-one and round-trip unchanged, while an
 * unlisted domain level goes out as Unkown and comes back as SikkerhedsNiveau_0.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public static class WebAPISecurityLevelTypeMapper
    {
        /// <summary>
        /// The default branch covers every SecurityLevelType member not listed in this switch, so a
        /// new domain level is reported as Unkown instead of throwing.
        /// </summary>
        public static WebAPISecurityLevelType MapToDto(SecurityLevelType levelType)
        {
            switch (levelType)
            {
                case SecurityLevelType.SikkerhedsNiveau_0        : return  WebAPISecurityLevelType.Level_00;
                case SecurityLevelType.SikkerhedsNiveau_0_Advanced                : return  WebAPISecurityLevelType.Level_01;

                case SecurityLevelType.SikkerhedsNiveau_1        : return  WebAPISecurityLevelType.Level_10;
                case SecurityLevelType.SikkerhedsNiveau_1_Advanced                : return  WebAPISecurityLevelType.Level_11;
                case SecurityLevelType.SikkerhedsNiveau_1_Advanced_Plus           : return  WebAPISecurityLevelType.Level_12;

                case SecurityLevelType.SikkerhedsNiveau_2        : return  WebAPISecurityLevelType.Level_20;
                case SecurityLevelType.SikkerhedsNiveau_2_Advanced                : return  WebAPISecurityLevelType.Level_21;
                case SecurityLevelType.SikkerhedsNiveau_2_Advanced_Plus           : return  WebAPISecurityLevelType.Level_22;

                case SecurityLevelType.SikkerhedsNiveau_3        : return  WebAPISecurityLevelType.Level_30;
                case SecurityLevelType.SikkerhedsNiveau_3_Advanced                : return  WebAPISecurityLevelType.Level_31;
                case SecurityLevelType.SikkerhedsNiveau_3_Advanced_Plus           : return  WebAPISecurityLevelType.Level_32;

                case SecurityLevelType.SikkerhedsNiveau_4:        return WebAPISecurityLevelType.Level_40;
                case SecurityLevelType.SikkerhedsNiveau_4_Advanced:                return WebAPISecurityLevelType.Level_41;


                default:
                    return  WebAPISecurityLevelType.Unkown;
            }
        }

        /// <summary>
        /// Extension method on the nullable API enum. A null value and
        /// WebAPISecurityLevelType.Unkown both skip every case and reach the final return.
        /// </summary>
        public static SecurityLevelType MapToDomain(this WebAPISecurityLevelType? levelType)
        {
            if (levelType.HasValue)
            {
                switch (levelType.Value)
                {
                    case WebAPISecurityLevelType.Level_00:  return SecurityLevelType.SikkerhedsNiveau_0;
                    case WebAPISecurityLevelType.Level_01:  return SecurityLevelType.SikkerhedsNiveau_0_Advanced;

                    case WebAPISecurityLevelType.Level_10:  return SecurityLevelType.SikkerhedsNiveau_1;
                    case WebAPISecurityLevelType.Level_11:  return SecurityLevelType.SikkerhedsNiveau_1_Advanced;
                    case WebAPISecurityLevelType.Level_12:  return SecurityLevelType.SikkerhedsNiveau_1_Advanced_Plus;

                    case WebAPISecurityLevelType.Level_20:  return SecurityLevelType.SikkerhedsNiveau_2;
                    case WebAPISecurityLevelType.Level_21:  return SecurityLevelType.SikkerhedsNiveau_2_Advanced;
                    case WebAPISecurityLevelType.Level_22:  return SecurityLevelType.SikkerhedsNiveau_2_Advanced_Plus;

                    case WebAPISecurityLevelType.Level_30:  return SecurityLevelType.SikkerhedsNiveau_3;
                    case WebAPISecurityLevelType.Level_31:  return SecurityLevelType.SikkerhedsNiveau_3_Advanced;
                    case WebAPISecurityLevelType.Level_32:  return SecurityLevelType.SikkerhedsNiveau_3_Advanced_Plus;

                    case WebAPISecurityLevelType.Level_40:  return SecurityLevelType.SikkerhedsNiveau_4;
                    case WebAPISecurityLevelType.Level_41:  return SecurityLevelType.SikkerhedsNiveau_4_Advanced;
                }
            }

            // Reached when levelType is null or its value matches no case, because the switch has
            // no default. SikkerhedsNiveau_0 is therefore the fallback, so after mapping a missing
            // level cannot be told apart from an explicit Level_00.
            return SecurityLevelType.SikkerhedsNiveau_0;
        }
    }
}
