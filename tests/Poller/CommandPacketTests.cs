/*
 * Builds outgoing poller packets for several device protocols, serialises them with ToEnumerable,
 * and reads the bytes back by hand or through receiver types to check framing, lengths, counters
 * and checksums. Received data is also taken apart: a protocol V2 packet into its change key and
 * encrypted area, and a status record into IP flags. A second class tests the poller client cache,
 * filling its private alarm setup dictionary by reflection and faking the service client behind
 * the objects layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol;
using UniLock.Tests.LogsFields;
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
            // The time mark reads back as 14610 whole days in seconds, which is 1,262,304,000.
            Assert.Equal(14610u * 24 * 60 * 60, ByteArrayReader.GetDWord(frame, ref index));
            Assert.Equal(0x53, ByteArrayReader.GetByte(frame, ref index));
            // The checksum is the 16-bit sum of the 13 bytes after the header (key, time and 'S').
            // Sums above 65535 wrap, as the ushort cast does.
            ushort sum = (ushort)frame.Skip(6).Take(13).Sum(b => b);
            Assert.Equal(sum, ByteArrayReader.GetWord(frame, ref index));
            // Index 6 + 8 + 4 + 1 + 2 = 21 must land exactly on the end, so no bytes trail the
            // checksum.
            Assert.Equal(frame.Length, index);
            Assert.Equal(CV72CommandV1.Cv72StatusResponse, packet.ExpectedResponse);
        }

        [Fact]
        public void Cv12PacketIsSplitIntoUsbReportsThatJoinBackToItsData()
        {
            var packet = new DataPacketTransmitCV12(CV12Command.ActivateDeviceLoader);
            // 130 bytes split as 61 + 61 + 8, forcing two full reports and a short last one.
            byte[] payload = Enumerable.Range(0, 130).Select(i => (byte)i).ToArray();
            packet.Data.AddRange(payload);
            byte[] reports = packet.ToEnumerable().ToArray();

            // 64-byte reports: counter (bit 7 marks the last), payload length, command, payload, zeros.
            Assert.Equal(3 * 64, reports.Length);
            var joined = new List<byte>();
            for (int r = 0; r < 3; r++)
            {
                byte[] report = reports.Skip(r * 64).Take(64).ToArray();
                // The counter runs 0, 1, then 2 with bit 7 set (0x82) on the last report.
                Assert.Equal(r == 2 ? 0x82 : r, report[0]);
                Assert.Equal(r == 2 ? 8 : 61, report[1]);
                Assert.Equal(0x0F, report[2]);
                // Only as many bytes as the length byte gives are payload; the zero padding after
                // them is dropped.
                joined.AddRange(report.Skip(3).Take(report[1]));
            }
            Assert.Equal(payload, joined);
        }

        [Fact]
        public void Cv61AccessCodeFrameReadsBackWithAValidChecksumAndAFlippedByteFailsIt()
        {
            byte[] frame = DataPacketTransmitCV61.ChangeAccessCodeRequest("1234", "123456789012").ToEnumerable().ToArray();

            // Read back as the modem protocol does: F2, descriptor 04, string number, length, command, data, checksum.
            Assert.Equal(new byte[] { 0xF2, 0x04 }, frame.Take(2));
            // Five framing bytes come before the data and one checksum byte after it, so a length
            // byte of 18 gives a 24-byte frame.
            Assert.Equal(6 + frame[3], frame.Length);
            var received = new DataPacketReceiverCV61 { StringNumber = frame[2], Command = (CV61Command)frame[4], Checksum = frame[frame.Length - 1] };
            received.Data.AddRange(frame.Skip(5).Take(frame[3]));

            Assert.Equal(CV61Command.AccessCode, received.Command);
            // Each value travels as a tag, a length byte and its ASCII digits: 0x11, 4, "1234",
            // then 0x12 with a length byte of 10 and ten digits.
            Assert.Equal(new byte[] { 0x11, 4, 0x31, 0x32, 0x33, 0x34, 0x12, 10, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x30 }, received.Data);
            Assert.Equal(received.Checksum, received.CalculateChecksum());
            Assert.Equal(frame, received.ToEnumerable());

            // Flipping the low bit of data byte 3, the '2' of the first code, must change the
            // computed checksum.
            received.Data[3] ^= 0x01;
            Assert.NotEqual(received.Checksum, received.CalculateChecksum());
        }

        [Fact]
        public void ReceivedV2PacketSplitsIntoChangeKeyAndEncryptedArea()
        {
            byte[] changeKey = { 1, 2, 3, 4, 5, 6, 7, 8 };
            byte[] body = { 0x10, 0x20, 0x30, 0x40, 0x50, 0x60 };
            var packet = new DataPacketReceiverProtocolV2();
            packet.SetCommand(ProtocolV2Command.SetDateTime);
            packet.HeaderData.AddRange(new byte[] { 0x01, 0x00, 0x20, 0x20 });
            packet.Data.Add(0x01); // password mode byte, then the change key
            packet.Data.AddRange(changeKey);
            packet.Data.AddRange(body);

            // ChangeKey is the eight data bytes after the mode byte, and EncryptedData is
            // everything after them.
            Assert.Equal(changeKey, packet.ChangeKey);
            Assert.Equal(body, packet.EncryptedData);

            // The cipher's output replaces the encrypted area in place.
            byte[] ciphered = { 0x9A, 0x8B, 0x7C, 0x6D, 0x5E, 0x4F };
            // Setting EncryptedData swaps only that area; the header, mode byte and change key
            // stay as they were.
            packet.EncryptedData = ciphered.ToList();
            Assert.Equal(new byte[] { 0xF3, 0xF5, 0x01, 0x00, 0x20, 0x20, 0x01 }.Concat(changeKey).Concat(ciphered), packet.ToEnumerable());
        }

        [Fact]
        public void ModemReplyNoneIsNoFailedCall()
        {
            Assert.False(ProtocolHayesModem.IsFailed(ProtocolHayesModem.GetHayesModemPacketForReceive(ModemResponse.None)));
        }

        [Fact]
        public void IpFlagRecordReadsStaticIpFromBit6AndStaticDnsFromBit5()
        {
            var staticIp = new CV72KLV(new ResponseStatus());
            // Record 0x07 carries one value byte at offset 0; 0x40 sets bit 6, which turns
            // StaticIP on.
            staticIp.HandleData(new List<byte> { 0x07, 0x01, 0x40 }, 0);
            Assert.True(staticIp.GetStatusResponse().IPFlag.StaticIP);

            var staticDns = new CV72KLV(new ResponseStatus());
            // 0x20 sets only bit 5, so StaticDNS turns on while StaticIP stays off: the two flags
            // read separate bits.
            staticDns.HandleData(new List<byte> { 0x07, 0x01, 0x20 }, 0);
            Assert.False(staticDns.GetStatusResponse().IPFlag.StaticIP);
            Assert.True(staticDns.GetStatusResponse().IPFlag.StaticDNS);
        }
    }

    public class PollerClientCacheTests
    {
        [Fact]
        public void ChangedAlarmSetupReplacesTheCachedOne()
        {
            // The cache is made without its constructor, so only fields set by reflection hold
            // values; the alarm setup dictionary is the one these tests need.
            var cache = (DASDbCache)FormatterServices.GetUninitializedObject(typeof(DASDbCache));
            var setups = new Syvoto.SharedLibrary.Collections.CloneableSortedDictionary<long, dbAlarmSetup>();
            typeof(DASDbCache).GetField("m_AlarmConfigurations", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cache, setups);
            long setupOid = UniLockOID.GetBaseOID(UniLockObjectType.AlarmOpsaetning) + 7, controlPointOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 3;
            // The dictionary is keyed by control point OID, not by setup OID, which is why lookups
            // go through the control point.
            setups.Add(controlPointOid, new dbAlarmSetup { OID = setupOid, KPunkt_OID = controlPointOid, AlarmUdgang = 1 });

            var changed = new dbAlarmSetup { OID = setupOid, KPunkt_OID = controlPointOid, AlarmUdgang = 2 };
            typeof(DASDbCache).GetMethod("UpdateAlarmSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cache, new object[] { setupOid, changed });

            // Still one entry: the changed setup replaced the old one under the same control point
            // key instead of being added beside it.
            Assert.Same(changed, Assert.Single(setups).Value);
            Assert.Same(changed, cache.GetAlarmSetupForControlpoint(controlPointOid));
        }

        [Fact]
        public void AChangedControlPointKeepsItsCachedAlarmSetup()
        {
            var cache = (DASDbCache)FormatterServices.GetUninitializedObject(typeof(DASDbCache));
            var setups = new Syvoto.SharedLibrary.Collections.CloneableSortedDictionary<long, dbAlarmSetup>();
            typeof(DASDbCache).GetField("m_AlarmConfigurations", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cache, setups);
            long controlPointOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 3;
            var setup = new dbAlarmSetup { OID = UniLockOID.GetBaseOID(UniLockObjectType.AlarmOpsaetning) + 7, KPunkt_OID = controlPointOid };
            setups.Add(controlPointOid, setup);

            // A changed control point is loaded as the control point itself.
            typeof(DASDbCache).GetMethod("UpdateAlarmSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cache, new object[] { controlPointOid, new dbKPunkt { OID = controlPointOid } });

            Assert.Same(setup, cache.GetAlarmSetupForControlpoint(controlPointOid));
        }

        [Fact]
        public void UpdatedControlPointReturnsItsReloadedTreeNode()
        {
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 5;
            // The fake answers by method name. The tree node list holds the control point under
            // its old name, LoadPollerObject fills args[1] with the new name, every Load call
            // returns true and other calls return null.
            var client = InterfaceFake<IULServiceClient>.Create((name, args) =>
            {
                if (name == "LoadTreeNodeInfoList")
                    args[0] = new List<PLTreeNodeInfo> { new PLTreeNodeInfoControlpoint(oid, UniLockObjectType.KPunkt, PollingMethod.Continuous, "Old name", true, ULNodeStatus.Online, 0) };
                else if (name == "LoadPollerObject")
                    args[1] = new PLControlPoint(PollingMethod.Continuous, oid, "New name");
                return name.StartsWith("Load") ? (object)true : null;
            });
            var layer = new PLPollerObjectsLayer(client, null);

            // OnObjectUpdated returns the object loaded for that OID, so the reloaded name wins
            // over the tree node's name.
            Assert.Equal("New name", layer.OnObjectUpdated(oid).Name);
        }
    }
}
