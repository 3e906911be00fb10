/*
 * Builds USB report byte streams for the CV12 protocol and for a bootloader. For CV12, each call
 * replaces the stored raw bytes and cuts them into chunks of report size minus 3. Each chunk is
 * wrapped in a USBPacketCV12 with the command byte as header, and the packets' bytes are joined
 * into one sequence. Packet counters run from 0, and the last packet has its top bit set. Because
 * the bytes sit in a field, concurrent calls on one instance share it.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public class DataGeneratorCV12 : IDataGeneratorCV12
    {
        #region Constructors
        public DataGeneratorCV12(int reportSize)
        {
            m_ReportSize = reportSize;

            m_RawBytes = new List<byte>();
        }
        #endregion

        #region Methods and Functions
        /// <summary>
        /// Pads the result with zero bytes up to the report size. Null input gives a report of all
        /// zeros, and input longer than the report size is returned unshortened.
        /// </summary>
        public IEnumerable<byte> GenerateDataBootloader(IEnumerable<byte> data)
        {
            var ret = new List<byte>();

            if (data != null)
            {
                ret.AddRange(data);
            }

            while (ret.Count < m_ReportSize)
            {
                ret.Add(0x00);
            }

            return ret.ToArray();
        }

        public IEnumerable<byte> GenerateDataCV12Protocol(IEnumerable<byte> data, byte command)
        {
            var usbDataList = new List<byte>();

            // The List constructor throws ArgumentNullException when data is null.
            m_RawBytes = new List<byte>(data);

            IEnumerable<USBPacketCV12> packetDataList = CreatePackets(command);

            foreach (USBPacketCV12 packet in packetDataList)
            {
                usbDataList.AddRange(packet.PacketData);
            }

            return usbDataList;
        }

        private List<USBPacketCV12> CreatePackets(byte header)
        {
            int numberOfPackets;
            int payloadSize;
            GetPacketInfo(m_RawBytes.Count(), out numberOfPackets, out payloadSize);

            var packets = new List<USBPacketCV12>(numberOfPackets);

            List<byte> rawBytesList = m_RawBytes.ToList();

            for (int packetCounter = 0, payloadIndex = 0;
                 packetCounter < numberOfPackets;
                 packetCounter++, payloadIndex += payloadSize)
            {
                List<byte> payload;
                // Only the last chunk can be shorter than payloadSize, and it takes whatever bytes
                // remain.
                if (payloadIndex + payloadSize > rawBytesList.Count)
                {
                    var nBytes = rawBytesList.Count - payloadIndex;
                    payload = rawBytesList.GetRange(payloadIndex, nBytes);
                }
                else
                {
                    payload = rawBytesList.GetRange(payloadIndex, payloadSize);
                }

                var packet = new USBPacketCV12(payload, m_ReportSize, header);

                // With more than 256 packets the counter passes 255 and Convert.ToByte throws
                // OverflowException.
                packet.PacketCounter = Convert.ToByte(packetCounter);
                if (packetCounter == numberOfPackets - 1)
                {
                    // Flags the final packet. Three packets get counters 0x00, 0x01 and 0x82, and
                    // a single packet gets 0x80.
                    packet.PacketCounter |= 0x80;
                }

                packets.Add(packet);
            }

            return packets;
        }

        /// <summary>
        /// Counts chunks by repeated subtraction. With a report size of 64 the payload size is 61,
        /// so 130 bytes give 3 packets holding 61, 61 and 8 bytes. An empty payload still yields
        /// one empty packet.
        /// </summary>
        private void GetPacketInfo(int payloadLength, out int numberOfPackets, out int payloadSize)
        {
            payloadSize = m_ReportSize - 3;

            numberOfPackets = 1;
            while (payloadLength > payloadSize)
            {
                payloadLength -= payloadSize;
                numberOfPackets++;
            }
        }
        #endregion

        #region Fields and Constants
        private IEnumerable<byte> m_RawBytes;

        private readonly int m_ReportSize;
        #endregion
    }
}
