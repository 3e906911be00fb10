/*
 * Converts the key calculation type between a raw byte, the domain KeyCalculationType and the Web
 * API WebAPIKeyType. Each WebAPIKeyType member is declared with the numeric value of its
 * KeyCalculationType counterpart, so the byte switch in MapToDto compares against those same
 * numbers.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIKeyTypeMapper
    {
        public static WebAPIKeyType MapToDto(byte keyType)
        {
            switch (keyType) {
                case (byte) KeyCalculationType.Hex:
                    return WebAPIKeyType.Hex;
                case (byte) KeyCalculationType.ASCII:
                    return WebAPIKeyType.ASCII;
                case (byte) KeyCalculationType.CrossPoint:
                    return WebAPIKeyType.CrossPoint;
                default:
                    // Any byte that is not one of the three known values falls back to Hex instead
                    // of throwing, so every stored byte still produces a DTO value.
                    return WebAPIKeyType.Hex;
            }
        }

        /// <summary>
        /// The caller supplies the fallback. A null keyType, or a value outside the three cases,
        /// returns typeOnIllegalArgument unchanged.
        /// </summary>
        public static KeyCalculationType MapToDomain(WebAPIKeyType? keyType, KeyCalculationType typeOnIllegalArgument)
        {
            if (keyType.HasValue)
            {
                switch (keyType.Value)
                {
                    case WebAPIKeyType.Hex:
                        return KeyCalculationType.Hex;
                    case WebAPIKeyType.ASCII:
                        return KeyCalculationType.ASCII;
                    case WebAPIKeyType.CrossPoint:
                        return KeyCalculationType.CrossPoint;
                }
            }
            return typeOnIllegalArgument;
        }
}

    /// <summary>
    /// Different permutations for the same key
    /// used with the ARRAY cypher
    /// </summary>
    public enum WebAPIKeyType : byte
    {
        /// <summary>
        /// Hex
        /// </summary>
        [Obsolete("This is the default type")] Hex = (byte)KeyCalculationType.Hex,
        /// <summary>
        /// ASCII
        /// </summary>
        ASCII = (byte)KeyCalculationType.ASCII,
        /// <summary>
        /// Cross-Point
        /// </summary>
        CrossPoint = (byte)KeyCalculationType.CrossPoint
    }
}
