/*
 * Builds one fixed-size USB packet from a three-byte header (counter, data length and command)
 * followed by the payload and zero padding up to the packet size. The counter's high bit marks the
 * last packet, and its low seven bits give the sequence number, where zero means first. The
 * payload list is kept by reference and read each time PacketData is built.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class USBPacketCV12
    {
        #region Constructor
        public USBPacketCV12(List<Byte> payload, int packetSize, Byte packetCommand)
        {
            // Only the payload is checked against packetSize; the header is not counted.
            if (payload.Count > packetSize)
            {
                throw new NotSupportedException();
            }
            DataLength = (byte)payload.Count;
            // Stored by reference, so later changes to the caller's list show up in PacketData.
            m_payload = payload;
            m_nPacketSize = packetSize;
            Command = packetCommand;
        }
        #endregion

        #region Properties
        public Boolean IsLastPacket
        {
            // 0x81 is the last packet but not the first; 0x80 is both first and last.
            get { return (PacketCounter & 0x80) == 0x80; }
        }

        public Boolean IsFirstPacket
        {
            get { return (PacketCounter & 0x7F) == 0x00; }
        }
        #endregion

        public Byte PacketCounter { get; set; }

        public Byte Command { get; set; }

        public Byte DataLength { get; set; }

        #region class Fields
        private List<Byte> m_payload;
        private Int32 m_nPacketSize;
        #endregion

        #region GetData
        public Byte[] PacketData
        {
            get
            {
                var tmp = new List<Byte>();

                tmp.Add(PacketCounter);
                tmp.Add(DataLength);
                tmp.Add(Command);
                tmp.AddRange(m_payload);
                // With packetSize 64 and a 10-byte payload, 51 zeros are added for 64 bytes in
                // total. A packet already at or past packetSize gets no padding.
                ZeroPacket(ref tmp);
                return tmp.ToArray();
            }
        }
        #endregion

        #region private methods
        private void ZeroPacket(ref List<Byte> rawPacket)
        {
            for (int fillCounter = m_nPacketSize - rawPacket.Count; fillCounter > 0; fillCounter--)
            {
                rawPacket.Add(0x00);
            }
        }
        #endregion
    }
}
