/*
 * Checks how ProtocolLS10 classifies received frames against a sent poll request. A poll response
 * from the poll's unit address is the expected answer. A Nak from that address is not expected but
 * is recognised as that unit's refusal.
 */
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using Xunit;

namespace UniLock.Tests.PollerLS10
{
    public class ProtocolLS10Tests
    {
        [Fact]
        public void AParsedPollResponseFromTheUnitIsExpectedAndANakIsItsNack()
        {
            var protocol = new ProtocolLS10(null, null, null);
            IDataPacketReceiver received = null;
            protocol.PacketReceived += packet => received = packet;
            var poll = new DataPacketTransmitLS10(LS10Command.PollRequest, 0x0102);

            // Encodes a poll response for the poll's address the way a transmit packet would, then
            // feeds the bytes back as received data; the PacketReceived handler keeps the last
            // parsed packet.
            var frame = new DataPacketTransmitLS10(LS10Command.PollResponse, 0x0102).ToEnumerable().ToArray();
            protocol.HandleReceivedData(frame, frame.Length, 0, default(System.DateTime));
            Assert.True(ProtocolLS10.IsExpected(poll, received));
            Assert.True(protocol.IsPacketFromExpectedUnit(poll, received));

            // The same unit now answers with Nak: IsExpected rejects it, while
            // IsPacketNackFromUnit matches it to the poll.
            frame = new DataPacketTransmitLS10(LS10Command.Nak, 0x0102).ToEnumerable().ToArray();
            protocol.HandleReceivedData(frame, frame.Length, 0, default(System.DateTime));
            Assert.False(ProtocolLS10.IsExpected(poll, received));
            Assert.True(protocol.IsPacketNackFromUnit(poll, received));
        }
    }
}
