/*
 * Encrypts and decrypts CV72 v1 packets in place with a symmetric XOR keystream, so Encrypt and
 * Decrypt run the same transform. Two 32-bit keys are built from the factory's current 40-byte key
 * material, at construction and again on each Encrypt call. Decrypt uses whichever keys were built
 * last. A packet's Data and its big-endian Checksum are joined into one array, the first eight
 * bytes serve as clear seeds, the rest is XORed with two shift-register keystreams, and the result
 * is split back into Data and Checksum.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto
{
    public class DataPacketCryptoCV72v1 : IDataPacketCrypto
    {
        private readonly IEncryptionFactory m_EncryptionFactory;
        private uint m_EncryptionKey1;
        private uint m_EncryptionKey2;

        public DataPacketCryptoCV72v1(IEncryptionFactory encryptionFactory)
        {
            m_EncryptionFactory = encryptionFactory;
            CalculateEncryptionKey();
        }

        public bool Encrypt(IDataPacket packet)
        {
            return EncryptPacket(packet);
        }

        public bool Decrypt(IDataPacket packet)
        {
            return DecryptPacket(packet);
        }

        /// <summary>
        /// Splits the 40 bytes into five 8-byte groups: bytes 0-3 of each group form a big-endian
        /// word added into key 1, and bytes 4-7 one added into key 2. For example, a group starting
        /// 00 00 01 02 adds 258 to key 1. Any other length leaves both keys zero, and then no
        /// crypto is done.
        /// </summary>
        private void CalculateEncryptionKey()
        {
            byte[] encryptionKeys = m_EncryptionFactory.GetCurrentEncryptionKeys().KeyForEncryption;
            m_EncryptionKey1 = 0;
            m_EncryptionKey2 = 0;
            if (encryptionKeys.Length != 40)
            {
                return;
            }

            for (int i = 0; i < 5; i++)
            {
                uint tempKey = Convert.ToUInt32(((uint)encryptionKeys[i * 8 + 0] << 24) + ((uint)encryptionKeys[i * 8 + 1] << 16) + ((uint)encryptionKeys[i * 8 + 2] << 8) + encryptionKeys[i * 8 + 3]);
                m_EncryptionKey1 += tempKey;
                tempKey = Convert.ToUInt32(((uint)encryptionKeys[i * 8 + 4] << 24) + ((uint)encryptionKeys[i * 8 + 5] << 16) + ((uint)encryptionKeys[i * 8 + 6] << 8) + encryptionKeys[i * 8 + 7]);
                m_EncryptionKey2 += tempKey;
            }
        }

        protected bool DecryptPacket(IDataPacket packet)
        {
            // Keys are not rebuilt here, so decryption uses the keys from construction or from the
            // latest Encrypt call.
            if (!HasEncryptionKey()) return true;

            bool ok = false;
            System.Diagnostics.Stopwatch decrypted = System.Diagnostics.Stopwatch.StartNew();
            // With 6 to 11 data bytes the array is under 14 bytes, so DeAndEncryptPacket returns
            // false and the packet is rewritten with its own unchanged bytes.
            if (packet.Data.Count >= 6)
            {
                byte[] dataArray = GetDataForCrypt(packet);
                ok = DeAndEncryptPacket(ref dataArray, 0);
                UpdatePacketData(packet, dataArray);
                UpdatePacketChecksum(packet, dataArray);
            }
            decrypted.Stop();
            // ElapsedMilliseconds counts whole milliseconds, so only decryptions that take at
            // least 1 ms are logged.
            if ((decrypted.ElapsedMilliseconds) > 0.0f)
            {
                DebugInfo.AddMethodInfo(string.Format(("Decrypted in {0} mSec."), decrypted.ElapsedMilliseconds));
            }

            return ok;
        }

        protected bool EncryptPacket(IDataPacket packet)
        {
            // Reloading here picks up the factory's current keys before each encryption, and later
            // Decrypt calls reuse them.
            CalculateEncryptionKey();
            if (!HasEncryptionKey()) return true;

            bool ok = false;
            if (packet.Data.Count >= 6)
            {
                byte[] dataArray = GetDataForCrypt(packet);

                ok = DeAndEncryptPacket(ref dataArray, 0);

                UpdatePacketData(packet, dataArray);
                UpdatePacketChecksum(packet, dataArray);
            }

            return ok;
        }

        /// <summary>
        /// Both packet types get the same layout, and any other IDataPacket yields null.
        /// </summary>
        private byte[] GetDataForCrypt(IDataPacket packet)
        {
            byte[] byteArray = null;

            if (packet is DataPacketTransmitCV72v1)
            {
                byteArray = GetDataForCrypt(packet as DataPacketTransmitCV72v1);
            }
            else
            {
                if (packet is DataPacketReceiverCV72v1)
                {
                    byteArray = GetDataForCrypt(packet as DataPacketReceiverCV72v1);
                }
            }

            return byteArray;
        }

        /// <summary>
        /// Reads the last two bytes as a big-endian checksum, so 0x12 then 0x34 becomes 0x1234. The
        /// cast throws unless the packet is a DataPacketCV72v1.
        /// </summary>
        private static void UpdatePacketChecksum(IDataPacket packet, byte[] byteArray)
        {
            int index = byteArray.Length;
            ((DataPacketCV72v1)packet).Checksum = Convert.ToUInt16(byteArray[index - 2] << 8);
            ((DataPacketCV72v1)packet).Checksum += byteArray[index - 1];
        }

        /// <summary>
        /// Drops the two trailing checksum bytes, reversing the layout built by GetDataForCrypt.
        /// </summary>
        private static void UpdatePacketData(IDataPacket packet, byte[] byteArray)
        {
            packet.Data.Clear();
            for (int i = 0; i < byteArray.Length - 2; ++i)
            {
                packet.Data.Add(byteArray[i]);
            }
        }

        private byte[] GetDataForCrypt(DataPacketTransmitCV72v1 packet)
        {
            byte[] dataArray;
            int dataCount = packet.Data.Count;
            dataArray = new byte[dataCount + 2];
            Array.Copy(packet.Data.ToArray(), dataArray, dataCount);
            dataArray[dataCount] = (byte)((packet.Checksum >> 8) & 0xFF);
            dataArray[dataCount + 1] = (byte)(packet.Checksum & 0xFF);

            return dataArray;
        }

        private byte[] GetDataForCrypt(DataPacketReceiverCV72v1 packet)
        {
            byte[] dataArray;
            int dataCount = packet.Data.Count;
            dataArray = new byte[dataCount + 2];
            Array.Copy(packet.Data.ToArray(), dataArray, dataCount);
            dataArray[dataCount] = (byte)((packet.Checksum >> 8) & 0xFF);
            dataArray[dataCount + 1] = (byte)(packet.Checksum & 0xFF);

            return dataArray;
        }

        /// <summary>
        /// The eight seed bytes at keyOffset stay unencrypted, so the other side can read the same
        /// seeds. Applying the same XOR keystream a second time restores the bytes.
        /// </summary>
        protected bool DeAndEncryptPacket(ref byte[] byteArray, int keyOffset)
        {
            bool result = false;
            if (!HasEncryptionKey()) return true;
            if (HasEncryptionKey())
            {
                if (byteArray.Length >= 14) // EncrKey1(4) + EncrKey2(4) + Msg(2) + Secure(2)
                {
                    uint initKey1 = Convert.ToUInt32(((uint)byteArray[keyOffset + 0] << 24) + ((uint)byteArray[keyOffset + 1] << 16) + ((uint)byteArray[keyOffset + 2] << 8) + byteArray[keyOffset + 3]);
                    uint initKey2 = Convert.ToUInt32(((uint)byteArray[keyOffset + 4] << 24) + ((uint)byteArray[keyOffset + 5] << 16) + ((uint)byteArray[keyOffset + 6] << 8) + byteArray[keyOffset + 7]);

                    // Time to crypt it!
                    uint taps1 = 0xE04D11E7u;
                    uint taps2 = 0xBF75CC1Fu;

                    // Each pass seeds its register with a stored key XORed with a packet seed, and
                    // the second pass XORs over the output of the first.
                    uint keyTemp1 = m_EncryptionKey1 ^ initKey1;
                    DoCrypt(keyTemp1, byteArray, keyOffset, ref byteArray, taps1);
                    keyTemp1 = m_EncryptionKey2 ^ initKey2;
                    DoCrypt(keyTemp1, byteArray, keyOffset, ref byteArray, taps2);
                    result = true;
                }
            }
            else
                result = true;

            return result;
        }

        private bool HasEncryptionKey()
        {
            return ((m_EncryptionKey1 != 0) && (m_EncryptionKey2 != 0));
        }

        /// <summary>
        /// For each byte after the seeds, the register shifts eight times and takes the parity of
        /// its tapped bits as the new low bit. Its low byte is then XORed into the data. Source and
        /// destination are the same array here, and each byte is read before it is overwritten.
        /// </summary>
        private void DoCrypt(uint key, byte[] source, int sourceOffset, ref byte[] destination, uint taps)
        {
            for (int index = sourceOffset + 8; index < source.Length; index++)
            {
                for (int contIndex = 0; contIndex < 8; contIndex++)
                {
                    key = (key << 1) + XOR32(key & taps);
                }
                destination[index] = (byte)(((key & 0xFF) ^ source[index]));
            }
        }

        /// <summary>
        /// Folds the bits together to get the parity of the value: 0x0B has three set bits, so the
        /// result is 1.
        /// </summary>
        private uint XOR32(uint number)
        {
            number = number ^ (number >> 1);
            number = number ^ (number >> 2);
            number = number ^ (number >> 4);
            number = number ^ (number >> 8);
            number = number ^ (number >> 16);
            return (number & 1);
        }
    }
}
