/*
 * Encrypts and decrypts the tail of protocol V2 data packets with the Rabbit stream cipher. The
 * cipher key is the factory's current encryption key and the IV is the packet's change key.
 * Encrypt and Decrypt wrap the _exe methods, so any exception is traced and reported as false.
 * Both directions return true and leave the packet untouched when the packet is not encryptable or
 * the current encryption key has no nonzero byte. On decrypt, the last 8 decrypted bytes must
 * match a SipHash over the header after its two sync bytes plus the decrypted payload, and only
 * then is the plaintext written to EncryptedData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Tracing;
using System.Security.Cryptography;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket.Crypto
{
    public class DataPacketCryptoProtocolV2:IDataPacketCrypto
    {
        /// <summary>
        /// Keys are asked from this factory on every use rather than cached, so each step sees
        /// whatever keys the factory reports at that moment.
        /// </summary>
        private readonly IEncryptionFactory m_EncryptionFactory;
        /// <summary>
        /// Size in bytes of the checksum that closes the decrypted area; RemoveChecksum,
        /// GetChecksum and GetDataWithoutChecksum all split on it.
        /// </summary>
        private const int CHECKSUM_LENGTH = 8;

        public DataPacketCryptoProtocolV2(IEncryptionFactory encryptionFactory)
        {
            m_EncryptionFactory = encryptionFactory;
        }

        public IEncryptionKeys EncryptionKeys
        {
            get { return m_EncryptionFactory.GetCurrentEncryptionKeys(); }
        }

        /// <summary>
        /// Returns false both when Encrypt_exe refuses the packet and when it throws, for example
        /// when the serialized packet is shorter than its unencrypted length; callers cannot tell
        /// the two apart.
        /// </summary>
        public bool Encrypt(IDataPacket packet)
        {
            try
            {
                return Encrypt_exe(packet);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: " + ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Wrong packet types, and a decrypted area under 8 bytes, throw inside Decrypt_exe and
        /// come out here as a traced error and false, the same result as a checksum mismatch.
        /// </summary>
        public bool Decrypt(IDataPacket packet)
        {
            try
            {
                return Decrypt_exe(packet);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception: " + ex.Message));
                return false;
            }
        }

        private bool Encrypt_exe(IDataPacket packet)
        {
            // The type test comes before the encryptable and skip checks, so any other packet type
            // is refused even when there would be nothing to encrypt.
            if (!(packet is DataPacketProtocolV2)) { return false; }
            if (!packet.IsEncryptable()) { return true; }
            if (SkipEncryption()) { return true; } //crypto komponenten sätts till 0, dvs skippa kryptering
            
            List<byte> toCrypt = GetDataFromEncryptedArea(packet);
            // The IV comes from the transmit interface; because this cast follows the skip checks,
            // a V2 packet without it still succeeds when no encryption is done.
            IDataPacketTransmitProtocolV2 tPacket = packet as IDataPacketTransmitProtocolV2;
            if (tPacket == null) { return false; }
            
            EncryptString(ref toCrypt, tPacket.ChangeKeyBytes);
            AddEncryptedData(packet, toCrypt);

            return true;
        }

        private bool Decrypt_exe(IDataPacket packet)
        {
            // Unlike Encrypt_exe there is no up-front type test; a non-V2 packet throws in
            // GetDataFromEncryptedArea and a non-receiver packet throws in GetChangeKey.
            bool result = false;
            if (!packet.IsEncryptable()) { return true; }
            if (SkipEncryption()) { return true; }// crypto komponents sätts till 0, dvs skippa kryptering

            List<byte> toDecrypt = GetDataFromEncryptedArea(packet);
            List<byte> changeKey = GetChangeKey(packet);            
            List<byte> rawReceivedData = DecryptString(toDecrypt, changeKey);

            // A wrong key or change key yields garbage plaintext, which shows up here as a
            // mismatch and leaves EncryptedData unchanged.
            if (IsChecksumCorrect(packet, rawReceivedData))
            {
                // The stored plaintext still ends with its 8 checksum bytes; they are not stripped
                // here.
                AddEncryptedData(packet, rawReceivedData);
                result = true;
            }
            
            return result;
        }

        /// <summary>
        /// Encrypt data
        /// </summary>
        private void EncryptString(ref List<byte> data, List<byte> changeKeyBytes)
        {
            // A new Rabbit per call, set up with the same key and IV, starts every packet at the
            // beginning of the keystream, which is why the same Cipher_Data call in DecryptString
            // reverses this one.
            Rabbit rabbit = GetRabbitForEncryption(changeKeyBytes);

            byte[] dataArray = data.ToArray();
            rabbit.Cipher_Data(ref dataArray, 0, data.Count);
            data = new List<byte>(dataArray);
        }

        private List<byte> DecryptString(List<byte> data, List<byte> changeKey)
        {
            Rabbit rabbit = GetRabbitForEncryption(changeKey);

            byte[] dataArray = data.ToArray();
            rabbit.Cipher_Data(ref dataArray, 0, dataArray.Length);
            
            return new List<byte>(dataArray);
        }

        private List<byte> GetChangeKey(IDataPacket packet)
        {
            // The IV for decryption comes from the receiving packet interface, not from the
            // ChangeKeyBytes used when sending.
            if (packet is Common.PollerCommunication.Communication.DataPacket.IDataPacketReceiverProtocolV2)
            {
                return ((Common.PollerCommunication.Communication.DataPacket.IDataPacketReceiverProtocolV2)packet).ChangeKey;
            }
            else
            {
                throw new InvalidOperationException("Packet is of a wrong type");
            }
        }

        /// <summary>
        /// Controls if skipping encryption is allowed
        /// </summary>
        private bool SkipEncryption()
        {
            // Returns true only when no byte of the current encryption key is nonzero; the first
            // nonzero byte ends the scan.
            foreach (byte b in m_EncryptionFactory.GetCurrentEncryptionKeys().KeyForEncryption)
            {
                if (b != 0)
                {
                    //there is something that is not 0, that is an encryptionkey, then do not skip encryption
                    return false;
                }
            }

            return true;            
        }

        private void AddEncryptedData(IDataPacket packet, List<byte> data)
        {
            packet.EncryptedData = data;
        }
        

        private List<byte> GetDataFromEncryptedArea(IDataPacket packet)
        {
            // The encrypted area is the tail of the serialized packet; with 30 packet bytes and an
            // unencrypted length of 10, the last 20 bytes are returned.
            List<byte> allTogether = packet.ToEnumerable().ToList();
            int encryptedAreaStart = GetUnencryptedDataLength(packet);
            return allTogether.GetRange(encryptedAreaStart, allTogether.Count - encryptedAreaStart);
        }

        private int GetUnencryptedDataLength(IDataPacket packet)
        {
            if (packet is DataPacketProtocolV2) { return ((DataPacketProtocolV2)packet).GetUnencryptedDataLength(); }
            else { throw new ArgumentOutOfRangeException("packet", "Packet is of unsupported type"); }
        }
        
        private Rabbit GetRabbitForEncryption(List<byte> changeKeyBytes)
        {
            Rabbit rabbit = new Rabbit();
            // KeyForEncryption is the cipher key and the change key is the IV; the checksum uses
            // the separate KeyForChecksum.
            rabbit.Setup_Key(EncryptionKeys.KeyForEncryption);
            rabbit.Setup_IV(changeKeyBytes.ToArray(), 0);
            return rabbit;
        }

        private bool IsChecksumCorrect(IDataPacket packet, List<byte> decryptedData)
        {
            bool correct = false;
            // With 20 decrypted bytes, the last 8 are the received checksum and the first 12 are
            // the payload that gets hashed.
            List<byte> packetChecksum = GetChecksum(decryptedData);
            List<byte> dataWithoutChecksum = GetDataWithoutChecksum(decryptedData);
            
            List<byte> bytesToCalcHMAC = GetBytesForChecksumCalculation(packet, dataWithoutChecksum);

            // SequenceEqual needs equal length as well as equal bytes, so a hash of any other size
            // never matches.
            if (GetCalculatedChecksum(bytesToCalcHMAC).SequenceEqual(packetChecksum))
            {
                correct = true;
            }

            return correct;
        }
        
        private List<byte> GetBytesForChecksumCalculation(IDataPacket packet, List<byte> dataWithoutChecksum)
        {
            // Starts from the packet as received, so its tail is still ciphertext. For a 30-byte
            // packet with a 10-byte header: dropping sync leaves 28, dropping 8 from the end
            // leaves 20, dropping the 12 payload bytes leaves the 8 header bytes after sync, and
            // appending the 12 plaintext bytes gives 20 bytes to hash.
            List<byte> bytesToCalcChecksum = packet.ToEnumerable().ToList();
            bytesToCalcChecksum = RemoveSync(bytesToCalcChecksum);
            bytesToCalcChecksum = RemoveChecksum(bytesToCalcChecksum);
            bytesToCalcChecksum = RemoveEncryptedArea(bytesToCalcChecksum, dataWithoutChecksum.Count);
            bytesToCalcChecksum = AddToEncryptedArea(bytesToCalcChecksum, dataWithoutChecksum);

            return bytesToCalcChecksum;
        }

        private List<byte> AddToEncryptedArea(List<byte> bytesToCalcChecksum, List<byte> dataWithoutChecksum)
        {
            bytesToCalcChecksum.AddRange(dataWithoutChecksum);
            return bytesToCalcChecksum;
        }

        private List<byte> RemoveEncryptedArea(List<byte> bytesToCalcChecksum, int encryptedAreaSize)
        {
            // Cuts from the end, so it relies on RemoveChecksum having already removed the last 8
            // bytes; together the two strip the whole encrypted area.
            bytesToCalcChecksum.RemoveRange(bytesToCalcChecksum.Count - encryptedAreaSize, encryptedAreaSize);
            return bytesToCalcChecksum;
        }

        /// <summary>
        /// Returns a new list, unlike RemoveSync and RemoveEncryptedArea, which change their input
        /// and return it.
        /// </summary>
        private List<byte> RemoveChecksum(List<byte> data)
        {
            //remove checksum data
            return data.GetRange(0, data.Count - CHECKSUM_LENGTH);
        }

        private List<byte> RemoveSync(List<byte> data)
        {
            // A list shorter than 2 bytes makes RemoveRange throw, which Decrypt turns into false.
            data.RemoveRange(0, 2);            
            return data;
        }
        
        private byte[] GetCalculatedChecksum(List<byte> bytesToCalcHMAC)
        {
            byte[] calculatedChecksum;
            // Keyed with KeyForChecksum and disposed after a single hash.
            using (SipHash mySip2_4 = new SipHash(EncryptionKeys.KeyForChecksum))
            {
                calculatedChecksum = mySip2_4.ComputeHash(bytesToCalcHMAC.ToArray());
            }

            return calculatedChecksum;
        }

        private List<byte> GetDataWithoutChecksum(List<byte> decryptedData)
        {
            // GetRange throws when fewer than 8 bytes were decrypted; Decrypt reports that as
            // false.
            return decryptedData.GetRange(0, decryptedData.Count - CHECKSUM_LENGTH);
        }

        private List<byte> GetChecksum(List<byte> decryptedData)
        {
            return decryptedData.GetRange(decryptedData.Count - CHECKSUM_LENGTH, CHECKSUM_LENGTH);
        }
    }
}
