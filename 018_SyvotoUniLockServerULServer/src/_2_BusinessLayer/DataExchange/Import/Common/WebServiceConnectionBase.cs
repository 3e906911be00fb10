/*
 * Base for import web service clients that builds HTTP requests against a fixed server URI and
 * reads their responses. Subclasses form a URI with GetUriString and create a GET, PUT or POST
 * request with an optional content type, cookies, credentials and timeout. They may write a UTF-8
 * body, then call GetWebResponse. The body is read through GetStreamReader, which unwraps gzip or
 * deflate encoding.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public abstract class WebServiceConnectionBase
    {
        protected WebServiceConnectionBase(string serverUri, IActivityLogHandler activityLogHandler)
        {
            // An empty URI is rejected with ArgumentNullException just as a null one is.
            if (string.IsNullOrEmpty(serverUri))
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            ServerUri = serverUri;
        }

        public string ServerUri { get; private set; }

        protected HttpWebResponse GetWebResponse(WebRequest webRequest)
        {
            // The cast expects an HTTP or HTTPS request. GetResponse throws WebException for error
            // status codes, so callers never see those as a returned response.
            return (HttpWebResponse)webRequest.GetResponse();
        }

        protected TWebRequest GetWebRequest<TWebRequest>(string uriString, HttpRequestType requestType, string contentType = null, CookieContainer cookieContainer = null, NetworkCredential networkCredentials = null, TimeSpan? timeout = null)
            where TWebRequest : WebRequest
        {
            var webRequest = WebRequest.Create(uriString);
            webRequest.Method = GetRequestString(requestType);

            if (!string.IsNullOrEmpty(contentType))
            {
                webRequest.ContentType = contentType;
            }

            // Cookies can only be set on an HttpWebRequest, so passing a container with a non-HTTP
            // URI fails the cast.
            if (cookieContainer != null)
            {
                ((HttpWebRequest)webRequest).CookieContainer = cookieContainer;
            }

            if (networkCredentials != null)
            {
                webRequest.Credentials = networkCredentials;
            }

            if (timeout.HasValue)
            {
                webRequest.Timeout = GetTimeout(timeout.Value);
            }

            // The as operator returns null when the created request is not a TWebRequest.
            return webRequest as TWebRequest;
        }

        protected TWebRequest GetWebRequest<TWebRequest>(string uriString, string content, HttpRequestType requestType, string contentType = null, CookieContainer cookieContainer = null, NetworkCredential networkCredentials = null, TimeSpan? timeout = null)
            where TWebRequest : WebRequest
        {
            var webRequest = GetWebRequest<TWebRequest>(uriString, requestType, contentType, cookieContainer, networkCredentials, timeout);

            // A null or empty body sends a content length of zero without opening the request
            // stream.
            if (string.IsNullOrEmpty(content))
            {
                webRequest.ContentLength = 0;
            }
            else
            {
                var utf8EncodedContent = Encoding.UTF8.GetBytes(content);
                // ContentLength counts encoded bytes, not characters. For example, "é" is one
                // character but two UTF-8 bytes.
                webRequest.ContentLength = utf8EncodedContent.Length;

                // Opening the request stream starts sending, so every header must already be set
                // above.
                using (var stream = webRequest.GetRequestStream())
                {
                    stream.Write(utf8EncodedContent, 0, utf8EncodedContent.Length);
                }
            }

            return webRequest;
        }

        protected string GetUriString(string functionUriFormat, params object[] functionArgs)
        {
            // The formatted part is appended to ServerUri with no separator. For example, format
            // "items/{0}" with 5 adds "items/5" directly after the server URI, so any slash must
            // come from one side or the other.
            return ServerUri + string.Format(functionUriFormat, functionArgs);
        }

        protected StreamReader GetStreamReader(HttpWebResponse webResponse)
        {
            var responseStream = GetDecompressedStream(webResponse);
            return new StreamReader(responseStream);
        }

        private static Stream GetDecompressedStream(HttpWebResponse webResponse)
        {
            // The encoding header is matched by a case-insensitive substring, and gzip is checked
            // before deflate.
            if (webResponse.ContentEncoding.ToLower().Contains("gzip"))
            {
                return new GZipStream(webResponse.GetResponseStream() ?? throw new ArgumentNullException(nameof(webResponse)), CompressionMode.Decompress);
            }

            if (webResponse.ContentEncoding.ToLower().Contains("deflate"))
            {
                return new DeflateStream(webResponse.GetResponseStream() ?? throw new ArgumentNullException(nameof(webResponse)), CompressionMode.Decompress);
            }

            return webResponse.GetResponseStream();
        }

        private static string GetRequestString(HttpRequestType requestType)
        {
            switch (requestType)
            {
                case HttpRequestType.Get:
                    return "GET";
                case HttpRequestType.Post:
                    return "POST";
                case HttpRequestType.Put:
                    return "PUT";
                default:
                    // Any value outside the three enum members raises ArgumentOutOfRangeException,
                    // naming that value.
                    throw new ArgumentOutOfRangeException(string.Format("WebServiceConnectionBase::GetRequestString  Type = {0}", requestType));
            }
        }

        private static int GetTimeout(TimeSpan timeout)
        {
            // WebRequest.Timeout takes milliseconds as an int, so the span is clamped to the int
            // range. For example, 30 days is 2,592,000,000 ms and becomes int.MaxValue, about 24.8
            // days.
            if (timeout.TotalMilliseconds > int.MaxValue)
            {
                return int.MaxValue;
            }

            return timeout.TotalMilliseconds < int.MinValue ? int.MinValue : (int)timeout.TotalMilliseconds;
        }

        protected enum HttpRequestType
        {
            Get,
            Put,
            Post
        }
    }
}
