/*
 * CV61 receive packet that keeps the received header and data in an inner receiver store. The
 * checksum is held as it was read, and ToEnumerable rebuilds the bytes from the received data
 * through the base's ToEnumerable.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketReceiverCV61 : DataPacketCV61, IDataPacketReceiver
    {
        /// <summary>
        /// Shorthand for a receive packet whose command is Unknown.
        /// </summary>
        public static DataPacketReceiverCV61 GetUnknownPacket()
        {
            return new DataPacketReceiverCV61 { Command = CV61Command.Unknown };
        }

        public DataPacketReceiverCV61()
        {
            m_ReceiverData = new DataPacketReceiver();
        }

        #region IDataPacketBase Members

        public List<byte> HeaderData
        {
            get { return m_ReceiverData.HeaderData; }
            set { m_ReceiverData.HeaderData = value; }
        }

        /// <summary>
        /// Returns the inner list itself; with no setter, the list is filled in place.
        /// </summary>
        public override List<byte> Data
        {
            get { return m_ReceiverData.Data; }
        }

        public byte Checksum
        { get; set; }

        /// <summary>
        /// Returns the stored byte; nothing is computed here.
        /// </summary>
        protected override byte GetChecksum()
        {
            return Checksum;
        }

        #endregion IDataPacketBase Members

        #region IDataPacketReceiver Members

        public override IEnumerable<byte> ToEnumerable()
        {
            return ToEnumerable(m_ReceiverData.Data);
        }

        #endregion IDataPacketReceiver Members

        public override string ToString()
        {
            return "CV61 receve package: Command = " + Command.ToString();
        }

        #region Private Members

        private readonly DataPacketReceiver m_ReceiverData;

        #endregion Private Members
    }
}
