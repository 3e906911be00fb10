using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;
using Syvoto.UniLock.Common.UsbDriver.KernelDriver;
using Syvoto.UniLock.Common.UsbDriver.ProductDescriptors;
using Syvoto.UniLock.Common.UsbDriver.Threads;
using Syvoto.UniLock.Common.UsbDriver.UserDriver;
using System.Runtime.ConstrainedExecution;

namespace Syvoto.UniLock.Common.UsbDriver
{
    /// <summary>
    /// Provides the toplevel managing interface for a USB device. 
    /// </summary>
    /// <remarks>
    /// It provides mechanisms wrapped for software use of the physical device. You will setup a device, open it and wait 
    /// for an <see cref="USBDevice.DataReceived">DataReceived</see> event that arrives whenever the connected USB 
    /// device sends data. You send data directly placing outgoing data on the wire using <see cref="USBDevice.Send(IEnumerable&lt;byte&gt;)">Send</see> 
    /// method.
    /// </remarks>
    public class USBDevice : USBConsumerBase
    {
        #region Members
        /// <summary>
        /// Our interface vendor id and product id identifier object
        /// and has a copy in the DeviceFinder object
        /// </summary>
        public USBDeviceID Identity { get; private set; }

        /// <summary>
        /// An active handle to the device if opened. It is closed by the
        /// <see cref="IDisposable.Dispose()">Dispose</see> method of this class.
        /// </summary>
        private IDeviceHandle m_Handle;

        /// <summary>
        /// A <see cref="FileStream">FileStream</see> object containing the read and write capabilities to
        /// the USB device. This mechanism is used for asynchronous communications
        /// </summary>
        private FileStream m_FileStream;

        /// <summary>
        /// A <see cref="USBReader">USBReader</see> thread object that has responsibility to read the USB device for input.
        /// </summary>
        private USBReader m_Reader;

        /// <summary>
        /// A <see cref="Object">lock</see> object used internally for thread safety.
        /// </summary>
        private readonly object m_LockObject = new object();

        /// <summary>
        /// Flag to see if object has been disposed allready.
        /// </summary>
        private bool m_Disposed = false;

        /// <summary>
        /// The device finder used to locate our device.
        /// </summary>
        private readonly IUsbDeviceFinder m_DeviceFinder;
        #region Public Element Access
        #region Events
        /// <summary>
        /// An event that sends the byte arrays received from the device
        /// for consumption in a subscribing object's application.
        /// </summary>
        public event Action<byte[]> DataReceived;

        /// <summary>
        /// Raised when a device presence change reports a removal; listeners get no arguments and
        /// must query state themselves.
        /// </summary>
        public event Action Removed;
        /// <summary>
        /// Raised when a device presence change reports an arrival of a device that passed the
        /// subscriber's filter check.
        /// </summary>
        public event Action Arrived;
        #endregion Events

    
        #endregion Public Element Access

        /// <summary>
        /// Gets the size in bytes of an input report of the device.
        /// </summary>
        public int InputReportSize { get; private set; }

        /// <summary>
        /// Size in bytes of an output report; every write sends exactly this many bytes, so it must
        /// be set by Open before Send is used.
        /// </summary>
        public int OutputReportSize { get; private set; }
        #endregion Members

        #region Construction, Destruction and Resource Management

        /// <summary>
        /// Builds the identity from the finder's vendor and product id; the device is not opened
        /// here, Open must be called first.
        /// </summary>
        public USBDevice(IUsbDeviceFinder deviceFinder)
        {
            m_DeviceFinder = deviceFinder;
            Identity = new USBDeviceID(deviceFinder.VendorID, deviceFinder.ProductID);
        }
        #endregion Construction, Destruction and Resource Management

        #region Public access to element functionality
        /// <summary>
        /// Looks up the device path and, when one is found, opens a read/write handle and the
        /// stream used by Send; report sizes are only set when a path exists, so they stay zero
        /// otherwise.
        /// </summary>
        public void Open()
        {
            IProductDescriptor productDescriptor;

            // The descriptor comes back through the out parameter and is dereferenced next, so
            // this call is relied on to always assign it.
            PnpManager.GetDevicePath(m_DeviceFinder, out productDescriptor);
            if (!string.IsNullOrEmpty(productDescriptor.DevicePath))
            {
                m_Handle = USBDeviceHandle.GetDeviceHandleSafe(productDescriptor.DevicePath);
                if (m_Handle != null)
                {
                    // The stream is shared with the handle, which creates it once and returns the
                    // same instance on later calls.
                    m_FileStream = m_Handle.CreateSafeFileStream();
                }

		// These sizes come from the descriptor, not from the handle, so they are set even when the
		// handle could not be opened.
		InputReportSize = productDescriptor.InReportByteLength;
        OutputReportSize = productDescriptor.OutReportByteLength;
            }
        }

        /// <summary>
        /// Begins the Read thread that provides Read services on the USB device. Generally
        /// isnt resource intensive on the device.
        /// 
        /// The read thread throws events DataReceived in the USBDevice object that is the parent
        /// of the reader.
        /// </summary>
        public void BeginRead()
        {
            // The reader is built on the handle opened by Open; calling this before Open passes a
            // null handle.
            m_Reader = new USBReader(m_Handle);
            // Subscribed before StartReading, so a report completing at once still reaches
            // DataReceived.
            m_Reader.ThreadData += ReaderDataReceived;
            m_Reader.StartReading();
        }

        /// <summary>
        /// Sends a set of bytes to the connected USB device.
        /// </summary>
        /// <remarks>
        /// The data is split into packets and each packet is written with the
        /// output report size of the device.
        /// </remarks>
        /// <param name="data">
        /// The bytes to send.
        /// </param>
        /// <returns>
        /// Always true.
        /// </returns>
        public bool Send(IEnumerable<byte> data)
        {
        
            // Each packet is produced at OutputReportSize; with a zero size, as after Dispose or a
            // failed Open, the packets are built with length zero.
            foreach(DataPacketUSBFull packet in DataPacketUSBFullGenerator.GetPackets(data, OutputReportSize))
            {
                SendUSBData(packet.Data);
            }

            // Write failures surface as exceptions from SendUSBData, so this result carries no
            // information.
            return true;
        }
        #endregion Public access to element functionality

        #region USBDevice Lifetime Management and Cleanup

        /// <summary>
        /// Stops reading, closes the stream and the handle of the device
        /// and resets the report sizes.
        /// </summary>
        public override void Dispose()
        {
            // A second Dispose returns here, so the handle and stream are closed at most once
            // through this object.
            if (m_Disposed)
            {
                return;
            }

            SyvotoTrace.Tracer.TraceInformation("USBDevice::Dispose - m_Disposed: {0}", m_Disposed);

            lock (m_LockObject)
            {
                // The reader is stopped before the stream and handle are closed, so its pending
                // read is abandoned before the handle goes away.
                EndRead();
                Identity = null;
                m_FileStream?.Close();
                if (m_Reader != null)
                {
                    // Unhooked after EndRead so that a read finishing during shutdown can still be
                    // delivered but none arrives afterwards.
                    m_Reader.ThreadData -= ReaderDataReceived;
                }

                if (m_Handle != null)
                {
                    SyvotoTrace.Tracer.TraceInformation("USBDevice::Dispose - m_Handle.Close()");
                    m_Handle.Close();
                    m_Handle = null;
                }
            }

            // Zeroed so that a later Send writes zero-length reports instead of using stale sizes.
            InputReportSize = 0;
            OutputReportSize = 0;
            m_Disposed = true;
        }
        #endregion USBDevice Lifetime Management and Cleanup

        #region Private Methods

        /// <summary>
        /// Runs on the reader's completion callback, not on the UI thread; listeners must marshal
        /// themselves.
        /// </summary>
        private void ReaderDataReceived(byte[] receivedData)
        {
            DataReceived?.Invoke(receivedData);
        }

        private void EndRead()
        {
            if (m_Reader != null)
            {
                // The stream is closed before the stop signal, which makes any outstanding
                // BeginRead complete or fail promptly.
                m_Reader.CloseStream();
                m_Reader.SignalStop();
                m_Reader.Dispose();
            }
        }

        private void SendUSBData(IEnumerable<byte> data)
        {
            // Writes exactly OutputReportSize bytes, so every packet must be at least that long,
            // or Write throws.
            m_FileStream.Write(data.ToArray(), 0, OutputReportSize);
            // Flushed per packet so that each report leaves before the next one is written.
            m_FileStream.Flush();
        }
        #endregion Private Methods

        /// <summary>
        /// Maps the subscriber's added or removed event onto Arrived or Removed; any other value is
        /// ignored.
        /// </summary>
        private void OnDevicePresenceChanged(DeviceEventSubscriber.DeviceFilterProxyEventArgs deviceEvent)
        {
            switch (deviceEvent.Event)
            {
                case DeviceEventSubscriber.DeviceFilterProxyEventArgs.ProxyEvent.DeviceAdded:
                    Arrived?.Invoke();
                    break;
                case DeviceEventSubscriber.DeviceFilterProxyEventArgs.ProxyEvent.DeviceRemoved:
                    Removed?.Invoke();
                    break;
            }
        }

       
    }
}
