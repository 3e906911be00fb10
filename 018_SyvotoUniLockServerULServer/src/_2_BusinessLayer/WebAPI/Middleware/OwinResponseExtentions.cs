using Microsoft.Owin;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware
{
    /// <summary>
    /// Writes a complete body into an OWIN response, outside the Web API formatter pipeline.
    /// </summary>
    internal static class OwinResponseExtentions
    {
        #region Private Static Fields

        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        #endregion Private Static Fields

        #region Public Methods

        /// <summary>
        /// Sets status, reason, type and length, then copies the serialized content into the
        /// original body stream.
        /// </summary>
        public static void AddBody(this IOwinResponse response, IOwinRequest request, int statuscode, string reasonphrase, object content)
        {
            var owinResponseStream = response.Body;
            try
            {
                string accept = request.Accept;
                string owinContentType = response.ContentType;

                // The body is swapped for a memory buffer. response.Body is restored
                // afterwards, so it points at the original stream again.
                using (var fakeResponseBody = new MemoryStream())
                {
                    response.Body = fakeResponseBody;
                    fakeResponseBody.Seek(0, SeekOrigin.Begin);

                    // Make sure JObject knows what it is serializing say content is already a jobject
                    string responseBody = "";
                    try
                    {
                        //We assume JSON by default.
                        // We attempt to convert to JObject.
                        // For current code this is what 'content' should hold
                        // if somehow it fails it means that the 'content' value holds information
                        //  about what has happened somewhere or some design principle has been breached.
                        responseBody = JObject.FromObject(content).ToString();
                    }
                    catch (Exception)
                    {
                        // If content cannot become a JObject (a string or an array, for example),
                        // its ToString is wrapped as a Message without escaping quotes.
                        responseBody = $"{{\n\"Message\": \"{content}\"\n}}";
                    }

                    // UTF-8 encoding keeps non-ASCII characters; the length is the byte
                    // count of the encoded body.
                    byte[] outBytes = Encoding.UTF8.GetBytes(responseBody);
                    response.ContentLength = outBytes.Length;

                    // A content type already set on the response is kept; JSON is used only when
                    // none was set.
                    response.ContentType = string.IsNullOrWhiteSpace(owinContentType) ? "application/json" : owinContentType;
                    response.StatusCode = statuscode;
                    response.ReasonPhrase = reasonphrase;

                    // The buffer is truncated before writing, so nothing left over can follow the
                    // new body.
                    fakeResponseBody.SetLength(0);
                    fakeResponseBody.Write(outBytes, 0, outBytes.Length);
                    fakeResponseBody.Seek(0, SeekOrigin.Begin);
                    fakeResponseBody.CopyTo(owinResponseStream);
                }
            }
            catch (InvalidOperationException ex)
            {
                //If original content type was ignored and accept types were sent with unsupported value.
                // 'Accept' related issues
                m_logger.Error(ex);
            }
            catch (AccessViolationException ex)
            {
                response.StatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
                m_logger.Fatal(ex);
                throw;
            }
            catch (TaskCanceledException ex)
            {
                response.StatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
                m_logger.Fatal(ex);
                throw;
            }
            catch (Exception ex)
            {
                response.StatusCode = (int)System.Net.HttpStatusCode.InternalServerError;
                m_logger.Fatal(ex);
                throw;
            }
            finally
            {
                response.Body = owinResponseStream;
            }
        }

        #endregion Public Methods
    }
}
