/*
 * Gives SignalR the user id of a request: the UserName of a WebAPIIdentity, or null when the
 * request's identity is of any other type.
 */
using Microsoft.AspNet.SignalR;
using System.Security.Principal;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement
{
    public class SignalRUserIdProvider : IUserIdProvider
    {
        public string GetUserId(IRequest request)
        {
            if(request.User.Identity is WebAPIIdentity webApiIdentity)
            {
                return webApiIdentity.UserName;
            }
            return null;
        }
    }
}
