/*
 * Base for classes that call an HTTP web service rooted at a fixed server URI. A subclass builds a
 * full URI by appending a formatted function path to ServerUri and creates the request with
 * GetWebRequest, optionally writing a UTF-8 body. It sends the request with GetWebResponse and
 * reads the reply through GetStreamReader, which unwraps gzip or deflate content encoding before
 * text is read.
 */
using System;
using System.IO.Compression;
using System.IO;
using System.Net;
using System.Text;
using SharedTrace = Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.CalendarIntegration
{
   public abstract class WebServiceConnectionBase
   {
      protected enum HttpRequestType
      {
         Get,
         Put,
         Post
      }

      protected WebServiceConnectionBase(
         string serverUri,
         ActivityLog.IActivityLogHandler activityLogHandler)
      {
         // A null URI and an empty URI are both rejected with ArgumentNullException.
         if(string.IsNullOrEmpty(serverUri))
            throw new ArgumentNullException("serverUri");

         ServerUri = serverUri;
      }

      public string ServerUri { get; private set; }

      protected HttpWebResponse GetWebResponse(WebRequest webRequest)
      {
         return (HttpWebResponse)webRequest.GetResponse();
      }

      protected TWebRequest GetWebRequest<TWebRequest>(
         string uriString,
         HttpRequestType requestType,
         string contentType = null,
         CookieContainer cookieContainer = null)
         where TWebRequest : WebRequest
      {
         // WebRequest.Create chooses the concrete request class from the URI scheme; if that class
         // is not TWebRequest, the final as-cast returns null.
         var request = WebRequest.Create(uriString);
         request.Method = GetRequestString(requestType);

         if(!string.IsNullOrEmpty(contentType))
            request.ContentType = contentType;

         // The cast assumes an HTTP request: any other request type given a cookie container
         // throws InvalidCastException here.
         if (cookieContainer != null)
            ((HttpWebRequest) request).CookieContainer = cookieContainer;

         return request as TWebRequest;
      }

      protected TWebRequest GetWebRequest<TWebRequest>(
         string uriString,
         string content,
         HttpRequestType requestType,
         string contentType = null,
         CookieContainer cookieContainer = null)
         where TWebRequest : WebRequest
      {
         var request = GetWebRequest<TWebRequest>(uriString, requestType, contentType, cookieContainer);

         // ContentLength is set before the request stream is opened, because HttpWebRequest does
         // not accept it once writing has started; an empty body sends length 0 without opening
         // the stream.
         if(string.IsNullOrEmpty(content))
         {
            request.ContentLength = 0;
         }
         else
         {
            // The length is the UTF-8 byte count, not the character count: "æ" is one character
            // but two bytes.
            var buffer = Encoding.UTF8.GetBytes(content);
            request.ContentLength = buffer.Length;

            using(var stream = request.GetRequestStream())
            {
               stream.Write(buffer, 0, buffer.Length);
            }
         }

         return request;
      }

      protected string GetUriString(string functionUriFormat, params object[] functionArgs)
      {
         // No separator is inserted. For example, ServerUri "base/" with format "items/{0}" and
         // argument 7 gives "base/items/7", so the slash must come from ServerUri or from the
         // format.
         return string.Format("{0}{1}", ServerUri, string.Format(functionUriFormat, functionArgs));
      }

      protected StreamReader GetStreamReader(HttpWebResponse webResponse)
      {
         return new StreamReader(GetDecompressedStream(webResponse));
      }

      private Stream GetDecompressedStream(HttpWebResponse webResponse)
      {
         // The Content-Encoding header is matched case-insensitively by substring, and gzip is
         // checked before deflate; any other encoding returns the raw response stream.
         if(webResponse.ContentEncoding.ToLower().Contains("gzip"))
            return new GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress);
         if(webResponse.ContentEncoding.ToLower().Contains("deflate"))
            return new DeflateStream(webResponse.GetResponseStream(), CompressionMode.Decompress);

         return webResponse.GetResponseStream();
      }

      private string GetRequestString(HttpRequestType requestType)
      {
         switch(requestType)
         {
            case HttpRequestType.Get:
               return "GET";
            case HttpRequestType.Put:
               return "PUT";
            case HttpRequestType.Post:
               return "POST";
            // This case is reached only for integer values cast to the enum that it does not
            // define.
            default:
               throw new ArgumentOutOfRangeException(string.Format("WebServiceConnectionBase::GetRequestString  Type = {0}", requestType));
         }
      }
   }
}
