/*
 * CV72v2 receive packet that keeps its command, data, header, encrypted part and addressing in an
 * inner protocol V2 receiver. Setting the command stores it there and sets the inner encryptable
 * flag from the CV72v2 rules. RelayString therefore counts as encryptable in the inner length and
 * change-key calculations. Reading the command casts the stored value to CV72v2Command.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Kibontott fogadott csomag
    /// </summary>
    public class DataPacketReceiverCV72v2 : DataPacketCV72v2, IDataPacketReceiverProtocolV2
    {
        public DataPacketReceiverCV72v2()
        {
            m_DataPacketReceiver = new DataPacketReceiverProtocolV2();
        }

        #region IDataPacketReceiverV2 Members

        public new CV72v2Command Command
        {
            // Gives null when the stored command is not a CV72v2Command; the static tests then
            // find null in neither list and return false.
            get { return GetCommand() as CV72v2Command; }
            set { SetCommand(value); }
        }

        public List<byte> ChangeKey
        {
            get { return m_DataPacketReceiver.ChangeKey; }
        }

        public override List<byte> Data
        {
            get { return m_DataPacketReceiver.Data; }
            set { m_DataPacketReceiver.Data = value; }
        }

        public List<byte> EncryptedData
        {
            get { return m_DataPacketReceiver.EncryptedData; }
            set { m_DataPacketReceiver.EncryptedData = value; }
        }

        public ushort StringLength
        {
            get { return m_DataPacketReceiver.StringLength; }
            set { m_DataPacketReceiver.StringLength = value; }
        }

        public List<byte> HeaderData
        {
            get { return m_DataPacketReceiver.HeaderData; }
            set { m_DataPacketReceiver.HeaderData = value; }
        }

        public CommVer2Addressing CommAddress
        {
            get { return m_DataPacketReceiver.CommAddress; }
        }

        public IEnumerable<byte> ToEnumerable()
        {
            return m_DataPacketReceiver.ToEnumerable();
        }

        #endregion IDataPacketReceiverV2 Members

        public override bool IsRelayCommand()
        {
            // True only for RelayString.
            return IsRelayCommand(Command);
        }

        public override int GetUnencryptedDataLength()
        {
            return m_DataPacketReceiver.GetUnencryptedDataLength();
        }

        public override bool IsEncryptable()
        {
            return IsEncryptable(Command) || m_DataPacketReceiver.IsEncryptable();
        }

        private readonly DataPacketReceiverProtocolV2 m_DataPacketReceiver;

        /// <summary>
        /// The command is stored first so that IsEncryptable sees it. The flag combines the CV72v2
        /// test with the inner packet's current answer.
        /// </summary>
        public override void SetCommand(ProtocolV2Command value)
        {
            m_DataPacketReceiver.SetCommand(value);
            m_DataPacketReceiver.SetEncryptable(IsEncryptable());
        }

        /// <summary>
        /// The inner packet holds the command; SetCommand never writes this class's own field.
        /// </summary>
        protected override ProtocolV2Command GetCommand()
        {
            return m_DataPacketReceiver.Command;
        }
    }
}
