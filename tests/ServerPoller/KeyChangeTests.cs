/*
 * Checks that queued key changes for one control point reach its control unit when the poller
 * thread polls it. A revoked key is sent as a remove, granted keys go as a several-keys packet,
 * and the queue ends empty. The messages sit in a real PollerMessageHandler. The engine, the
 * object finder and the locality communication handler are fakes that build or record what is
 * sent.
 */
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

namespace UniLock.Tests.ServerPoller
{
    public class KeyChangeTests
    {
        private static readonly long LocalityOid = UniLockOID.GetBaseOID(UniLockObjectType.Locality) + 2;
        private static readonly long CpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 9;

        [Fact]
        public void APersonsNewAndRemovedKeysReachTheControlUnitThroughThePollerThread()
        {
            var controlPoint = new LDControlPoint { OID = CpOid, Name = "Indgang", LocalityOID = LocalityOid, LID = 4 };
            controlPoint.OnlineStatus.OnlineStatus = ULNodeStatus.Online;
            var sent = new List<string>();
            var messages = new PollerMessageHandler();
            // This starts as null and is assigned below. The GetPollerEngine lambda captures the
            // variable, so it returns the engine fake that exists at call time.
            IPollerEngine engine = null;
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerEngine"] = a => engine,
                ["GetPollerMessageHandler"] = a => messages,
                ["GetPollerObjectsFinder"] = a => Fake.Create<IPollerObjectsFinder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetControlUnitAndLiveData"] = b => { b[1] = controlPoint; return (long)b[0] == CpOid; }
                })
            });
            var thread = new TestPollerThread(pollerFactory);
            // The key record the engine builds for each added key: four key bytes and the time table number.
            engine = Fake.Create<IPollerEngine>(new Dictionary<string, Func<object[], object>>
            {
                ["CreateSendKeysFromAccessRights"] = a =>
                {
                    // a[1] holds the Add messages and a[2] the byte list being built. Each key
                    // appends its four BitConverter bytes followed by a 1; on a little-endian
                    // machine 0x1234ABCD gives CD AB 34 12 01.
                    foreach (var added in (IEnumerable<dbPollerMessage>)a[1])
                        ((List<byte>)a[2]).AddRange(BitConverter.GetBytes((uint)added.KeyCode).Concat(new byte[] { 1 }));
                    return null;
                }
            });
            thread.ComHandlers.Add(Fake.Create<ILocalityCommunicationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_OID"] = a => LocalityOid,
                ["GetControlUnitComHandler"] = a => Fake.Create<IControlUnitCommunicationHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["SendRemovePerson"] = b => { sent.Add($"remove {b[0]} {b[1]}"); return CommunicationStatus.OxOK; },
                    ["SendSeveralKeys"] = b => { sent.Add($"keys {b[0]} {((List<byte>)b[1])[0]} {BitConverter.ToUInt32(((List<byte>)b[1]).ToArray(), ((List<byte>)b[1]).Count - 5)}"); return CommunicationStatus.OxOK; }
                })
            }));
            // As PollerEngine queues a granted and a revoked access right's keys.
            messages.AddSingleLocalityMessage(new dbPollerMessage { Type = PollerMessageType.Add, LocalityOID = LocalityOid, ControlPointOID = CpOid, ObjectOID = 77, KeyCode = 0x1234ABCD, SecondOID = 1 });
            // This is a revoked key for another object, on the same control point and with the
            // same SecondOID, so one poll handles both messages.
            messages.AddSingleLocalityMessage(new dbPollerMessage { Type = PollerMessageType.Delete, LocalityOID = LocalityOid, ControlPointOID = CpOid, ObjectOID = 78, KeyCode = 0x0BADCAFE, SecondOID = 1 });

            // Runs one check-and-send pass for the control point, which drains both queued
            // messages.
            thread.Poll(LocalityOid, controlPoint);

            // The new keys' packet is headed by the Add header (17 without PIN).
            Assert.Equal(new[] { $"remove 4 {0x0BADCAFE}", $"keys 4 17 {0x1234ABCD}" }, sent);
            // Both messages were taken off the queue by the poll, so none are left to be sent
            // again.
            Assert.Equal(0, messages.NumberOfMessages);
        }
    }
}
