using System;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.SharedLibrary.Crypto.SecurityGenerator
{
    /// <summary>
    /// Makes the security of a new unit: a random encryption key, checksum key, key ID and network
    /// ID (no access code).
    /// </summary>
    public static class SecurityV2Generator
    {
        public static ISecurityV2Data GenerateNewRandomNumbers()
        {
            var generator = new ChangeKeyGenerator();

            var encryptionKey = new EncryptionKey(generator.NextRandomBytes(16),
                                                  generator.NextRandomBytes(16),
                                                  generator.NextRandomBytes(4));

            ushort netID = BitConverter.ToUInt16(generator.NextRandomBytes(2), 0);

            return new SecurityV2Data(encryptionKey, string.Empty, netID);
        }
    }
}
