/*
 * Tracks three poller connection flags (ping, event and data) and reports each real change. A
 * change raises NewConnectionState with the matching service type. The ping and event flags also
 * write EditorToPollerConnection on the shared status object: OK while either is connected, Error
 * when both are down. Losing the ping connection also raises PollerServiceNotResponding. The
 * status object comes from the constructor and must be non-null before a ping or event flag
 * changes.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.SharedLibrary.Tracing;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    public class PollerStatusUpdater
    {
        /// <summary>
        /// Assigns the field directly, bypassing the setter, so constructing an instance raises no
        /// ConnectionStateChanged.
        /// </summary>
        public PollerStatusUpdater(SystemStatusInfoAE systemStatus)
        {
            m_SystemStatus = systemStatus;
        }

        public event EventHandler PollerServiceNotResponding;

        public event Action<ULServiceType, bool> NewConnectionState;

        public event Action ConnectionStateChanged;

        public SystemStatusInfoAE SystemStatus
        {
            get
            {
                return m_SystemStatus;
            }
            // Assigning the same object stores it silently. Any other value is stored first and
            // then notified, so handlers see the new object.
            private set
            {
                var same = m_SystemStatus == value;
                m_SystemStatus = value;
                if (!same)
                {
                    NotifyConnectionStateChanged();
                }
            }
        }
        private SystemStatusInfoAE m_SystemStatus;

        public bool PingServiceConnected
        {
            get
            {
                return m_PingServiceConnected;
            }

            set
            {
                if (m_PingServiceConnected != value)
                {
                    m_PingServiceConnected = value;
                    // Runs before the events fire, so handlers already see the updated
                    // EditorToPollerConnection.
                    SetEditorToPollerConnection();
                    // Fires only on the change to disconnected, never on reconnect.
                    if (!m_PingServiceConnected && PollerServiceNotResponding != null)
                    {
                        PollerServiceNotResponding(this, EventArgs.Empty);
                    }
                    if (NewConnectionState != null)
                    {
                        NewConnectionState(ULServiceType.POLLER_PING, m_PingServiceConnected);
                    }
                }
            }
        }
        private bool m_PingServiceConnected;

        public bool EventServiceConnected
        {
            get
            {
                return m_EventServiceConnected;
            }

            set
            {
                if (m_EventServiceConnected != value)
                {
                    m_EventServiceConnected = value;
                    SetEditorToPollerConnection();
                    if (NewConnectionState != null)
                    {
                        NewConnectionState(ULServiceType.POLLER_CALLBACK, m_EventServiceConnected);
                    }
                }
            }
        }
        private bool m_EventServiceConnected;

        /// <summary>
        /// Unlike the other two flags, this one leaves EditorToPollerConnection untouched.
        /// </summary>
        public bool DataServiceConnected
        {
            get
            {
                return m_DataServiceConnected;
            }

            set
            {
                if (m_DataServiceConnected != value)
                {
                    m_DataServiceConnected = value;
                    if (NewConnectionState != null)
                    {
                        NewConnectionState(ULServiceType.POLLER_DATA, m_DataServiceConnected);
                    }
                }
            }
        }
        private bool m_DataServiceConnected;

        /// <summary>
        /// Method form of the setter, usable as an Action&lt;bool&gt; callback.
        /// </summary>
        public void OnPingServiceConnected(bool connected)
        {
            this.PingServiceConnected = connected;
        }

        private void SetEditorToPollerConnection()
        {
            // Example: with ping down and events up, connected is true and the status is OK; only
            // both down gives Error.
            bool connected = PingServiceConnected || EventServiceConnected;
            SystemStatus.EditorToPollerConnection = connected ? SystemInfoItemStatus.OK : SystemInfoItemStatus.Error;
        }

        private void NotifyConnectionStateChanged()
        {
            if (ConnectionStateChanged != null)
            {
                // Handlers run on a thread-pool task, so the setter does not wait for them. A
                // handler exception is traced and never reaches the caller.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ConnectionStateChanged();
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                    }
                });
            }
        }
    }
}
