/*
 * Wraps one webhook subscription on a remote HTTP service, named by SynchronizationId: it fetches
 * the computer mapping, asks the service to expose events, drains the event inbox and marks
 * drained events with a marker. Each public method formats a relative URI from its constant and
 * SynchronizationId, then sends it through the base class request helpers. Read calls return the
 * raw response body and let exceptions reach the caller, while the mark call returns a boolean and
 * traces failures.
 */
using System;
using System.Net;
using System.IO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public class WebServiceConnectionConventus : WebServiceConnectionBase, IWebServiceConnectionConventus
    {
        public WebServiceConnectionConventus(string serverUri, IActivityLogHandler activityLogHandler) : base(serverUri, activityLogHandler)
        {
        }

        /// <summary>
        /// Fills both the subscriptionName and inbox query values, so set it before calling any
        /// method.
        /// </summary>
        public string SynchronizationId { get; set; }

        private const string COMPUTER_URI_FORMAT = "webhook/mapping/computer?subscriptionName={0}";
        public string GetComputer()
        {
            return GetWebHookData(GetUriString(COMPUTER_URI_FORMAT,  SynchronizationId), HttpRequestType.Get);
        }

        private const string EXPOSE_URI_FORMAT = "webhook/expose?subscriptionName={0}";
        public string ExposeEvents()
        {
            return GetWebHookData(GetUriString(EXPOSE_URI_FORMAT, SynchronizationId), HttpRequestType.Post);
        }

        private const string INBOX_DRAIN_URI_FORMAT = "inbox/drain?inbox={0}";
        public string GetEvents()
        {
            return GetWebHookData(GetUriString(INBOX_DRAIN_URI_FORMAT, SynchronizationId), HttpRequestType.Get);
        }

        private const string INBOX_MARK_URI_FORMAT = "inbox/mark?inbox={0}&marker={1}";
        /// <summary>
        /// The marker fills the second placeholder. True means the service answered 200 OK.
        /// </summary>
        public bool ClearEvents(int marker)
        {
            return SendWebHookCommand(GetUriString(INBOX_MARK_URI_FORMAT, SynchronizationId, marker), HttpRequestType.Put);
        }

        private bool SendWebHookCommand(string uriString, HttpRequestType requestType)
        {
            try
            {
                using (HttpWebResponse response = GetWebResponse(GetWebRequest<WebRequest>(uriString, requestType)))
                {
                    // Any other status, including other 2xx codes, gives false.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception e)
            {
                // The exception is traced and swallowed, so the caller only sees false.
                SyvotoTrace.Tracer.TraceError("WebServiceConnectionConventus::SendWebhookCommand  Exception  {0}", e.ToString());
            }
            return false;
        }

        private string GetWebHookData(string uriString, HttpRequestType requestType)
        {
            // Nothing is caught here, so request or read errors propagate. Both usings dispose the
            // reader and response after the body is read.
            using (HttpWebResponse response = GetWebResponse(GetWebRequest<WebRequest>(uriString, requestType)))
            {
                using (StreamReader sr = GetStreamReader(response))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
