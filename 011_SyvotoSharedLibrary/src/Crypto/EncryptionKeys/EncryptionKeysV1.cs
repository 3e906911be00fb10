/*
 * Builds the encryption key once in the constructor from a key string and lets it be replaced
 * later only by a 16-byte array.
 */
using System;

namespace Syvoto.SharedLibrary.Crypto.EncryptionKeys
{
    public class EncryptionKeysV1 : IEncryptionKeys
    {
        private readonly string m_EncryptionKeyString;
        private byte[] m_KeyForEncryption;

        public EncryptionKeysV1(string encryptionKeyString)
        {
            this.m_EncryptionKeyString = encryptionKeyString;
            this.m_KeyForEncryption = this.GetKeyForEncryption();
        }

        private byte[] GetKeyForEncryption()
        {
            if (string.IsNullOrEmpty(this.m_EncryptionKeyString))
                return new byte[0];
            // The result is 40 bytes: the eight bytes of sourceArray, then one byte per character
            // for at most 32 characters, each cut to its low 8 bits; a shorter string leaves the
            // remaining bytes at their default, and a null or empty string gives an empty array.
            byte[] sourceArray = new byte[8]
            {
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00,
        0x00
            };
            byte[] destinationArray = new byte[40];
            Array.Copy(sourceArray, destinationArray, sourceArray.Length);
            for (int index = 0; index < Math.Min(32, this.m_EncryptionKeyString.Length); ++index)
            {
                char ch = this.m_EncryptionKeyString[index];
                destinationArray[8 + index] = (byte)ch;
            }
            return destinationArray;
        }

        public byte[] KeyForEncryption
        {
            get => this.m_KeyForEncryption;
            set
            {
                // Any length other than 16 is ignored without error, so the 40-byte constructed
                // key can be replaced through this setter but never set back.
                if (value.Length != 16)
                    return;
                this.m_KeyForEncryption = value;
            }
        }

        /// <summary>
        /// A new 16-byte array is created on every read, so changes made to it are not kept.
        /// </summary>
        public byte[] KeyForChecksum => new byte[16];
    }
}
