/*
 * CV72v1 receive packet that keeps string length, header, data and encrypted data in an inner
 * receiver store. It overrides the base members to read and write there, and ToEnumerable returns
 * what that store produces.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Kibontott fogadott csomag
    /// </summary>
    public class DataPacketReceiverCV72v1 : DataPacketCV72v1, IDataPacketReceiver
    {
        public DataPacketReceiverCV72v1()
        {
            m_ReceiverData = new DataPacketReceiver();
        }

        #region IDataPacketBase Members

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
        /// Returns the inner list directly, so received bytes are added to it.
        /// </summary>
        public override List<byte> Data
        {
            get { return m_ReceiverData.Data; }
        }

        /// <summary>
        /// This packet stores a real encrypted part, which is set and read through the inner store.
        /// </summary>
        public override List<byte> EncryptedData
        {
            get { return m_ReceiverData.EncryptedData; }
            set { m_ReceiverData.EncryptedData = value; }
        }

        #endregion IDataPacketBase Members

        #region IDataPacketReceiver Members

        public override IEnumerable<byte> ToEnumerable()
        {
            return m_ReceiverData.ToEnumerable();
        }

        #endregion IDataPacketReceiver Members

        #region Private Members

        private readonly DataPacketReceiver m_ReceiverData;

        #endregion Private Members
    }
}
