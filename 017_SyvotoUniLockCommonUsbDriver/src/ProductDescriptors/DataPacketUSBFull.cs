using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.UsbDriver.ProductDescriptors
{
    /// <summary>
    /// One output report: the report id byte (0) followed by the data, zero padded to the report
    /// size.
    /// </summary>
    public class DataPacketUSBFull
    {
        internal DataPacketUSBFull(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }

    public static class DataPacketUSBFullGenerator
    {
        /// <summary>
        /// Splits the data over as many reports of reportSize bytes as it takes; a report size too
        /// small to carry data gives one packet of that size.
        /// </summary>
        public static IEnumerable<DataPacketUSBFull> GetPackets(IEnumerable<byte> data, int reportSize)
        {
            var payloadSize = reportSize - 1;
            if (payloadSize <= 0)
            {
                yield return new DataPacketUSBFull(new byte[Math.Max(reportSize, 0)]);
                yield break;
            }

            var bytes = data.ToArray();
            for (var offset = 0; offset < bytes.Length; offset += payloadSize)
            {
                var report = new byte[reportSize];
                Array.Copy(bytes, offset, report, 1, Math.Min(payloadSize, bytes.Length - offset));
                yield return new DataPacketUSBFull(report);
            }
        }
    }
}
