/*
 * Adapts a USBDevice to IUsbConnection. Open builds the device from the finder, opens it,
 * subscribes and starts reading. Each received buffer is raised on DataReceived without its first
 * byte. Report sizes read 0 until Open has created the device, and SendData reports failures as
 * false instead of throwing.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    using System;
    using System.Collections.Generic;
    using Syvoto.SharedLibrary.Tracing;
    using static Syvoto.SharedLibrary.Tracing.SyvotoTrace;
    using Syvoto.UniLock.Common.UsbDriver;
    using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;

    internal class UsbConnectionWin32 : IUsbConnection
    {
        private USBDevice m_UsbDevice;

        public event System.Action<byte[]> DataReceived;

        public int InputReportSize
        {
            get
            {
                int inputReportSize = 0;
                if (m_UsbDevice != null)
                {
                    inputReportSize = m_UsbDevice.InputReportSize;
                }
                return inputReportSize;
            }
        }

        public int OutputReportSize
        {
            get
            {
                int outputReportSize = 0;
                if (m_UsbDevice != null)
                {
                    outputReportSize = m_UsbDevice.OutputReportSize;
                }
                return outputReportSize;
            }
        }

        /// <summary>
        /// Unsubscribes first, then disposes the device; does nothing if Open was never called.
        /// </summary>
        public void Close()
        {
            if (m_UsbDevice != null)
            {
                m_UsbDevice.DataReceived -= DeviceDataReceived;
                m_UsbDevice.Dispose();
            }
        }

        /// <summary>
        /// Always returns true; failures from the device surface as exceptions.
        /// </summary>
        public bool Open(IUsbDeviceFinder deviceFinder)
        {
            m_UsbDevice = new USBDevice(deviceFinder);

            m_UsbDevice.Open();
            m_UsbDevice.DataReceived += DeviceDataReceived;
            m_UsbDevice.BeginRead();

            return true;
        }

        /// <summary>
        /// Needs Open first; any exception from the device is logged and reported as false.
        /// </summary>
        public bool SendData(IEnumerable<byte> bytesToSend)
        {
            var returnValue = false;

            try
            {
                returnValue = m_UsbDevice.Send(bytesToSend);
            }
            catch (Exception ex)
            {
                Tracer.TraceErrorWithMethodInfo(string.Format("Exception: {0}", ex));
            }

            return returnValue;
        }

        /// <summary>
        /// Example: a 65-byte buffer is raised as 64 bytes starting at its index 1. No copy is made
        /// when nothing is subscribed, and an empty buffer would give a length of -1 and throw
        /// OverflowException.
        /// </summary>
        private void DeviceDataReceived(byte[] receivedDataBytes)
        {
            if (DataReceived != null)
            {
                var receivedData = new byte[receivedDataBytes.Length - 1];
                Array.Copy(receivedDataBytes, 1, receivedData, 0, receivedData.Length);
                DataReceived(receivedData);
            }
        }
    }
}
