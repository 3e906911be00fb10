// Stand-in for LimitsMiddleware: OWIN middleware that refuse a request past a limit: a body longer than
// allowed gets 413, a url or query string longer than allowed 414.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using AppFunc = System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>;
using MidFunc = System.Func<System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>, System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>>;

namespace LimitsMiddleware
{
    public static class Limits
    {
        public static MidFunc MaxRequestContentLength(int maxContentLength)
        {
            return next => env =>
            {
                var headers = (IDictionary<string, string[]>)env["owin.RequestHeaders"];
                if (headers.TryGetValue("Content-Length", out string[] values) && values != null && values.Length > 0)
                {
                    if (!long.TryParse(values[0], out long length))
                        return Refuse(env, 400, "Bad Request");
                    if (length > maxContentLength)
                        return Refuse(env, 413, "Request Entity Too Large");
                }
                else if (env.TryGetValue("owin.RequestBody", out object body) && body is Stream stream)
                {
                    env["owin.RequestBody"] = new LimitedStream(stream, maxContentLength);
                }
                return next(env);
            };
        }

        public static MidFunc MaxUrlLength(int maxUrlLength)
        {
            return next => env =>
            {
                string url = (env["owin.RequestPathBase"] as string) + (env["owin.RequestPath"] as string);
                string query = env["owin.RequestQueryString"] as string;
                if (!string.IsNullOrEmpty(query))
                    url += "?" + query;
                return Uri.EscapeUriString(url).Length > maxUrlLength ? Refuse(env, 414, "Request-URI Too Large") : next(env);
            };
        }

        public static MidFunc MaxQueryStringLength(int maxQueryStringLength)
        {
            return next => env =>
            {
                string query = env["owin.RequestQueryString"] as string ?? string.Empty;
                return Uri.UnescapeDataString(query).Length > maxQueryStringLength ? Refuse(env, 414, "Request-URI Too Large") : next(env);
            };
        }

        private static Task Refuse(IDictionary<string, object> env, int status, string reason)
        {
            env["owin.ResponseStatusCode"] = status;
            env["owin.ResponseReasonPhrase"] = reason;
            return Task.FromResult(0);
        }

        /// <summary>A request body without Content-Length that throws once more than the limit is read.</summary>
        private class LimitedStream : Stream
        {
            private readonly Stream m_Inner;
            private readonly long m_Limit;
            private long m_Read;

            public LimitedStream(Stream inner, long limit)
            {
                m_Inner = inner;
                m_Limit = limit;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                int read = m_Inner.Read(buffer, offset, count);
                m_Read += read;
                if (m_Read > m_Limit)
                    throw new InvalidOperationException("The request body is larger than " + m_Limit + " bytes.");
                return read;
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => false;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => m_Read; set => throw new NotSupportedException(); }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        }
    }
}

namespace LimitsMiddleware.OwinAppBuilder
{
    using Owin;

    public static class AppBuilderExtensions
    {
        public static IAppBuilder MaxRequestContentLength(this IAppBuilder app, int maxContentLength)
        {
            return app.Use(Limits.MaxRequestContentLength(maxContentLength));
        }

        public static IAppBuilder MaxUrlLength(this IAppBuilder app, int maxUrlLength)
        {
            return app.Use(Limits.MaxUrlLength(maxUrlLength));
        }

        public static IAppBuilder MaxQueryStringLength(this IAppBuilder app, int maxQueryStringLength)
        {
            return app.Use(Limits.MaxQueryStringLength(maxQueryStringLength));
        }
    }
}
