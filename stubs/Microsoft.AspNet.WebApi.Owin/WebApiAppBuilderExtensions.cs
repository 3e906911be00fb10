// Stand-in for System.Web.Http.Owin (Microsoft.AspNet.WebApi.Owin): UseWebApi puts an HttpServer for the
// given configuration on the OWIN pipeline. Each OWIN request becomes an HttpRequestMessage (with the
// OWIN context and the signed-in user on it), Web API handles it, and its HttpResponseMessage is
// written back to the OWIN response. A request that no route matches goes on to the next middleware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Hosting;
using System.Web.Http.Routing;
using Microsoft.Owin;

namespace Owin
{
    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            // The adapter here gets only the server and none of the HttpMessageHandlerOptions
            // (buffer policy, exception logger and exception handler) that Web API's UseWebApi
            // passes to it.
            return builder.Use(typeof(System.Web.Http.Owin.HttpMessageHandlerAdapter), new HttpServer(configuration));
        }
    }
}

namespace System.Net.Http
{
    public static class OwinHttpRequestMessageExtensions
    {
        internal const string OwinContextKey = "MS_OwinContext";

        public static IOwinContext GetOwinContext(this HttpRequestMessage request)
        {
            return request.Properties.TryGetValue(OwinContextKey, out object context) ? context as IOwinContext : null;
        }

        public static void SetOwinContext(this HttpRequestMessage request, IOwinContext context)
        {
            request.Properties[OwinContextKey] = context;
        }
    }
}

namespace System.Web.Http.Owin
{
    public class HttpMessageHandlerAdapter : OwinMiddleware
    {
        private readonly HttpMessageInvoker m_Invoker;
        private readonly HttpServer m_Server;

        public HttpMessageHandlerAdapter(OwinMiddleware next, HttpServer server) : base(next)
        {
            m_Server = server;
            m_Invoker = new HttpMessageInvoker(server, false);
        }

        public override async Task Invoke(IOwinContext context)
        {
            IOwinRequest owinRequest = context.Request;
            using (HttpRequestMessage request = CreateRequest(context))
            {
                var principal = owinRequest.User;
                request.SetRequestContext(new OwinHttpRequestContext(request, m_Server.Configuration, principal, owinRequest.PathBase.Value));
                if (principal != null)
                    System.Threading.Thread.CurrentPrincipal = principal;

                using (HttpResponseMessage response = await m_Invoker.SendAsync(request, owinRequest.CallCancelled).ConfigureAwait(false))
                {
                    if (response.StatusCode == Net.HttpStatusCode.NotFound && request.Properties.ContainsKey(HttpPropertyKeys.NoRouteMatched) && Next != null)
                    {
                        await Next.Invoke(context).ConfigureAwait(false);
                        return;
                    }
                    await WriteResponse(context.Response, response).ConfigureAwait(false);
                }
            }
        }

        private static HttpRequestMessage CreateRequest(IOwinContext context)
        {
            IOwinRequest owinRequest = context.Request;
            IDictionary<string, object> env = context.Environment;
            string scheme = env.TryGetValue("owin.RequestScheme", out object s) ? s as string ?? "http" : "http";
            string host = owinRequest.Headers.Get("Host") ?? "localhost";
            string query = string.IsNullOrEmpty(owinRequest.QueryString) ? string.Empty : "?" + owinRequest.QueryString;
            var uri = new Uri(scheme + "://" + host + owinRequest.PathBase.Value + owinRequest.Path.Value + query);

            var request = new HttpRequestMessage(new HttpMethod(owinRequest.Method), uri);
            request.Content = new StreamContent(owinRequest.Body ?? Stream.Null);
            foreach (KeyValuePair<string, string[]> header in owinRequest.Headers)
            {
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            request.SetOwinContext(context);
            if (env.TryGetValue("server.IsLocal", out object isLocal) && isLocal is bool local)
                request.Properties[HttpPropertyKeys.IsLocalKey] = new Lazy<bool>(() => local);
            return request;
        }

        private static async Task WriteResponse(IOwinResponse owinResponse, HttpResponseMessage response)
        {
            owinResponse.StatusCode = (int)response.StatusCode;
            owinResponse.ReasonPhrase = response.ReasonPhrase;
            foreach (var header in response.Headers)
                owinResponse.Headers.AppendValues(header.Key, header.Value.ToArray());
            if (response.Content == null)
                return;
            foreach (var header in response.Content.Headers)
                owinResponse.Headers.AppendValues(header.Key, header.Value.ToArray());
            await response.Content.CopyToAsync(owinResponse.Body).ConfigureAwait(false);
        }

        private class OwinHttpRequestContext : HttpRequestContext
        {
            public OwinHttpRequestContext(HttpRequestMessage request, HttpConfiguration configuration, IPrincipal principal, string pathBase)
            {
                Configuration = configuration;
                Principal = principal;
                Url = new UrlHelper(request);
                VirtualPathRoot = string.IsNullOrEmpty(pathBase) ? "/" : pathBase;
                IsLocal = request.IsLocal();
                IncludeErrorDetail = configuration.IncludeErrorDetailPolicy == IncludeErrorDetailPolicy.Always
                    || (configuration.IncludeErrorDetailPolicy != IncludeErrorDetailPolicy.Never && IsLocal);
            }

            /// <summary>
            /// Setting Principal here changes only this context and Thread.CurrentPrincipal, unlike
            /// Web API's OWIN host, which also writes the value to the OWIN request's User.
            /// </summary>
            public override IPrincipal Principal
            {
                get { return base.Principal; }
                set
                {
                    base.Principal = value;
                    System.Threading.Thread.CurrentPrincipal = value;
                }
            }
        }
    }
}
