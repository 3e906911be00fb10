/*
 * Converts the input activation level between the shared contract enum and the Web API enum, Low
 * to Low and High to High, with MapToDomain written as an extension method on the API enum. Any
 * other value, such as an out-of-range integer cast, makes either method throw
 * ArgumentOutOfRangeException.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public static class WebAPIInputActivationLevelMapper
    {
        public static WebAPIInputActivationLevel MapToDto(InputActivationLevel InputActiveLevel)
        {
            switch (InputActiveLevel)
            {
                case InputActivationLevel.Low:  return WebAPIInputActivationLevel.Low;
                case InputActivationLevel.High: return WebAPIInputActivationLevel.High;
                default:
                    throw new ArgumentOutOfRangeException(nameof(InputActiveLevel), InputActiveLevel, null);
            }
        }

        public static InputActivationLevel MapToDomain(this WebAPIInputActivationLevel InputActiveLevel)
        {
            switch (InputActiveLevel)
            {
                case WebAPIInputActivationLevel.Low:    return InputActivationLevel.Low;
                case WebAPIInputActivationLevel.High:   return InputActivationLevel.High;
                default:
                    throw new ArgumentOutOfRangeException(nameof(InputActiveLevel), InputActiveLevel, null);
            }
        }
    }
}
