/*
 * Implements ISerialPort over System.IO.Ports.SerialPort for the COM port number given at
 * construction; the locality polling loop uses it to check for, read and write bytes. Open must
 * come before Write, Read or HasDataInInbuffer, since the port object exists only between Open and
 * Close. Close discards pending output and input and releases the port, logging errors instead of
 * throwing.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    using System;
    using System.IO.Ports;
    using Syvoto.SharedLibrary.Diagnostics;
    using Syvoto.SharedLibrary.Tracing;
    using static Syvoto.SharedLibrary.Tracing.SyvotoTrace;

    public class SerialPortRS232 : ISerialPort
    {
        private SerialPort m_SerialPort;
        private readonly byte m_ComportNumber;

        public SerialPortRS232(byte comportNumber)
        {
            m_ComportNumber = comportNumber;
        }

        /// <summary>
        /// False before Open and after Close, since the field is null then.
        /// </summary>
        public bool IsOpen { get { return m_SerialPort != null && m_SerialPort.IsOpen; } }

        public void Write(byte[] buffer, int count)
        {
            m_SerialPort.Write(buffer, 0, count);
        }

        public bool HasDataInInbuffer()
        {
            return (m_SerialPort.BytesToRead > 0);
        }

        /// <summary>
        /// With ReadTimeout at 10 ms, returns the bytes already available, up to count; if none
        /// arrive in that time SerialPort throws TimeoutException.
        /// </summary>
        public int Read(byte[] buffer, int count)
        {
            return m_SerialPort.Read(buffer, 0, count);
        }

        /// <summary>
        /// Example: a port number of 3 opens "COM3" at 9600 baud, 8 data bits, no parity and one
        /// stop bit; the timeout and the DTR and RTS lines are set after opening.
        /// </summary>
        public void Open()
        {
            // COM port properties
            m_SerialPort = new SerialPort(string.Format("COM{0}", m_ComportNumber), 9600, Parity.None, 8, StopBits.One);
            m_SerialPort.Open();
            m_SerialPort.ReadTimeout = 10;
            m_SerialPort.DtrEnable = true;
            m_SerialPort.RtsEnable = true;
        }

        /// <summary>
        /// Buffers are discarded while the port is still open, then it is closed; a second call
        /// finds the field null and does nothing.
        /// </summary>
        public void Close()
        {
            DiscardOutBuffer();
            DiscardInBuffer();
            CloseSerialPort();
        }

        private void CloseSerialPort()
        {
            try
            {
                if (m_SerialPort != null)
                {
                    m_SerialPort.Close();
                    m_SerialPort.Dispose();
                    // Cleared so that IsOpen reports false and a later Close skips this step.
                    m_SerialPort = null;
                
                    DebugInfo.AddMethodInfoWithCallStack("m_SerialPort set to null", true);
                }
            }
            catch (Exception ex)
            {
                Tracer.TraceErrorWithMethodInfo(string.Format("Exception: {0}", ex));
            }
        }

        private void DiscardOutBuffer()
        {
            try
            {
                if (m_SerialPort != null && m_SerialPort.IsOpen)
                {
                    m_SerialPort.DiscardOutBuffer();
                }
            }
            catch (Exception ex)
            {
                Tracer.TraceWarningWithMethodInfo(string.Format("Exception: {0}", ex));
            }
        }

        private void DiscardInBuffer()
        {
            try
            {
                if (m_SerialPort != null && m_SerialPort.IsOpen)
                {
                    m_SerialPort.DiscardInBuffer();
                }
            }
            catch (Exception ex)
            {
                Tracer.TraceWarningWithMethodInfo(string.Format("Exception: {0}", ex));
            }
        }
    }
}
