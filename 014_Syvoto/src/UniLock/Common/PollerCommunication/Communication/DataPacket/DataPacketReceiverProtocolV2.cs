/*
 * Protocol V2 receive packet that splits received bytes into sync, header and data, and finds the
 * change key and encrypted part inside the data. The layout depends on the command: an optional
 * one-byte encryption mode, then the change key, then the encrypted bytes to the end.
 * GetUnencryptedDataLength fixes where the encrypted part begins. The encrypted-data accessors and
 * GetChangeKey all rely on it.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketReceiverProtocolV2 : DataPacketProtocolV2,
                                                IDataPacketReceiverProtocolV2
    {
        private DataPacketReceiver m_ReceiverData;

        public DataPacketReceiverProtocolV2()
        {
            Init();
        }

        #region IDataPacketReceiverV2 Members

        public List<byte> ChangeKey
        {
            get { return GetChangeKey(); }
        }

        public ushort StringLength
        {
            get { return m_ReceiverData.StringLength; }
            set { m_ReceiverData.StringLength = value; }
        }

        public List<byte> HeaderData
        {
            get { return m_ReceiverData.HeaderData; }
            set { m_ReceiverData.HeaderData = value; }
        }

        /// <summary>
        /// Sync bytes come first, then the header, then the data, with nothing added after the
        /// data.
        /// </summary>
        public IEnumerable<byte> ToEnumerable()
        {
            List<byte> result = new List<byte>();
            AddSync(result);
            result.AddRange(HeaderData);
            result.AddRange(Data);
            return result;
        }

        public List<byte> EncryptedData
        {
            get { return GetEncryptedData(); }
            set { SetEncryptedData(value); }
        }

        public override List<byte> Data
        {
            get { return m_ReceiverData.Data; }
            set { m_ReceiverData.Data = value; }
        }

        #endregion IDataPacketReceiverV2 Members

        public override bool IsRelayCommand()
        {
            return false;    //Ilyet nem indítunk el
        }

        public override int GetUnencryptedDataLength()
        {
            // Header length plus 8, plus 1 when the command uses an encryption mode. Example: 5
            // header bytes and SetDateTime give 2 + 5 + 8 + 1 = 16.
            int result = GetHeaderLength() + LENGTH_CHECKSUM;
            if (UsesEncryptionMode())
            {
                result++;
            }

            return result;
        }

        private void Init()
        {
            m_ReceiverData = new DataPacketReceiver();

            // Created here, so CommAddress is never null after construction.
            m_CommAddress = new CommVer2Addressing();
        }

        private void SetEncryptedData(List<byte> encryptedData)
        {
            // Subtracting the header leaves the length of the plain part of Data, either 8 or 9
            // bytes.
            int unecnryptedDataCount = GetUnencryptedDataLength() - GetHeaderLength();
            int encryptedDataCount = Data.Count - unecnryptedDataCount;    //Jelen esetben mindig 8
            // Data must hold at least that many bytes, or RemoveRange throws. The old tail is
            // dropped and the new encrypted bytes are appended. Example: with 17 data bytes and no
            // mode byte, bytes 0 to 7 are kept and the remaining 9 are replaced.
            Data.RemoveRange(unecnryptedDataCount, encryptedDataCount);
            Data.AddRange(encryptedData);
        }

        private List<byte> GetEncryptedData()
        {
            int unecnryptedDataCount = GetUnencryptedDataLength() - GetHeaderLength();
            int encryptedDataCount = Data.Count - unecnryptedDataCount;    //Jelen esetben mindig 8
            return Data.GetRange(unecnryptedDataCount, encryptedDataCount);
        }

        private List<byte> GetChangeKey()
        {
            // A packet that is not encryptable has no change key and gets an empty list.
            if (!IsEncryptable())
            {
                return new List<byte>();
            }

            if (UsesEncryptionMode())
            {
                //Ez azért kell, mert az első byte a password mode leíró byte, maga a change key utána van
                return Data.GetRange(1, CHANGE_KEY_LENGTH);
            }
            else
            {
                // Without a mode byte, the key starts at index 0. Data needs at least 8 bytes here
                // and 9 in the branch above, or GetRange throws.
                return Data.GetRange(0, CHANGE_KEY_LENGTH);
            }
        }

        private int GetHeaderLength()
        {
            return SYNC_LENGTH + HeaderData.Count;
        }

        private static void AddSync(List<byte> result)
        {
            result.Add(0xF3);
            result.Add(0xF5);
        }
    }
}
