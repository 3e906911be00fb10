/*
 * Checks how the poller client's live-data objects take in events and results: the alarm system
 * status text, cloned control points, modem and IP device polling results, and the tree-node
 * collection after a reload. Sites and connections are built over interface fakes that answer only
 * their OID and name getters and return null for every other call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects;
using UniLock.Tests.Commands;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Types
{
    public class PollerClientTests
    {
        // A continuously polled site (OID 5) as the poller's live data holds it.
        private static ILocalityLiveData Site()
        {
            return new LDLocalityContinuous(InterfaceFake<ILocality>.Create((n, a) =>
                n == "get_OID" ? (object)5L : n == "get_Name" ? "Hovedkontor" : null));
        }

        [Fact]
        public void AnAlarmSystemStatusMissingFromTheTableShowsAsNoData()
        {
            // The controller's status word carries event type 0x05 in its third byte, a code the table lacks.
            var status = new DASStatus(new DASMessage(0x00050000));

            // With no table entry, State shows the event type's own number, 5, and Description
            // falls back to "Ingen data".
            Assert.Equal("5", status.State);
            Assert.Equal("Ingen data", status.Description);
        }

        [Fact]
        public void AClonedControlPointIsUpdatedApartFromItsOriginal()
        {
            // An OID in the control-point range, four past the KPunkt base OID.
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 4;
            var original = new PLControlpoint(PollingMethod.Continuous, oid, "Door");
            var clone = (PLControlpoint)original.Clone();
            // PLControlPoint is a separate type from PLControlpoint despite the near-identical
            // name, and it exposes its ports as an InputPorts list. Both types are checked the
            // same way.
            var serverOriginal = new PLControlPoint(PollingMethod.Continuous, oid, "Door");
            var serverClone = (PLControlPoint)serverOriginal.Clone();

            // All ports high and the alarm system coupled (event type 0x41), on the clones only.
            clone.OnIOEvent(0xFF, 0xFF);
            // 0x00410000 carries 0x41 in its third byte, which the clone's DASStatus reads as
            // armed.
            clone.OnDASCheckResult(new DASStatusCompactCheck { DasStatus = 0x00410000 });
            serverClone.OnIOEvent(0xFF, 0xFF);
            serverClone.OnDASCheckResult(new DASStatusCompactCheck { DasStatus = 0x00410000 });

            Assert.Equal(IOPortStatus.High, clone.InputPort1.Status);
            Assert.True(clone.DASStatus.IsArmed);
            // The originals still show Unknown ports and an unarmed alarm system, so each clone
            // holds its own port and alarm status objects rather than sharing them with its
            // original.
            Assert.Equal(IOPortStatus.Unknown, original.InputPort1.Status);
            Assert.Equal(IOPortStatus.Unknown, original.OutputPort1.Status);
            Assert.False(original.DASStatus.IsArmed);
            Assert.Equal(IOPortStatus.Unknown, serverOriginal.InputPorts[0].Status);
            Assert.False(serverOriginal.DASStatus.IsArmed);
        }

        [Fact]
        public void ModemResultDataBeforeAnyCallStatusIsTakenIn()
        {
            var modem = new PLLocalityHayesModem(Site());

            // The result arrives before any call status has been reported. ProcessorID 7 must
            // still reach the device info, where it is shown as the string "7".
            modem.OnPollingResult(new ResultDataModem { OID = 5, ProcessorID = 7 });

            Assert.Equal("7", modem.ModemDeviceInfo.ProcessorID);
        }

        [Fact]
        public void AnIpUnitShowsTheFirmwareStateOfTheResultJustReceived()
        {
            var unit = new PLLocalityCV72(Site());
            // Builds results that differ only in their firmware state, so the two calls below show
            // that the second state replaces the first rather than the first one staying.
            ResultDataIPUnit Result(SoftwareUpdateNumber state) => new ResultDataIPUnit
            {
                OID = 5,
                DeviceType = ULDeviceType.CV72,
                IPAddress = new byte[] { 10, 0, 0, 7 },
                Gateway = new byte[] { 10, 0, 0, 1 },
                SubnetMask = new byte[] { 255, 255, 255, 0 },
                FirmwareFromDevice = new FirmwareUpdateState { StatusNumber = state },
            };

            unit.OnPollingResult(Result(SoftwareUpdateNumber.UploadInProgress));
            Assert.Equal(SoftwareUpdateNumber.UploadInProgress, unit.IPDeviceInfo.FirmwareUpdateStatus);

            unit.OnPollingResult(Result(SoftwareUpdateNumber.TransferComplete));
            Assert.Equal(SoftwareUpdateNumber.TransferComplete, unit.IPDeviceInfo.FirmwareUpdateStatus);
        }

        [Fact]
        public void AnIpModemConnectionShowsTheFirmwareStateOfTheResultJustReceived()
        {
            // The fake connection's OID, 9, is the same OID the results below carry.
            var connection = new PLLocalityConnectionCV17(new LocalityConnectionLiveData(InterfaceFake<ILocalityConnectionSetup>.Create((n, a) =>
                n == "get_OID" ? (object)9L : n == "get_Name" ? "GSM" : null)));
            ResultDataLocalityConnectionIPModem Result(SoftwareUpdateNumber state) => new ResultDataLocalityConnectionIPModem
            {
                OID = 9,
                DeviceType = ULDeviceType.CV17,
                IPAddress = new byte[] { 10, 0, 0, 9 },
                Gateway = new byte[] { 10, 0, 0, 1 },
                SubnetMask = new byte[] { 255, 255, 255, 0 },
                FirmwareFromDevice = new FirmwareUpdateState { StatusNumber = state },
            };

            // Same two-step check as for the IP unit: UploadInProgress, then TransferComplete must
            // replace it.
            connection.OnPollingResult(Result(SoftwareUpdateNumber.UploadInProgress));
            Assert.Equal(SoftwareUpdateNumber.UploadInProgress, connection.IPDeviceInfo.FirmwareUpdateStatus);

            connection.OnPollingResult(Result(SoftwareUpdateNumber.TransferComplete));
            Assert.Equal(SoftwareUpdateNumber.TransferComplete, connection.IPDeviceInfo.FirmwareUpdateStatus);
        }

        [Fact]
        public void AReloadedTreeGroupsTheNewLocalitiesAndConnections()
        {
            // Two localities, one and two past the Lokalitet base OID, and two connections, one
            // and two past the connection base. Connection numbers are passed as uint and read
            // back as long keys.
            long oldOid = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 1;
            long newOid = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 2;
            uint oldConnection = (uint)UniLockOID.GetBaseOID(UniLockObjectType.LokalitetsForbindelse) + 1;
            uint newConnection = oldConnection + 1;
            // The connection fake answers GetConnectionType with Ethernet, and both localities
            // share it.
            var lan = Fake.Create<IPLLocalityConnection>(new Dictionary<string, Func<object[], object>> { ["GetConnectionType"] = a => LocalityConnectionType.Ethernet });
            var nodes = new PLTreeNodeInfoCollection();
            nodes.Add(new PLTreeNodeInfoLocality(oldOid, UniLockObjectType.Lokalitet, PollingMethod.Continuous, "Hovedkontor", true, ULNodeStatus.Online, lan));
            nodes.Add(new PLTreeNodeInfoLocalityConnection(oldConnection, UniLockObjectType.LokalitetsForbindelse, PollingMethod.Continuous, "LAN", true, ULNodeStatus.Online, LocalityConnectionType.Ethernet));
            // Before the reload, each map holds only the first locality and the first connection,
            // keyed by their OIDs.
            Assert.Equal(new[] { oldOid }, nodes.ContinuousPolledLocalities.Keys.ToArray());
            Assert.Equal(new[] { (long)oldConnection }, nodes.LocalityConnections.Keys.ToArray());

            // Clear followed by new Adds stands for a tree reload. Afterwards the maps must hold
            // only the new OIDs, with no entry left over from before the Clear.
            nodes.Clear();
            nodes.Add(new PLTreeNodeInfoLocality(newOid, UniLockObjectType.Lokalitet, PollingMethod.Continuous, "Lager", true, ULNodeStatus.Online, lan));
            nodes.Add(new PLTreeNodeInfoLocalityConnection(newConnection, UniLockObjectType.LokalitetsForbindelse, PollingMethod.Continuous, "LAN 2", true, ULNodeStatus.Online, LocalityConnectionType.Ethernet));

            Assert.Equal(new[] { newOid }, nodes.ContinuousPolledLocalities.Keys.ToArray());
            Assert.Equal(new[] { (long)newConnection }, nodes.LocalityConnections.Keys.ToArray());
        }
    }
}
