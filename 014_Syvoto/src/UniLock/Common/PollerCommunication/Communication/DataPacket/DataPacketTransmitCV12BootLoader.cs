/*
 * Builds outgoing bootloader packets whose transmitted bytes come from handing a single command
 * byte to DataGeneratorCV12. Retry, delay, relay-packet and data settings are forwarded to an
 * internal DataPacketTransmitCVxx that Init creates, and both constructors run Init before any of
 * those members are used. The expected response decides whether a reply is awaited: Unknown means
 * none is, and then a missing response is acceptable. Encryption is never applied to this packet
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitCV12BootLoader : DataPacketCV12Bootloader, IDataPacketTransmit
    {
        #region Constructors
        public DataPacketTransmitCV12BootLoader()
            : base()
        {
            // Init must run first because it creates the wrapped transmit data that most members
            // forward to; the command is then reset to Unknown.
            Init();
            Command = BootloaderCommand.Unknown;
        }

        /// <summary>
        /// Chaining to the default constructor runs Init first, and the given command then replaces
        /// the Unknown one.
        /// </summary>
        public DataPacketTransmitCV12BootLoader(BootloaderCommand command)
            : this()
        {
            Command = command;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Init leaves this as Unknown, so HasExpectedResponse returns false until a caller assigns
        /// a concrete command.
        /// </summary>
        public BootloaderCommand ExpectedResponse { get; set; }
        #endregion

        #region Public Interface
        public virtual IEnumerable<byte> ToEnumerable()
        {
            // Only the command byte goes in, so Data plays no part in the transmitted bytes.
            var result = new List<byte>();
            result.Add(CommandAsByte);

            // The generator gets the one-byte list with the value 64 passed to its constructor,
            // and its output, materialised with ToList, is the whole frame.
            result = new DataGeneratorCV12(64).GenerateDataBootloader(result).ToList();

            return result;
        }

        public bool IsEncryptable()
        {
            // Always false, so the poller sends these bytes unencrypted.
            return false;
        }

        public bool HasExpectedResponse()
        {
            return ExpectedResponse != BootloaderCommand.Unknown;
        }

        #region IDataPacketTransmit Member(s)
        #region DataPacketTransmitCVxx casting
        public ushort RetryDelay
        {
            get
            {
                return m_TransmitData.RetryDelay;
            }
            set
            {
                m_TransmitData.RetryDelay = value;
            }
        }

        public byte RetriesBeforeOffline
        {
            get
            {
                return m_TransmitData.RetriesBeforeOffline;
            }
            set
            {
                m_TransmitData.RetriesBeforeOffline = value;
            }
        }

        public IDataPacketTransmit Packet
        {
            get
            {
                return m_TransmitData.Packet;
            }
            set
            {
                m_TransmitData.Packet = value;
            }
        }

        public IEncryptionKeys EncryptionKeys
        {
            get
            {
                return m_TransmitData.EncryptionKeys;
            }
        }

        public bool RequiresDelayOnNoResponse
        {
            get
            {
                return m_TransmitData.RequiresDelayOnNoResponse;
            }
            set
            {
                m_TransmitData.RequiresDelayOnNoResponse = value;
            }
        }

        public int GetUnencryptedDataLength()
        {
            return m_TransmitData.GetUnencryptedDataLength();
        }
        #endregion
        #endregion

        #region IDataPacket Member(s)
        public List<byte> Data
        {
            get { return m_TransmitData.Data; }
        }

        /// <summary>
        /// The getter returns a new empty list on every read and the setter discards what it is
        /// given, because this packet type never carries an encrypted form.
        /// </summary>
        public List<byte> EncryptedData
        {
            get { return new List<byte>(); }
            set { }
        }
        #endregion

        #region IAcceptNoResponse Member(s)
        public bool AcceptNoResponse()
        {
            // A reply is optional exactly when no expected response has been set, so the two
            // methods always disagree.
            return !HasExpectedResponse();
        }
        #endregion
        #endregion

        #region Private Methods
        private void Init()
        {
            m_TransmitData = new DataPacketTransmitCVxx();
            ExpectedResponse = BootloaderCommand.Unknown;
        }
        #endregion

        private DataPacketTransmitCVxx m_TransmitData;
    }
}
