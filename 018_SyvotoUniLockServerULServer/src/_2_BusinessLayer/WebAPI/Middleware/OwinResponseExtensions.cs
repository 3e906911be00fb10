/*
 * Writes an OWIN HTTP response by setting its status and reason phrase, adding a WWW-Authenticate
 * header for 401 or Retry-After for 429 when absent, then serializing the content as JSON or XML
 * according to the request's Accept header. The body is written with a content length in UTF-8
 * bytes. Exceptions during serialization or writing are logged and swallowed, so the status and
 * headers may already be set with no body.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Microsoft.Owin;
using Newtonsoft.Json.Linq;
using NLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware
{
    internal static class OwinResponseExtensions
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared by every XML response: tab-indented output with no XML declaration.
        /// </summary>
        private static readonly XmlWriterSettings _xmlWriterSettings = new XmlWriterSettings
        {
            Indent = true,
            IndentChars = "\t",
            Encoding = Encoding.UTF8,
            OmitXmlDeclaration = true
        };

        public static void CreateResponse<T>(this IOwinContext context, int statusCode, string reasonPhrase,
            T content)
        {
            context.Response.StatusCode = statusCode;
            context.Response.ReasonPhrase = reasonPhrase;

            switch (statusCode)
            {
                case 401:
                    if (!context.Response.Headers.ContainsKey("WWW-Authenticate"))
                        context.Response.Headers.AppendValues("WWW-Authenticate", "Basic", "charset=UTF-8");
                    break;
                case 429:
                    if (!context.Response.Headers.ContainsKey("Retry-After"))
                        context.Response.Headers.AppendValues("Retry-After", Debugger.IsAttached ? "15" : "3600");
                    break;
            }

            try
            {
                var sw = new StringWriter();
                // With no Accept header, `?.` yields null and null != -1 is true, so the request
                // takes this JSON branch. The match is a case-insensitive substring test, so an
                // Accept listing both JSON and XML gets JSON.
                if (context.Request.Accept?.IndexOf("Application/json", StringComparison.InvariantCultureIgnoreCase) !=
                    -1)
                {
                    context.Response.ContentType = "Application/json";
                    // A string is wrapped in an object, since JObject.FromObject needs a value
                    // that serializes to a JSON object; "denied" becomes {"text": "denied"}.
                    if (content is string)
                        sw.Write(JObject.FromObject(new {text = content as string}).ToString());
                    else
                        sw.Write(JObject.FromObject(content).ToString());
                }
                else if (context.Request.Accept?.IndexOf("Application/xml",
                             StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    context.Response.ContentType = "Application/xml";

                    // Serializes by the declared type T, not the runtime type of content.
                    var serializer = new DataContractSerializer(typeof (T));
                    using (var xmlWriter = XmlWriter.Create(sw, _xmlWriterSettings))
                    {
                        serializer.WriteObject(xmlWriter, content);
                        xmlWriter.Flush();
                    }
                }
                else
                {
                    context.Response.ContentType = "Application/json";
                    if (content is string)
                        sw.Write(JObject.FromObject(new {text = content as string}).ToString());
                    else
                        sw.Write(JObject.FromObject(content).ToString());
                }

                var result = sw.ToString();
                // Counts UTF-8 bytes rather than characters; "é" is one character but two bytes.
                context.Response.ContentLength = Encoding.UTF8.GetBytes(result).Length;
                context.Response.Write(result);
                context.Response.Body.Flush();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
    }
}
