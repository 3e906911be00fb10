/*
 * Runs a polling loop over an ISerialPort. When the inbound buffer has bytes it reads them;
 * otherwise it writes the one pending outbound buffer. It sleeps a fixed break between iterations.
 * Received chunks go to DataReceived. Consecutive empty polls are counted, and
 * DataStringEndReached is raised to mark the end of an incoming string once that count passes a
 * limit, or when a send is about to start while counting. SerialPort must be assigned and Running
 * set true before Work is called on its own thread; Stop or an exception ends the loop, and
 * PortClosed is raised afterwards.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior
{
    using System;
    using System.Collections.Generic;
    using Syvoto.SharedLibrary.Tracing;
    using static Syvoto.SharedLibrary.Tracing.SyvotoTrace;

    public class LocalityBehaviorBase : ILocalityBehavior
    {
        /// <summary>
        /// Milliseconds slept after each loop iteration, and also the unit for turning the
        /// end-of-string time into a number of cycles.
        /// </summary>
        private readonly int m_RequiredBreakFromReceiveToSendAllowed;
        /// <summary>
        /// Pending outbound bytes; null means nothing is waiting to be sent.
        /// </summary>
        private List<byte> m_SendString;
        private ISerialPort m_SerialPort;
        /// <summary>
        /// Number of empty polls since the last read; int.MaxValue means counting is off. It starts
        /// at 0, so counting is active from construction until the first raise.
        /// </summary>
        private int m_CyclesSinceLastDataReceived;
        /// <summary>
        /// Example: CV10 passes 5 and 20, giving 20 / 5 = 4, so the event fires once the counter
        /// exceeds 4.
        /// </summary>
        private readonly int m_DataStringEndReachedCycles;

        public event SerialDataReceived DataReceived;

        public event Action PortClosed;
        public event Action DataStringEndReached;

        public bool Running { get; set; }

        public ISerialPort SerialPort
        {
            get
            {
                return m_SerialPort;
            }
            set
            {
                m_SerialPort = value;
            }
        }

        /// <summary>
        /// Guards replacing m_SendString in SendData(byte[]) against the write-and-clear in the
        /// loop's SendData.
        /// </summary>
        private readonly object m_SendInProgress = new object();

        public LocalityBehaviorBase(int requiredBreakFromReceiveToSendAllowed, int dataStringEndReachedTime)
        {
            m_RequiredBreakFromReceiveToSendAllowed = requiredBreakFromReceiveToSendAllowed;
            Running = false;
            // Integer division drops any remainder; a break of 0 throws DivideByZeroException.
            m_DataStringEndReachedCycles = dataStringEndReachedTime / requiredBreakFromReceiveToSendAllowed;
        }

        /// <summary>
        /// Copies the bytes and replaces any buffer not yet written, so only the latest call before
        /// the next send is transmitted.
        /// </summary>
        public void SendData(byte[] dataString)
        {
            lock (m_SendInProgress)
            {
                m_SendString = new List<byte>(dataString);
            }
        }

        public void Stop()
        {
            Running = false;
        }

        public void Work()
        {
            // Reading has priority: a send happens only in an iteration where the inbound buffer
            // is empty.
            while (Running)
            {
                try
                {
                    if (HasDataInInBuffer())
                    {
                        ReadDataFromInBuffer();
                    }
                    else
                    {
                        HandleNoDataReceived();
                        if (HasSendData())
                        {
                            SendData();
                        }
                    }

                    // Let other tasks run
                    System.Threading.Thread.Sleep(m_RequiredBreakFromReceiveToSendAllowed);
                }
                catch (Exception ex)
                {
                    Tracer.TraceErrorWithMethodInfo(ex.ToString());
                    // Any exception ends the loop instead of retrying, and PortClosed is still
                    // raised below.
                    Running = false;
                }
            }

            // We are quitting
            if (PortClosed != null)
            {
                PortClosed();
            }
        }

        /// <summary>
        /// Trace with a limit of 4: after a read the counter is 0. Empty polls take it to 1, 2, 3,
        /// 4, 5. The sixth empty poll sees 5 &gt; 4, raises the event and stops counting, so the
        /// increment below is skipped.
        /// </summary>
        private void HandleNoDataReceived()
        {
            if (IsMaxCyclesReached())
            {
                RaiseDataStringEndReached();
            }

            if (IsCountingCycles())
            {
                m_CyclesSinceLastDataReceived++;
            }
        }

        private void RaiseDataStringEndReached()
        {
            if (DataStringEndReached != null)
            {
                DataStringEndReached();
            }
            StopCountingCycles();
        }

        private bool IsMaxCyclesReached()
        {
            return IsCountingCycles() && m_CyclesSinceLastDataReceived > m_DataStringEndReachedCycles;
        }

        private bool HasSendData()
        {
            return m_SendString != null;
        }

        private void SendData()
        {
            // Closes a pending received string before bytes go out, so listeners see its end
            // before any reply is written.
            if (IsCountingCycles())
            {
                RaiseDataStringEndReached();
            }

            lock (m_SendInProgress)
            {
                m_SerialPort.Write(m_SendString.ToArray(), m_SendString.Count);
                m_SendString = null;
            }
        }

        private bool HasDataInInBuffer()
        {
            return m_SerialPort.HasDataInInbuffer();
        }

        private void ReadDataFromInBuffer()
        {
            // Handlers receive the whole 400-byte array and must use bytesRead, not the array
            // length.
            var receivedBytes = new byte[400];
            var bytesRead = m_SerialPort.Read(receivedBytes, 400);

            if (DataReceived != null)
            {
                DataReceived(receivedBytes, bytesRead);
            }

            // We now know about at least one byte
            StartCountingCycles();
        }

        private void StartCountingCycles()
        {
            m_CyclesSinceLastDataReceived = 0;
        }

        private bool IsCountingCycles()
        {
            return m_CyclesSinceLastDataReceived != int.MaxValue;
        }

        private void StopCountingCycles()
        {
            m_CyclesSinceLastDataReceived = int.MaxValue;
        }
    }
}
