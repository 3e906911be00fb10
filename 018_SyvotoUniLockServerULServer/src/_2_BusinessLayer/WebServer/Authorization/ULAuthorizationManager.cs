/*
 * Decides web access by choosing one of two validators for each request, running that validator's
 * user check, and mapping the HTTP verb, request path and server policy to an
 * AuthenticationResult. CheckAuthorization uses the session validator when the digest username
 * contains "session_id:", and the user validator otherwise. CheckAccessCore, the WCF hook, always
 * uses the user validator and only logs its verdict, because it returns true in every case. The
 * chosen validator is kept in one shared field, so selecting it, checking with it and evaluating
 * the result all happen under a single lock.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using SharedLibrary.Crypto;
    using SharedLibrary.Diagnostics;
    using SharedLibrary.Web;
    using UniLock.Common.Types.DataContracts.Enums;
    using _2_BusinessLayer.WebServer.RequestHandler;

    public class ULAuthorizationManager : ServiceAuthorizationManager, IAuthorizationManager
    {
        private const string REQUEST_TYPE = "RequestType";
        private readonly Uri m_BaseUri;
        private readonly IULUserValidator m_UserValidator;
        private readonly IULUserValidator m_SessionHandler;
        /// <summary>
        /// This field is reassigned on every call and read later in CheckUserHasRights, so it is
        /// only touched while m_ValidatorLock is held.
        /// </summary>
        private IULUserValidator m_Validator;
        private readonly object m_ValidatorLock = new object();

        /// <summary>
        /// These verbs count as view-only, so a user with Read rights may use them.
        /// </summary>
        private readonly List<HttpRequestEnum> m_ReadOnlyHttpRequests = new List<HttpRequestEnum>()
        { HttpRequestEnum.GET, HttpRequestEnum.OPTIONS };

        /// <summary>
        /// These paths are compared exactly, with no normalisation, against the digest URL or the
        /// message LocalPath, so letter case and trailing slashes matter.
        /// </summary>
        private readonly List<string> m_ViewOnlyMethods = new List<string>()
        { "/Pages/Session/Login", "/Pages/Session/Logout" };


        public ULAuthorizationManager(Uri baseUri, WebServerPolicy policy, IULUserValidator userValidator, IULUserValidator sessionHandler) : base()
        {
            Policy = policy;
            m_BaseUri = baseUri;
            m_UserValidator = userValidator;
            m_SessionHandler = sessionHandler;
            m_Validator = m_UserValidator;
        }


        public WebServerPolicy Policy { get; set; }

        public AuthenticationResult CheckAuthorization(ClientDigestHeader clientDigestHeader, HttpRequestEnum requestMethod, out UserInfo activeUserInfo)
        {
            // Without the lock, another thread could swap m_Validator between the check and the
            // rights evaluation, and the rights of the wrong user would be used.
            lock (m_ValidatorLock)
            {
                SetUserValidator(clientDigestHeader);
                // The boolean result is ignored; the outcome reaches IsUserAuthorized through the
                // validator's UserValidated and ActiveUserInfo.
                m_Validator.CheckUser(clientDigestHeader, out activeUserInfo);
                var isGetOrLogin = IsRequestViewOnlyOrLogin(requestMethod, clientDigestHeader.DigestUrl);
                return IsUserAuthorized(isGetOrLogin);
            }
        }

        private void SetUserValidator(ClientDigestHeader clientDigestHeader = null)
        {
            // A null header, as in CheckAccessCore, always selects the user validator.
            if (clientDigestHeader != null && IsSessionCall(clientDigestHeader))
            {
                m_Validator = m_SessionHandler;
            }
            else
            {
                m_Validator = m_UserValidator;
            }
        }

        private bool IsSessionCall(ClientDigestHeader clientDigestHeader)
        {
            // The match is case-insensitive and may sit anywhere in the name, e.g.
            // "Session_ID:abc" or "x session_id:1" both count.
            return !string.IsNullOrEmpty(clientDigestHeader.Username)
                   && clientDigestHeader.Username.ToLower().IndexOf("session_id:", StringComparison.Ordinal) >= 0;
        }

        protected override bool CheckAccessCore(OperationContext operationContext)
        {

            var message = operationContext.RequestContext.RequestMessage;

            lock (m_ValidatorLock)
            {
                // There is no digest header here, so the verdict depends on whatever UserValidated
                // state the user validator kept from its last Validate or CheckUser call.
                SetUserValidator();
                var reqMethod = GetRequestMethod(message);
                var isGetOrLogin = IsRequestViewOnlyOrLogin(reqMethod, operationContext.IncomingMessageHeaders.To.LocalPath);
                if (IsUserAuthorized(isGetOrLogin) == AuthenticationResult.Authorized)
                {
                    DebugInfo.AddMethodInfo($"ULAuthorizationManager::Access granted for {GetRequestMethod(message)}:{message.Properties.Via}");
                }
                else
                {
                    DebugInfo.AddMethodInfo($"ULAuthorizationManager::Access denied for {GetRequestMethod(message)}:{message.Properties.Via}");
                }
            }
            // Access is never blocked at this point; the grant or deny result above is only
            // written to the debug log.
            return true;
        }

        private AuthenticationResult CheckUserHasRights(bool isGetOrLogin)
        {
            if (m_Validator != null && m_Validator.UserValidated)
            {
                // SingleOrDefault throws if an operator group has more than one matching right; a
                // null anywhere in the chain leaves allowed null.
                var allowed = m_Validator.ActiveUserInfo?.ActiveOperatorGroup?.OperatorRights?
                    .SingleOrDefault(right => right.RightObjectType == UniLockObjectType.Application && right.SubRightObjectType == UniLockObjectType.WebAccess);

                // ReadWrite always passes, while Read passes only for view-only requests. For
                // example, a POST to "/Pages/Foo" with Read gives InsufficientOperatorRights.
                if (allowed?.AccessRight == AccessRight.ReadWrite ||
                    (isGetOrLogin && allowed?.AccessRight == AccessRight.Read))
                {
                    return AuthenticationResult.Authorized;
                }

                return AuthenticationResult.InsufficientOperatorRights;
            }
            // Unauthorized means no validated user, as distinct from a validated user who lacks
            // rights.
            return AuthenticationResult.Unauthorized;
        }

        private AuthenticationResult IsUserAuthorized(bool isGetOrLogin)
        {
            // Any policy value not handled below leaves the result Unauthorized.
            var isAllowed = AuthenticationResult.Unauthorized;

            switch (Policy)
            {
                case WebServerPolicy.AllUserMustBeAuthorized:
                    isAllowed = CheckUserHasRights(isGetOrLogin);
                    break;

                case WebServerPolicy.AnonymousGetsReadOnly:
                    if (isGetOrLogin)
                    {
                        isAllowed = AuthenticationResult.Authorized;
                    }
                    else
                    {
                        // False is passed here because this branch is only reached for requests
                        // that are not view-only.
                        isAllowed = CheckUserHasRights(false);
                    }
                    break;

                case WebServerPolicy.AnonymousAllowed:
                    isAllowed = AuthenticationResult.Authorized;
                    break;
            }

            return isAllowed;
        }

        /// <summary>
        /// Despite its name, method is a request path such as "/Pages/Session/Login", not an HTTP
        /// verb.
        /// </summary>
        private bool IsRequestViewOnlyOrLogin(HttpRequestEnum requestMethod, string method)
        {
            if (m_ReadOnlyHttpRequests.Contains(requestMethod) || m_ViewOnlyMethods.Contains(method))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The template is matched relative to m_BaseUri; a null match means no match and gives
        /// false.
        /// </summary>
        private bool CheckMatch(UriTemplate template, Uri matchUri, out UriTemplateMatch match)
        {
            match = template.Match(m_BaseUri, matchUri);
            return match != null;
        }


        public static HttpRequestEnum GetRequestMethod(string method)
        {

            // Uppercasing lets "get" map to GET; a null method throws a NullReferenceException.
            var methodUpper = method.ToUpper();
            switch (methodUpper)
            {
                case "GET":
                    return HttpRequestEnum.GET;

                case "PUT":
                    return HttpRequestEnum.PUT;

                case "POST":
                    return HttpRequestEnum.POST;

                case "DELETE":
                    return HttpRequestEnum.DELETE;

                case "OPTIONS":
                    return HttpRequestEnum.OPTIONS;

                default:
                    break;
            }
            // Verbs not listed, such as HEAD or PATCH, become NONE, which is not treated as
            // view-only.
            return HttpRequestEnum.NONE;
        }


        private HttpRequestEnum GetRequestMethod(Message msg)
        {
            // If the property is not an HttpRequestMessageProperty, "as" yields null and NONE is
            // returned.
            var hreqProp = msg.Properties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
            if (hreqProp != null)
            {
                return GetRequestMethod(hreqProp.Method);
            }
            return HttpRequestEnum.NONE;
        }
    }
}
