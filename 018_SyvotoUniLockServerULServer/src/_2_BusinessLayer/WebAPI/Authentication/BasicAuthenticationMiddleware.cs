using System;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using NLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authentication
{
    /// <summary>
    /// HTTP basic authentication: a request whose Authorization header carries
    /// "Basic base64(loginname:password)" of an operator is run as that operator, with the claims
    /// of its operator rights. Other requests go on without a user, so the authorization of the
    /// resource refuses them; a 401 answer asks for basic credentials.
    /// </summary>
    public class BasicAuthenticationMiddleware : OwinMiddleware
    {
        public const string Scheme = "Basic";
        private static readonly Logger m_Logger = LogManager.GetCurrentClassLogger();

        public BasicAuthenticationMiddleware(OwinMiddleware next) : base(next)
        {
        }

        public override async Task Invoke(IOwinContext context)
        {
            if (TryParseCredentials(context.Request.Headers.Get("Authorization"), out string userName, out string password))
            {
                try
                {
                    var manager = context.GetUserManager<WebAPIUserManager>();
                    WebAPIIdentity identity = manager == null ? null : await manager.FindAsync(userName, password);
                    if (identity != null)
                    {
                        await manager.AddClaimsAsync(identity);
                        context.Request.User = new ClaimsPrincipal(new WebAPIIdentity(identity, Scheme));
                    }
                }
                catch (Exception e)
                {
                    // A store that cannot be reached signs nobody in.
                    m_Logger.Error(e);
                }
            }

            await Next.Invoke(context);

            if (context.Response.StatusCode == 401)
                context.Response.Headers.Append("WWW-Authenticate", Scheme + " charset=\"UTF-8\"");
        }

        /// <summary>
        /// Reads login name and password from a basic Authorization header; the password is what
        /// follows the first colon, so it may hold colons itself.
        /// </summary>
        public static bool TryParseCredentials(string authorizationHeader, out string userName, out string password)
        {
            userName = password = null;
            if (string.IsNullOrWhiteSpace(authorizationHeader) || !authorizationHeader.StartsWith(Scheme + " ", StringComparison.OrdinalIgnoreCase))
                return false;

            string decoded;
            try
            {
                decoded = Encoding.UTF8.GetString(Convert.FromBase64String(authorizationHeader.Substring(Scheme.Length + 1).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }

            int separator = decoded.IndexOf(':');
            if (separator <= 0)
                return false;
            userName = decoded.Substring(0, separator);
            password = decoded.Substring(separator + 1);
            return true;
        }
    }
}
