/*
 * Base for LS10 bus packets that builds the outgoing byte frame and its XOR checksum. ToEnumerable
 * lays a fixed frame around the given data and takes the last byte from the subclass's
 * GetChecksum. CalculateChecksum computes the value from Data, StringNumber and Command, so a
 * stored checksum can be compared with it.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Üzenő csomag
    /// UniPol-MCL bekötési leírás 5.2.2.2 fejezet alapján
    /// </summary>
    public abstract class DataPacketLS10 : DataPacketControlUnit
    {
        public abstract List<byte> Data { get; }

        /// <summary>
        /// Supplies the last frame byte; the LS10 receiver returns the byte it read rather than
        /// computing one.
        /// </summary>
        protected abstract byte GetChecksum();

        protected DataPacketLS10()
        {
            Init();
        }

        /// <summary>
        /// Init runs first, so the fields start at 0 and None before the given values replace them.
        /// </summary>
        protected DataPacketLS10(ushort receiverUnitID, LS10Command command, byte stringNumber)
            : base(receiverUnitID)
        {
            Init();
            Command = command;
            StringNumber = stringNumber;
        }

        /// <summary>
        /// Copies only the receiver ID, the command and the string number; the data bytes are not
        /// copied.
        /// </summary>
        protected DataPacketLS10(DataPacketLS10 source)
            : this(source.ReceiverUnitID,
                   source.Command,
                   source.StringNumber)
        {
        }

        #region Properties

        public byte StringNumber
        { get; set; }

        public LS10Command Command
        { get; set; }

        #endregion

        /// <summary>
        /// Az üzenet tartalmának legyártása a kapott adatból
        /// és hozzáadva a hosszúság és a checksumát
        /// </summary>
        /// <param name="data">Data to put in the DataMember</param>
        /// <returns>Generate message data content based on the data got in param</returns>
        public IEnumerable<byte> ToEnumerable(List<byte> data)
        {
            // The frame is 0xF2, 0x02, string number, length, command, data, then checksum. The
            // length byte keeps only the low 8 bits of data.Count and describes the data argument,
            // while the checksum comes from GetChecksum and not from that argument.
            List<byte> result = new List<byte>
                                    {
                                        0xF2,
                                        0x02,
                                        StringNumber,
                                        (byte)data.Count,
                                        (byte)Command
                                    };

            result.AddRange(data);

            byte checksum = GetChecksum();
            result.Add(checksum);

            return result;
        }

        public byte CalculateChecksum()
        {
            byte checksum = 0;
            // The leading 0xF2 is left out of the sum, which starts at the 0x02 byte. Example with
            // string number 0x01, command byte 0x10 and no data: 0x02^0x01^0x00^0x10 = 0x13.
            checksum ^= 0x02;
            checksum ^= StringNumber;
            checksum ^= (byte)Data.Count;
            checksum ^= (byte)Command;
            foreach (byte b in Data)
            {
                checksum ^= b;
            }
            return checksum;
        }

        public virtual bool IsEncryptable()
        {
            return false;
        }

        public override string ToString()
        {
            return string.Format("LS10: Command: {0}, Data length: {1}, StringNumber: {2}",
                                 Command, Data.Count, StringNumber);
        }

        private void Init()
        {
            StringNumber = 0;
            Command = LS10Command.None;
        }
    }
}
