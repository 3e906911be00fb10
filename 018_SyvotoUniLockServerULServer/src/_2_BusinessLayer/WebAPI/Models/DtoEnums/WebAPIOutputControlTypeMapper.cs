/*
 * Translates the output control type between the domain UdgangsStyringsType and
 * WebAPIOutputControlType through four mirrored pairs: TidsStyring and Timetable, TvangSlukket and
 * ForcedOFF, TvangTændt and ForcedON, and Off and None.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public static class WebAPIOutputControlTypeMapper
    {
        /// <summary>
        /// No default value is returned; an unlisted code throws ArgumentOutOfRangeException naming
        /// udgangsStyring.
        /// </summary>
        public static WebAPIOutputControlType MapToDto(UdgangsStyringsType udgangsStyring)
        {
            switch (udgangsStyring)
            {
                case UdgangsStyringsType.TidsStyring:               return  WebAPIOutputControlType.Timetable;
                case UdgangsStyringsType.TvangSlukket:              return  WebAPIOutputControlType.ForcedOFF;
                case UdgangsStyringsType.TvangTændt:                return  WebAPIOutputControlType.ForcedON;
                case UdgangsStyringsType.Off:                       return  WebAPIOutputControlType.None;

                default:
                    throw new ArgumentOutOfRangeException(nameof(udgangsStyring), udgangsStyring, null);
            }
        }

        /// <summary>
        /// Extension method on the API enum, callable as overrideType.MapToDomain(). The cases
        /// appear in a different order from MapToDto, but the pairs are the same, so each listed
        /// value round-trips.
        /// </summary>
        public static UdgangsStyringsType MapToDomain(this WebAPIOutputControlType overrideType)
        {
            switch (overrideType)
            {
                case WebAPIOutputControlType.None:      return UdgangsStyringsType.Off;
                case WebAPIOutputControlType.ForcedOFF: return UdgangsStyringsType.TvangSlukket;
                case WebAPIOutputControlType.ForcedON:  return UdgangsStyringsType.TvangTændt;
                case WebAPIOutputControlType.Timetable: return UdgangsStyringsType.TidsStyring;
                default:
                    throw new ArgumentOutOfRangeException(nameof(overrideType), overrideType, null);
            }
        }
    }
}
