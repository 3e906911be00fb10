/*
 * Creates CV61 packets through static factories: access-code checks and changes, data-counter
 * requests, product-name requests, and a wrapper that relays another transmit packet. The
 * access-code and data-counter factories use a constructor that normalises the access codes and
 * calls FillData. FillData clears the body, writes the command-specific bytes into a
 * DataPacketTransmit buffer and picks the reply to wait for. The product-name and relay factories
 * resolve to the single-argument constructor, which leaves the body empty, and they set the
 * expected reply themselves. When a relayed packet is present, its own expectations decide whether
 * a reply is awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Time;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataPacketTransmitCV61 : DataPacketCV61, IDataPacketTransmit
    {
        #region Public Constants
        /// <summary>
        /// GetValidAccessCode applies this limit to both the existing and the new code before
        /// either is written with its one-byte length.
        /// </summary>
        public const int MAX_ACCESS_CODE_LENGTH = (10); // no arbitrary limit on the hardware, but 10 seems reasonable for a user
        #endregion

        #region Constructors
        /// <summary>
        /// Gets a CV61Command.AccessCode packet, used to verify the LS10 Pin code.
        /// </summary>
        public static DataPacketTransmitCV61 AccessCodeRequest(string existingAccessCode)
        {
            // With two arguments this resolves to the private constructor, so the new code becomes
            // empty, no change is requested and FillData runs.
            return new DataPacketTransmitCV61(CV61Command.AccessCode, existingAccessCode);
        }

        /// <summary>
        /// Gets a CV61.AccessCode packet containing both existing and new Pin codes, used to verify and change the LS10 pin code.
        /// </summary>
        public static DataPacketTransmitCV61 ChangeAccessCodeRequest(string existingAccessCode, string newAccessCode)
        {
            // The true flag makes FillData append a second access-code block, for the new code,
            // after the existing one.
            return new DataPacketTransmitCV61(CV61Command.AccessCode, existingAccessCode, newAccessCode, true);
        }

        /// <summary>
        /// Returns an instance of DataPacketTransmitCV61 used to transmit a ProductNameRequest command.
        /// </summary>
        public static DataPacketTransmitCV61 ProductNameRequest()
        {
            // With one argument this resolves to the protected single-argument constructor, so
            // FillData does not run and Data stays empty; the initializer sets the expected reply
            // instead.
            return new DataPacketTransmitCV61(CV61Command.ProductNameRequest)
            {
                ExpectedResponse = CV61Command.ProductNameResponse
            };
        }

        public static DataPacketTransmitCV61 DataCountersRequest(CV61DataCounterMode mode = CV61DataCounterMode.Get)
        {
            // The mode becomes the only body byte, written by FillDataCountersRequest.
            return new DataPacketTransmitCV61(CV61Command.DataCountersRequest, null, null, false, mode);
        }

        public static DataPacketTransmitCV61 RelayToControlUnitRequest(IDataPacketTransmit packet)
        {
            return new DataPacketTransmitCV61(packet);
        }

        /// <summary>
        /// Creates the data buffer that Data, ToEnumerable and FillData all use; every other
        /// constructor chains here first.
        /// </summary>
        protected DataPacketTransmitCV61(CV61Command command)
        {
            Command = command;
            m_TransmitData = new DataPacketTransmit();
        }

        private DataPacketTransmitCV61(CV61Command command, string existingAccessCode = null, string newAccessCode = null, bool changeAccessCode = false, CV61DataCounterMode mode = CV61DataCounterMode.Get) : this(command)
        {
            // Null and empty codes both become empty strings, so FillDataAccessCodeRequest can
            // always read Length.
            m_ExistingAccessCode = GetValidAccessCode(existingAccessCode);
            m_NewAccessCode = GetValidAccessCode(newAccessCode);
            m_ChangeAccessCode = changeAccessCode;
            m_Mode = mode;
            FillData();
        }

        /// <summary>
        /// Private constructor to create a class with a given packet to send
        /// </summary>
        /// <param name="packet">The packet to send</param>
        private DataPacketTransmitCV61(IDataPacketTransmit packet) : this(CV61Command.TransmitToLs10)
        {
            ExpectedResponse = CV61Command.TransmitToLs10;
            // The relayed packet's retry delay, retry count and delay flag are copied so the
            // wrapper retries on the same schedule.
            RetryDelay = packet.RetryDelay;
            RetriesBeforeOffline = packet.RetriesBeforeOffline;
            RequiresDelayOnNoResponse = packet.RequiresDelayOnNoResponse;

            Packet = packet;

        }
        #endregion

        #region Public Properties
        public CV61Command ExpectedResponse { get; private set; }

        public override List<byte> Data
        {
            get { return m_TransmitData.Data; }
        }

        /// <summary>
        /// Narrows the CV61Command value to a single byte.
        /// </summary>
        public byte CommandAsByte
        {
            get { return (byte)Command; }
        }
        #endregion

        #region Public Methods
        public override IEnumerable<byte> ToEnumerable()
        {
            // The wrapped buffer is passed to the base overload that builds the transmitted frame.
            return ToEnumerable(m_TransmitData.Data);
        }

        public bool HasExpectedResponse()
        {
            // A relayed packet, when present, decides whether a reply is awaited, so the wrapper's
            // own TransmitToLs10 expectation counts only when Packet is null.
            if (Packet != null)
            {
                return Packet.HasExpectedResponse();
            }
            return ExpectedResponse != CV61Command.Unknown;
        }

        public bool AcceptNoResponse()
        {
            return !HasExpectedResponse();
        }
        #endregion

        #region Private Methods
        protected override byte GetChecksum()
        {
            // Supplies the base type's checksum hook from CalculateChecksum.
            return CalculateChecksum();
        }

        /// <summary>
        /// Parses the object type and fills all of the commands in
        /// appropriately in our byte-based data buffer.
        /// </summary>
        private void FillData()
        {
            // ExpectedResponse is reset and Data cleared first, so a command without a case below
            // ends up with Unknown and an empty body.
            ExpectedResponse = CV61Command.Unknown;

            Data.Clear();

            switch (Command)
            {
                case CV61Command.DataCountersRequest:
                    ExpectedResponse = CV61Command.DataCountersResponse;
                    FillDataCountersRequest();
                    break;
                case CV61Command.ProductNameRequest:
                    ExpectedResponse = CV61Command.ProductNameResponse;
                    break;
                case CV61Command.AccessCode:
                    ExpectedResponse = CV61Command.AccessCodeStatus;

                    // command
                    FillDataAccessCodeRequest(m_ExistingAccessCode, CV61AccessCodeFunc.Existing);

                    // When a change is requested, the new-code block follows the existing-code
                    // block in the same body.
                    if (m_ChangeAccessCode)
                    {
                        FillDataAccessCodeRequest(m_NewAccessCode, CV61AccessCodeFunc.New);
                    }
                    break;
            }
        }

        private void FillDataCountersRequest()
        {
            Data.Add((byte)m_Mode);
        }

        private void FillDataAccessCodeRequest(string accessCode, CV61AccessCodeFunc accessCodeFunction)
        {
            // Example: the code "1234" yields the function byte, then 4, then 0x31 0x32 0x33 0x34,
            // because Convert.ToByte takes each character's code, not its digit value.
            Data.Add((byte)accessCodeFunction);                                 // 0x00 - Current code, 0x01 - new code
            Data.Add((Convert.ToByte(accessCode.Length)));                      // PIN length
            // Convert.ToByte throws OverflowException for any character whose code is above 255.
            Data.AddRange(accessCode.Select(Convert.ToByte));                   // PIN data
        }

        private string GetValidAccessCode(string accessCode)
        {
            // A code with text is passed to Truncate together with MAX_ACCESS_CODE_LENGTH.
            return string.IsNullOrEmpty(accessCode) ? string.Empty : accessCode.Truncate(MAX_ACCESS_CODE_LENGTH);
        }
        #endregion

        private readonly DataPacketTransmit m_TransmitData;
        private readonly string m_ExistingAccessCode;
        private readonly string m_NewAccessCode;
        private readonly bool m_ChangeAccessCode;
        private readonly CV61DataCounterMode m_Mode;
    }
}
