/*
 * Converts the exit reader function between the domain OutReaderFunction enum and
 * WebAPIExitReaderFunction as three fixed pairs, mirrored in both switches so each listed value
 * round-trips. LukOgReetableFunktion pairs with PostponeMinutesAndUnlock, ReetableFunktion with
 * NoPostponeMinutes, and FunktionIkkeTilStede with NoUnlock. Neither method has a fallback:
 * anything else throws ArgumentOutOfRangeException, so a new member on either enum must be added
 * to both switches.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIOutReaderFunctionalityMapper
    {
        public static WebAPIExitReaderFunction MapToDto(OutReaderFunction type)
        {
            switch (type)
            {
                case OutReaderFunction.LukOgReetableFunktion:       return WebAPIExitReaderFunction.PostponeMinutesAndUnlock;
                case OutReaderFunction.ReetableFunktion:            return WebAPIExitReaderFunction.NoPostponeMinutes;
                case OutReaderFunction.FunktionIkkeTilStede:        return WebAPIExitReaderFunction.NoUnlock;

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static OutReaderFunction MapToDomain(WebAPIExitReaderFunction type)
        {
            switch (type)
            {
                case WebAPIExitReaderFunction.PostponeMinutesAndUnlock:     return OutReaderFunction.LukOgReetableFunktion;
                case WebAPIExitReaderFunction.NoPostponeMinutes:            return OutReaderFunction.ReetableFunktion;
                case WebAPIExitReaderFunction.NoUnlock:                     return OutReaderFunction.FunktionIkkeTilStede;

                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
