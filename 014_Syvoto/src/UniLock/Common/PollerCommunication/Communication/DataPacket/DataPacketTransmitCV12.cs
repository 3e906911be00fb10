/*
 * CV12 transmit packet that either carries a CV12 command with its own small payload or wraps
 * another transmit packet to send it on the bus to LS10. The command decides the payload and the
 * response expected back. For a wrapped packet, whether a response is expected is asked of the
 * inner packet. Data, retry settings, keys and the wrapped packet sit in an inner
 * DataPacketTransmitCVxx store that Init creates. ToEnumerable hands the data and command byte to
 * a CV12 generator built with an output report size of 64.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitCV12 : DataPacketCV12, IDataPacketTransmit
    {
        private const byte OUTPUT_REPORT_SIZE = 64;

        private DataPacketTransmitCVxx m_TransmitData;

        /// <summary>
        /// Unknown means no answer is awaited; HasExpectedResponse and AcceptNoResponse are built
        /// on this.
        /// </summary>
        public CV12Command ExpectedResponse
        { get; set; }

        #region IDataPacketTransmit Members

        public List<byte> Data
        {
            get { return m_TransmitData.Data; }
        }

        /// <summary>
        /// CV12 packets have no encrypted part: reading gives a new empty list, and assignments are
        /// ignored.
        /// </summary>
        public List<byte> EncryptedData
        {
            get { return new List<byte>(); }
            set { }
        }

        public ushort RetryDelay
        {
            get { return m_TransmitData.RetryDelay; }
            set { m_TransmitData.RetryDelay = value; }
        }

        public byte RetriesBeforeOffline
        {
            get { return m_TransmitData.RetriesBeforeOffline; }
            set { m_TransmitData.RetriesBeforeOffline = value; }
        }

        public IDataPacketTransmit Packet
        {
            get { return m_TransmitData.Packet; }
            set { m_TransmitData.Packet = value; }
        }

        public IEncryptionKeys EncryptionKeys
        {
            get { return m_TransmitData.EncryptionKeys; }
        }

        public byte CommandAsByte
        {
            get { return (byte)Command; }
        }

        public bool RequiresDelayOnNoResponse
        {
            get { return m_TransmitData.RequiresDelayOnNoResponse; }
        }

        #endregion IDataPacketTransmit Members

        public DataPacketTransmitCV12()
        {
            Init();
        }

        public DataPacketTransmitCV12(DataPacketTransmitCV12 source)
            : base(source)
        {
            // Init runs before any property is set, because the properties write into the new
            // inner store. It also resets ExpectedResponse, which is then copied from the source.
            Init();
            Command = source.Command;
            ExpectedResponse = source.ExpectedResponse;
            // A wrapped packet's bytes are part of source.Data, so they are copied only when
            // there is no wrapped packet to carry them.
            Packet = source.Packet;
            if (Packet == null)
            {
                Data.AddRange(source.Data);
            }
            // Read through the source's getters, so the copy gets the values the source reports.
            RetryDelay = source.RetryDelay;
            RetriesBeforeOffline = source.RetriesBeforeOffline;
        }

        public DataPacketTransmitCV12(IDataPacketTransmit packet)
            : this()
        {
            Command = CV12Command.BusDataToLs10;
            // Asked before this packet takes the inner one; an inner packet with no expected
            // response gives Unknown here. A null packet throws at this call.
            if (packet.HasExpectedResponse())
            {
                ExpectedResponse = CV12Command.BusDataFromLs10;
            }
            else
            {
                ExpectedResponse = CV12Command.Unknown;
            }
            Packet = packet;
        }

        public DataPacketTransmitCV12(CV12Command header)
            : this()
        {
            Command = header;
            // Called with no data, so the default branch receives null.
            FillData();
        }

        private void FillData(List<byte> data = null)
        {
            ExpectedResponse = CV12Command.Unknown;

            // Cleared first so that refilling starts from an empty payload.
            Data.Clear();

            // Example: DataCountersRequest leaves Data as the single byte 0x00 and expects
            // DataCountersResponse. A command not listed here expects Unknown and gets only the
            // given data.
            switch (Command)
            {
                case CV12Command.DataCountersRequest:
                    FillDataCountersRequest();
                    ExpectedResponse = CV12Command.DataCountersResponse;
                    break;

                case CV12Command.BusDataToLs10:
                    ExpectedResponse = CV12Command.BusDataFromLs10;
                    break;

                case CV12Command.ProductNameRequest:
                    ExpectedResponse = CV12Command.ProductNameResponse;
                    break;

                default:
                    m_TransmitData.FillUserData(data);
                    break;
            }
        }

        private void FillDataCountersRequest()
        {
            Data.Add(0x00);
        }

        private void Init()
        {
            m_TransmitData = new DataPacketTransmitCVxx();
            ExpectedResponse = CV12Command.Unknown;
        }

        public bool HasExpectedResponse()
        {
            // A bus packet with a wrapped packet defers to that packet. Otherwise, any
            // ExpectedResponse other than Unknown means an answer is awaited.
            if (Command == CV12Command.BusDataToLs10
                && Packet != null)
            {
                return Packet.HasExpectedResponse();
            }
            else
            {
                return ExpectedResponse != CV12Command.Unknown;
            }
        }

        public int GetUnencryptedDataLength()
        {
            return m_TransmitData.GetUnencryptedDataLength();
        }

        public bool AcceptNoResponse()
        {
            // True exactly when no answer is expected.
            return !HasExpectedResponse();
        }

        public override string ToString()
        {
            string result = string.Format("Command: {0}, Expected: {1}",Command.ToString(), ExpectedResponse.ToString());

            if (Packet != null)
            {
                result += string.Format(", Packet: {0}", Packet);
            }

            return result;
        }

        public IEnumerable<byte> ToEnumerable()
        {
            IDataGeneratorCV12 generator = new DataGeneratorCV12(OUTPUT_REPORT_SIZE);
            // Only Data and the command byte go to the generator. ToList produces the bytes now,
            // so later changes to Data do not alter the returned list.
            return generator.GenerateDataCV12Protocol(Data, (byte) Command).ToList(); 
        }
    }
}
