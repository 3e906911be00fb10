/*
 * Software version, processor ID, last update time and uptime of a USB device, the same four
 * members IIPDeviceNetworkInfomation declares.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IUSBDeviceInformation
    {
        ULSoftwareVersion Software { get; set; }
        string ProcessorID { get; set; }
        DateTime LastUpdate { get; set; }
        TimeSpan Uptime { get; set; }
    }
}
