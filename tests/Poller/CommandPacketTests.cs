using System;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Xunit;

namespace UniLock.Tests.Poller
{
    public class CommandPacketTests
    {
        [Fact]
        public void Cv72v1StatusRequestFrameReadsBackWithItsTimeMarkAndChecksum()
        {
            var packet = new DataPacketTransmitCV72v1(CV72CommandV1.Cv72StatusRequest, new DateTime(2020, 1, 1));
            byte[] frame = packet.ToEnumerable().ToArray();

            // Sync F3 F4, length 15 (8 key bytes, 4 time bytes, 'S', 2 checksum bytes), command 0x1201.
            Assert.Equal(new byte[] { 0xF3, 0xF4, 0x00, 0x0F, 0x12, 0x01 }, frame.Take(6));
            int index = 6 + 8;
            Assert.Equal(14610u * 24 * 60 * 60, ByteArrayReader.GetDWord(frame, ref index));
            Assert.Equal(0x53, ByteArrayReader.GetByte(frame, ref index));
            ushort sum = (ushort)frame.Skip(6).Take(13).Sum(b => b);
            Assert.Equal(sum, ByteArrayReader.GetWord(frame, ref index));
            Assert.Equal(frame.Length, index);
            Assert.Equal(CV72CommandV1.Cv72StatusResponse, packet.ExpectedResponse);
        }
    }
}
