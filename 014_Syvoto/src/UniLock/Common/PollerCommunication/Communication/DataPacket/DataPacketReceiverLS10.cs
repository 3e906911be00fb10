/*
 * LS10 receive packet that keeps received data, header and string length in an inner receiver
 * store and holds the checksum byte as it was read. The receiver ID can also be assigned.
 * ToEnumerable rebuilds the LS10 frame from the received data with that stored checksum, which can
 * be compared with CalculateChecksum.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketReceiverLS10 : DataPacketLS10, IDataPacketReceiver
    {
        public DataPacketReceiverLS10()
        {
            Init();
        }

        /// <summary>
        /// this() runs first because Data reads the inner store that Init creates.
        /// </summary>
        protected DataPacketReceiverLS10(LS10Command command, ushort lid, List<byte> data)
            : this()
        {
            Command = command;
            ReceiverUnitID = lid;
            Data.AddRange(data);
        }

        public static new DataPacketReceiverLS10 GetUnknownPacket()
        {
            return new DataPacketReceiverLS10 { Command = LS10Command.None };
        }

        #region IDataPacketReceiver Members

        public override List<byte> Data
        {
            get { return m_ReceiverData.Data; }
        }

        /// <summary>
        /// No encrypted part: reading gives a new empty list, and assignments are ignored.
        /// </summary>
        public new List<byte> EncryptedData
        {
            get { return new List<byte>(); }
            set { }
        }

        /// <summary>
        /// GetChecksum returns this byte unchanged.
        /// </summary>
        public byte Checksum
        { get; set; }

        public ushort StringLength
        {
            get { return m_ReceiverData.StringLength; }
            set { m_ReceiverData.StringLength = value; }
        }

        public new ushort ReceiverUnitID
        {
            get { return base.ReceiverUnitID; }
            set { base.ReceiverUnitID = value; }
        }

        public List<byte> HeaderData
        {
            get { return m_ReceiverData.HeaderData; }
            set { m_ReceiverData.HeaderData = value; }
        }


        public IEnumerable<byte> ToEnumerable()
        {
            return ToEnumerable(m_ReceiverData.Data);
        }

        #endregion IDataPacketReceiver Members

        public override string ToString()
        {
            // Appends the receiver ID, formatted by IntExtensions.ToHex, to the base description.
            return base.ToString() + ",LID = " +
                   IntExtensions.ToHex(ReceiverUnitID);
        }

        protected override byte GetChecksum()
        {
            return Checksum;
        }

        private DataPacketReceiver m_ReceiverData;

        private void Init()
        {
            m_ReceiverData = new DataPacketReceiver();
        }
    }
}
