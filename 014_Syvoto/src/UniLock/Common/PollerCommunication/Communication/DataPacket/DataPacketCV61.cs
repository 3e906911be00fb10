#region Using

using System.Collections.Generic;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    ///   Communication can occur with an LS10/LS30 control unit over the phone or Ethernet. CV61 protocol commands are used for the data
    ///   requested through the phone or Ethernet. The top level number (the 6) means that the receiving unit is passing the data along to
    ///   the control unit. These commands are a lot like the old CV26 protocol commands but are limited to what the control unit supports.
    ///   There is no queueing mechanism, so the receiving unit is expected to be able to handle such queueing itself. These commands
    ///   are not encrypted; they are designed to be used over a secure line.
    /// </summary>
    public abstract class DataPacketCV61 : DataPacketTransmitCVxx
    {
        #region Constructors
        // ReSharper disable VirtualMemberCallInContructor
        protected DataPacketCV61()
        {
            Init();
        }

        protected DataPacketCV61(CV61Command command, byte stringNumber)
            : this()
        {
            Command = command;
            StringNumber = stringNumber;
        }

        protected DataPacketCV61(DataPacketCV61 source)
            : this(source.Command, source.StringNumber)
        {
        }
        // ReSharper restore VirtualMemberCallInContructor
        #endregion

        #region Properties

        public byte StringNumber { get; set; }

        public CV61Command Command { get; set; }

        public abstract List<byte> Data { get; }
        #endregion

        #region Methods and Functions
        protected abstract byte GetChecksum();

        public IEnumerable<byte> ToEnumerable(List<byte> data)
        {
            // TransmitToLs10 sends the nested packet as it is, without this class's own framing.
            if (Command == CV61Command.TransmitToLs10)
            {
                return Packet.ToEnumerable();
            }

            // The frame layout is start byte, descriptor, switch handle, data length, command,
            // data, and checksum. The length is cast to a byte, so data over 255 bytes wraps the
            // length.
            var dataList = new List<byte>
            {
                // start byte
                0xF2,

                // Descriptor For A 'Multiple Poll Type Communications' Data Packet
                0x04,

                // Switch handle
                StringNumber,

                // length of 'stuff'
                (byte) data.Count,

                // CV61 Command
                (byte) Command
            };

            dataList.AddRange(data);

            // The checksum comes from GetChecksum, which uses the Data property, not the data
            // argument passed to this method.
            byte checksum = GetChecksum();

            dataList.Add(checksum);

            return dataList;
        }

        /// <summary>
        /// This XORs the descriptor, handle, length, command and every data byte, leaving out the
        /// 0xF2 start byte. For example, handle 1, no data and command 2 give 0x04^0x01^0x00^0x02 =
        /// 0x07.
        /// </summary>
        public byte CalculateChecksum()
        {
            byte checksum = 0;
            checksum ^= 0x04;

            checksum ^= StringNumber;
            checksum ^= (byte) Data.Count;
            checksum ^= (byte) Command;

            foreach (byte b in Data)
            {
                checksum ^= b;
            }

            return checksum;
        }

        public bool IsEncryptable()
        {
            return false;
        }

        public override string ToString()
        {
            return $"CV61: Command: {Command}, Data length: {Data.Count} ";
        }

        private void Init()
        {
            StringNumber = 0;
            Command = CV61Command.Unknown;
        }
        #endregion
    }
}
