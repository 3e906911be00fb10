using System;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;

namespace Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter
{
    /// <summary>
    /// Key selector for protocol version 2: takes the public key, time code and key IDs that a unit
    /// reports, and tells whether the server's encryption key and access code match the unit's.
    /// </summary>
    public interface IEncryptionKeySelectorV2 : IEncryptionKeySelector
    {
        ISecurityV2Data SecurityData { get; set; }

        void SetPublicKey(byte[] publicKey);

        void SetTimeCode(byte[] timeCode);

        void SetKeyIDsFromUnit(ISecurityV2IDs keyIDs);

        DateTime? GetTimeCodeWithOffset();

        bool HasEncryptionKey();

        bool IsEncryptionKeyWrong();

        bool HasAccessCode();

        bool IsAccessCodeWrong();
    }
}
