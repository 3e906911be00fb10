/*
 * Drives a serial (COM port) connection by pairing a serial port with a behavior object that does
 * the actual reading and writing. Open sets the state to Opening, creates and opens the port for
 * ComPortNumber, hands it to the behavior, runs the behavior's Work on a background thread and
 * relays the behavior's events through the base class events. SendPacket flattens a packet to
 * bytes for the behavior. Close stops the behavior and its thread, unsubscribes, closes the port
 * and ends in Closed.
 */
using System;
using System.Linq;
using System.Threading;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    /// <summary>
    /// Locality driver class.
    /// </summary>
    public class PollerDriverRS232 : PollerDriverBase, IPollerDriver
    {
        private readonly ILocalityBehaviorRS232 m_LocalityBehavior;
        private ISerialPort m_SerialPort;
        private Thread m_ComThread;

        /// <summary>
        /// Initializes a new instance of the <see cref="PollerDriverRS232" /> class.
        /// </summary>
        /// <param name="localityBehavior">The locality behavior.</param>
        public PollerDriverRS232(ILocalityBehaviorRS232 localityBehavior)
        {
            // The same behavior instance is reused for every open and close cycle of this driver.
            m_LocalityBehavior = localityBehavior;
            // Open accepts only ComPort; the base constructor first sets Unknown.
            ConnectionType = ConnectionTypeEnum.ComPort;
        }

        /// <summary>
        /// Gets or sets the COM port number.
        /// </summary>
        /// <value>
        /// The COM port number.
        /// </value>
        public byte ComPortNumber { get; set; }

        /// <summary>
        /// Initializes the specified setup.
        /// </summary>
        /// <param name="connection">The setup.</param>
        public void Init(LDLocalityConnectionSetupRS232 connection)
        {
            // A null setup leaves ComPortNumber as it was, which is 0 if Init has never set it.
            if (connection != null)
            {
                ComPortNumber = connection.ComPort;
            }
        }

        /// <summary>
        /// Opens this driver
        /// </summary>
        public override void Open()
        {
            DebugInfo.AddMethodInfoWithCaller();

            // Setting Opening before the attempt lets the Close call below pass its guard and
            // clean up a half-opened port.
            m_ConnectionStatus = ConnectStatus.Opening;

            bool openResult;
            try
            {
                if (ConnectionType == ConnectionTypeEnum.ComPort)
                {
                    OpenComPort();

                    openResult = true;
                }
                else
                {
                    // Thrown inside the try, so it lands in the catch and takes the failure path.
                    throw new Exception("Unable to open RS232 driver. ConnectionType wrong");
                }
            }
            catch (Exception)
            {
                // The original exception is discarded; callers see only the generic message thrown
                // below.
                openResult = false;
            }

            if (openResult)
            {
                m_ConnectionStatus = ConnectStatus.Open;
            }
            else
            {
                Close();
            }

            if (!openResult)
            {
                throw new Exception("Unable to open RS232 connection");
            }
        }


        /// <summary>
        /// Closes this driver.
        /// </summary>
        public override void Close()
        {
            DebugInfo.AddMethodInfoWithCaller();

            try
            {
                // This guard makes repeated Close calls, including those from COMPortClosed,
                // return early.
                if (ConnectionStatus == ConnectStatus.Closing ||
                    ConnectionStatus == ConnectStatus.Closed)
                    return;

                m_ConnectionStatus = ConnectStatus.Closing;

                // The behavior and its thread are stopped before the port is closed, so Work is
                // not left running against a closed port.
                StopComportListning();
                CloseComPort();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
            }
            finally
            {
                // The finally also runs on the early return, so a call made while another close is
                // in Closing sets the state to Closed.
                m_ConnectionStatus = ConnectStatus.Closed;
            }
        }

        /// <summary>
        /// Sends the data packet.
        /// </summary>
        /// <param name="packet">The packet.</param>
        /// <returns></returns>
        public override CommunicationStatus SendPacket(IDataPacketTransmit packet)
        {
            DebugInfo.AddMethodInfoWithCaller();

            try
            {
                // A null packet or a failure here is caught below and reported as Error.
                byte[] data = packet.ToEnumerable().ToArray();
                return SendData(data);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
            }

            return CommunicationStatus.Error;
        }

        /// <summary>
        /// Called when the COM port is closed.
        /// </summary>
        public void COMPortClosed()
        {
            // Handler for the behavior's PortClosed event.
            Close();
        }

        #region PRIVATE

        /// <summary>
        /// Sends the data.
        /// </summary>
        /// <param name="data">The data.</param>
        private CommunicationStatus SendData(byte[] data)
        {
            m_LocalityBehavior.SendData(data);
            // Ready means only that the behavior's SendData returned without throwing.
            return CommunicationStatus.Ready;
        }

        /// <summary>
        /// Starts the COM port listening.
        /// </summary>
        private void StartCOMPortListening()
        {
            // The port and Running are set before the thread starts, so Work sees them from its
            // first step.
            m_LocalityBehavior.SerialPort = m_SerialPort;
            m_LocalityBehavior.Running = true;
            m_ComThread = new Thread(m_LocalityBehavior.Work);

            m_ComThread.IsBackground = true;
            m_ComThread.Start();

            // StopComportListning detaches these same three handlers.
            m_LocalityBehavior.DataReceived += OnDataReceived;
            m_LocalityBehavior.PortClosed += COMPortClosed;
            m_LocalityBehavior.DataStringEndReached += OnDataStringEndReached;
        }

        private void OnDataReceived(byte[] receiveBuffer, int noOfBytes)
        {
            // Adapts the behavior's two-argument event to the base event, with 0 as elapsed
            // milliseconds.
            OnDataReceived(receiveBuffer, noOfBytes, 0);
        }

        /// <summary>
        /// Opens the COM port.
        /// </summary>
        private void OpenComPort()
        {
            // CloseComPort sets the field to null, so each open after a close creates a new port
            // with the current ComPortNumber.
            if (m_SerialPort == null)
                // New serial port
                m_SerialPort = new SerialPortRS232(ComPortNumber);

            // If this throws, listening is not started and the exception reaches Open's catch.
            m_SerialPort.Open();

            StartCOMPortListening();
        }

        /// <summary>
        /// Closes the COM port.
        /// </summary>
        private void CloseComPort()
        {
            try
            {
                if (m_SerialPort != null)
                {
                    m_SerialPort.Close();
                    // If Close throws, the field keeps the old object, and the next Open reuses
                    // it.
                    m_SerialPort = null;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
            }
        }

        /// <summary>
        /// Stops the comport listning.
        /// </summary>
        private void StopComportListning()
        {
            try
            {
              if(m_LocalityBehavior != null)
              {
                // Stop and the thread join run only when the behavior is running; the
                // unsubscribing below runs either way.
                if (m_LocalityBehavior.Running)
                {
                    m_LocalityBehavior.Stop();
                    StopComThread();
                }

                m_LocalityBehavior.DataReceived -= OnDataReceived;
                m_LocalityBehavior.PortClosed -= COMPortClosed;
                m_LocalityBehavior.DataStringEndReached -= OnDataStringEndReached;
               }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
            }
        }

        /// <summary>
        /// Stops the Com thread.
        /// </summary>
        private void StopComThread()
        {
            // Waits up to 2000 ms for Work to finish before aborting the thread.
            if (m_ComThread != null &&
                !m_ComThread.Join(2000))
            {
                m_ComThread.Abort();
            }
        }
        #endregion PRIVATE
    }
}
