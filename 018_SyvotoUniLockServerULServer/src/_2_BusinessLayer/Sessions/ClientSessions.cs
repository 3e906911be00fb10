/*
 * Keeps a process-wide registry of connected client sessions keyed by session Guid, plus a
 * separate session for this server's own poller service. AddSession hooks each session's
 * Disconnected and Timeout events so either one removes it again, then logs the connection and
 * raises SessionAdded. RemoveSession reverses this in order: it logs, unhooks, removes, disposes
 * and raises SessionRemoved. Public mutators are synchronized on the instance, dictionary reads
 * lock the dictionary itself, and the read properties return copies. GetCurrentSession finds the
 * caller's session through a WCF message header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.ServiceModel;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Dotnet.Extensions;
using Syvoto.SharedLibrary.Net;
using Syvoto.SharedLibrary.ServiceModel;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions
{
    public class ClientSessions
    {
        #region Singleton
        /// <summary>
        /// Holds the single instance; Instance creates it on first read.
        /// </summary>
        public sealed class ClientSessionsSingleton
        {
            internal static ClientSessions Singleton;
            static ClientSessionsSingleton() { }
        }
        public static ClientSessions Instance
        {
            get
            {
                // On the first read the object is built with the global tracer and the server's
                // activity log handler, so ServerController's components must exist by then.
                if (ClientSessionsSingleton.Singleton == null)
                {
                    New();
                }

                return ClientSessionsSingleton.Singleton;
            }
        }
        static void New()
        {
            ClientSessionsSingleton.Singleton = new ClientSessions(
                    SyvotoTrace.Tracer,
                    ServerController.ServerComponents.BizManager.ActivityLogHandler);
        }
        /// <summary>
        /// Protected so outside code goes through Instance; it sets static fields, so constructing
        /// again replaces the tracer, log handler and session dictionary for every instance.
        /// </summary>
        protected ClientSessions(ISyvotoTraceSource tracer, IActivityLogHandler activityLogHandler)
        {
            _tracer = tracer;
            _activityLogHandler = activityLogHandler;

            CreatePollerSession();

            _clientSessions = new Dictionary<string, ClientSession>();
        }

        #endregion Singleton

        #region Variables
        private static ISyvotoTraceSource _tracer;
        private static IActivityLogHandler _activityLogHandler;

        /// <summary>
        /// Keyed by ClientSession.Guid and also used as the lock object for reads and writes of the
        /// collection.
        /// </summary>
        private static Dictionary<string, ClientSession> _clientSessions;
        /// <summary>
        /// Not stored in _clientSessions, so it never appears in SessionList, Count or the
        /// workstation count.
        /// </summary>
        private ClientSessionBase m_PollerSession;
        #endregion Variables

        #region events
        public event Action<ClientSession> SessionAdded;
        public event Action<ClientSession> SessionRemoved;
        #endregion events

        #region Properties

        /// <summary>
        /// Gets the all available sessions.
        /// </summary>
        /// <value>All sessions.</value>
        public List<ClientSession> SessionList
        {
            get
            {
                List<ClientSession> list;
                lock (_clientSessions)
                {
                    // Copied under the lock so callers can iterate the list while sessions are
                    // added or removed.
                    list = _clientSessions.Values.ToList();
                }

                return list;
            }
        }

        public ClientSessionBase PollerSession
        {
            get
            {
                // Every read refreshes the poller session's ping before handing it out.
                m_PollerSession.UpdatePing();
                return m_PollerSession;
            }
        }

        private void CreatePollerSession()
        {
            // Describes this server machine: the poller-service software number, the local machine
            // name, the process's Windows account and IPLookup's address for the machine name.
            ClientIdentity poller = new ClientIdentity(
                SoftwareNumber.PollerService,
                System.Environment.MachineName,
                GetWindowsUser(),
                IPLookup.IPFromMachineName,
                true);
            m_PollerSession = new ClientSessionBase("PollerService", poller);
        }

        private static string GetWindowsUser()
        {
            // The account the server process runs under, not a remote client's.
            return WindowsIdentity.GetCurrent().Name;
        }

        public int Count
        {
            get
            {
                int count;
                lock (_clientSessions)
                {
                    count = _clientSessions.Count;
                }

                return count;
            }
        }

        /// <summary>
        /// Counts sessions that are not InstallPCs and not part of the limit check, also all connections from the same host should only count as one if the windows user differs
        /// </summary>
        public int ActiveExtraWorkstationCount
        {
            get
            {
                int nrExtraWorkstationLogins = 0; // Keeps track of how many workstation logins are currently being used
                int nrInstallationPCs = 0;        // Keeps track of how many installation PCs are currently being used
                HashSet<string> extraPCUsage = new HashSet<string>();

                // Example: two install-PC sessions, two sessions from host H with user A and one
                // from H with user B give 0 + 1 + 1 + 1 = 3. ValidSessions already skips sessions
                // without a remote address or Windows user, so those never count.
                foreach (var session in ValidSessions)
                {
                    string ipV4Address = IPLookup.GetAsIpV4Address(session.RemoteAddress);
                    // Install-PC sessions ignore host and user: the first one found is not
                    // counted, and every later one adds one, whatever address it comes from.
                    if (session.IsInstallPC)
                    {
                        nrInstallationPCs++;
                        if (!extraPCUsage.Contains(ipV4Address))
                        {
                            extraPCUsage.Add(ipV4Address);
                        }

                        // Keep track of all connections from the Installation PC as it may be running Poller Emulator...
                        if (nrInstallationPCs > 1)
                        {
                            nrExtraWorkstationLogins++;
                        }
                    }
                    else
                    {
                        // Other sessions count once per distinct address and Windows user pair, so
                        // repeated logins by one user on one host add nothing, while another user
                        // on the same host adds one.
                        string ipWindowsUserCombination = $"{ipV4Address}+{session.WindowsUser}";
                        if (!extraPCUsage.Contains(ipWindowsUserCombination))
                        {
                            extraPCUsage.Add(ipWindowsUserCombination);
                            nrExtraWorkstationLogins++;
                        }
                    }
                }

                return nrExtraWorkstationLogins;
            }
        }
        #endregion Properties

        #region Public methods

        /// <summary>
        /// Adds a session to the current collection, if it doesnt already exist.
        /// </summary>
        /// <param name="session">the session to add</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool AddSession(ClientSession session)
        {
            // Synchronized locks the instance for the whole method; the inner lock also keeps out
            // readers such as SessionList and Count, which take only the dictionary lock.
            bool success = false;
            try
            {
                lock (_clientSessions)
                {
                    // A session whose Guid is already stored is rejected with false and is neither
                    // hooked nor logged again.
                    if (DoesSessionExists(session))
                    {
                        return false;
                    }
                    // Hooked before it becomes visible in the dictionary, so a Disconnected or
                    // Timeout raised from then on reaches RemoveSession.
                    HookClientSession(session);
                    _clientSessions[session.Guid] = session;
                }

                // Runs outside the dictionary lock, after the session is stored.
                session.Added();

                success = true;

                LogClientConnected(session);
            }
            catch (Exception ex)
            {
                // An exception thrown before success is set is traced, not rethrown, and leaves
                // success false, so SessionAdded is not raised.
                _tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            if (success)
            {
                // Raised only after the try block completes successfully, and outside the
                // dictionary lock.
                OnNewClientAdded(session);
            }

            return success;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveSession(ClientSession session)
        {
            bool result = false;
            try
            {
                // Unknown Guids are only traced as a warning and return false; nothing is unhooked
                // or disposed.
                if (false == DoesSessionExists(session))
                {
                    _tracer.TraceWarning(DebugInfo.GetMethodInfo("Aborted, client session  Id={0}  not found",
                        false, 2, session.Id));
                    return false;
                }

                LogClientDisconnected(session);

                // Unhooked before removal and disposal, so any Disconnected or Timeout the session
                // raises afterwards no longer reaches RemoveSession.
                UnhookClientSession(session);
                session.Removing();

                lock (_clientSessions)
                {
                    _clientSessions.Remove(session.Guid);
                }

                result = true;

                // Disposes only sessions not already disposed; Removed and SessionRemoved follow,
                // so handlers get a session that is out of the dictionary and disposed.
                DisposeSession(session);

                session.Removed();
                SessionRemoved?.Invoke(session);
            }
            catch (Exception ex)
            {
                // An exception is traced; the result stays false only if it came before the
                // dictionary removal.
                _tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, ex));
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveSession(string sessionGuid)
        {
            // Returns false without removing anything when the Guid is null, empty or not stored.
            return GetSessionByGuid(sessionGuid, out var session) && RemoveSession(session);
        }

        private IEnumerable<ClientSession> ValidSessions
        {
            get
            {
                IEnumerable<ClientSession> sessions;
                lock (_clientSessions)
                {
                    // The filter runs and the result is copied while the lock is held.
                    sessions = _clientSessions.Values
                        .Where(cs => cs != null && !string.IsNullOrEmpty(cs.RemoteAddress) && !string.IsNullOrEmpty(cs.WindowsUser))
                        .ToList();
                }
                return sessions;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetCurrentSession(out ClientSession currentSession)
        {
            bool bRet = false;
            // Taken from a header of the current WCF call; a null or empty value makes
            // GetSessionByGuid return false.
            string sessionId = GetCurrentSessionGuid();
            currentSession = null;

            try
            {
                bRet = GetSessionByGuid(sessionId, out currentSession);
            }
            catch (Exception ex)
            {
                _tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            if (currentSession == null)
            {
                // A failed lookup passes InitAddress's host name and source address to DebugInfo
                // for diagnosis.
                DebugInfo.AddMethodInfo("Session not found: ID={0}, IP={1}", true, 0, InitAddress.HostName, InitAddress.SourceAddress);
            }

            return bRet;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool GetSessionByGuid(string sessionId, out ClientSession session)
        {
            session = null;
            try
            {
                // Null or empty ids skip the lookup and return false.
                if (!string.IsNullOrEmpty(sessionId))
                {
                    lock (_clientSessions)
                    {
                        _clientSessions.TryGetValue(sessionId, out session);
                    }
                }
            }
            catch (Exception ex)
            {
                _tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }
            
            return session != null;
        }

        /// <summary>
        /// Static, so it can be used without touching Instance; it reads the session Guid header of
        /// the current call.
        /// </summary>
        public static string GetCurrentSessionGuid()
        {
            return WcfUtils.GetHeaderData(WcfUtils.AddressHeader_UniLockClient, WcfUtils.NameSpace_SessionGuid);
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Hooked to each stored session's Timeout event in AddSession; it removes the session by
        /// id and traces any exception instead of passing it back to the code that raised the
        /// event.
        /// </summary>
        private void OnClientSessionTimeout(string sessionId)
        {
            try
            {
                RemoveSession(sessionId);
            }
            catch (Exception ex)
            {
                _tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}, Id={1}",
                    false, 2, ex, sessionId));
            }
        }

        /// <summary>
        /// Same removal path, for the session's Disconnected event.
        /// </summary>
        private void OnClientSessionDisconnected(string sessionId)
        {
            try
            {
                RemoveSession(sessionId);
            }
            catch (Exception ex)
            {
                _tracer.TraceError(DebugInfo.GetMethodInfo("Exception: {0}, Id={1}",
                    false, 2, ex, sessionId));
            }
        }

        private void OnNewClientAdded(ClientSession session)
        {
            // Raised only from AddSession after a successful add.
            SessionAdded?.Invoke(session);
        }

        private static void DisposeSession(ClientSession session)
        {
            if (false == session.Disposed)
            {
                session.Dispose();
            }
        }

        private void HookClientSession(ClientSession session)
        {
            session.Disconnected += OnClientSessionDisconnected;
            session.Timeout += OnClientSessionTimeout;
        }

        private void UnhookClientSession(ClientSession session)
        {
            session.Disconnected -= OnClientSessionDisconnected;
            session.Timeout -= OnClientSessionTimeout;
        }

        /// <summary>
        /// Failures while writing the connect entry are traced as warnings and never abort
        /// AddSession.
        /// </summary>
        private static void LogClientConnected(ClientSession session)
        {
            try
            {
                var entry = new dbLogEntry(PollingLogNumber.UniLockClientConnecting);
                entry.SaveLog = true; // To debugLogDB
                entry.SetStringValue(ElementStringValues.Hostname, session.ClientHostname);
                entry.SetStringValue(ElementStringValues.WindowsUser, session.WindowsUser);
                entry.SetStringValue(ElementStringValues.RemoteAddress, session.RemoteAddress);
                _activityLogHandler.AddLog(entry);
            }
            catch (Exception ex)
            {
                _tracer.TraceWarning(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, ex));
            }
        }

        /// <summary>
        /// Same as the connect entry but with the disconnect log number; failures never abort
        /// RemoveSession.
        /// </summary>
        private static void LogClientDisconnected(ClientSession session)
        {
            try
            {
                var entry = new dbLogEntry(PollingLogNumber.UniLockClientDisconnected);
                entry.SaveLog = true; // To debugLogDB
                entry.SetStringValue(ElementStringValues.Hostname, session.ClientHostname);
                entry.SetStringValue(ElementStringValues.WindowsUser, session.WindowsUser);
                entry.SetStringValue(ElementStringValues.RemoteAddress, session.RemoteAddress);
                _activityLogHandler.AddLog(entry);
            }
            catch (Exception ex)
            {
                _tracer.TraceWarning(DebugInfo.GetMethodInfo("Exception: {0}", false, 2, ex));
            }
        }
        /// <summary>
        /// Takes no lock itself; AddSession calls it inside the _clientSessions lock, while
        /// RemoveSession holds only the method-level Synchronized lock.
        /// </summary>
        private bool DoesSessionExists(ClientSession session)
        {
            return GetSession(session.Guid) != null;
        }

        private ClientSession GetSession(string guid)
        {
            // Linear scan for the key; returns null when no session has that Guid.
            return _clientSessions
                .Where(s => s.Key == guid)
                .Select(s => s.Value)
                .FirstOrDefault();
        }
        #endregion Private methods
    }
}
