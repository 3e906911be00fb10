using System;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.SharedLibrary.Crypto.ProtocolV2
{
    /// <summary>
    /// The security setup of a unit (encryption of its communication).
    /// </summary>
    public interface ISecurity
    {
        bool Equals(ISecurity other);

        ISecurity Clone();

        void Fill(ISecurity security);

        bool HasEncryptionCode();

        bool HasAccessCode();
    }

    public interface ISecurityV1Data
    {
        string EncryptionKeyString { get; }
    }

    /// <summary>
    /// Protocol version 1 security: one encryption key string.
    /// </summary>
    public interface ISecurityV1 : ISecurity, ISecurityV1Data
    {
        string IPKrypteringsnoegle { get; set; }
    }

    /// <summary>
    /// Protocol version 2 security: encryption key, access code and network ID.
    /// </summary>
    public interface ISecurityV2 : ISecurity
    {
        byte[] AccessKey { get; }

        string AccessCodeString { get; }

        /// <summary>
        /// The encryption key as its hex string (72 characters).
        /// </summary>
        string EncryptionString { get; }

        IEncryptionKey EncryptionKey { get; }

        IAccessCode AccessCode { get; }

        ushort NetID { get; }
    }

    public interface ISecurityV2Data
    {
        IEncryptionKey EncryptionKey { get; set; }

        IAccessCode AccessCode { get; set; }

        ushort NetID { get; set; }

        void Clear();

        void Fill(IEncryptionKey encryptionKey, string accessCode, ushort netID);
    }

    /// <summary>
    /// An access code as typed by the user, with the access key and key ID hashed from it.
    /// </summary>
    public interface IAccessCode : IEquatable<IAccessCode>
    {
        byte[] ID { get; }

        byte[] AccessKey { get; }

        bool HasValue();

        IAccessCode Clone();
    }

    public interface IChangeKeyGenerator
    {
        ulong NextChangeKeyInstance();

        byte[] NextRandomBytes(int numberOfBytes);
    }
}
