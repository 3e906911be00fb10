/*
 * Extends the shared session handler so web requests can authenticate with a session id in place
 * of a Digest user name. It also writes operator login and logout entries when sessions are
 * created or removed. CheckUser finds sessions for the given id and checks the Digest response
 * against each session's key. On success it loads the operator and builds the UserInfo. The result
 * and the user are kept per thread, so concurrent requests on different threads do not see each
 * other's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    public class ULSessionHandler : SessionHandler, IULUserValidator
    {
        private readonly string m_Realm;
        private readonly IOperatorHandler m_OperatorHandler;

        /// <summary>
        /// Per-thread flags; a value set while handling one request stays on that thread until the
        /// next CheckUser call overwrites it.
        /// </summary>
        private readonly ThreadLocal<bool> m_UserValidated = new ThreadLocal<bool>();
        private readonly ThreadLocal<UserInfo> m_ActiveUserInfo = new ThreadLocal<UserInfo>();

        public bool UserValidated { get { return m_UserValidated.Value; } private set { m_UserValidated.Value = value; } }
        public WebServerPolicy Policy { get; set; }

        /// <summary>
        /// Subscribes to the base class events, so every session created or removed by the base
        /// handler is written to the operator log.
        /// </summary>
        public ULSessionHandler(string realm, TimeSpan timeOut, TimeSpan maxSessionLifetime, IOperatorHandler operatorHandler, ISessionPropertiesGenerator sessionPropertiesGenerator = null)
            : base(timeOut, maxSessionLifetime, sessionPropertiesGenerator)
        {
            m_Realm = realm;
            m_OperatorHandler = operatorHandler;
            base.SessionCreated += OnSessionCreated;
            base.SessionRemoved += OnSessionRemoved;
        }

        /// <summary>
        /// Stores the outcome in the thread-local UserValidated before returning it.
        /// </summary>
        public bool CheckUser(ClientDigestHeader clientDigestHeader, out UserInfo activeUserInfo)
        {
            UserValidated = CheckSession(clientDigestHeader, out activeUserInfo);
            return UserValidated;
        }

        public UserInfo ActiveUserInfo { get { return m_ActiveUserInfo.Value; } private set { m_ActiveUserInfo.Value = value; } }
        /// <summary>
        /// ActiveUserInfo is reset first, so a failed check never leaves the previous request's
        /// user on this thread.
        /// </summary>
        private bool CheckSession(ClientDigestHeader clientDigestHeader, out UserInfo activeUserInfoOutput)
        {
            var isAuthenticated = false;
            activeUserInfoOutput = null;
            ActiveUserInfo = null;
            if (clientDigestHeader == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(clientDigestHeader.Username))
            {
                if (SyvotoTrace.Tracer != null)
                {
                    SyvotoTrace.Tracer.TraceInformation(string.Format("ULSessionHandler::CheckSession - Username is empty"));
                }
                return false;
            }

            // Strips the "session_id:" prefix, e.g. "session_id: abc" becomes "abc"; a name
            // without the prefix is used as given.
            var username = clientDigestHeader.Username.Replace("session_id:", "").Trim();
            if (string.IsNullOrEmpty(username))
            {
                if (SyvotoTrace.Tracer != null)
                {
                    SyvotoTrace.Tracer.TraceInformation(string.Format("ULSessionHandler::CheckSession - Session id is empty"));
                }
                return false;
            }

            // Compares names case-insensitively through ToLower; each matching session's key
            // serves as the Digest secret.
            foreach (var pair in m_Sessions.Where(u => u.Value.Username.ToLower() == username.ToLower()))
            {
                Digest digest = new Digest(m_Realm);

                if (digest.Check(clientDigestHeader, pair.Key))
                {
                    // A session whose digest matches but whose status is not Authenticated still
                    // ends the search, and the method returns false.
                    var status = GetSessionStatus(pair.Key);
                    if (status == SessionStatusEnum.Authenticated)
                    {
                        isAuthenticated = true;
                        // SessionUsed is called only for authenticated sessions.
                        SessionUsed(pair.Key);

                        DomOperator op;
                        DomOperatorGroup operatorGroup;
                        List<DomOperatorRight> rights;
                        // The load result is not checked, so op and operatorGroup hold whatever
                        // the database call returned.
                        m_OperatorHandler.LoadOperatorFromDb(pair.Value.Username, out op, out operatorGroup,out rights);
                        ActiveUserInfo = activeUserInfoOutput = new UserInfo(op, pair.Value.Password, pair.Value, operatorGroup);
                    }
                    // Logged once per call for the first digest match, with null user info when
                    // the session was not authenticated.
                    LogOperatorAuthenticated(ActiveUserInfo, status);
                    // Only the first session whose digest matches is considered, even if more
                    // sessions share the name.
                    break;
                }
            }
            return isAuthenticated;
        }

        /// <summary>
        /// Missing operator or session parts are logged as empty strings instead of failing.
        /// </summary>
        private void LogOperatorAuthenticated(UserInfo userInfo, SessionStatusEnum status)
        {
            string operatorName = string.Empty;
            string sessionId = string.Empty;
            if (userInfo != null)
            {
                if (userInfo.ActiveOperator != null)
                {
                    operatorName = userInfo.ActiveOperator.ObjectName;
                }

                if (userInfo.ActiveSession != null)
                {
                    sessionId = userInfo.ActiveSession.ID;
                }
            }
            DebugInfo.AddMethodInfo(string.Format("Session status {0}: Operator {1}, Session {2}", status, operatorName, sessionId));

        }

        /// <summary>
        /// Logs the logout for a database operator when one matches the session's user name.
        /// Otherwise it falls back to the built-in request operator, but only when both login name
        /// and full name match; any other case writes a warning.
        /// </summary>
        private void OnSessionRemoved(Session session)
        {
            DomOperator op;
            DomOperatorGroup operatorGroup;
            List<DomOperatorRight> rights;

            if (m_OperatorHandler.LoadOperatorFromDb(session.Username, out op, out operatorGroup, out rights) == true)
            {
                var userInfo = new UserInfo(op, "", session, operatorGroup);
                m_OperatorHandler.LogOut(userInfo);
            }
            else
            {
                if (session.Username == WebServerRequestOperator.Instance.LoginName
                    && session.Fullname == WebServerRequestOperator.Instance.ObjectName)
                {
                    var userInfo =
                        new UserInfo(
                            WebServerRequestOperator.Instance,
                            WebServerRequestOperator.Instance.Password, session, BuiltInOperatorGroup.Instance);
                    m_OperatorHandler.LogOut(userInfo);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceWarning("Session removed failed loging operator: {0}", session);
                }
            }
        }

        /// <summary>
        /// Mirrors OnSessionRemoved for login; the warning here is written only when a tracer
        /// exists.
        /// </summary>
        private void OnSessionCreated(Session session)
        {
            DomOperator op;
            DomOperatorGroup operatorGroup;
            List<DomOperatorRight> rights;
            if (m_OperatorHandler.LoadOperatorFromDb(session.Username, out op, out operatorGroup, out rights) == true)
            {
                var userInfo = new UserInfo(op, "", session, operatorGroup);
                m_OperatorHandler.LogIn(userInfo);
            }
            else
            {
                if (session.Username == WebServerRequestOperator.Instance.LoginName
                    && session.Fullname == WebServerRequestOperator.Instance.ObjectName)
                {
                    var userInfo =
                        new UserInfo(
                            WebServerRequestOperator.Instance,
                            WebServerRequestOperator.Instance.Password, session, BuiltInOperatorGroup.Instance);
                    m_OperatorHandler.LogIn(userInfo);
                }
                else
                {
                    if (SyvotoTrace.Tracer != null)
                    {
                        SyvotoTrace.Tracer.TraceWarning("Session created failed loging operator: {0}", session);
                    }
                }
            }
        }
    }
}
