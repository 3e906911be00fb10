/*
 * Holds the request state and authentication logic shared by all web request handlers. Query
 * assignment parses the request parameters, and each handler's endpoint then checks digest
 * authorization through DigestAuthenticationHandler, which uses the AuthorizationManager and
 * NonceHandler set on the instance. The authorized user is kept in m_ActiveUserInfo for later
 * steps in the same call, such as session lookup and encrypting the session ID. Session endpoints
 * create, reuse or sign out sessions through SessionHandler and return the session ID encrypted
 * with AES under the user's password. AddCacheInfo writes Expires, Last-Modified and Cache-Control
 * headers, and all of it does nothing when no WCF web context exists. UserInfo bundles an
 * operator, session, password and caller address, with equality over session, operator and
 * password.
 */
using System.Diagnostics;
using System.IO;
using System;
using System.Net;
using Syvoto.SharedLibrary.Web;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Net;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;
using Syvoto.UniLock.Server.ULServer.Properties;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    /// <summary>
    /// Per-request handler base: its fields hold the state of the current request, so one instance
    /// should serve one request at a time.
    /// </summary>
    public class BaseRequestHandler : IBaseRequestHandler
    {
        private const string SESSION_ID = "SessionID";
        private const string IV = "InitializationVector";

        protected readonly object m_ResourceLock = new object();
        /// <summary>
        /// Fallback identity used when digest authorization succeeds but yields no user, built from
        /// the request operator with an empty password and no session.
        /// </summary>
        private readonly UserInfo m_DefaultUserInfo;
        protected string m_Query;
        /// <summary>
        /// Default lifetime for cacheable replies; a zero span switches AddCacheInfo to no-cache
        /// headers.
        /// </summary>
        protected TimeSpan m_PageExpireTime = TimeSpan.FromDays(1);
        protected UserInfo m_ActiveUserInfo;
        protected List<KeyValuePair<string, string>> m_Parameters;

        public BaseRequestHandler(DomOperator requestOperator, BuiltInOperatorGroup operatorGroup)
        {
            this.m_DefaultUserInfo = new UserInfo(requestOperator, string.Empty, null, operatorGroup);
            this.m_Parameters = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Uses the built-in web request operator and operator group singletons as the default
        /// identity.
        /// </summary>
        public BaseRequestHandler() : this(WebServerRequestOperator.Instance, BuiltInOperatorGroup.Instance)
        { }

        public string AbsolutePath { get; set; }

        public string PathAndQuery { get; set; }

        public string Query
        {
            get
            {
                return this.m_Query;
            }

            // Every assignment reparses the whole query into m_Parameters, so parameters always
            // match the last query set; a later read of m_Parameters before any assignment sees an
            // empty list.
            set
            {
                this.m_Query = value;
                this.m_Parameters = HtmlReplyHandler.GetParameters(this.m_Query);
            }
        }

        public IAuthorizationManager AuthorizationManager { get; set; }

        public INonceHandler NonceHandler { get; set; }

        public ISessionHandler SessionHandler { get; set; }

        public string Realm
        {
            get
            {
                return "UniLock Webserver";
            }
        }

        public string AuthType()
        {
            var sc = OperationContext.Current.ServiceSecurityContext;
            var identity = "No security context";

            if (sc != null)
            {
                if (sc.IsAnonymous)
                    identity = "Anonymous";
                else
                    identity = sc.PrimaryIdentity.Name;
            }
            return identity;
        }

        /// <summary>
        /// Requires authorization first; if SessionHandler is not set, the status reported is
        /// BadCredentials. A session status reply is only produced when the user has an active
        /// session and its ID can be encrypted with that session's password; otherwise the caller
        /// gets BadRequest even though access was granted.
        /// </summary>
        public RequestResult GetSessionStatus()
        {
            RequestResult results;
            if (!this.CheckAccessGranted(out results, out this.m_ActiveUserInfo))
            {
                return results;
            }

            var sessionID = this.GetSessionId();
            SessionStatusEnum sessionStatus = SessionStatusEnum.BadCredentials;
            if (this.SessionHandler != null)
            {
                sessionStatus = this.SessionHandler.GetSessionStatus(sessionID);
            }

            // Status must always be fresh, so it is marked not cacheable.
            AddCacheInfo(TimeSpan.FromMilliseconds(0));

            string encryptedSessionId;
            string initializationVector;
            if (this.m_ActiveUserInfo != null && this.m_ActiveUserInfo.ActiveSession != null && GetEncryptedSessionId(sessionID, this.m_ActiveUserInfo.ActiveSession.Password, out encryptedSessionId, out initializationVector))
            {
                return new StatusResult(StatusIDEnum.OK, new SessionStatus(encryptedSessionId, initializationVector, sessionStatus, this.m_ActiveUserInfo.ActiveSession.Username, this.m_ActiveUserInfo.ActiveSession.Fullname));
            }
            
            return new StatusResult(StatusIDEnum.BadRequest);
        }

        public IWebServerReply UnknownPage()
        {
            DebugInfo.AddMethodInfo(string.Format("Ukendt webadresse: {0}{1}", this.AbsolutePath, this.Query), true);

            AddCacheInfo(TimeSpan.FromMilliseconds(0));

            return new HtmlReply(Resources.UnknownPage);
        }

        public Stream Favicon()
        {
            Stream favicon;
            lock (this.m_ResourceLock)
            {
                favicon = HtmlReplyHandler.IconToStream(Resources.favicon);
            }

            AddCacheInfo(this.m_PageExpireTime);

            return favicon;
        }

        public RequestResult ReportUserActivity(string SessionID)
        {
            throw new System.InvalidOperationException(DebugInfo.GetMethodInfo(string.Empty, false, 2));
        }

        /// <summary>
        /// Reuses the caller's session only when SessionHandler reports it Authenticated; otherwise
        /// a new session is created from the active operator's login name, password and object
        /// name. The new or reused ID is encrypted with the user's password and sent in the
        /// SessionID and InitializationVector headers, and the reply uses Created with the
        /// operator's object name as full name.
        /// </summary>
        public RequestResult SessionLogin()
        {
            RequestResult results;
            if (!this.CheckAccessGranted(out results, out this.m_ActiveUserInfo))
            {
                return results;
            }

            string sessionId = this.GetSessionId();

            Session session;
            if (this.IsExistingSession(sessionId))
            {
                session = this.SessionHandler.GetSession(sessionId);
            }
            else
            {
                session = this.SessionHandler.CreateSession(this.m_ActiveUserInfo.ActiveOperator.LoginName, this.m_ActiveUserInfo.ActiveOperator.Password, this.m_ActiveUserInfo.ActiveOperator.ObjectName);
            }

            string encryptedSessionId;
            string initializationVector;
            this.AddSessionID(session.ID, this.m_ActiveUserInfo.Password, out encryptedSessionId, out initializationVector);

            AddCacheInfo(TimeSpan.FromMilliseconds(0));

            return new StatusResult(StatusIDEnum.Created, new SessionStatus(encryptedSessionId, initializationVector, SessionStatusEnum.OK, session.Username, this.m_ActiveUserInfo.ActiveOperator.ObjectName));
        }

        public RequestResult SessionLogout()
        {
            RequestResult results;
            if (!this.CheckAccessGranted(out results, out this.m_ActiveUserInfo))
            {
                return results;
            }

            // With no active session GetSessionId gives an empty string, which is still passed to
            // the status lookup, and nothing is signed out unless that lookup reports
            // Authenticated.
            var sessionId = this.GetSessionId();
            if (this.IsExistingSession(sessionId))
            {
                this.SessionHandler.SignOut(sessionId);
            }

            AddCacheInfo(TimeSpan.FromMilliseconds(0));

            return new RequestResult(StatusIDEnum.OK);
        }

        public IWebServerReply RedirectToLoginPage()
        {
            AddCacheInfo(TimeSpan.FromMilliseconds(0));
            return new HtmlReply(Resources.RedirectToLoginPage_html);
        }

        public IWebServerReply EmptyJavascriptFile()
        {
            AddCacheInfo(TimeSpan.FromMilliseconds(0));
            return new JavaScriptReply(Resources.Unauthorized_js);
        }

        protected RequestResult LogError(RequestResult errorResult)
        {
            SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, "Webserver: Request failed - {0}", errorResult.ToString());

            return errorResult;
        }

        protected bool CheckImageAccessGranted(out Stream replyStream)
        {
            replyStream = null;

            return true;
        }

        protected Image GetUnknownImage(int width, int height)
        {
            var image = new Bitmap(width, height);
            AddCacheInfo(TimeSpan.FromMilliseconds(0));

            return image;
        }

        /// <summary>
        /// Maps the authorization outcome to a ready reply. Unauthorized builds a digest challenge
        /// with a fresh nonce and stale false; NonceExpired does the same with stale true, telling
        /// the client to retry with its credentials and the new nonce; InsufficientOperatorRights
        /// gives Forbidden. Any other non-authorized value leaves result null while still returning
        /// false.
        /// </summary>
        protected bool CheckAccessGranted(out RequestResult result, out UserInfo activeUserInfo)
        {
            result = null;

            AuthenticationResult autResult = this.CheckAccessGranted(out activeUserInfo);
            switch (autResult)
            {
                case AuthenticationResult.Unauthorized:
                    if (WebOperationContext.Current != null)
                    {
                        DebugInfo.AddMethodInfo(string.Format("BaseRequestHandler::CheckStatusAccessGranted - Access Denied for {0}", WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri));
                    }

                    result = new UnauthorizedRequestResult(this.AbsolutePath, new ServerDigestHeader(Realm, this.NonceHandler.GetNewNonce()), false);
                    break;

                case AuthenticationResult.InsufficientOperatorRights:
                    if (WebOperationContext.Current != null)
                    {
                        DebugInfo.AddMethodInfo(string.Format("BaseRequestHandler::CheckStatusAccessGranted - Access Denied for {0}. Insufficien operator rights", WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri));
                    }

                    result = new RequestResult(StatusIDEnum.Forbidden);
                    break;

                case AuthenticationResult.NonceExpired:
                    if (WebOperationContext.Current != null)
                    {
                        DebugInfo.AddMethodInfo(string.Format("BaseRequestHandler::CheckStatusAccessGranted - Access Denied for {0}. Nonce expired", WebOperationContext.Current.IncomingRequest.UriTemplateMatch.RequestUri));
                    }

                    result = new UnauthorizedRequestResult(this.AbsolutePath, new ServerDigestHeader(Realm, this.NonceHandler.GetNewNonce()), true);
                    break;
            }

            // Failed checks get no-cache headers so a challenge or refusal is never cached; a
            // successful check with no user falls back to the default identity, so activeUserInfo
            // is non-null whenever this returns true.
            if (autResult != AuthenticationResult.Authorized)
            {
                AddCacheInfo(TimeSpan.FromMilliseconds(0));
            } 
            else if (activeUserInfo == null)
            {
                activeUserInfo = this.m_DefaultUserInfo;
            }

            return autResult == AuthenticationResult.Authorized;
        }

        protected AuthenticationResult CheckAccessGranted(out UserInfo activeUserInfo)
        {
            // Without a web context the request is treated as POST for the digest check.
            var method = HttpRequestEnum.POST;
            if (WebOperationContext.Current != null)
            {
                method = ULAuthorizationManager.GetRequestMethod(WebOperationContext.Current.IncomingRequest.Method);
            }

            // A new authentication handler is built per check from the current
            // AuthorizationManager and NonceHandler, so both must be set before any endpoint runs.
            DigestAuthenticationHandler handler = new DigestAuthenticationHandler(this.AuthorizationManager, this.NonceHandler);
            return handler.CheckAuthorization(method, out activeUserInfo);
        }

        protected void AddCacheInfo(TimeSpan validTime)
        {
            if (WebOperationContext.Current == null)
                return;

            var validTill = DateTime.Now.Add(validTime);
            var response = WebOperationContext.Current.OutgoingResponse;

            response.Headers.Add("Last-Modified", this.GetBuildDateTime().ToString("R"));
            response.Headers.Add("Expires", validTill.ToString("R"));

            if (validTime == TimeSpan.FromMilliseconds(0))
            {
                response.Headers.Add("Cache-Control", "no-cache");
                response.Headers.Add("Cache-Control", "max-age=0");
                response.Headers.Add("pragma", "no-cache");
            }
            else
            {
                response.Headers.Add("Cache-Control", validTill.ToString("R"));
            }
        }

        protected static void AddAccessDenied()
        {
            WebOperationContext.Current.OutgoingResponse.Headers.Add("access", "denied");
        }

        /// <summary>
        /// Builds one "WWW-Authenticate: ..." line with realm, qop, nonce and stale, and adds it
        /// through the single-string header overload, which splits name and value at the colon.
        /// Returns false for null values, without a web context, or when adding throws; exceptions
        /// are traced, not rethrown.
        /// </summary>
        protected bool AddDigestToHeader(UnauthorizedRequestResult values)
        {
            bool success = false;

            try
            {
                if (values == null)
                    return false;

                StringBuilder combindedValues = new StringBuilder();
                combindedValues.Append("WWW-Authenticate: " + values.wwwAuthenticate + " ");
                combindedValues.Append("realm=\"" + values.realm + "\", ");
                combindedValues.Append("qop=\"" + values.qop + "\", ");
                combindedValues.Append("nonce=\"" + values.nonce + "\", ");
                combindedValues.Append("stale=\"" + values.stale + "\" ");

                if (WebOperationContext.Current != null)
                {
                    WebOperationContext.Current.OutgoingResponse.Headers.Add(combindedValues.ToString());
                    success = true;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(string.Format("BaseRequestHandler::AddDigestToHeader - Exception: {0}", ex.Message));
            }

            return success;
        }

        private bool IsExistingSession(string sessionId)
        {
            // Null IDs short-circuit before the session lookup; only the Authenticated status
            // counts as existing.
            return sessionId != null && this.SessionHandler.GetSessionStatus(sessionId) == SessionStatusEnum.Authenticated;
        }

        /// <summary>
        /// Returns an empty string, never null, when the active user has no session.
        /// </summary>
        private string GetSessionId()
        {
            if (this.m_ActiveUserInfo != null && this.m_ActiveUserInfo.ActiveSession != null)
                return this.m_ActiveUserInfo.ActiveSession.ID;

            return string.Empty;
        }

        private void AddSessionID(string sessionId, string password, out string encryptedSessionId, out string initializationVector)
        {
            // An empty password gives null outputs and no headers, and the reply body then carries
            // null session values.
            if (string.IsNullOrEmpty(password))
            {
                encryptedSessionId = null;
                initializationVector = null;
                return;
            }

            // Needs a live web context; unlike AddCacheInfo this has no null check.
            WebHeaderCollection headers = WebOperationContext.Current.OutgoingResponse.Headers;

            if (GetEncryptedSessionId(sessionId, password, out encryptedSessionId, out initializationVector))
            {
                headers.Add(SESSION_ID, encryptedSessionId);
                headers.Add(IV, initializationVector);

                DebugInfo.AddMethodInfo(string.Format("Added session id, encrypted: {0}, initialization vector: {1}", encryptedSessionId, initializationVector));
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning("Could not add session id, encryption failed");
            }
        }

        /// <summary>
        /// Encrypts with AES keyed from the password and returns the provider's IV as Base64, which
        /// the client needs to decrypt the ID. Only ArgumentNullException is caught, turning into
        /// empty strings and false; other exceptions propagate.
        /// </summary>
        private static bool GetEncryptedSessionId(string sessionId, string password, out string encryptedSessionId, out string initializationVector)
        {
            bool success = true;
            IEncryptionProvider encryptionProvider = Encryption.CreateAES(password);

            try
            {
                encryptedSessionId = encryptionProvider.Encrypt(sessionId);
                initializationVector = Convert.ToBase64String(encryptionProvider.IV);
            }
            catch (ArgumentNullException)
            {
                encryptedSessionId = string.Empty;
                initializationVector = string.Empty;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Derives a build time from the entry assembly version: Build counts days and Revision
        /// counts two-second steps from the base value. For example, Build 10 and Revision 1800
        /// give 10 days plus 3600 seconds after the base. Without an entry assembly it returns
        /// DateTime.MinValue.
        /// </summary>
        private DateTime GetBuildDateTime()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly == null)
                return DateTime.MinValue;

            Version version = assembly.GetName().Version;
            return new DateTime(2000, 1, 1).Add(new TimeSpan(TimeSpan.TicksPerDay * version.Build + //days
            2 * TimeSpan.TicksPerSecond * version.Revision));
        }
    }

    /// <summary>
    /// Identity of the caller for one request: operator, optional session and group, password, and
    /// a display name for the calling computer.
    /// </summary>
    public class UserInfo : IEquatable<UserInfo>
    {
        public UserInfo(DomOperator op, string password, Session session = null, DomOperatorGroup operatorGroup = null)
        {
            this.ActiveSession = session;
            this.ActiveOperator = op;
            this.ActiveOperatorGroup = operatorGroup;
            this.Password = password;
            string address = this.GetIncommingAddress();
            // ComputerName is "address (WEB_ACCESS text)" when the remote address is known, or
            // only the WEB_ACCESS text otherwise.
            this.ComputerName = string.IsNullOrEmpty(address) ? UnilockResources.WEB_ACCESS : address + " (" + UnilockResources.WEB_ACCESS + ")";
        }

        public Session ActiveSession { get; private set; }

        public DomOperator ActiveOperator { get; private set; }

        public string Password { get; set; }

        public string ComputerName { get; set; }

        public DomOperatorGroup ActiveOperatorGroup { get; set; }

        private string GetIncommingAddress()
        {
            string incomingAddress = string.Empty;

            if (OperationContext.Current != null)
            {
                // Reads the remote endpoint of the current WCF message and converts it to IPv4,
                // with localhost converted by the lookup helper.
                RemoteEndpointMessageProperty property = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                if (property != null)
                {
                    incomingAddress = IPLookup.GetAsIPv4_ConvertLocalHost(property.Address);
                }
            }

            return incomingAddress;
        }

        #region IEquatable<UserInfo> Members

        /// <summary>
        /// Equality uses session, operator and password only; operator group and ComputerName are
        /// ignored, so the same user from two addresses compares equal.
        /// </summary>
        public bool Equals(UserInfo other)
        {
            return other != null && object.Equals(this.ActiveSession, other.ActiveSession) && object.Equals(this.ActiveOperator, other.ActiveOperator) && string.Equals(this.Password, other.Password);
        }

        #endregion

        /// <summary>
        /// Hashes the same three members that Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            HashCode buffer =new HashCode(this.ActiveSession, this.ActiveOperator, this.Password);
            return buffer.Value;
        }

        public override string ToString()
        {
            return string.Format("UserInfo: {0}", GetHashCode());
        }

        public override bool Equals(object obj)
        {
            // Non-UserInfo arguments fall back to reference equality.
            return (obj is UserInfo) ? this.Equals(obj as UserInfo) : base.Equals(obj);
        }
    }
}
