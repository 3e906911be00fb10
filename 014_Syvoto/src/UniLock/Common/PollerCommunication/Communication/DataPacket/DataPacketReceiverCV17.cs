/*
 * CV17 receive packet whose command, data, header, encrypted part and addressing all live in an
 * inner protocol V2 receiver. Setting the command stores it in that inner packet and then sets the
 * inner encryptable flag. Length and change-key calculations there therefore follow the CV17
 * rules. Reading the command casts the stored value back to CV17Command.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Fogadott védett csomag A1 magyarázat alapján
    /// </summary>
    public class DataPacketReceiverCV17 : DataPacketCV17, IDataPacketReceiverProtocolV2
    {
        public DataPacketReceiverCV17()
        {
            m_DataPacketReceiver = new DataPacketReceiverProtocolV2();
        }

        #region IDataPacketReceiverV2 Members

        public new CV17Command Command
        {
            // Gives null when the stored command is not a CV17Command.
            get { return GetCommand() as CV17Command; }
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
            return IsRelayCommand(Command);
        }

        public override int GetUnencryptedDataLength()
        {
            return m_DataPacketReceiver.GetUnencryptedDataLength();
        }

        public override bool IsEncryptable()
        {
            // True if the CV17 rules mark the command or the inner packet's own test does.
            return IsEncryptable(Command) || m_DataPacketReceiver.IsEncryptable();
        }

        private readonly DataPacketReceiverProtocolV2 m_DataPacketReceiver;

        /// <summary>
        /// The command is stored before IsEncryptable runs, so the flag is computed for the new
        /// command. The result also ORs in the inner packet's current answer, which is the flag set
        /// earlier if there was one.
        /// </summary>
        public override void SetCommand(ProtocolV2Command value)
        {
            m_DataPacketReceiver.SetCommand(value);
            m_DataPacketReceiver.SetEncryptable(IsEncryptable());
        }

        protected override void SetCommand(CV17Command value)
        {
            m_DataPacketReceiver.SetCommand(value);
            // Uses only the command-based test, so the inner flag is replaced by that answer
            // alone.
            m_DataPacketReceiver.SetEncryptable(IsEncryptable(value));
        }

        /// <summary>
        /// Reads from the inner packet, because SetCommand here never writes this class's own
        /// command field.
        /// </summary>
        protected override ProtocolV2Command GetCommand()
        {
            return m_DataPacketReceiver.Command;
        }
    }
}
