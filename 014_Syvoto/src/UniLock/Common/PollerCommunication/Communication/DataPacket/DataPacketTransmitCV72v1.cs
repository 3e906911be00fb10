/*
 * Builds CV72 version-1 frames. The command constructor fills a body held in a
 * DataPacketTransmitCVxxV2 and records which reply to expect; for the date-time, status and relay
 * commands that body is eight random bytes, a four-byte count of seconds since 1980, and
 * command-specific bytes. ToEnumerable frames the wrapped data with sync bytes, a big-endian
 * length and command, and a big-endian 16-bit sum of the body bytes. StopTelnet is sent as sync
 * bytes plus data only. Assigning Packet appends the relayed packet's serialised bytes to the
 * body, and for RelayString the relayed packet decides whether a reply is awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Time;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Transmit packet for CV72v1.
    /// </summary>
    public class DataPacketTransmitCV72v1 : DataPacketCV72v1, IDataPacketTransmit
    {
        #region Constructors
        /// <summary>
        /// Default constructor to make the class clean for use.
        /// </summary>
        public DataPacketTransmitCV72v1()
        {
            // Data, the retry settings and the relayed packet all forward to this object, so both
            // constructors create it before anything else.
            m_TransmitData = new DataPacketTransmitCVxxV2();
        }

        /// <summary>
        /// Constructor to be used when there is not a packet to relay
        /// </summary>
        /// <param name="command">The command to use</param>
        public DataPacketTransmitCV72v1(CV72CommandV1 command, DateTime? now = null)
            : this()
        {
            // Command is assigned before FillData because FillData switches on it; now is passed
            // through to the time mark, and null there means DateTime.Now.
            Command = command;
            FillData(now);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The expected response for a transmitted packet
        /// </summary>
        public CV72CommandV1 ExpectedResponse { get; set; }

        /// <summary>
        /// The data that is sent with this type of packet.
        /// </summary>
        public override List<byte> Data
        {
            get { return m_TransmitData.Data; }
        }

        public override List<byte> EncryptedData
        {
            get { return m_TransmitData.EncryptedData; }
            set { m_TransmitData.EncryptedData = value; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Convert the class itself to an enumateable set of data.
        /// </summary>
        /// <returns>IEnumerable<byte></returns>
        public override IEnumerable<byte> ToEnumerable()
        {
            var result = new List<byte>();
            // StopTelnet frames carry only the sync pair and the wrapped data, with no length,
            // command or checksum bytes.
            if (Command == CV72CommandV1.StopTelnet)
            {
                AddSync(result);
                m_TransmitData.AddData(result);
            }
            else
            {
                // Example: SetDateTime has 12 data bytes (8 random and 4 time), so the length
                // field written by AddHeader is 14, sent as 0x00 0x0E.
                AddHeader(result);
                m_TransmitData.AddData(result);
                AddChecksum(result);
            }

            return result;
        }

        #region IDataPacketTransmit Member(s)
        #region DataPacketTransmitCVxx casting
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
            set
            {
                m_TransmitData.Packet = value;
                // The relayed packet's bytes are appended to whatever Data already holds, so for
                // RelayString they follow the prefix written by FillData. Each assignment appends
                // again, and value must not be null because ToEnumerable is called on it.
                Data.AddRange(Packet.ToEnumerable());
            }
        }

        public IEncryptionKeys EncryptionKeys
        {
            get { return m_TransmitData.EncryptionKeys; }
        }
        #endregion

        public byte CommandAsByte
        {
            get { return (byte)Command; }
        }

        public bool HasExpectedResponse()
        {
            // RelayString with a relayed packet defers to that packet; otherwise any expected
            // response other than Unknown counts.
            if (Command == CV72CommandV1.RelayString && Packet != null)
            {
                return Packet.HasExpectedResponse();
            }
            return (ExpectedResponse != CV72CommandV1.Unknown);
        }

        #region IAcceptNoResponse Member(s)
        public bool AcceptNoResponse()
        {
            return !HasExpectedResponse();
        }
        #endregion

        public bool RequiresDelayOnNoResponse
        {
            // Read-only here; the flag can only be set on the wrapped object.
            get { return m_TransmitData.RequiresDelayOnNoResponse; }
        }

        public int GetUnencryptedDataLength()
        {
            return m_TransmitData.GetUnencryptedDataLength();
        }
        #endregion

        public override string ToString()
        {
            // The relayed packet is added to the text only when present.
            var tempResult = string.Format("Command: {0}, Expected: {1}", Command, ExpectedResponse);
            if (Packet != null)
            {
                tempResult += string.Format(", Packet: {0}", Packet);
            }
            return tempResult;
        }
        #endregion

        #region Protected Methods
        protected override ushort GetChecksum()
        {
            // Supplies the base type's checksum hook from CalculateChecksum, which sums only the
            // body.
            return CalculateChecksum();
        }

        protected void PacketChanged()
        {
            // This works out the expected reply again from the relayed packet, but only when it is
            // called, because the Packet setter does not call it.
            if (Packet != null && Command == CV72CommandV1.RelayString)
            {
                SetExpectedResponseRelayString();
            }
        }
        #endregion

        #region Private Methods
        private void FillData(DateTime? now)
        {
            // ExpectedResponse is reset to Unknown and Data cleared first, so a command with no
            // case below keeps Unknown and an empty body.
            SetExpectedResponse();

            Data.Clear();

            switch (Command)
            {
                case CV72CommandV1.SetDateTime:
                    FillDataSetDateTime(now);
                    ExpectedResponse = CV72CommandV1.Ack;
                    break;

                case CV72CommandV1.Cv72StatusRequest:
                    FillDataStatusRequest(now);
                    ExpectedResponse = CV72CommandV1.Cv72StatusResponse;
                    break;

                case CV72CommandV1.StopTelnet:
                    FillDataStopTelnet();
                    ExpectedResponse = CV72CommandV1.Unknown;
                    break;

                case CV72CommandV1.RelayString:
                    // If no relayed packet is set yet, SetExpectedResponseRelayString leaves
                    // RelayString as the expected reply.
                    FillDataRelayString(now);
                    SetExpectedResponseRelayString();
                    break;

            }
        }

        private void SetExpectedResponse()
        {
            ExpectedResponse = CV72CommandV1.Unknown;
        }

        private void SetExpectedResponseRelayString()
        {
            ExpectedResponse = CV72CommandV1.RelayString;
            // A relayed packet that expects nothing turns the expectation back to Unknown, so
            // AcceptNoResponse becomes true.
            if (Packet != null && !Packet.HasExpectedResponse())
            {
                ExpectedResponse = CV72CommandV1.Unknown;
            }
        }

        private void FillDataStopTelnet()
        {
            // Five fixed bytes, written without the random and time prefix the other commands use.
            Data.Add(0xF5);
            Data.Add(0xF6);
            Data.Add(0x00);
            Data.Add(0x00);
            Data.Add(0x00);
        }

        private void FillDataSetDateTime(DateTime? now)
        {
            Data.AddRange(GetEncryptionKey());
            Data.AddRange(GetTimeMark(now));
        }

        private void FillDataStatusRequest(DateTime? now)
        {
            // Same random-and-time prefix as SetDateTime, followed by one extra fixed byte.
            Data.AddRange(GetEncryptionKey());
            Data.AddRange(GetTimeMark(now));
            Data.Add(0x53);
        }

        private void FillDataRelayString(DateTime? now)
        {
            Data.AddRange(GetEncryptionKey());
            Data.AddRange(GetTimeMark(now));
            Data.Add(0x01);
            Data.Add(0x01);
        }

        private void AddChecksum(List<byte> data)
        {
            InsertChecksum(data, Checksum);
        }

        private void AddSync(List<byte> data)
        {
            data.Add(0xF3);
            data.Add(0xF4);
        }

        private void AddHeader(List<byte> result)
        {
            // The length counts the data plus the two checksum bytes, but not the sync, length or
            // command bytes.
            ushort dataLength = (ushort)(Data.Count + 2);  // "+ 2" for the checksum

            AddSync(result);

            // 2 bytes of length followed by command
            result.Add((byte)((dataLength & 0xFF00) >> 8));   // MSB
            result.Add((byte)((dataLength & 0x00FF)));        // LSB

            // The command is cast to 16 bits and written most significant byte first.
            result.Add((byte)(((UInt16)Command & 0xFF00) >> 8));    // MSB
            result.Add((byte)(((UInt16)Command & 0x00FF)));         // LSB
        }

        private IEnumerable<byte> GetEncryptionKey()
        {
            var result = new List<byte>();

            var randomBytes = new byte[8];
            // Eight bytes are drawn from RNGCryptoServiceProvider, and the provider is disposed
            // straight after.
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(randomBytes);
            }
            // Each half is read as a uint in platform byte order and written back most significant
            // byte first, so the result is still eight random bytes, reordered within each half on
            // little-endian machines.
            uint random1 = BitConverter.ToUInt32(randomBytes, 0);
            uint random2 = BitConverter.ToUInt32(randomBytes, 4);

            result.Add((byte)((random1 >> 24) & 0xFF));
            result.Add((byte)((random1 >> 16) & 0xFF));
            result.Add((byte)((random1 >> 8) & 0xFF));
            result.Add((byte)((random1) & 0xFF));

            result.Add((byte)((random2 >> 24) & 0xFF));
            result.Add((byte)((random2 >> 16) & 0xFF));
            result.Add((byte)((random2 >> 8) & 0xFF));
            result.Add((byte)((random2) & 0xFF));

            return result;
        }

        private IEnumerable<byte> GetTimeMark(DateTime? now)
        {
            var result = new List<byte>();

            var currentTimeAs1980Seconds = GetCurrentTimeAs1980Seconds(now);

            // The seconds count is sent as four bytes, most significant first.
            result.Add((byte)((currentTimeAs1980Seconds >> 24) & 0xFF));
            result.Add((byte)((currentTimeAs1980Seconds >> 16) & 0xFF));
            result.Add((byte)((currentTimeAs1980Seconds >> 8) & 0xFF));
            result.Add((byte)((currentTimeAs1980Seconds) & 0xFF));

            return result;
        }

        private void InsertChecksum(List<byte> data, ushort checksum)
        {
            // Written most significant byte first, like the length and command fields.
            data.Add((byte)((checksum & 0xFF00) >> 8));      // MSB
            data.Add((byte)((checksum & 0x00FF)));           // LSB
        }

        // defines date to start from and calculates time elapsed until now.
        private uint GetCurrentTimeAs1980Seconds(DateTime? now)
        {
            if (!now.HasValue)
            {
                // A missing time falls back to the local clock, not UTC.
                now = DateTime.Now;
            }

            double elapsedDate = now.Value.ToOADate();
            var time1980 = new DateTime(1980, 1, 1, 0, 0, 0);
            // The OADate difference is in days, so it is scaled by 86400 and the fraction is
            // dropped by the uint cast. Example: one day after the epoch built above gives 86400,
            // sent as 0x00 0x01 0x51 0x80.
            return (uint)((elapsedDate - time1980.ToOADate()) * 24 * 60 * 60);
        }

        private ushort CalculateChecksum()
        {
            var dataForChecksum = GetCalcData();
            ushort sum = 0;
            try
            {
                foreach (byte val in dataForChecksum)
                {
                    // The sum is a plain byte total kept in 16 bits. Example: 0xFF, 0xFF, 0x02
                    // gives 0x0200, sent as 0x02 0x00.
                    sum += val;
                }
            }
            catch (Exception ex)
            {
                // Any exception is only traced, and whatever has been summed so far is returned as
                // the checksum.
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo("DataPacketCV72v1::CV72CalculateChecksum - Exception: " + ex.Message);
            }
            return sum;
        }

        private IEnumerable<byte> GetCalcData()
        {
            // The checksum covers Data alone, not the sync, length or command bytes.
            return Data;
        }
        #endregion

        #region Private Member Variables
        /// <summary>
        /// It is suggested that this type of packet be held in a class that can be worked on
        /// in a common way, that way the class itself is only responsible for holding it's data.
        /// </summary>
        private DataPacketTransmitCVxxV2 m_TransmitData;
        #endregion
    }
}
