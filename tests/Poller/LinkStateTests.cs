/*
 * Tests two link behaviours with faked drivers and connections. A dial-up unit whose driver throws
 * on Close must still end closed and be able to open again. The communication state machine must
 * refuse a null packet. The fakes answer by member name, and counters or lists captured in their
 * delegates record what reached them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.StateMachine.CommunicationState;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Poller
{
    public class LinkStateTests
    {
        [Fact]
        public void AModemWhoseDriverFailsToCloseCanBeOpenedAgain()
        {
            int opens = 0;
            // The driver always reports Open and throws IOException on Close, so the assertions
            // read the unit's own status, not the driver's.
            var driver = Fake.Create<IPollerDriver>(new Dictionary<string, Func<object[], object>>
            {
                ["get_ConnectionStatus"] = a => ConnectStatus.Open,
                ["Open"] = a => { opens++; return null; },
                ["Close"] = a => throw new IOException("The port is gone")
            });
            var modem = new LocalityDialupUnitCV17(driver, 1);
            modem.Open();

            // No exception may escape here; the driver's IOException has to stay inside Close.
            modem.Close();
            Assert.Equal(ConnectStatus.Closed, modem.ConnectionStatus);

            // The next call's Open reaches the driver again.
            modem.Open();
            Assert.Equal(2, opens);
            // The unit reports Opening even though the driver says Open, which shows that its
            // status is kept separately from the driver's.
            Assert.Equal(ConnectStatus.Opening, modem.ConnectionStatus);
        }

        [Fact]
        public void TransmittingNoPacketEndsInIdleWithAnErrorAndSendsNothing()
        {
            var sent = new List<IDataPacketTransmit>();
            var connection = Fake.Create<ILocalityConnection>(new Dictionary<string, Func<object[], object>>
            {
                ["SendPacket"] = a => { sent.Add((IDataPacketTransmit)a[0]); return CommunicationStatus.Ready; }
            });
            var factory = Fake.Create<IPollerDriverFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetLocalityConnection"] = a => connection
            });
            // The factory hands the machine the connection whose SendPacket records every packet
            // it is given.
            var machine = new CommunicationStateMachine(factory, "Lager", Fake.Create<IInBufferCounter>(null));

            // A null packet must give Error, leave the machine in Idle and never reach SendPacket.
            Assert.Equal(CommunicationStatus.Error, machine.Transmit(null));
            Assert.Equal(LocalityCommunicationStateEnum.Idle, machine.State.State);
            Assert.Empty(sent);
        }
    }
}
