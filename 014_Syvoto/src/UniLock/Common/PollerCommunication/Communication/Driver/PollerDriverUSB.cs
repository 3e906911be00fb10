/*
 * Provides a USB transport for the poller through an IUsbConnection from UsbConnectionFactory,
 * choosing the device by a device finder whose ID number comes from Init. Open closes any earlier
 * session, opens the connection and subscribes to its DataReceived. Byte arrays from that event go
 * to the base class with a response time of 0. SendPacket writes through the same connection and
 * closes it on any failure, so the next Open starts afresh. Close tolerates repeated calls and
 * always leaves the status Closed.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    using System;
    using System.Diagnostics;
    using System.Text;
    using Syvoto.SharedLibrary.Tracing;
    using static Syvoto.SharedLibrary.Tracing.SyvotoTrace;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
    using Syvoto.UniLock.Common.UsbDriver;
    using Syvoto.UniLock.Common.UsbDriver.DeviceFinder;

    public class PollerDriverUSB : PollerDriverBase, IPollerDriverUSB
    {
        private USBDevice m_UsbDevice;
        private readonly IUsbConnection m_UsbConnection;

        /// <summary>
        /// Starts with the DEFAULT ID, which Open replaces with KIOSK_1 unless Init has set
        /// another.
        /// </summary>
        public PollerDriverUSB()
        {
            ConnectionType = ConnectionTypeEnum.Usb;
            m_UsbConnection = UsbConnectionFactory.GetUsbConnection(UsbConnectionType.Win32);
            DeviceFinder = new DeviceFinderCV12();
            DeviceFinder.IDNumber = (byte)UsbDeviceID.DEFAULT;
        }

        public byte ID { get { return DeviceFinder.IDNumber; } }

        public IUsbDeviceFinder DeviceFinder { get; set; }

        public int InputReportSize { get; private set; }

        public int OutputReportSize { get; private set; }

        /// <summary>
        /// Writes the bytes as two-digit hex, 16 per trace line, then a separator line. Example: 20
        /// bytes give one line of 16 values, one line of 4, then the separator; an empty array
        /// gives only the separator.
        /// </summary>
        public static void TraceByteArray(byte[] data)
        {
            var traceString = new StringBuilder();
            byte counter = 0;
            foreach (var b in data)
            {
                traceString.AppendFormat("{0:X2} ", b);
                counter++;
                if (counter == 16)
                {
                    Trace.TraceInformation(traceString.ToString());
                    traceString.Length = 0;
                    counter = 0;
                }
            }
            if (traceString.Length > 0)
            {
                Trace.TraceInformation(traceString.ToString());
            }
            Trace.TraceInformation("--------------");
        }

        /// <summary>
        /// A null setup keeps the current ID; IDSwitch is narrowed to byte.
        /// </summary>
        public void Init(ILocalityConnectionSetupUSB setup)
        {
            if (setup == null)
            {
                return;
            }
            DeviceFinder.IDNumber = (byte)setup.IDSwitch;
        }

        public override void Open()
        {
            if (DeviceFinder.IDNumber == (byte)UsbDeviceID.DEFAULT)
            {
                DeviceFinder.IDNumber = (byte)UsbDeviceID.KIOSK_1;
            }

            try
            {
                // Closing first drops an earlier subscription, so OnDataReceived is not attached
                // twice across reopenings.
                Close();

                ConnectionStatus = ConnectStatus.Opening;

                m_UsbConnection.Open(DeviceFinder);
                // Subscribed only after the connection has opened, so a failed open leaves no
                // handler behind.
                m_UsbConnection.DataReceived += OnDataReceived;

                InputReportSize = m_UsbConnection.InputReportSize;
                OutputReportSize = m_UsbConnection.OutputReportSize;

                // Set on the field only after the report sizes have been read, so Open is reported
                // only when every step succeeded.
                m_ConnectionStatus = ConnectStatus.Open;
            }
            catch
            {
                // Closes again to detach and release whatever was opened, then rethrows with the
                // original stack trace.
                Close();
                throw; // Re-throw original exception
            }
        }

        public override void Close()
        {
            try
            {
                // Already closing or closed means nothing to do; this also keeps Open's initial
                // Close from touching a fresh driver.
                if (ConnectionStatus == ConnectStatus.Closing || ConnectionStatus == ConnectStatus.Closed)
                {
                    return;
                }

                ConnectionStatus = ConnectStatus.Closing;
                Tracer.TraceInformationWithMethodInfo("PollerDriverUSB::Close");

                if (m_UsbDevice != null)
                {
                    Tracer.TraceInformationWithMethodInfo("m_UsbDevice.DataReceived -= OnDataReceived");
                    m_UsbDevice.DataReceived -= OnDataReceived;
                    m_UsbDevice.Dispose();
                }

                if (m_UsbConnection != null)
                {
                    m_UsbConnection.DataReceived -= OnDataReceived;
                    m_UsbConnection.Close();
                }
            }
            catch (Exception ex)
            {
                Tracer.TraceErrorWithMethodInfo(string.Format("Exception: {0}", ex));
            }
            finally
            {
                m_UsbDevice = null;
                // Runs whether or not cleanup threw, so a failed close still ends as Closed.
                ConnectionStatus = ConnectStatus.Closed;
            }
        }

        /// <summary>
        /// Returns Ready on success. A false result from SendData or any exception closes the
        /// connection and returns Error.
        /// </summary>
        public override CommunicationStatus SendPacket(IDataPacketTransmit packet)
        {
            CommunicationStatus returnValue = CommunicationStatus.Ready;

            try
            {
                // The packet is enumerated twice, once for tracing and once for sending.
                CommunicationLogger.TraceBytes(packet.ToEnumerable());
                if (!m_UsbConnection.SendData(packet.ToEnumerable()))
                {
                    Close();
                    returnValue = CommunicationStatus.Error;
                }
            }
            catch
            {
                Close();
                returnValue = CommunicationStatus.Error;
            }

            return returnValue;
        }

        /// <summary>
        /// Adapts the connection's single-array event to the base handler, using the whole array
        /// length and 0 as the elapsed time.
        /// </summary>
        private void OnDataReceived(byte[] bytesReceived)
        {
            OnDataReceived(bytesReceived, bytesReceived.Length, 0);
        }
    }
}
