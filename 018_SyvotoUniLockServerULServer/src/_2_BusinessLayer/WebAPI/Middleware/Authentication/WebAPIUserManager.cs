using System;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication
{
    /// <summary>
    /// Finds the operators the Web API callers sign in as and checks their passwords, through the
    /// operator store of the request.
    /// </summary>
    public class WebAPIUserManager : UserManager<WebAPIIdentity, Guid>
    {
        public WebAPIUserManager(IUserStore<WebAPIIdentity, Guid> store) : base(store)
        {
        }

        /// <summary>
        /// One manager per request, over the operator store created for the same request.
        /// </summary>
        public static WebAPIUserManager Create(IdentityFactoryOptions<WebAPIUserManager> options, IOwinContext context)
        {
            return new WebAPIUserManager(context.Get<WebAPIUserStore>());
        }

        /// <summary>
        /// Gives the signed-in operator the claims its group's operator rights grant.
        /// </summary>
        public Task AddClaimsAsync(WebAPIIdentity user)
        {
            return ((WebAPIUserStore)Store).AddClaims(user);
        }
    }
}
