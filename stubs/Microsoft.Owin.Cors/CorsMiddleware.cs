// Stand-in for Microsoft.Owin.Cors: UseCors puts a middleware on the pipeline that, for a request with an
// Origin header the policy allows, adds the Access-Control-Allow-* headers, and answers a preflight
// (OPTIONS with Access-Control-Request-Method) itself. Requests the policy does not allow get no CORS
// headers, so the browser refuses them.
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Cors;
using Microsoft.Owin.Cors;

namespace Microsoft.Owin.Cors
{
    public interface ICorsPolicyProvider
    {
        Task<CorsPolicy> GetCorsPolicyAsync(IOwinRequest request);
    }

    public class CorsPolicyProvider : ICorsPolicyProvider
    {
        public Func<IOwinRequest, Task<CorsPolicy>> PolicyResolver { get; set; } = request => Task.FromResult<CorsPolicy>(null);

        public virtual Task<CorsPolicy> GetCorsPolicyAsync(IOwinRequest request)
        {
            return PolicyResolver(request);
        }
    }

    public class CorsOptions
    {
        public static CorsOptions AllowAll
        {
            get
            {
                var policy = new CorsPolicy { AllowAnyHeader = true, AllowAnyMethod = true, AllowAnyOrigin = true, SupportsCredentials = true };
                return new CorsOptions { PolicyProvider = new CorsPolicyProvider { PolicyResolver = request => Task.FromResult(policy) } };
            }
        }

        public ICorsPolicyProvider PolicyProvider { get; set; }
    }

    public class CorsMiddleware : OwinMiddleware
    {
        private readonly CorsOptions m_Options;

        /// <summary>
        /// A null options is accepted here and fails only later, with a NullReferenceException, on
        /// the first request that has an Origin header; Katana's CorsMiddleware throws
        /// ArgumentNullException when it is built.
        /// </summary>
        public CorsMiddleware(OwinMiddleware next, CorsOptions options) : base(next)
        {
            m_Options = options;
        }

        public override async Task Invoke(IOwinContext context)
        {
            string origin = context.Request.Headers.Get("Origin");
            CorsPolicy policy = origin == null || m_Options.PolicyProvider == null ? null : await m_Options.PolicyProvider.GetCorsPolicyAsync(context.Request).ConfigureAwait(false);
            if (policy == null || !(policy.AllowAnyOrigin || policy.Origins.Contains(origin, StringComparer.OrdinalIgnoreCase)))
            {
                await Next.Invoke(context).ConfigureAwait(false);
                return;
            }

            IHeaderDictionary headers = context.Response.Headers;
            headers.Set("Access-Control-Allow-Origin", policy.AllowAnyOrigin && !policy.SupportsCredentials ? "*" : origin);
            if (policy.SupportsCredentials)
                headers.Set("Access-Control-Allow-Credentials", "true");

            string requestMethod = context.Request.Headers.Get("Access-Control-Request-Method");
            if (string.Equals(context.Request.Method, "OPTIONS", StringComparison.OrdinalIgnoreCase) && requestMethod != null)
            {
                if (policy.AllowAnyMethod || policy.Methods.Contains(requestMethod, StringComparer.OrdinalIgnoreCase))
                {
                    headers.Set("Access-Control-Allow-Methods", requestMethod);
                    string requestHeaders = context.Request.Headers.Get("Access-Control-Request-Headers");
                    if (!string.IsNullOrEmpty(requestHeaders))
                        headers.Set("Access-Control-Allow-Headers", policy.AllowAnyHeader ? requestHeaders : string.Join(",", policy.Headers));
                    if (policy.PreflightMaxAge.HasValue)
                        headers.Set("Access-Control-Max-Age", policy.PreflightMaxAge.Value.ToString());
                }
                context.Response.StatusCode = 200;
                return;
            }

            if (policy.ExposedHeaders.Count > 0)
                headers.Set("Access-Control-Expose-Headers", string.Join(",", policy.ExposedHeaders));
            await Next.Invoke(context).ConfigureAwait(false);
        }
    }
}

namespace Owin
{
    public static class CorsExtensions
    {
        public static IAppBuilder UseCors(this IAppBuilder app, CorsOptions options)
        {
            return app.Use(typeof(CorsMiddleware), options);
        }
    }
}
