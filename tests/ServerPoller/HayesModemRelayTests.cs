using System;
using System.Collections.Generic;
using System.Text;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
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
            // Both fakes return null for every call, so the test relies on relaying needing
            // neither of them.
            var protocol = new ProtocolLocalityConnectionHayesModem(InterfaceFake<IEncryptionFactory>.Create((n, a) => null), InterfaceFake<ILiveData>.Create((n, a) => null));
            protocol.StartSearchingForNewPacket();
            var relayed = new List<string>();
            protocol.RelayedDataReceived += (data, length, ms, time) => relayed.Add(Encoding.ASCII.GetString(data, 0, length));

            // The bytes are "AB" followed by CR LF. The line end closes data that is no modem
            // reply, so "AB" is relayed once without the line end.
            var received = new byte[] { 0x41, 0x42, 0x0d, 0x0a };
            protocol.HandleReceivedData(received, received.Length, 0, DateTime.MinValue);

            Assert.Equal("AB", Assert.Single(relayed));
        }
    }
}
