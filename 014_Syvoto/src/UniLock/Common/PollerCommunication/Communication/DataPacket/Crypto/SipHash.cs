/*
 * Collects every byte passed to the hash in a memory stream and computes SipHash-2-4 over the
 * whole buffer only in HashFinal, so memory use grows with the input. Initialize empties the
 * buffer so the same instance can start a new hash.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using HashDepot;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto
{
    /// <summary>
    /// SipHash-2-4 keyed hash with a 16-byte key. The 8-byte result is the 64-bit value least
    /// significant byte first.
    /// </summary>
    public sealed class SipHash : KeyedHashAlgorithm
    {
        private readonly MemoryStream m_Data = new MemoryStream();

        public SipHash(byte[] key)
        {
            HashSizeValue = 64;
            // Copied so that later changes to the caller's array leave the key unchanged.
            KeyValue = (byte[])key.Clone();
        }

        public override void Initialize()
        {
            m_Data.SetLength(0);
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            m_Data.Write(array, ibStart, cbSize);
        }

        protected override byte[] HashFinal()
        {
            ulong hash = SipHash24.Hash64(m_Data.ToArray(), KeyValue);
            var result = new byte[8];
            for (int i = 0; i < 8; i++)
                result[i] = (byte)(hash >> (8 * i));
            return result;
        }
    }
}
