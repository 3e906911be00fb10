/*
 * LS10 transmit packet that keeps its bytes and retry settings in an inner DataPacketTransmit and
 * forwards data, encrypted data, retry and relay properties to it. Construction runs Init, which
 * sets the expected response to Ack and creates a fresh buffer, then FillData. FillData picks the
 * expected response from the LID, clears Data, writes the LID and appends a command-specific body,
 * and some commands override the expected response. The packet is never encryptable, hands out an
 * empty EncryptionKey and reports an unencrypted length of 0. The checksum comes from the base
 * CalculateChecksum.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitLS10 : DataPacketLS10, IDataPacketTransmit, IDataPacket
    {
        public DataPacketTransmitLS10() { Init(); }

        /// <summary>
        /// The chained constructor runs first and already fills the packet from the LID alone. The
        /// later FillData call clears Data and rebuilds it with the supplied data.
        /// </summary>
        public DataPacketTransmitLS10(LS10Command command, ushort LID, List<byte> data) : this(command, LID)
        {
            this.Data.AddRange(data);
            this.FillData(LID, data);
        }

        /// <summary>
        /// Init must run before FillData, because Data reads m_TransmitData, which Init creates.
        /// </summary>
        public DataPacketTransmitLS10(LS10Command command, ushort LID) : base(LID, command, 00)
        {
            Init();
            FillData(LID);
        }

        /// <summary>
        /// Copies the base state through the base copy constructor, then the command, string number
        /// and expected response.
        /// </summary>
        public DataPacketTransmitLS10(DataPacketTransmitLS10 source) : base(source)
        {
            // The inner buffer is copied with its data and retry settings.
            m_TransmitData = new DataPacketTransmit(source.m_TransmitData);
            Command = source.Command;
            StringNumber = source.StringNumber;
            ExpectedResponse = source.ExpectedResponse;
        }

        #region ExpectedResponse

        public LS10Command ExpectedResponse { get; set; }
        #endregion

        #region Data
        /// <summary>
        /// Read-only as a property, but callers and the fill helpers mutate the returned list in
        /// place.
        /// </summary>
        public override List<byte> Data { get { return m_TransmitData.Data; } }
        #endregion

        #region EncryptedData
        public List<byte> EncryptedData { get { return m_TransmitData.EncryptedData; } set { m_TransmitData.EncryptedData = value; } }
        #endregion

        #region ToEnumerable
        /// <summary>
        /// Passes the inner buffer's bytes to the base ToEnumerable overload, which produces the
        /// bytes on the wire.
        /// </summary>
        public IEnumerable<byte> ToEnumerable()
        {
            return ToEnumerable(m_TransmitData.Data);
        }
        #endregion

        #region IsEncryptable
        public override bool IsEncryptable()
        {
            return false;
        }
        #endregion


        #region RetryDelay
        public ushort RetryDelay { get { return m_TransmitData.RetryDelay; } set { m_TransmitData.RetryDelay = value; } }
        #endregion

        #region RetriesBeforeOffline
        public byte RetriesBeforeOffline { get { return m_TransmitData.RetriesBeforeOffline; } set { m_TransmitData.RetriesBeforeOffline = value; } }
        #endregion

        #region Packet
        public IDataPacketTransmit Packet { get { return m_TransmitData.Packet; } set { m_TransmitData.Packet = value; } }
        #endregion

        #region EncryptionKeys
        /// <summary>
        /// Returns a new empty key object on every read.
        /// </summary>
        public IEncryptionKeys EncryptionKeys { get { return new Syvoto.SharedLibrary.Crypto.EncryptionKeys.EncryptionKey(); } }
        #endregion

        #region CommandAsByte
        public byte CommandAsByte
        {
            get { return (byte)Command; }
        }
        #endregion

        #region HasExpectedResponse()
        public bool HasExpectedResponse()
        {
            return ExpectedResponse != LS10Command.None;
        }
        #endregion

        #region AcceptNoResponse()
        /// <summary>
        /// True when the expected response is None, which FillData sets for LID 0 unless the
        /// command overrides it, and always for GetSetId and DateAndTime.
        /// </summary>
        public bool AcceptNoResponse()
        {
            return !HasExpectedResponse();
        }
        #endregion

        #region RequiresDelayOnNoResponse
        public bool RequiresDelayOnNoResponse { get { return m_TransmitData.RequiresDelayOnNoResponse; } }
        #endregion

        #region GetUnencryptedDataLength()
        public int GetUnencryptedDataLength()
        {
            return 0;
        }
        #endregion

        #region GetChecksum
        protected override byte GetChecksum()
        {
            return CalculateChecksum();
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return string.Format("Command: {0}, Expected: {1}, LID: {2}", Command.ToString(), ExpectedResponse.ToString(), this.ReceiverUnitID.ToHex());
        }
        #endregion

        #region private methodes
        /// <summary>
        /// Example: LID 0x1234 with PollRequest gives Data [0x12, 0x34, 0x4C] and expects
        /// PollResponse. LID 0 with PollRequest first gets None from SetExpectedResponse, but the
        /// switch then overrides it to PollResponse. Commands that reach the default case keep the
        /// Ack or None chosen from the LID.
        /// </summary>
        private void FillData(ushort LID, List<byte> data = null)
        {
            SetExpectedResponse(LID);
            // Clearing first means that calling this again replaces the previous contents instead
            // of appending to them.
            Data.Clear();
            AddLID(LID);

            switch (Command)
            {
                // general functions to be supported
                case LS10Command.PollRequest:
                    {
                        FillDataPolRequest();
                        ExpectedResponse = LS10Command.PollResponse;
                        break;
                    }
                case LS10Command.CheckRequest:
                    {
                        FillDataCheckRequest();
                        ExpectedResponse = LS10Command.CheckResponse;

                        break;
                    }
                case LS10Command.GetSetId:
                    {
                        FillDataGetSetID();
                        ExpectedResponse = LS10Command.None;
                        break;
                    }
                case LS10Command.DateAndTime:
                    {
                        FillDateAndTime(data);
                        ExpectedResponse = LS10Command.None;
                        break;
                    }
                default:
                    {
                        FillUserData(data);
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets the expected response to Ack and replaces the inner buffer, discarding any
        /// earlier data and retry settings.
        /// </summary>
        private void Init()
        {
            ExpectedResponse = LS10Command.Ack;
            m_TransmitData = new DataPacketTransmit();
        }

        /// <summary>
        /// LID 0 means no reply is expected, and any other LID expects an Ack.
        /// </summary>
        private void SetExpectedResponse(ushort LID)
        {
            if (LID == 0)
            {
                ExpectedResponse = LS10Command.None;
            }
            else
            {
                ExpectedResponse = LS10Command.Ack;
            }
        }

        /// <summary>
        /// Public so that callers can append user data after construction; the inner buffer does
        /// the work.
        /// </summary>
        public void FillUserData(List<byte> data)
        {
            m_TransmitData.FillUserData(data);
        }

        /// <summary>
        /// Each per-command helper below forwards its data to FillUserData unchanged.
        /// </summary>
        private void FillDataOperation(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDataSpecialdayCalendar(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDataExceptionSecuritylevelTimetable(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDataSecuritylevelTimetable(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDataExceptionTimetable(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDataTimetable(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDateAndTime(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDataDASArm(List<byte> data)
        {
            FillUserData(data);
        }

        private void FillDataActivateOutput(List<byte> data)
        {
            FillUserData(data);
        }

        /// <summary>
        /// Writes the single body byte 0x03 after the LID.
        /// </summary>
        private void FillDataGetSetID()
        {
            Data.Add(0x03);
        }

        private void FillDataCheckRequest()
        {
            Data.Add(0x43); // ASCII C
        }

        private void FillDataPolRequest()
        {
            Data.Add(0x4C); // ASCII L
        }

        /// <summary>
        /// Big-endian order: LID 0x1234 is written as 0x12 then 0x34.
        /// </summary>
        private void AddLID(ushort LID)
        {
            Data.Add((byte)((LID >> 8) & 0xFF));
            Data.Add((byte)(LID & 0xFF));
        }
        #endregion

        /// <summary>
        /// Not readonly, because Init assigns it after construction and the copy constructor
        /// replaces it with a copy of the source's buffer.
        /// </summary>
        private DataPacketTransmit m_TransmitData;

    }
}
