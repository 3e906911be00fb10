/*
 * Tests the CV17 quick firmware upload against faked unit, protocol, connection and factory, and
 * also tests copying a CV72 v1 status into device network information. In the upload test, the
 * faked connection counts transmitted packets. On each unit check, it replaces the reported update
 * state with the next queued status, and the unit fake returns whichever state was set last. The
 * protocol could supply ten packets, but exactly three are expected. This pins down how the
 * handler interleaves transmits and checks against the queued statuses.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Poller
{
    /// <summary>The IP units' firmware update and device information.</summary>
    public class FirmwareUpdateTests
    {
        [Fact]
        public void TheQuickFirmwareUploadEndsWhenTheUnitReportsTheImageValid()
        {
            // The unit's status byte after each check, as KLVBase decodes it: 2 = transfer ongoing,
            // 3 = verifying the checksum of the transferred software, 4 = image valid.
            var statusBytes = new Queue<int>(new[] { 2, 2, 3, 4 });
            // The unit fake's delegate reads this captured variable, so each reassignment in
            // SendCheckUnit becomes what the unit reports next.
            var reported = new FirmwareUpdateState();
            var unit = Fake.Create<IProtocol2FirmwareUnit>(new Dictionary<string, Func<object[], object>>
            {
                ["get_LastReceivedFirmwareFromDevice"] = a => reported
            });
            int packets = 0;
            var protocol = Fake.Create<IProtocolFirmware>(new Dictionary<string, Func<object[], object>>
            {
                // The firmware file holds ten packets.
                ["GetNextIncrementalUpdateString"] = a => { a[1] = Fake.Create<IDataPacketTransmit>(null); return packets < 10; }
            });
            var connection = Fake.Create<ICommunicationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["HandleTransmit"] = a => { packets++; return CommunicationStatus.Operational; },
                ["SendCheckUnit"] = a =>
                {
                    // Dequeue throws once all four statuses are used, so a fifth check would fail
                    // the test.
                    reported = new FirmwareUpdateState { StatusNumber = (SoftwareUpdateNumber)statusBytes.Dequeue() };
                    return CommunicationStatus.Operational;
                }
            });
            var factory = Fake.Create<IPollerDriverFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetLocalityConnectionFirmwareProtocol"] = a => protocol
            });

            // Success with only three packets sent means the upload ended on the reported
            // statuses, not on running out of packets.
            Assert.True(new FirmwareUpdateHandlerCV17(unit, factory, connection).UploadFirmwareQuickly());
            Assert.Equal(3, packets);
        }

        [Fact]
        public void ACV72Version1StatusFillsTheDeviceInformation()
        {
            // The status of a CV72 v1 unit as ProtocolCV72v1.HandleStatusResponse fills it.
            var status = new ResultDataIPUnit
            {
                CurrentFirmware = new FullSoftwareType { SoftwareType = "TOT", SoftwareNumber = 101, MajorVersion = 2, MinorVersion = 1 },
                DeviceType = ULDeviceType.CU72,
                MACAddress = new byte[6], IPAddress = new byte[] { 10, 0, 0, 5 }, Gateway = new byte[] { 10, 0, 0, 1 }, SubnetMask = new byte[] { 255, 255, 255, 0 }
            };
            var info = new IPDeviceNetworkInfomation();

            // The status reports device type CU72, so this is where the copy must produce the CV72
            // the next line expects.
            info.CopyFrom(status);

            Assert.Equal(ULDeviceType.CV72, info.Software.DeviceType);
        }
    }
}
