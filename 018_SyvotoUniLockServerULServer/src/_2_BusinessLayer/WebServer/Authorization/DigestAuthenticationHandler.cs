/*
 * Decides whether an incoming web request may proceed using HTTP Digest credentials. It reads the
 * Authorization header from the current WCF web operation context and parses its comma-separated
 * key=value pairs into a ClientDigestHeader. It then asks the nonce handler whether the nonce and
 * counter are acceptable, and only then hands the header to the authorization manager. Parse
 * errors are swallowed, so a missing or malformed header yields a header object with unset fields
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel.Web;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    /// <summary>
    /// Holds no per-request state, so one instance can serve many requests; everything
    /// request-specific is read from WebOperationContext.Current at call time.
    /// </summary>
    public class DigestAuthenticationHandler
    {
        /// <summary>
        /// When null, authorization is treated as switched off and every request is authorized.
        /// </summary>
        private readonly IAuthorizationManager m_AuthorizationManager;
        /// <summary>
        /// When null and the policy is not AllowAll, every request is rejected.
        /// </summary>
        private readonly INonceHandler m_NonceHandler;

        public DigestAuthenticationHandler(IAuthorizationManager authorizationManager, INonceHandler nonceHandler)
        {
            m_AuthorizationManager = authorizationManager;
            m_NonceHandler = nonceHandler;
        }

        /// <summary>
        /// The checks run in a fixed order: missing manager, then AllowAll policy, then missing
        /// nonce handler, then nonce validity, and only last the credentials. activeUserInfo is set
        /// only when the manager is consulted.
        /// </summary>
        public AuthenticationResult CheckAuthorization(HttpRequestEnum requestMethod, out UserInfo activeUserInfo)
        {
            activeUserInfo = null;
            AuthenticationResult result = AuthenticationResult.Unauthorized;

            if (m_AuthorizationManager == null)
            {
                return AuthenticationResult.Authorized;
            }

            if (m_AuthorizationManager.Policy == Syvoto.UniLock.Common.Types.DataContracts.Enums.WebServerPolicy.AllowAll)
            {
                return AuthenticationResult.Authorized;
            }

            if (m_NonceHandler == null)
            {
                return AuthenticationResult.Unauthorized;
            }

            // Parsing happens after the short-circuit checks, so requests that are let through by
            // policy never touch the header.
            ClientDigestHeader clientDigestHeader = GetClientDigestHeader(requestMethod);
            // The nonce and counter are checked before the credentials, so a reused counter or
            // unknown nonce is refused without calling the authorization manager.
            NonceCheckResult nonceCheckResult = m_NonceHandler.IsValid(clientDigestHeader.Nonce, clientDigestHeader.NC);
            switch (nonceCheckResult)
            {
                case NonceCheckResult.Valid:
                    result = m_AuthorizationManager.CheckAuthorization(clientDigestHeader, requestMethod, out activeUserInfo);

                    break;

                // A stale nonce is never accepted, even with correct credentials. The result is
                // NonceExpired, not Unauthorized, so the client can retry with a fresh nonce.
                case NonceCheckResult.Stale:
                    result = m_AuthorizationManager.CheckAuthorization(clientDigestHeader, requestMethod, out activeUserInfo);
                    if (result == AuthenticationResult.Authorized)
                    {
                        // The user info is cleared so the caller never gets a user for a request
                        // that is answered NonceExpired.
                        activeUserInfo = null;
                    }
                    result = AuthenticationResult.NonceExpired;
                    break;

                case NonceCheckResult.UnknownNonce:
                    result = AuthenticationResult.Unauthorized;
                    LogWarning("DigestAuthenticationHandler::CheckAuthorization - Unknown Nonce used: {0}", clientDigestHeader.Nonce);
                    break;

                case NonceCheckResult.CounterUsed:
                    result = AuthenticationResult.Unauthorized;
                    LogWarning("DigestAuthenticationHandler::CheckAuthorization - Counter for Nonce already used: Nonce={0}, Counter={1}", clientDigestHeader.Nonce, clientDigestHeader.NC);
                    break;

                case NonceCheckResult.Invalid:
                    result = AuthenticationResult.Unauthorized;
                    LogWarning("DigestAuthenticationHandler::CheckAuthorization - Nonce is invalid: Nonce={0}", clientDigestHeader.Nonce);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Formats and writes the warning only when a tracer is configured; otherwise the message
        /// is dropped.
        /// </summary>
        private void LogWarning(string text, params string[] args)
        {
            if (SyvotoTrace.Tracer != null)
            {
                SyvotoTrace.Tracer.TraceWarning(string.Format(text, args));
            }
        }

        /// <summary>
        /// Fields are filled in order, and a missing key throws KeyNotFoundException, which the
        /// catch ends. Fields assigned before the missing key keep their values, and the rest stay
        /// unset.
        /// </summary>
        private ClientDigestHeader GetClientDigestHeader(HttpRequestEnum requestMethod)
        {
            ClientDigestHeader clientDigestHeader = new ClientDigestHeader();
            try
            {
                string authorizationHeader;
                if (this.GetAuthorizationHeader(out authorizationHeader))
                {
                    Dictionary<string, string> headers = this.GetHeaders(authorizationHeader);
                    clientDigestHeader.Method = requestMethod.ToString().ToUpper();
                    clientDigestHeader.Username = headers["username"];
                    clientDigestHeader.CNonce = headers["cnonce"];
                    clientDigestHeader.DigestUrl = this.GetDigestUrl(headers["uri"]);
                    clientDigestHeader.NC = headers["nc"];
                    clientDigestHeader.Nonce = headers["nonce"];
                    clientDigestHeader.Qop = headers["qop"];
                    clientDigestHeader.Realm = headers["realm"];
                    clientDigestHeader.Response = headers["response"];
                }
            }
            catch (Exception)
            {
            }
            return clientDigestHeader;
        }
       
        /// <summary>
        /// Drops any query string so the digest is compared on the path alone, e.g. "/status?id=5"
        /// becomes "/status"; a URI without '?' is returned unchanged.
        /// </summary>
        private string GetDigestUrl(string header)
        {
            string url = header;
            int index = header.IndexOf('?');
            if (index >= 0)
            {
                url = header.Substring(0, index);
            }
            return url;
        }

        /// <summary>
        /// Returns false when there is no WCF operation context or the request carries no
        /// Authorization header.
        /// </summary>
        private bool GetAuthorizationHeader(out string AuthorizationHeader)
        {
            AuthorizationHeader = null;

            if (WebOperationContext.Current != null)
            {
                WebHeaderCollection webHeaderCollection = WebOperationContext.Current.IncomingRequest.Headers;
                AuthorizationHeader = GetHeaderValue(webHeaderCollection, "Authorization");
            }

            return AuthorizationHeader != null;
        }

        /// <summary>
        /// Removes every "Digest " occurrence, splits on commas, then splits each part on '=' and
        /// strips quotes. For example, `username="op1", nc=00000001` gives {username: op1, nc:
        /// 00000001}. A part without '=' or a repeated key throws, and the catch returns only the
        /// pairs added before it.
        /// </summary>
        private Dictionary<string, string> GetHeaders(string authorizationHeader)
        {
            var dictionary = new Dictionary<string, string>();
            try
            {
                authorizationHeader = authorizationHeader.Replace("Digest ", "");
                foreach (string param in authorizationHeader.Split(','))
                {
                    var strArr = param.Split('=');
                    dictionary.Add(strArr[0].Trim(), strArr[1].Trim().Replace("\"", ""));                   
                }
            }
            catch (Exception)
            {
            }

            return dictionary;
        }

        /// <summary>
        /// The WebHeaderCollection indexer returns null for an absent header, which
        /// GetAuthorizationHeader reports as false.
        /// </summary>
        private string GetHeaderValue(WebHeaderCollection headers, string headerName)
        {
            return headers[headerName];
        }
    }
}
