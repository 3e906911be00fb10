using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestResults;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web;
using Unity;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    /// <summary>
    /// Outcome of a request check. The web layer maps each value to its own reply.
    /// </summary>
    public enum AuthenticationResult
    {
        /// <summary>
        /// Credentials matched and the operator has the rights the policy requires.
        /// </summary>
        Authorized,
        /// <summary>
        /// Credentials are missing or do not match.
        /// </summary>
        Unauthorized,
        /// <summary>
        /// Credentials are valid but the operator's rights do not cover the policy or the request
        /// method.
        /// </summary>
        InsufficientOperatorRights,
        /// <summary>
        /// The digest nonce is too old, so the client should retry with a fresh one rather than
        /// being treated as a bad login.
        /// </summary>
        NonceExpired,
    }

    /// <summary>
    /// Check Access to all methods for a specific type of policy e.g. 'Read Write', 'Read only'
    /// </summary>
    public interface IAuthorizationManager
    {
        /// <summary>
        /// Fixed per manager instance, so each policy needs its own manager.
        /// </summary>
        WebServerPolicy Policy { get; }
        /// <summary>
        /// Check the auth for a current queried page against the specific security policy the page has
        /// </summary>
        /// <param name="clientDigestHeader">The client information including user/pass information in digest format, see the class for more info</param>
        /// <param name="requestMethod">The Request method</param>
        /// <param name="activeUserInfo">Info about the account we just checked if it had access to the page. If successfull it will return info about the account otherwise it will return an empty useraccount</param>
        AuthenticationResult CheckAuthorization(ClientDigestHeader clientDigestHeader, HttpRequestEnum requestMethod, out UserInfo activeUserInfo);

    }
}
