/*
 * Holds the three parts of a key as byte arrays of its own: each constructor copies what it gets,
 * and a missing part becomes zeros of the default length. Equality and the hash both work on the
 * contents of the arrays, so two keys with the same bytes are equal.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.Conversion;

namespace Syvoto.SharedLibrary.Crypto.EncryptionKeys
{
    /// <summary>
    /// Protocol version 2 encryption key: 16 byte encryption key, 16 byte checksum key and a 4 byte
    /// key ID. An all-zero key has no value.
    /// </summary>
    [DataContract]
    public class EncryptionKey : IEncryptionKey, IEquatable<IEncryptionKey>
    {
        public EncryptionKey()
            : this(new byte[16], new byte[16], new byte[4])
        {
        }

        /// <summary>
        /// A null source gives the all-zero key.
        /// </summary>
        public EncryptionKey(IEncryptionKey source)
            : this(source?.KeyForEncryption, source?.KeyForChecksum, source?.ID)
        {
        }

        public EncryptionKey(byte[] keyForEncryption, byte[] keyForChecksum, byte[] id)
        {
            KeyForEncryption = (byte[])(keyForEncryption ?? new byte[16]).Clone();
            KeyForChecksum = (byte[])(keyForChecksum ?? new byte[16]).Clone();
            // Lengths are not checked, so a part of another size is kept as given.
            ID = (byte[])(id ?? new byte[4]).Clone();
        }

        [DataMember]
        public byte[] KeyForEncryption { get; private set; }

        [DataMember]
        public byte[] KeyForChecksum { get; private set; }

        [DataMember]
        public byte[] ID { get; private set; }

        public bool HasValue()
        {
            // A key has a value if any byte in any part is not zero.
            return KeyForEncryption.Any(b => b != 0) || KeyForChecksum.Any(b => b != 0) || ID.Any(b => b != 0);
        }

        public IEncryptionKey Clone()
        {
            return new EncryptionKey(this);
        }

        public string ToHexString()
        {
            // The 16 + 16 + 4 = 36 bytes are joined in the order encryption key, checksum key, ID.
            return HexStringConverter.ToHexString(KeyForEncryption.Concat(KeyForChecksum).Concat(ID).ToArray());
        }

        public override string ToString()
        {
            return ToHexString();
        }

        public bool Equals(IEncryptionKey other)
        {
            // Arrays of different lengths are never equal under SequenceEqual.
            return other != null &&
                   KeyForEncryption.SequenceEqual(other.KeyForEncryption) &&
                   KeyForChecksum.SequenceEqual(other.KeyForChecksum) &&
                   ID.SequenceEqual(other.ID);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IEncryptionKey);
        }

        public override int GetHashCode()
        {
            // Keys that are equal have the same bytes and so the same hex text, which keeps the
            // hash in line with Equals.
            return ToHexString().GetHashCode();
        }
    }
}
