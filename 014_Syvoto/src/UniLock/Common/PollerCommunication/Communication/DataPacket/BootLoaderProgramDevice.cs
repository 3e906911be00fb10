/*
 * Builds and parses bootloader packets. A program-device request is written as a command byte, the
 * 32-bit address, a byte count and a 58-byte data area. A read-device response is parsed from the
 * same layout. A memory-region setup response is parsed into a list of typed address ranges. In
 * both the request and the read response the data sits at the end of the 58-byte area, with zero
 * filler in front. That is why the response parser skips 58 minus the count before it copies.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// One address range from a memory-region setup response, with a type byte, a start address and
    /// a length in bytes.
    /// </summary>
    public class MemoryRegion
    {
        public byte RegionType { get; set; }
        public uint Address { get; set; }
        public uint Size { get; set; }
        public uint EndAddress
        {
            // One past the last byte of the region: Address 0x1000 with Size 0x200 gives 0x1200.
            get { return Address + Size; }
        }
    }

    public class BootLoaderProgramDevice : DataPacketTransmitCV12BootLoader
    {
        /// <summary>
        /// Fixed size of the data area, filler plus data, so a full packet is 1 + 4 + 1 + 58 = 64
        /// bytes.
        /// </summary>
        private const byte DataLength = 58;
        public uint Address { get; set; }
        public byte BytesPerPacket { get; set; }

        public void AddData( byte dataByte )
        {
            Data.Add( dataByte );
        }

        public override IEnumerable<Byte> ToEnumerable()
        {
            var job = new List<Byte>();

            job.Add( (Byte)Command );
            // BitConverter uses the host byte order, which puts the least significant byte first
            // on little-endian machines, as the response parser expects.
            var data = BitConverter.GetBytes( Address );
            job.Add( data[0] );
            job.Add( data[1] );
            job.Add( data[2] );
            job.Add( data[3] );
            // Written as set by the caller; it is not derived from Data.Count.
            job.Add( BytesPerPacket );
            // Pads in front of the data so the data ends at the end of the area: 10 data bytes get
            // 48 zero bytes first. With more than 58 data bytes, no filler is added and the packet
            // grows past 64 bytes.
            for (var i = 0; i < DataLength - Data.Count; i++)
            {
                job.Add( 0 ); // filler
            }
            job.AddRange( Data );

            return job;
        }
    }

    public class BootLoaderReadDevice : DataPacketTransmitCV12BootLoader
    {
        public uint Address { get; set; }
        public byte BytesPerPacket { get; set; }

        public BootLoaderReadDevice()
        {
            Address = 0;
        }
    }

    public class BootLoaderReadDeviceResponse : DataPacketReceiverCV12BootLoader
    {
        public uint Address { get; set; }
        public byte BytesPerPacket { get; private set; }

        public BootLoaderReadDeviceResponse()
        {

        }

        public BootLoaderReadDeviceResponse( Byte[] byteArray ) : this()
        {
            var byteArrayLength = byteArray.Length;
            var index = 0;
            const int minAddressLength = 4;

            if (byteArrayLength > index)
            {
                Command = (BootloaderCommand)byteArray[ index++];
            }
            // Needs at least one byte after the four address bytes; otherwise Address stays 0 and
            // index is not advanced.
            if (byteArrayLength > index + minAddressLength )
            {
                // little endian
                Address = byteArray[index++];
                Address += byteArray[index++] * 0x100u;
                Address += byteArray[index++] * 0x10000u;
                Address += byteArray[index++] * 0x1000000u;
            }
            if (byteArrayLength > index)
            {
                BytesPerPacket = byteArray[ index++ ];
                // The data is right-aligned in the 58-byte area: with BytesPerPacket 16 and index
                // 6, dataOffset is 48 and bytes 48..63 are copied.
                var dataOffset = 58 - BytesPerPacket + index;
                // If the count exceeds 58 or the array is too short, Data stays empty but
                // BytesPerPacket keeps the received value.
                if (BytesPerPacket <= 58 && dataOffset + BytesPerPacket <= byteArrayLength)
                {
                    var data = new Byte[BytesPerPacket];
                    Array.Copy( byteArray, dataOffset, data, 0, BytesPerPacket );
                    Data.AddRange( data );
                }
                System.Diagnostics.Trace.TraceInformation( "Address:{0:X4}   Bytes per packet:{1}", Address, BytesPerPacket );
            }
        }
    }

    /// <summary>
    /// CV1.2
    /// </summary>
    public class MemoryRegionSetup : DataPacketReceiverCV12BootLoader
    {
        /// <summary>
        /// CV1.2
        /// </summary>
        public byte BytesPerPacket { get; private set; }
        /// <summary>
        /// CV1.2
        /// </summary>
        public byte DeviceFamily { get; private set; }
        /// <summary>
        /// CV1.2
        /// </summary>
        public List<MemoryRegion> MemoryRegions { get; private set; }


        public MemoryRegionSetup( Byte[] byteArray )
        {
            MemoryRegions = new List<MemoryRegion>();
            var byteArrayLength = byteArray.Length;
            var index = 0;
            if (byteArrayLength > index)
            {
                Command = (BootloaderCommand)byteArray[index++];
            }
            if (byteArrayLength > index)
            {
                BytesPerPacket = byteArray[index++];
            }
            if (byteArrayLength > index)
            {
                DeviceFamily = byteArray[index++];
            }
            // Each record is nine bytes: a type byte, then a little-endian address and size. The
            // loop continues only while at least ten bytes remain after index.
            while (byteArrayLength > index + 9)
            {
                var memoryRegion = new MemoryRegion();
                memoryRegion.RegionType = byteArray[index++];
                memoryRegion.Address = byteArray[index++];
                memoryRegion.Address += byteArray[index++]*0x100U;
                memoryRegion.Address += byteArray[index++]*0x10000U;
                memoryRegion.Address += byteArray[index++]*0x1000000U;
                memoryRegion.Size = byteArray[index++];
                memoryRegion.Size += byteArray[index++]*0x100U;
                memoryRegion.Size += byteArray[index++]*0x10000U;
                memoryRegion.Size += byteArray[index++]*0x1000000U;
                // The region-end record stops parsing and is not added; without one, parsing ends
                // with the array.
                if (memoryRegion.RegionType == (byte)MemoryRegionType.RegionEnd)
                {
                    break;
                }
                MemoryRegions.Add( memoryRegion );
            }
        }
    }
}
