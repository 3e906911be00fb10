/*
 * Tracks one client session on the server. The constructor reads the caller's callback contract,
 * port, remote address and channel from the current operation context. It also wires channel fault
 * and close to the Disconnected event and starts a ten-second timer that raises Timeout when no
 * recent ping was recorded. Messages go through a per-session dispatcher. State goes from
 * Connecting to Connected, Closing or Closed as owners call Added, Removing or Removed. Dispose
 * stops the timer and dispatcher once, and the finalizer calls it if the owner did not.
 */
using System;
using System.Runtime.CompilerServices;
using System.Timers;
using Syvoto.SharedLibrary.Net;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Event.Messaging;
using Timer = System.Timers.Timer;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions
{
    //Summary: Representing the ClientSession with all its properties and methods concerned with the Client Session.
    //Type: Class
    //Parent-Class: ClientSessionBase
    //Version: 01 Completed Checks on 15th October 2014 Tested 15th October 2014
    public class ClientSession : ClientSessionBase, IDisposable
    {
        public ClientSession(string sessionId, ClientIdentity clientIdentity, string sessionGuid)
            : base(sessionGuid, clientIdentity)
        {
            State = ClientSessionState.Connecting;

            Id = sessionId;
            SetRemoteAddress(clientIdentity.IpAddress);

            IsInstallPC = clientIdentity.IsInstallPc;

            IULEventCallbackContract currentCallbackContract;
            // CallbackContract stays null when the current context offers none, so its users must
            // allow for null.
            if (ULOperationContext.GetCurrentCallbackContract(out currentCallbackContract))
            {
                CallbackContract = currentCallbackContract;
            }

            int currentRemotePort;
            ULOperationContext.GetCurrentRemotePort(out currentRemotePort);
            // RemotePort takes whatever the lookup left in its out value, even when the lookup
            // reports failure.
            RemotePort = currentRemotePort;

            System.ServiceModel.IContextChannel currentChannel;
            if (ULOperationContext.GetCurrentChannel(out currentChannel))
            {
                // A fault and a close of the channel both lead to OnClientDisconnected, so
                // Disconnected can be raised once for each.
                currentChannel.Faulted += OnClientDisconnected;
                currentChannel.Closed += OnClientDisconnected;
            }

            m_MessageDispatcher = new ClientMessageDispatcher(this);

            m_Timer = new Timer(10 * 1000); //ten seconds
            m_Timer.Elapsed += OnCheckPingTimer;

            Disposed = false;
            // The timer starts last, after the dispatcher and handler exist, so the first ping
            // check runs ten seconds after construction.
            m_Timer.Start();
        }

        ~ClientSession()
        {
            if (!Disposed)
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            // The Disposed flag turns repeat calls, including the one from the finalizer, into
            // no-ops.
            if (!Disposed)
            {
                m_Timer.Stop();
                m_Timer.Dispose();
                m_MessageDispatcher.Stop();

                Disposed = true;
            }
        }

        #region Datamembers

        private readonly Timer m_Timer;
        private readonly IClientMessageDispatcher m_MessageDispatcher;

        #endregion

        #region Events

        internal event Action<string> Timeout;
        internal event Action<string> Disconnected;

        #endregion

        #region Properties

        internal IULEventCallbackContract CallbackContract { get; private set; }

        public string Id { get; private set; }
        internal int RemotePort { get; private set; }

        internal bool Disposed { get; private set; }

        public ClientSessionState State { get; private set; }
        #endregion

        public void AddMessage(ULEventQueueItem message)
        {
            m_MessageDispatcher.AddMessage(message);
        }

        public void SetMessageFilter(UniLockObjectType windowType, long oid)
        {
            m_MessageDispatcher.SetMessageFilter(windowType, oid);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void UpdateOperatorName(string name)
        {
            m_OperatorName = name;
        }

        public void Removing()
        {
            State = ClientSessionState.Closing;
        }

        public void Added()
        {
            State = ClientSessionState.Connected;
        }

        public void Removed()
        {
            State = ClientSessionState.Closed;
        }

        public bool IsConnected()
        {
            return (State == ClientSessionState.Connected);
        }

        public override string ToString()
        {
            return string.Format("ID: {0}, IP: {1}", Id, RemoteAddress);
        }

        private void SetRemoteAddress(string remoteAddressDeliveredByCaller)
        {
            string remoteAddress;
            // The address from the current operation context wins over the one the caller
            // supplied, and both go through the same IPv4 conversion.
            if (ULOperationContext.GetCurrentRemoteAddress(out remoteAddress))
            {
                RemoteAddress = IPLookup.GetAsIPv4_ConvertLocalHost(remoteAddress);
            }
            else
            {
                RemoteAddress = IPLookup.GetAsIPv4_ConvertLocalHost(remoteAddressDeliveredByCaller);
            }
        }

        #region Callbacks

        private void OnCheckPingTimer(object sender, ElapsedEventArgs e)
        {
            m_Timer.Stop();

            // LastPing starts at DateTime.MinValue, so without a ping before the first tick the
            // gap is far above 10 seconds and Timeout fires. A ping 4 seconds before the tick
            // gives a gap of 4, and the timer restarts. After a timeout the timer is left stopped,
            // so this handler raises Timeout no more than once.
            if ((e.SignalTime - LastPing).TotalSeconds >= 10) // 10 == timer period
            {
                if (Timeout != null)
                {
                    Timeout(Id);
                }

                return;
            }

            m_Timer.Start();
        }

        protected virtual void OnClientDisconnected(object sender, EventArgs e)
        {
            if (Disconnected != null)
            {
                // Disconnected carries Guid, while Timeout carries Id.
                Disconnected(Guid);
            }
        }

        #endregion
    }
}
