/*
 * Declares a validator that checks the credentials carried in a ClientDigestHeader under a
 * WebServerPolicy and exposes the outcome through UserValidated and ActiveUserInfo.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web;
using Unity;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Authorization
{
    public interface IULUserValidator
    {
        bool UserValidated { get; }
        /// <summary>
        /// Policy is settable here, while IAuthorizationManager exposes its Policy as read-only.
        /// </summary>
        WebServerPolicy Policy { get; set; }


        /// <summary>
        /// Check credentials in clientDigestHeader against active user information
        /// </summary>
        /// <param name="clientDigestHeader"></param>
        /// <param name="activeUserInfo"></param>
        /// <returns></returns>
        bool CheckUser(ClientDigestHeader clientDigestHeader, out UserInfo activeUserInfo);

        UserInfo ActiveUserInfo { get; }
        
    }
}
