// Stand-in for Microsoft.Owin.Hosting's WebApp and the HttpListener server it starts: the start-up
// class's Configuration(IAppBuilder) builds the pipeline, and each request the listener takes on the
// given address runs through it with an OWIN environment. The response is sent when the pipeline
// has finished. Disposing the returned object signals host.onAppDisposing and stops the listener.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Owin.Builder;
using Owin;
using AppFunc = System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>;

namespace Microsoft.Owin.Hosting
{
    public static class WebApp
    {
        public static IDisposable Start<TStartup>(string url)
        {
            TStartup startup = Activator.CreateInstance<TStartup>();
            var configuration = typeof(TStartup).GetMethod("Configuration", new[] { typeof(IAppBuilder) });
            if (configuration == null)
                throw new MissingMethodException(typeof(TStartup).FullName, "Configuration");

            return Start(url, app => configuration.Invoke(startup, new object[] { app }));
        }

        public static IDisposable Start(string url, Action<IAppBuilder> startup)
        {
            return new HttpListenerServer(url, startup);
        }

        private sealed class HttpListenerServer : IDisposable
        {
            private readonly HttpListener m_Listener = new HttpListener();
            private readonly CancellationTokenSource m_Disposing = new CancellationTokenSource();
            private readonly AppFunc m_App;
            private readonly string m_PathBase;

            public HttpListenerServer(string url, Action<IAppBuilder> startup)
            {
                string prefix = url.EndsWith("/") ? url : url + "/";
                m_PathBase = new Uri(prefix.Replace("://+", "://localhost").Replace("://*", "://localhost")).AbsolutePath.TrimEnd('/');
                m_Listener.Prefixes.Add(prefix);

                var app = new AppBuilder();
                app.Properties[typeof(HttpListener).FullName] = m_Listener;
                app.Properties["host.onAppDisposing"] = m_Disposing.Token;
                startup(app);
                m_App = (AppFunc)app.Build(typeof(AppFunc));

                m_Listener.Start();
                Task.Run(AcceptLoop);
            }

            private async Task AcceptLoop()
            {
                while (m_Listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await m_Listener.GetContextAsync().ConfigureAwait(false);
                    }
                    catch (Exception) when (!m_Listener.IsListening || m_Disposing.IsCancellationRequested)
                    {
                        return;
                    }
                    catch (HttpListenerException)
                    {
                        continue;
                    }

                    var ignored = Task.Run(() => Process(context));
                }
            }

            private async Task Process(HttpListenerContext context)
            {
                HttpListenerRequest request = context.Request;
                HttpListenerResponse response = context.Response;
                var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                foreach (string name in request.Headers.AllKeys)
                    requestHeaders[name] = request.Headers.GetValues(name);
                var responseHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

                string path = request.Url.AbsolutePath;
                // The whole response body is held in memory, and headers go out only after the
                // pipeline returns; Katana's HttpListener server streams the body and sends the
                // headers on the first write.
                using (var body = new MemoryStream())
                {
                    // owin.CallCancelled here is the server's disposing token, so it does not fire
                    // when a client disconnects; Katana's HttpListener server gives each request
                    // its own token, which does fire then.
                    var environment = new Dictionary<string, object>(StringComparer.Ordinal)
                    {
                        ["owin.Version"] = "1.0",
                        ["owin.RequestMethod"] = request.HttpMethod,
                        ["owin.RequestScheme"] = request.Url.Scheme,
                        ["owin.RequestPathBase"] = m_PathBase,
                        ["owin.RequestPath"] = path.Substring(Math.Min(m_PathBase.Length, path.Length)),
                        ["owin.RequestQueryString"] = request.Url.Query.TrimStart('?'),
                        ["owin.RequestProtocol"] = "HTTP/" + request.ProtocolVersion,
                        ["owin.RequestHeaders"] = requestHeaders,
                        ["owin.RequestBody"] = request.InputStream,
                        ["owin.ResponseHeaders"] = responseHeaders,
                        ["owin.ResponseBody"] = body,
                        ["owin.CallCancelled"] = m_Disposing.Token,
                        ["host.onAppDisposing"] = m_Disposing.Token,
                        ["server.RemoteIpAddress"] = request.RemoteEndPoint?.Address.ToString(),
                        ["server.LocalPort"] = request.LocalEndPoint?.Port.ToString(),
                        ["server.IsLocal"] = request.IsLocal,
                        [typeof(HttpListenerContext).FullName] = context
                    };

                    try
                    {
                        await m_App(environment).ConfigureAwait(false);

                        response.StatusCode = environment.TryGetValue("owin.ResponseStatusCode", out object status) && status is int code ? code : 200;
                        if (environment.TryGetValue("owin.ResponseReasonPhrase", out object reason) && reason is string phrase)
                            response.StatusDescription = phrase;
                        foreach (var header in responseHeaders)
                        {
                            // A Content-Length the app sets is dropped here, and the buffered
                            // length is sent instead; Katana's HttpListener server passes the
                            // app's Content-Length on to the response.
                            if (string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                                continue;
                            if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                                response.ContentType = string.Join(",", header.Value);
                            else
                                foreach (string value in header.Value)
                                    response.AppendHeader(header.Key, value);
                        }

                        response.ContentLength64 = body.Length;
                        body.Position = 0;
                        await body.CopyToAsync(response.OutputStream).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceError("OWIN HttpListener server: request {0} failed: {1}", request.Url, ex);
                        try { response.StatusCode = 500; } catch (Exception) { }
                    }
                    finally
                    {
                        try { response.Close(); } catch (Exception) { }
                    }
                }
            }

            public void Dispose()
            {
                m_Disposing.Cancel();
                m_Listener.Stop();
                m_Listener.Close();
            }
        }
    }
}
