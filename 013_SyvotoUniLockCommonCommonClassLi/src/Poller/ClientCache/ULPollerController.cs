using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.Operators;

using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;
using System.Globalization;



namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    /// Client poller controller.
    /// </summary>
    public class ULPollerController : IDisposable
    {
        /// <summary>
        /// Keyed by culture name. Only da-DK is filled, so lookups for any other culture return
        /// false.
        /// </summary>
        static readonly Dictionary<string, Dictionary<PollerStatusEnum, string>> pollerStatusDescriptions = new Dictionary<string, Dictionary<PollerStatusEnum, string>>();

        static ULPollerController()
        {
            // Resource texts are read once, when the type is first used, and do not follow later
            // culture changes.
            Dictionary<PollerStatusEnum, string> pollerStatus = new Dictionary<PollerStatusEnum, string>();
            // OK maps to an empty string, so a lookup for OK succeeds with no text.
            pollerStatus.Add(PollerStatusEnum.OK, string.Empty);
            pollerStatus.Add(PollerStatusEnum.StoppedByAdmin, UnilockResources.UNILOCK_POLLING_STOPPED_BYUSER);
            pollerStatus.Add(PollerStatusEnum.StoppedDBChanged, UnilockResources.UNILOCK_POLLING_STOPPED_DATABASECHANGED);
            pollerStatus.Add(PollerStatusEnum.StoppedExpiredLic, UnilockResources.UNILOCK_POLLING_STOPPED_LICENSEEXPIRED);
            pollerStatus.Add(PollerStatusEnum.StoppedWritingLogFailed, UnilockResources.UNILOCK_POLLER_STOPPED_ERRORWRITINGLOG);

            pollerStatusDescriptions.Add("da-DK", pollerStatus);
        }

        bool m_Disposed;
        /// <summary>
        /// Null until first loaded and again after Dispose. LoadMachineInfo then fetches on the
        /// next read.
        /// </summary>
        dbPollerStatus m_PollerStatus = null;      

        /// <summary>
        /// Constructor
        /// </summary>
        internal ULPollerController()
        {
        }

        /// <summary>
        /// Event raised when client Tp status has been updated from monitoring or server pushed an update
        /// </summary>
        public event Action Updated;

        #region Properties
        /// <summary>
        /// Get if poller service is active
        /// </summary>
        public bool Active
        {
            get
            {
                // Fetches only if nothing is held yet; otherwise this reports the last known
                // status.
                LoadMachineInfo(false);
                return (m_PollerStatus.StatusNumber == PollerStatusEnum.OK);
            }
        }

        /// <summary>
        /// Get status of the poller service
        /// </summary>
        public PollerStatusEnum Status
        {
            get
            {
                LoadMachineInfo(false);
                return m_PollerStatus.StatusNumber;
            }
        }

        /// <summary>
        /// Get static status description to specific culture.
        /// WARNING! Can be problematic when client language and kernel language does not match!
        /// 
        /// </summary>
        /// <param name="culture"> The language culture as client and server should match!</param>
        /// <param name="statusID"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public static bool GetStatusDescription(CultureInfo culture, PollerStatusEnum statusID, out string description)
        {
            bool result = false;
            description = null;
            // Matched on the exact culture name, so a neutral culture such as "da" does not match.
            if (pollerStatusDescriptions.ContainsKey(culture.Name))
            {
                if (pollerStatusDescriptions[culture.Name].TryGetValue(statusID, out description))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Get status description for the current poller status
        /// </summary>
        /// <param name="culture"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public bool GetStatusDescription(CultureInfo culture, out string description)
        {
            LoadMachineInfo(false);
            if (m_PollerStatus != null)
                return GetStatusDescription(culture, m_PollerStatus.StatusNumber, out description);
            else
            {
                description = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Subscribe to polling state and service connection changes
        /// </summary>
        public void ListenToPoller()
        {
            // Call once per instance. Each call adds another pair of handlers, and Dispose removes
            // only one of each.
            ULServiceClient.UniqueInstance.EventDispatcher.PollingState += OnPollingStateChanged;

            // Add new service connection
            ULServiceClient.UniqueInstance.NewConnectionState += OnNewConnectionState;
        }

        /// <summary>
        /// Activate/suspend poller
        /// </summary>
        /// <param name="pollingStatus"></param>
        public void Activate(PollingStatusEnum pollingStatus)
        {
            ULServiceClient.UniqueInstance.Command.SetPollingActive(OperatorSession.SessionInfo, pollingStatus);
        }

        /// <summary>
        /// Returns the poller monitor which was running last: Workstation - MachineName etc.
        /// </summary>
        public string LastRunningPoller
        {
            get
            {
                LoadMachineInfo(false);
                return m_PollerStatus.LastStartedMachineName;
            }
        }

        /// <summary>
        /// Returns the service which is currently active: Workstation - MachineName etc.
        /// </summary>
        public string CurrentPoller
        {
            get
            {
                LoadMachineInfo(false);
                return m_PollerStatus.CurrentMachineName;
            }
        }

        #endregion // Properties

        /// <summary>
        /// Reload poller status from server and raise Updated
        /// </summary>
        public void Update()
        {
            // Forces a fetch even when a status is already held.
            LoadMachineInfo(true);
            Updated?.Invoke();
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose of object and related objects/event subscriptions.
        /// </summary>
        /// <remarks>
        /// Should be called when ULPollerController is no longer used.
        /// </remarks>
        public void Dispose()
        {
            // Repeated calls do nothing.
            if (!m_Disposed)
            {
                // Remove service connection subscribers.
                ULServiceClient.UniqueInstance.NewConnectionState -= OnNewConnectionState;
                // Remove poller event
                ULServiceClient.UniqueInstance.EventDispatcher.PollingState -= OnPollingStateChanged;

                // A later property read fetches the status from the server again.
                m_PollerStatus = null;
                m_Disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Called when service connection state changes
        /// </summary>
        /// <param name="service"></param>
        /// <param name="connected"></param>
        private void OnNewConnectionState(ULServiceType service, bool connected)
        {
            // Only a reconnect of the Command service re-attaches the handler. It is removed first
            // so it is never attached twice, whether or not it already was.
            if (service == ULServiceType.Command && connected)
            {
                // Subscribe to poller events in case poller has auto-restarted.
                ULServiceClient.UniqueInstance.EventDispatcher.PollingState -= OnPollingStateChanged;
                ULServiceClient.UniqueInstance.EventDispatcher.PollingState += OnPollingStateChanged;
            }
        }

        /// <summary>
        /// Polling state changed event
        /// </summary>
        /// <param name="obj"></param>
        private void OnPollingStateChanged(ULPollerServerEventArgs obj)
        {
            bool refresh = true;
            if (obj.PollerData is PollingState)
            {
                PollingState _state = (PollingState)obj.PollerData;
                // Running and Starting need no reload. Every other state, and any payload that is
                // not a PollingState, reloads the status.
                refresh = (_state.CurrentState != PollingStateEnum.Running) && (_state.CurrentState != PollingStateEnum.Starting);
            }

            if (refresh)
                LoadMachineInfo(true);

            // Raised on every state event, whether or not a reload happened.
            Updated?.Invoke();
        }

        #region Load / Update data

        #region MachineInfo
        /// <summary>
        /// Load cache with machine information: Name, MAC-address, IP address etc.
        /// </summary>
        /// <param name="refresh"></param>
        private void LoadMachineInfo(bool refresh)
        {
            // Without refresh, a fetch only happens when nothing is held. A placeholder set below
            // therefore stays until an explicit refresh.
            bool updateCache = (m_PollerStatus == null || refresh);
            // With no data service, a held status stays as it was.
            if (ULServiceClient.UniqueInstance.IsSystemReady() && updateCache && ULServiceClient.UniqueInstance.Data != null)
            {
                dbPollerStatus serverStatus;
                // A failed load keeps the previous status.
                if (ULServiceClient.UniqueInstance.Data.LoadPollerStatus(out serverStatus) == UniLockDBResult.OK)
                {
                    m_PollerStatus = serverStatus;
                }
            }

            if (m_PollerStatus == null)
            {
                // Placeholder used when nothing could be loaded. Its values are the type's
                // defaults.
                m_PollerStatus = new dbPollerStatus();
            }
        }

        #endregion

        #endregion // Load / Update data
    }
}
