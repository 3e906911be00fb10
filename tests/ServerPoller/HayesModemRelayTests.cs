/*
 * Feeds raw bytes to the Hayes modem locality protocol in one HandleReceivedData call. It then
 * compares what the protocol passes on through RelayedDataReceived with what it reports as modem
 * replies through ModemResponseReceived. Both tests build the protocol over fakes that answer
 * every call with null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.ServerPoller
{
    /// <summary>Bytes from a gateway reached through a Hayes modem that are no modem reply are passed on once.</summary>
    public class HayesModemRelayTests
    {
        [Fact]
        public void DataBeforeTheModemLineEndIsRelayedOnce()
        {
            var protocol = new ProtocolLocalityConnectionHayesModem(InterfaceFake<IEncryptionFactory>.Create((n, a) => null), InterfaceFake<ILiveData>.Create((n, a) => null));
            protocol.StartSearchingForNewPacket();
            var relayed = new List<string>();
            // Only the first length bytes of each relayed buffer are decoded, so any bytes past
            // that count are ignored.
            protocol.RelayedDataReceived += (data, length, ms, time) => relayed.Add(Encoding.ASCII.GetString(data, 0, length));

            // 'A', 'B', CR, LF: two data bytes ended by the modem line end. The single relay must
            // hold only "AB", without the CR LF.
            var received = new byte[] { 0x41, 0x42, 0x0d, 0x0a };
            protocol.HandleReceivedData(received, received.Length, 0, DateTime.MinValue);

            Assert.Equal("AB", Assert.Single(relayed));
        }

        /// <summary>A line that is no modem reply, and a byte outside text after CR LF, are passed on; the reply between them is still seen.</summary>
        [Fact]
        public void DataAfterTheModemLineEndThatIsNoReplyIsRelayed()
        {
            var protocol = new ProtocolLocalityConnectionHayesModem(InterfaceFake<IEncryptionFactory>.Create((n, a) => null), InterfaceFake<ILiveData>.Create((n, a) => null));
            protocol.StartSearchingForNewPacket();
            // A StringBuilder joins every relay, so the check does not depend on how many events
            // the bytes are split over.
            var relayed = new StringBuilder();
            var responses = new List<ModemResponse>();
            protocol.RelayedDataReceived += (data, length, ms, time) => relayed.Append(Encoding.ASCII.GetString(data, 0, length));
            protocol.ModemResponseReceived += responses.Add;

            var received = Encoding.ASCII.GetBytes("\r\nX\r\nOK\r\n\r\n\u0001Z");
            protocol.HandleReceivedData(received, received.Length, 0, DateTime.MinValue);

            // Of the 13 bytes, the 7 relayed are CR LF X CR LF followed by 0x01 Z. The 6 held back
            // are OK and the two CR LF pairs after it, and OK is reported as the single reply.
            Assert.Equal("\r\nX\r\n\u0001Z", relayed.ToString());
            Assert.Equal(ModemResponse.OK, Assert.Single(responses));
        }
    }
}
