/*
 * Wraps another poller driver as a modem connection and keeps its own connection state apart from
 * the wrapped driver's. Open moves the state from Closed or Opening to Opening and opens the
 * wrapped driver. The state becomes Open only when RemoteUnitInitalizedSuccessfully is called.
 * Sends go through the wrapped driver only while Opening or Open, and each send restarts a
 * stopwatch. The stopwatch's elapsed time replaces the reported time on received data. Close
 * closes the wrapped driver, waits five seconds, then marks the state Closed.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver;

#endregion

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DialupUnit
{
    public abstract class LocalityDialupModem : PollerDriverBase
    {
        #region Constructors
        protected LocalityDialupModem(IPollerDriver connectionDriver)
        {
            // Subscribes to the wrapped driver's data and abort events at once; the finalizer
            // removes the subscriptions.
            m_ConnectionDriver = connectionDriver;
            HookEvents();
            ConnectionType = ConnectionTypeEnum.Modem;
            ConnectionStatus = ConnectStatus.Closed;
            m_MaxTimeout = 30000;
        }

        /// <summary>
        /// The wrapped driver's events hold delegates to this object, so this finalizer can run
        /// only once the driver is unreachable too.
        /// </summary>
        ~LocalityDialupModem()
        {
            UnhookEvents();
        }
        #endregion

        #region Methods and Functions
        /// <summary>
        /// On any failure the connection is closed and the error is rethrown as
        /// OpenConnectionFailedException, with the original as its inner exception.
        /// </summary>
        public override void Open()
        {
            try
            {
                Open_exe();
            }
            catch (System.Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception  {e} ");
                Close();
                throw new Driver.OpenConnectionFailedException("Unable to open modem connection", e);
            }
        }

        /// <summary>
        /// This is the only place the state becomes Open. Until it is called, sends are still
        /// allowed in the Opening state.
        /// </summary>
        public void RemoteUnitInitalizedSuccessfully()
        {
            ConnectionStatus = ConnectStatus.Open;
            DebugInfo.AddMethodInfoWithCaller(ConnectionStatus.ToString());
        }

        /// <summary>
        /// Errors while closing are logged, not thrown, and they force the state to Closed.
        /// </summary>
        public override void Close()
        {
            try
            {
                Close_exe();
            }
            catch (System.Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception  {e}  ");
                ConnectionStatus = ConnectStatus.Closed;
            }
        }

        /// <summary>
        /// Returns UnInitialized when the state is neither Opening nor Open, or when the wrapped
        /// send throws. Otherwise it returns the wrapped driver's status.
        /// </summary>
        public override CommunicationStatus SendPacket(IDataPacketTransmit packet)
        {
            DebugInfo.AddMethodInfoWithCaller("");
            CommunicationStatus status = CommunicationStatus.UnInitialized;

            try
            {
                if (IsOpenOrOpening() == false)
                {
                    SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"ConnectionStatus={ConnectionStatus}  Unable to send");
                }
                else
                {
                    // Restarted on every send, so the time passed on with received data is
                    // measured from the latest send.
                    m_PingTimer = Stopwatch.StartNew();
                    status = m_ConnectionDriver.SendPacket(packet);
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception  {e}");
            }

            return status;
        }

        private void Open_exe()
        {
            DebugInfo.AddMethodInfoWithCaller("");

            // Does nothing when the state is Open or Closing.
            if (IsClosedOrOpening())
            {
                OpenDriver();
            }
        }

        private bool IsClosedOrOpening()
        {
            var statesToCheck = new List<ConnectStatus>
                                {ConnectStatus.Opening, ConnectStatus.Closed};

            return statesToCheck.Contains(ConnectionStatus);
        }

        private void OpenDriver()
        {
            ConnectionStatus = ConnectStatus.Opening;
            m_ConnectionDriver.Open();
        }

        /// <summary>
        /// Ignores the elapsed time from the wrapped driver and passes the time since the last send
        /// instead. Exceptions from the base handler are logged and dropped.
        /// </summary>
        protected override void OnDataReceived(byte[] dataBytes, int noOfBytes, ushort elapsedMilliseconds)
        {
            try
            {
                base.OnDataReceived(dataBytes, noOfBytes, GetPingTime());
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception  {e}");
            }
        }

        private void Close_exe()
        {
            DebugInfo.AddMethodInfoWithCaller("");
            ConnectionStatus = ConnectStatus.Closing;
            CloseConnectionDriver();
        }

        private void CloseConnectionDriver()
        {
            // Checks the wrapped driver's own state, not this object's, which Close_exe has just
            // set to Closing.
            if (IsClosingOrClosed() == false)
            {
                m_ConnectionDriver.Close();
                System.Threading.Thread.Sleep(5000); // Wait for trailing modem response strings
            }

            // Set even when the wrapped driver was already closed.
            ConnectionStatus = ConnectStatus.Closed;
        }

        private bool IsClosingOrClosed()
        {
            return m_ConnectionDriver.ConnectionStatus == ConnectStatus.Closed ||
                   m_ConnectionDriver.ConnectionStatus == ConnectStatus.Closing;
        }

        private ushort GetPingTime()
        {
            // Returns 0 before the first send. In an unchecked context the ushort cast wraps after
            // 65535 ms, so 70000 ms becomes 4464.
            return (ushort) (m_PingTimer == null ? 0 : m_PingTimer.ElapsedMilliseconds);
        }

        private bool IsOpenOrOpening()
        {
            var statesToCheck = new List<ConnectStatus>
                                {ConnectStatus.Opening, ConnectStatus.Open};

            return statesToCheck.Contains(ConnectionStatus);
        }

        private void HookEvents()
        {
            m_ConnectionDriver.DataReceived += OnDataReceived;
            m_ConnectionDriver.ConnectionAborted += OnConnectionAborted;
        }

        private void UnhookEvents()
        {
            m_ConnectionDriver.DataReceived -= OnDataReceived;
            m_ConnectionDriver.ConnectionAborted -= OnConnectionAborted;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Backed only by this object's field, so it can differ from the wrapped driver's
        /// ConnectionStatus.
        /// </summary>
        public override ConnectStatus ConnectionStatus
        {
            get { return m_ConnectionStatus; }
            protected set { m_ConnectionStatus = value; }
        }
        #endregion

        #region Fields and Constants
        private readonly IPollerDriver m_ConnectionDriver;
        #endregion
    }
}
