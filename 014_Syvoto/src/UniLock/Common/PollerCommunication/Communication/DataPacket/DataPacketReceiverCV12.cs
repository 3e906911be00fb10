/*
 * CV12 receive packet that keeps its received header, data and string length in an inner receiver
 * object created by Init, and exposes them through its own properties. It carries no encrypted
 * part.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketReceiverCV12 : DataPacketCV12, IDataPacketReceiver
    {
        public DataPacketReceiverCV12()
        {
            Init();
        }

        /// <summary>
        /// Init gives the copy a new inner receiver store rather than sharing one with the source.
        /// </summary>
        public DataPacketReceiverCV12(DataPacketCV12 source)
            : base(source)
        {
            Init();
        }

        #region IDataPacketBase Members

        public ushort StringLength
        {
            get { return m_ReceiverData.StringLength; }
            set { m_ReceiverData.StringLength = value; }
        }

        /// <summary>
        /// Az addig beolvasott header adat. A CV12 csomag esetén
        /// kell csak, ezért csak azt implementálom.
        /// </summary>
        public List<byte> HeaderData
        {
            get { return m_ReceiverData.HeaderData; }
            set { m_ReceiverData.HeaderData = value; }
        }

        /// <summary>
        /// Returns the inner list itself, so received bytes are added to it directly.
        /// </summary>
        public List<byte> Data
        {
            get { return m_ReceiverData.Data; }
        }

        /// <summary>
        /// Always returns a new empty list, and the setter drops any assigned value.
        /// </summary>
        public List<byte> EncryptedData
        {
            get { return new List<byte>(); }
            set { }
        }

        #endregion IDataPacketBase Members

        #region IDataPacketReceiver Members

        public IEnumerable<byte> ToEnumerable()
        {
            return m_ReceiverData.ToEnumerable();
        }

        #endregion IDataPacketReceiver Members

        #region Private Members

        private DataPacketReceiver m_ReceiverData;

        private void Init()
        {
            m_ReceiverData = new DataPacketReceiver();
        }

        #endregion Private Members
    }
}
