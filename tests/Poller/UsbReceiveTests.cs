/*
 * Feeds raw 64-byte reports to the CV12 USB protocol and starts reads on a USB device, using fake
 * collaborators in both cases. The checks are that a failing listener or stream neither repeats
 * the handling nor loops. Each protocol test puts one report through HandleReceivedData and counts
 * what reaches PollingResult and ReceiveDataFinished. The device test plants a faked handle whose
 * stream refuses every read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UsbDriver;
using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;
using Syvoto.UniLock.Common.UsbDriver.Threads;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Poller
{
    public class UsbReceiveTests
    {
        [Fact]
        public void AProductNameWhoseHandlingFailsIsNotReadAsDataCounters()
        {
            // Both protocol tests build the protocol with a null first argument and a faked
            // live-data source as its only collaborator.
            var protocol = new ProtocolCV12(null, Fake.Create<ILiveData>(null));
            var results = new List<IPollerEventDataContainer>();
            int finished = 0;
            // The listener throws only for the product-name result, so any other result the
            // protocol publishes from the same report lands in results and can be checked.
            protocol.PollingResult += result =>
            {
                if (result is IDeviceInfoUSB)
                    throw new InvalidOperationException("The listener failed");
                results.Add(result);
            };
            // Counts end-of-receive notifications; the test expects at least one even though a
            // listener threw, so the receive path still finishes after the failure.
            protocol.ReceiveDataFinished += text => finished++;

            // One report, the last part: 11 bytes of product name (CV12 processor, project 17,
            // version 1.00, 2024-05-01).
            var report = new byte[64];
            // The rest of the 64-byte report stays zero, and HandleReceivedData gets the full
            // length, 64, at offset 0.
            new byte[] { 0x80, 11, (byte)CV12Command.ProductNameResponse, 3, 0x00, 0x17, 0x01, 0x00, 20, 24, 5, 1, 0, 0 }.CopyTo(report, 0);
            protocol.HandleReceivedData(report, report.Length, 0, DateTime.Now);

            // If the product name were read as data counters after its handling failed, a
            // ResultDataUSBDataCounters would appear here.
            Assert.DoesNotContain(results, r => r is ResultDataUSBDataCounters);
            Assert.True(finished > 0);
        }

        [Fact]
        public void DataCountersWhoseHandlingFailsAreNotHandledAgain()
        {
            var protocol = new ProtocolCV12(null, Fake.Create<ILiveData>(null));
            int published = 0;
            int finished = 0;
            // Every published result throws, so published counts how often the data counters reach
            // listeners.
            protocol.PollingResult += result =>
            {
                published++;
                throw new InvalidOperationException("The listener failed");
            };
            protocol.ReceiveDataFinished += text => finished++;

            // One report, the last part: 46 bytes of data counters (uptime, ten counters, switch
            // and jumper byte), all zero.
            var report = new byte[64];
            // Only the first three bytes are set; the 46 counter bytes that follow are the
            // report's zero padding.
            new byte[] { 0x80, 46, (byte)CV12Command.DataCountersResponse }.CopyTo(report, 0);
            protocol.HandleReceivedData(report, report.Length, 0, DateTime.Now);

            // Exactly one publication: after the listener's exception the counters are not handled
            // a second time.
            Assert.Equal(1, published);
            Assert.True(finished > 0);
        }

        [Fact]
        public void AReadThatCannotStartIsNotRetriedWithoutEnd()
        {
            // The temp file only gives the FileStream base class a real path to open; it is
            // deleted at the end.
            string path = Path.GetTempFileName();
            var device = new USBDevice(Fake.Create<IUsbDeviceFinder>(null));
            using (var stream = new UnpluggedDeviceStream(path))
            {
                // Stops the device, as its removal does, should the reads go on.
                stream.OnManyReads = device.Dispose;
                // The faked handle answers only CreateSafeFileStream, and it answers with the
                // stream that refuses reads.
                var handle = Fake.Create<IDeviceHandle>(new Dictionary<string, Func<object[], object>>
                {
                    ["CreateSafeFileStream"] = a => stream
                });
                // The handle Open gets from the device path.
                typeof(USBDevice).GetField("m_Handle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(device, handle);

                // Starts the device's read on the planted stream; since each stream BeginRead
                // throws, the device must give up after the first attempt.
                device.BeginRead();

                // One attempt only; had the reads gone on, the twentieth would have disposed the
                // device through OnManyReads and ended them.
                Assert.Equal(1, stream.BeginReads);
                // Disposes the device while the stream is still open; the using block closes the
                // stream afterwards.
                device.Dispose();
            }
            File.Delete(path);
        }

        /// <summary>The stream of a device that is gone: no read can be started.</summary>
        private class UnpluggedDeviceStream : FileStream
        {
            /// <summary>
            /// Opens the file for asynchronous use (last argument true) with a 64-byte buffer, in
            /// Create mode with FileShare.None, so the temp file is truncated and held exclusively.
            /// </summary>
            public UnpluggedDeviceStream(string path) : base(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 64, true) { }

            public int BeginReads { get; private set; }

            public Action OnManyReads { get; set; }

            public override IAsyncResult BeginRead(byte[] array, int offset, int numBytes, AsyncCallback userCallback, object stateObject)
            {
                // The count rises before the throw, so every attempt is recorded; at exactly 20
                // the callback runs once, and every call still throws.
                if (++BeginReads == 20)
                    OnManyReads();
                throw new IOException("The device is not connected.");
            }
        }
    }
}
