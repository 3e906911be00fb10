using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto
{
    /// <summary>
    /// The Rabbit stream cipher (RFC 4503): 128-bit key, 64-bit IV. Key and IV bytes, and the
    /// keystream, are taken least significant byte first. Encryption and decryption are the same
    /// operation.
    /// </summary>
    public class Rabbit
    {
        private static readonly uint[] A =
        {
            0x4D34D34D, 0xD34D34D3, 0x34D34D34, 0x4D34D34D, 0xD34D34D3, 0x34D34D34, 0x4D34D34D, 0xD34D34D3
        };

        private readonly uint[] m_X = new uint[8];
        private readonly uint[] m_C = new uint[8];
        private uint m_Carry;

        public void Setup_Key(byte[] key)
        {
            var k = new uint[4];
            for (int i = 0; i < 4; i++)
                k[i] = BitConverter.ToUInt32(key, i * 4);

            for (int j = 0; j < 8; j += 2)
            {
                // Even words take two neighbouring 16-bit subkeys; odd words the two in between.
                m_X[j] = k[j / 2];
                m_X[j + 1] = (k[(j / 2 + 3) % 4] << 16) | (k[(j / 2 + 2) % 4] >> 16);
                m_C[j] = RotateLeft(k[(j / 2 + 2) % 4], 16);
                m_C[j + 1] = (k[j / 2] & 0xFFFF0000) | (k[(j / 2 + 1) % 4] & 0xFFFF);
            }
            m_Carry = 0;

            for (int i = 0; i < 4; i++)
                NextState();
            for (int j = 0; j < 8; j++)
                m_C[j] ^= m_X[(j + 4) % 8];
        }

        public void Setup_IV(byte[] iv, int offset)
        {
            uint i0 = BitConverter.ToUInt32(iv, offset);
            uint i2 = BitConverter.ToUInt32(iv, offset + 4);
            uint i1 = (i0 >> 16) | (i2 & 0xFFFF0000);
            uint i3 = (i2 << 16) | (i0 & 0x0000FFFF);
            for (int j = 0; j < 8; j += 4)
            {
                m_C[j] ^= i0;
                m_C[j + 1] ^= i1;
                m_C[j + 2] ^= i2;
                m_C[j + 3] ^= i3;
            }

            for (int i = 0; i < 4; i++)
                NextState();
        }

        /// <summary>
        /// XORs length bytes of data from offset with the keystream, 16 bytes per state step; the
        /// rest of the last block's keystream is dropped.
        /// </summary>
        public void Cipher_Data(ref byte[] data, int offset, int length)
        {
            var block = new byte[16];
            for (int done = 0; done < length; done += 16)
            {
                NextState();
                Extract(block);
                for (int i = 0; i < 16 && done + i < length; i++)
                    data[offset + done + i] ^= block[i];
            }
        }

        private void Extract(byte[] block)
        {
            PutWord(block, 0, m_X[0] ^ (m_X[5] >> 16) ^ (m_X[3] << 16));
            PutWord(block, 4, m_X[2] ^ (m_X[7] >> 16) ^ (m_X[5] << 16));
            PutWord(block, 8, m_X[4] ^ (m_X[1] >> 16) ^ (m_X[7] << 16));
            PutWord(block, 12, m_X[6] ^ (m_X[3] >> 16) ^ (m_X[1] << 16));
        }

        private void NextState()
        {
            // Counter system: the counters and the constants are added with a carry through all
            // eight words and on to the next call.
            for (int j = 0; j < 8; j++)
            {
                ulong temp = (ulong)m_C[j] + A[j] + m_Carry;
                m_Carry = (uint)(temp >> 32);
                m_C[j] = (uint)temp;
            }

            var g = new uint[8];
            for (int j = 0; j < 8; j++)
                g[j] = G(m_X[j], m_C[j]);

            for (int j = 0; j < 8; j += 2)
            {
                m_X[j] = g[j] + RotateLeft(g[(j + 7) % 8], 16) + RotateLeft(g[(j + 6) % 8], 16);
                m_X[j + 1] = g[j + 1] + RotateLeft(g[j], 8) + g[(j + 7) % 8];
            }
        }

        private static uint G(uint x, uint c)
        {
            uint sum = x + c;
            ulong square = (ulong)sum * sum;
            return (uint)square ^ (uint)(square >> 32);
        }

        private static uint RotateLeft(uint value, int bits)
        {
            return (value << bits) | (value >> (32 - bits));
        }

        private static void PutWord(byte[] block, int index, uint value)
        {
            block[index] = (byte)value;
            block[index + 1] = (byte)(value >> 8);
            block[index + 2] = (byte)(value >> 16);
            block[index + 3] = (byte)(value >> 24);
        }
    }
}
