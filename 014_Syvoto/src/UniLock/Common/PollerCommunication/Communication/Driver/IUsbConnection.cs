/*
 * USB link contract: Open takes a device finder and reports success, and SendData returns a bool.
 * Incoming data arrives through DataReceived, and the input and output report sizes are exposed.
 * Win32 is the only connection type named.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    public enum UsbConnectionType
    {
        Win32 = 0
    }

    public interface IUsbConnection
    {
        event Action<byte[]> DataReceived;
        int InputReportSize { get; }
        int OutputReportSize { get; }
        void Close();
        bool Open(IUsbDeviceFinder deviceFinder);
        bool SendData(IEnumerable<byte> bytesToSend);
    }
}
