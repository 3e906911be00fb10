/*
 * Converts a nullable encryption status into the Web API encryption enum, naming each of the five
 * known statuses explicitly and throwing for null or any other value.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIEncryptionMapper
    {
        public static WebAPIEncryption MapToDto(EncryptionStatusValue? security)
        {
            // The if has no braces, so it guards only the switch; a null status skips it and goes
            // straight to the throw.
            if (security != null)
            switch (security.GetValueOrDefault())
            {
                case EncryptionStatusValue.Unknown:
                    return WebAPIEncryption.Unknown;
                case EncryptionStatusValue.None:
                    return WebAPIEncryption.None;
                case EncryptionStatusValue.Encrypted:
                    return WebAPIEncryption.Encrypted;
                case EncryptionStatusValue.WrongKey:
                    return WebAPIEncryption.WrongKey;
                case EncryptionStatusValue.Unavailable:
                    return WebAPIEncryption.Unavailable;
            }

            throw new ArgumentOutOfRangeException("security", security, null);
        }
    }
}
