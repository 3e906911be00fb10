/*
 * Runs the USB boot-loader upload against a simulated CV12 unit and checks that a failing
 * program-memory region is the last one tried and makes the upload fail. BootLoaderDevice wires
 * fakes for the factory, transmit handler, firmware file and product info into a real
 * BootLoaderUsb and a real CV12 firmware protocol. Every transmitted packet reaches
 * HandleTransmit. It answers the product-name request through the polling event, answers the
 * device query through the data-received event, and records each program address. Both event
 * fields are filled only when the boot loader subscribes, and HandleTransmit relies on that having
 * happened before the matching request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.FilesAndFolders;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Poller
{
    public class UsbFirmwareUpdateTests
    {
        /// <summary>
        /// Region type byte for program memory, used for both regions in the test.
        /// </summary>
        private const byte ProgramMemory = 1;

        [Fact]
        public void AProgramRegionThatFailsIsNotReportedAsUpgradedByALaterRegion()
        {
            // Two program-memory regions at 0x10 and 0x20; programming the one at 0x10 fails.
            var device = new BootLoaderDevice(failingAddress: 0x10,
                Region(ProgramMemory, 0x10), Region(ProgramMemory, 0x20));

            Assert.False(device.Upload());
            // Only 0x10 was tried: after it failed, the region at 0x20 was never programmed.
            Assert.Equal(new uint[] { 0x10 }, device.ProgrammedAddresses);
        }

        /// <summary>A region of four bytes: type, address and size, little endian.</summary>
        private static byte[] Region(byte type, uint address)
        {
            // For example, Region(1, 0x10) gives 01 10 00 00 00 04 00 00 00, nine bytes in all.
            return new[] { type }.Concat(BitConverter.GetBytes(address)).Concat(BitConverter.GetBytes(4u)).ToArray();
        }

        /// <summary>
        /// A CV12 unit already in its boot loader, as the firmware handler reaches it: the query is
        /// answered through the locality connection and the firmware protocol, as on the USB link.
        /// </summary>
        private class BootLoaderDevice
        {
            /// <summary>
            /// Null means that no address fails.
            /// </summary>
            private readonly uint? m_FailingAddress;
            /// <summary>
            /// Always 64 bytes. With two regions, 3 + 18 = 21 bytes are filled and 43 bytes of 0xFF
            /// follow.
            /// </summary>
            private readonly byte[] m_QueryResponse;
            private readonly BootLoaderUsb m_BootLoader;
            /// <summary>
            /// Filled when the boot loader subscribes to PollingResult; the product-name request is
            /// answered through it.
            /// </summary>
            private Action<IPollerEventDataContainer> m_PollingResult;
            /// <summary>
            /// Filled when the boot loader subscribes to DataReceived; the device query is answered
            /// through it.
            /// </summary>
            private Action<byte[], int, ushort> m_DataReceived;

            /// <summary>
            /// Addresses in the order their program packets arrived, including the failing one.
            /// </summary>
            public List<uint> ProgrammedAddresses { get; } = new List<uint>();

            public BootLoaderDevice(uint? failingAddress, params byte[][] regions)
            {
                m_FailingAddress = failingAddress;
                // Query answer: command, bytes per packet, device family 1, the regions, end mark.
                m_QueryResponse = new byte[] { 0x02, 4, 1 }.Concat(regions.SelectMany(r => r))
                    .Concat(Enumerable.Repeat((byte)0xFF, 64)).Take(64).ToArray();

                // Four bytes at each region address, each byte equal to its own address, so 0x10
                // to 0x13 hold 0x10 to 0x13 and both regions have data to program.
                var firmwareData = new Dictionary<uint, byte>();
                foreach (uint address in new uint[] { 0x10, 0x20 })
                    for (uint i = 0; i < 4; i++)
                        firmwareData[address + i] = (byte)(address + i);

                var localityProtocol = Fake.Create<ILocalityProtocol>(new Dictionary<string, Func<object[], object>>
                {
                    ["add_PollingResult"] = a => { m_PollingResult = (Action<IPollerEventDataContainer>)a[0]; return null; }
                });
                var connection = Fake.Create<ILocalityConnection>(new Dictionary<string, Func<object[], object>>
                {
                    ["add_DataReceived"] = a => { m_DataReceived = (Action<byte[], int, ushort>)a[0]; return null; }
                });
                // Not faked, so the boot loader's packets are built by the CV12 protocol itself.
                var firmwareProtocol = new ProtocolFirmwareCV12(null);
                var factory = Fake.Create<IPollerDriverFactory>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetLocalityProtocol"] = a => localityProtocol,
                    ["GetLocalityConnection"] = a => connection,
                    ["GetLocalityFirmwareProtocol"] = a => firmwareProtocol
                });
                var handler = Fake.Create<ILocalityFirmwareCommunicationHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["HandleTransmit"] = a => HandleTransmit((IDataPacketTransmit)a[0])
                });
                var fileReader = Fake.Create<IFirmwareFileReader>(new Dictionary<string, Func<object[], object>>
                {
                    ["get_FirmwareData"] = a => firmwareData
                });
                var productInfo = Fake.Create<IEmbeddedProductInfo>(new Dictionary<string, Func<object[], object>>
                {
                    ["get_ElementList"] = a => new List<IEmbeddedProductElement>()
                });
                m_BootLoader = new BootLoaderUsb(factory, handler, fileReader, productInfo);
            }

            public bool Upload() => m_BootLoader.UploadFirmware();

            private CommunicationStatus HandleTransmit(IDataPacketTransmit packet)
            {
                if (packet is DataPacketTransmitCV12 request && request.Command == CV12Command.ProductNameRequest)
                {
                    // "PIC", project 17, version 1.00, 2024-05-01, boot mode.
                    byte[] productName = { 0x50, 0x49, 0x43, 0x00, 0x17, 0x01, 0x00, 0x20, 0x24, 0x05, 0x01, 0x02 };
                    // The reply is raised as a polling result, like a unit's answer, instead of
                    // being returned from the transmit.
                    m_PollingResult(DeviceInfoUsbFactory.GetDeviceInfoClass(productName));
                }
                else if (packet is BootLoaderProgramDevice program)
                {
                    ProgrammedAddresses.Add(program.Address);
                    // Null never equals an address, so with no failing address every program
                    // packet gets Ready.
                    if (program.Address == m_FailingAddress)
                        return CommunicationStatus.Error;
                }
                else if (packet is DataPacketTransmitCV12BootLoader bootLoader && bootLoader.Command == BootloaderCommand.QueryDevice)
                {
                    // Delivers the whole 64-byte query answer, passing 0 as the last argument.
                    m_DataReceived(m_QueryResponse, m_QueryResponse.Length, 0);
                }
                return CommunicationStatus.Ready;
            }
        }
    }
}
