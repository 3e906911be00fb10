/*
 * USB device data as poller object event data, with processor, software number, version and
 * revision. Each instance can hold a Successor, and GetHandler maps a device byte array to an
 * IDeviceInfoUSB.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    public interface IDeviceInfoUSB : IPollerObjectEventData
    {
        byte ProcessorID { get; set; }
        UInt16 SoftwareNumber { get; set; }
        UInt16 SoftwareVersion { get; set; }
        DateTime SoftwareRevision { get; set; }
        IDeviceInfoUSB Successor { get; set; }
        Boolean FillFromDeviceData(byte[] usbDeviceData);
        IDeviceInfoUSB GetHandler(byte[] deviceData);
    }
}
