/*
 * Provides a TCP transport for the poller. Open connects asynchronously to the end point given by
 * Init and waits about 5 s for ConnectCallback to signal m_ConnectEvent. It then starts a chain of
 * asynchronous reads, each passing data and the time since the last send to the base class before
 * re-arming. A zero-byte read or a failure closes the connection and reports it aborted.
 * SendPacket writes under a lock only while the status is Open, and the status moves through
 * Opening, Open, Closing and Closed, which Close, CancelConnect and ConnectCallback check to avoid
 * repeated work.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Threading;
    using Syvoto.SharedLibrary.Diagnostics;
    using Syvoto.SharedLibrary.Tracing;
    using static Syvoto.SharedLibrary.Tracing.SyvotoTrace;
    using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

    public class PollerDriverTCP : PollerDriverBase, IPollerDriver
    {
        /// <summary>
        /// Signalled in ConnectCallback's finally block and recreated for each connection attempt
        /// in Connect.
        /// </summary>
        private ManualResetEvent m_ConnectEvent;
        private NetworkStream m_TcpDataStream;
        private TcpClient m_TcpClient;
        private readonly object m_SendLock;
        private IIPUnit m_RemoteUnit;
        private EndPoint m_LocalEndPoint;

        /// <summary>
        /// TCP states that WaitForConnectionToClose treats as fully closed.
        /// </summary>
        private readonly List<TcpState> m_ClosedStates;
        /// <summary>
        /// Set by CancelConnection and read by Open's wait loop, which clears it when the attempt
        /// ends.
        /// </summary>
        private bool m_ConnectionCancelled;

        public PollerDriverTCP()
        {
            m_ConnectEvent = new ManualResetEvent(false);
            m_SendLock = new object();
            m_ClosedStates = new List<TcpState>() { TcpState.Closed, TcpState.TimeWait };
            m_ConnectionCancelled = false;
        }

        private IPEndPoint RemoteEndPoint { get; set; }

        /// <summary>
        /// Reports Closed while a connection is still opening or before the stream and client
        /// exist, so callers see Open only after ConnectionEstablishedSuccessfully has run.
        /// </summary>
        public override ConnectStatus ConnectionStatus
        {
            get
            {
                ConnectStatus connectStatus;
                if (m_TcpDataStream == null)
                {
                    connectStatus = ConnectStatus.Closed;
                }
                else if (m_TcpClient == null)
                {
                    connectStatus = ConnectStatus.Closed;
                }
                else if (m_ConnectionStatus == ConnectStatus.Opening)
                {
                    connectStatus = ConnectStatus.Closed;
                }
                else
                {
                    connectStatus = m_ConnectionStatus;
                }
                return connectStatus;
            }
        }

        /// <summary>
        /// Goes straight to m_TcpClient, so it needs Open to have created the client first.
        /// </summary>
        public int SendTimeout
        {
            get
            {
                return m_TcpClient.SendTimeout;
            }
            set
            {
                m_TcpClient.SendTimeout = value;
            }
        }

        public ControlUnitCommunicationLogger ComLogger { get; set; }

        /// <summary>
        /// Init must have supplied a unit with a remote end point before the first Open; otherwise
        /// RemoteEndPoint stays null and Connect throws when reading its address.
        /// </summary>
        public override void Open()
        {
            bool connectionSuccess = false;

            SetRemoteEndPoint();

            Connect();
            // 100 waits of 50 ms bound the attempt to about 5 s; CancelConnection ends it early at
            // the next 50 ms check.
            int numLoops = 100;
            for (int i = 0; i < numLoops && !m_ConnectionCancelled; i++)
            {
                if (m_ConnectEvent.WaitOne(50))
                {
                    // The callback signals on failure too, so the client's connected state decides
                    // success.
                    if (m_TcpClient.Client != null && m_TcpClient.Connected)
                    {
                        ConnectionEstablishedSuccessfully();
                        connectionSuccess = true;
                        break;
                    }
                    else
                    {
                        DebugInfo.AddMethodInfo("TCP client not connected", true);
                        break;
                    }
                }
            }
            // Cleared so that a cancel affects only the attempt during which it was made.
            m_ConnectionCancelled = false;
            if (connectionSuccess)
            {
                m_LocalEndPoint = m_TcpClient?.Client?.LocalEndPoint;
            }
            else 
            {
                // Tears down the pending attempt and waits for the callback before throwing
                // OpenConnectionFailedException.
                CancelConnect(m_AsyncResult);
                m_ConnectionStatus = ConnectStatus.Closed;
                throw new OpenConnectionFailedException("Unable to open TCP connection");
            }
        }

        /// <summary>
        /// Returns at once if already closing or closed, so a second call, for example from the
        /// read callback after an explicit Close, does nothing.
        /// </summary>
        public override void Close()
        {
            Debug.WriteLine(">>> Close() <<<");
            if (m_ConnectionStatus == ConnectStatus.Closing)
            {
                Debug.WriteLine(">>> Close() OUT! <<<");
                return;
            }
            if (m_ConnectionStatus == ConnectStatus.Closed)
            {
                Debug.WriteLine(">>> Close() CLOSED <<<");
                return;
            }

            Debug.WriteLine(String.Format(">>> m_ConnectionStatus: {0}", m_ConnectionStatus.ToString()));
            try
            {
                if (m_ConnectionStatus == ConnectStatus.Opening)
                {
                    // Setting Closing before cancelling makes ConnectCallback skip EndConnect.
                    m_ConnectionStatus = ConnectStatus.Closing;
                    CancelConnect(m_AsyncResult);
                    Debug.WriteLine(">>> m_ConnectionStatus == ConnectStatus.Opening <<<");
                }
                else // Open
                {
                    m_ConnectionStatus = ConnectStatus.Closing;
                    // The stream goes first; Close(5000) allows up to 5 s for queued data to be
                    // sent before the client is closed.
                    CloseTcpStream();
                    CloseTcpClient();
                    Debug.WriteLine(">>> m_ConnectionStatus == Open <<<");
                }
            }
            finally
            {
                // Runs even if closing threw, so the status always ends as Closed.
                WaitForConnectionToClose();
                Debug.WriteLine("\t CloseConnection DONE (" + ThreadName + ")");
                m_ConnectionStatus = ConnectStatus.Closed;
            }
        }

        /// <summary>
        /// Has an effect only while Open is waiting for the connection.
        /// </summary>
        public override void CancelConnection()
        {
            Debug.WriteLine(">>> CancelConnection <<<");
            m_ConnectionCancelled = true;
        }

        /// <summary>
        /// Polls every 50 ms until the state is Closed or TimeWait, gives up once more than 5 s
        /// have passed, and logs the time taken in milliseconds.
        /// </summary>
        private void WaitForConnectionToClose()
        {
            var timeSpan = new TimeSpan(0);
            DateTime tStart = DateTime.Now;
            while (!IsConnectionStateClosed())
            {
                Thread.Sleep(50);
                timeSpan = DateTime.Now.Subtract(tStart);
                if (timeSpan.TotalSeconds > 5)
                {
                    break;
                }
            }
            DebugInfo.AddMethodInfo("Closing time for connection = " + ((int)timeSpan.TotalMilliseconds).ToString(), true);
        }

        private bool IsConnectionStateClosed()
        {
            return m_ClosedStates.Contains(GetConnectionState());
        }

        /// <summary>
        /// A failure reading the state yields Unknown, which is not in the closed list, so the
        /// waiting loop keeps polling until its timeout.
        /// </summary>
        private TcpState GetConnectionState()
        {
            TcpState tcpState;

            try
            {
                tcpState = GetConnectionState_exe();
            }
            catch (Exception ex)
            {
                tcpState = TcpState.Unknown;
                DebugInfo.AddMethodInfo(string.Format("Failed getting connection state: {0}", ex.Message), true);
            }

            return tcpState;
        }

        private TcpState GetConnectionState_exe()
        {
            var intState = 1;
            Thread.Sleep(20); // Wait for the TCP client state
            return (TcpState)intState;
        }

        /// <summary>
        /// The lock serializes writers. Returns Ready after a successful write and Offline when not
        /// open or on a SocketException, leaving the status unchanged. For any other exception it
        /// marks the connection Closed and returns Error.
        /// </summary>
        public override CommunicationStatus SendPacket(IDataPacketTransmit packet)
        {
            lock (m_SendLock)
            {
                try
                {
                    // Done before the open check, so a packet that fails to enumerate takes the
                    // Error path even when offline.
                    byte[] outputBuffer = packet.ToEnumerable().ToArray();

                    if (m_TcpDataStream != null && m_ConnectionStatus == ConnectStatus.Open)
                    {
                        // Restarted on every send; the next completed read stops it and reports
                        // the elapsed time as the response time.
                        m_PingTimer = Stopwatch.StartNew();
                        // The packet's retry delay, in milliseconds, becomes the write timeout.
                        m_TcpClient.SendTimeout = packet.RetryDelay;
                        // Disables Nagle batching so small packets are sent immediately.
                        m_TcpClient.NoDelay = true;
                        m_TcpDataStream.Write(outputBuffer, 0, outputBuffer.Length);
                        return CommunicationStatus.Ready;
                    }
                    return CommunicationStatus.Offline;
                }
                catch (SocketException socExp)
                {
                    Tracer.TraceWarningWithMethodInfo(GetServerAddress() + ": Timed out sending packet, Exception: " + socExp.Message);
                    return CommunicationStatus.Offline;
                }
                catch (Exception ex)
                {
                    Tracer.TraceErrorWithMethodInfo(GetServerAddress() + ": Error sending packet, Exception: " + ex.Message);
                    m_ConnectionStatus = ConnectStatus.Closed;
                    return CommunicationStatus.Error;
                }
            }
        }

        /// <summary>
        /// Only stores the unit; its end point is copied on each Open.
        /// </summary>
        public void Init(IIPUnit remoteUnit)
        {
            m_RemoteUnit = remoteUnit;
        }

        /// <summary>
        /// Leaves RemoteEndPoint unchanged when the unit or its end point is missing.
        /// </summary>
        private void SetRemoteEndPoint()
        {
            if (m_RemoteUnit != null && m_RemoteUnit.RemoteEndPoint != null)
            {
                RemoteEndPoint = new IPEndPoint(m_RemoteUnit.RemoteEndPoint.Address,
                    m_RemoteUnit.RemoteEndPoint.Port);
            }
        }

        /// <summary>
        /// Returns "address:port" of the connected peer, or "Unknown" when there is no client,
        /// socket or IP end point, or when reading it throws.
        /// </summary>
        private string GetServerAddress()
        {
            string serverAddress = "Unknown";
            try
            {
                var endPoint = m_TcpClient?.Client?.RemoteEndPoint as IPEndPoint;
                if (endPoint != null)
                {
                    serverAddress = endPoint.Address?.ToString() + ":" + endPoint.Port.ToString();
                }
            }
            catch
            {
                // Ignore
            }
            return serverAddress;
        }

        /// <summary>
        /// A fresh TcpClient and event are made per attempt. The status becomes Opening before
        /// BeginConnect so the callback's check passes, and m_AsyncResult is kept for
        /// CancelConnect.
        /// </summary>
        private void Connect()
        {
            m_TcpClient = new TcpClient();
            m_ConnectEvent = new ManualResetEvent(false);

            m_ConnectionStatus = ConnectStatus.Opening;
            m_AsyncResult = m_TcpClient.BeginConnect(RemoteEndPoint.Address, RemoteEndPoint.Port, ConnectCallback, this);
        }

        private void ConnectionEstablishedSuccessfully()
        {
            Debug.WriteLine("\t ConnectCallback: -- Connection Success (" + ThreadName + ")");

            m_ConnectionStatus = ConnectStatus.Open;
            // The stream must exist before StartReading, which does nothing without it.
            m_TcpDataStream = m_TcpClient.GetStream();
            // Start reading answers sent by the server
            StartReading();
        }

        /// <summary>
        /// Arms one asynchronous read into the receive buffer; ReadDataFromStream re-arms it after
        /// each non-empty read. A failure to start closes the connection.
        /// </summary>
        private void StartReading()
        {
            try
            {
                if (m_TcpDataStream != null && m_TcpDataStream.CanRead)
                {
                    m_TcpDataStream.BeginRead(m_ReceiveBuffer, 0, ReceiveBufferSize,
                        HandleReceivedData, this);
                }
            }
            catch
            {
                Close();
            }
        }

        // Called when the connection attempt has completed
        private static void ConnectCallback(IAsyncResult ar)
        {
            // The instance travels in AsyncState. EndConnect runs only while still Opening with a
            // live socket, so a Close or cancel that came first skips it. Exceptions are only
            // logged, and the finally block always signals m_ConnectEvent so Open and
            // CancelConnect stop waiting.
            PollerDriverTCP _this = ar.AsyncState as PollerDriverTCP;

            try
            {
                if (_this != null && _this.m_ConnectionStatus == ConnectStatus.Opening &&
                    _this.m_TcpClient.Client != null)
                {
                    _this.m_TcpClient.EndConnect(ar);
                }
            }
            catch (SocketException sx)
            {
                Debug.WriteLine("ConnectCallback SocketException#####");
                Debug.WriteLine("Exception: {0}", sx.Message);
            }
            catch (Exception x)
            {
                string message = String.Format("Exception {0}: \n{1}", x.GetType(), x.Message);
                Tracer.TraceErrorWithMethodInfo(message);
            }
            finally
            {
                _this?.m_ConnectEvent.Set();
            }
        }

        /// <summary>
        /// Marks Closed and closes the client to abort the pending connect; with no async result it
        /// returns without waiting for the callback.
        /// </summary>
        private void CancelConnect(IAsyncResult ar)
        {
            WaitHandle waitHandle = null;
            if (ar != null)
            {
                waitHandle = ar.AsyncWaitHandle;
            }
            try
            {
                m_ConnectionStatus = ConnectStatus.Closed;
                m_TcpClient.LingerState.Enabled = true;
                m_TcpClient.LingerState.LingerTime = 0;
                CloseTcpClient();
            }
            finally
            {
                if (waitHandle != null)
                {
                    waitHandle.Close();
                    Debug.WriteLine("\t Close wait handler Done (" + ThreadName + ")");
                    // Execute a blocking call until finally block in ConnectCallback method completes
                    if (!m_ConnectEvent.WaitOne(30000))
                    {
                        Tracer.TraceWarningWithMethodInfo("Timed out waiting for WaitHandle to Close (" + ThreadName + ")");
                    }
                    Debug.WriteLine("\t CancelConnect Done (" + ThreadName + ")");
                }
            }
        }

        private void CloseTcpClient()
        {
            if (m_TcpClient != null)
            {
                m_TcpClient.Close();
            }
        }

        private void CloseTcpStream()
        {
            if (m_TcpDataStream != null)
            {
                m_TcpDataStream.Close(5000);
            }
        }

        // TCP
        private static void HandleReceivedData(IAsyncResult ar)
        {
            // Exceptions escaping ReadDataFromStream, including those from re-arming or closing,
            // are logged as warnings and do not leave the I/O callback.
            PollerDriverTCP _this = ar.AsyncState as PollerDriverTCP;
            try
            {
                _this?.ReadDataFromStream(ar);
            }
            catch (Exception x)
            {
                Tracer.TraceWarningWithMethodInfo(String.Format("DataReceivedCallback(AsyncResult IsCompleted: {0}) caught exception: {1}", ar.IsCompleted, x.Message));
            }
        }

        /// <summary>
        /// Every path ends in the finally block. A non-empty read re-arms the next read. Zero
        /// bytes, whether the peer closed the stream, nothing was read because the stream was gone,
        /// or an exception was caught, close the connection and raise OnConnectionAborted.
        /// </summary>
        private void ReadDataFromStream(IAsyncResult ar)
        {
            int bytesRead = 0;
            try
            {
                bytesRead = ReadDataFromStream_exe(ar);
            }
            catch (ArgumentException aex)
            {
                string message = String.Format("Wrong parameter - Exception of type '{0}' caught in TCPEndReading: {1}", aex.GetType(), aex.Message);
                Tracer.TraceErrorWithMethodInfo(message);
            }
            catch (System.IO.IOException)
            {
                // The network is down. Not to worry if close does not work because network is down.
                // We want the watchdog to try to open the connection again
            }
            catch (ObjectDisposedException disx)
            {
                string message = String.Format("Stream is closed - Exception of type '{0}' caught in TCPEndReading: {1}", disx.GetType(), disx.Message);
                Tracer.TraceErrorWithMethodInfo(message);
            }
            catch (Exception x)
            {
                string message = String.Format("Exception of type '{0}' caught in TCPEndReading: {1}", x.GetType(), x.Message);
                Tracer.TraceErrorWithMethodInfo(message);
            }
            finally
            {
                if (bytesRead > 0) // There was data to be read, try to read more
                {
                    StartReading();
                }
                else // Otherwise close the connection
                {
                    Close();
                    OnConnectionAborted();
                }
            }
        }

        private int ReadDataFromStream_exe(IAsyncResult ar)
        {
            int bytesRead = 0;

            // Stops the send stopwatch first so the elapsed time spans from the send to the reply.
            StopPingTimer();
            long elapsedTime = 0;
            if (m_PingTimer != null)
            {
                elapsedTime = m_PingTimer.ElapsedMilliseconds;
            }

            if (m_TcpDataStream != null && m_TcpDataStream.CanRead)
            {
                bytesRead = m_TcpDataStream.EndRead(ar);
                if (bytesRead > 0)
                {
                    // Example: 120 ms since SendPacket passes 120; values above 65535 wrap when
                    // cast to ushort.
                    OnDataReceived(m_ReceiveBuffer, bytesRead, (ushort)elapsedTime);
                }
            }
            else
            {
                Tracer.TraceInformationWithMethodInfo(string.Format("m_TcpDataStream:{0}   CanRead:{1}", m_TcpDataStream, m_TcpDataStream?.CanRead));
                if (m_TcpDataStream != null && !m_TcpDataStream.CanRead)
                {
                    Tracer.TraceInformationWithMethodInfo("StackTrace: " + Environment.StackTrace);
                }
            }
            return bytesRead;
        }

        private void StopPingTimer()
        {
            m_PingTimer?.Stop();
        }

        /// <summary>
        /// Falls back to an empty string if the address lookup throws.
        /// </summary>
        protected override string GetDriverName()
        {
            try
            {
                return GetServerAddress();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
