using System;
using System.Collections.Generic;
using System.Linq;
using PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.JoinsB
{
    public class KeySendingTests
    {
        private class TestThread : PollerThreadContinuous
        {
            public TestThread(IBusinessLayerFactory factory) : base(1, factory, Fake.Create<IEffectiveAccessRightsRepository>(null)) { }

            public CommunicationStatus Poll(long localityOid, LDControlPoint controlPoint) => CheckAndSendMessages(localityOid, controlPoint, true);
        }

        /// <summary>
        /// The poller thread sends a person's new keys to the control unit in a packet headed by the Add header
        /// (17 without PIN), followed by each key record (four key bytes and the time table number).
        /// </summary>
        [Fact]
        public void NewKeysGoToTheControlUnitUnderTheAddHeader()
        {
            long locality = UniLockOID.GetBaseOID(UniLockObjectType.Locality) + 3, cp = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 4;
            var controlPoint = new LDControlPoint { OID = cp, Name = "Port", LocalityOID = locality, LID = 2 };
            controlPoint.OnlineStatus.OnlineStatus = ULNodeStatus.Online;
            var packets = new List<byte[]>();
            var messages = new PollerMessageHandler();
            var engine = Fake.Create<IPollerEngine>(new Dictionary<string, Func<object[], object>>
            {
                ["CreateSendKeysFromAccessRights"] = a =>
                {
                    foreach (var added in (IEnumerable<dbPollerMessage>)a[1])
                        ((List<byte>)a[2]).AddRange(BitConverter.GetBytes((uint)added.KeyCode).Concat(new byte[] { 1 }));
                    return null;
                }
            });
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerEngine"] = a => engine,
                ["GetPollerMessageHandler"] = a => messages,
                ["GetPollerObjectsFinder"] = a => Fake.Create<IPollerObjectsFinder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetControlUnitAndLiveData"] = b => { b[1] = controlPoint; return (long)b[0] == cp; }
                })
            });
            var logs = Fake.Create<IActivityLogFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetActivityLogFactoryHandler"] = a => Fake.Create<IActivityLogFactoryHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["get_PCLog"] = b => Fake.Create<IActivityLogPCFactory>(new Dictionary<string, Func<object[], object>> { ["CreatePollerLog"] = c => new dbLogEntry((PollingLogNumber)c[0]) })
                })
            });
            var thread = new TestThread(Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>> { ["GetPollerFactory"] = a => pollerFactory, ["GetActivityLogFactory"] = a => logs }));
            thread.ComHandlers.Add(Fake.Create<ILocalityCommunicationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_OID"] = a => locality,
                ["GetControlUnitComHandler"] = a => Fake.Create<IControlUnitCommunicationHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["SendSeveralKeys"] = b => { packets.Add(((List<byte>)b[1]).ToArray()); return CommunicationStatus.OxOK; }
                })
            }));
            messages.AddSingleLocalityMessage(new dbPollerMessage { Type = PollerMessageType.Add, LocalityOID = locality, ControlPointOID = cp, ObjectOID = 77, KeyCode = 0x01020304, SecondOID = 1 });

            thread.Poll(locality, controlPoint);

            Assert.Equal(new[] { new byte[] { 17, 4, 3, 2, 1, 1 } }, packets);
        }
    }
}
