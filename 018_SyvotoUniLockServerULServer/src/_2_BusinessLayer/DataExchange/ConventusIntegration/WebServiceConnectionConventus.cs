/*
 * Wraps HTTP calls to a webhook and inbox service, building each relative URI from a format
 * template filled with SynchronizationId. The three reading calls return the response body as a
 * string and let any exception reach the caller. ClearEvents instead reports success as a bool and
 * turns failures into a traced false. SynchronizationId is read on every call, so it needs setting
 * before the first request.
 */
#region Imports

using System;
using System.IO;
using System.Net;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.SharedLibrary.Tracing;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class WebServiceConnectionConventus : WebServiceConnectionBase, IWebServiceConnectionConventus
    {
        #region Constants

        private const string COMPUTER_URI_FORMAT = "webhook/mapping/computer?subscriptionName={0}";
        private const string EXPOSE_URI_FORMAT = "webhook/expose?subscriptionName={0}";
        private const string INBOX_DRAIN_URI_FORMAT = "inbox/drain?inbox={0}";
        /// <summary>
        /// Takes two arguments: the SynchronizationId as the inbox name, then the marker given to
        /// ClearEvents.
        /// </summary>
        private const string INBOX_MARK_URI_FORMAT = "inbox/mark?inbox={0}&marker={1}";

        #endregion

        #region Construction

        public WebServiceConnectionConventus(string serverUri, IActivityLogHandler activityLogHandler)
            : base(serverUri, activityLogHandler)
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Used as the first argument to every URI template, as either subscriptionName or inbox.
        /// </summary>
        public string SynchronizationId { get; set; }
        #endregion

        #region Public

        public string GetComputer()
        {
            return GetWebhookData(GetUriString(COMPUTER_URI_FORMAT, SynchronizationId), HttpRequestType.Get);
        }

        public string ExposeEvents()
        {
            return GetWebhookData(GetUriString(EXPOSE_URI_FORMAT, SynchronizationId), HttpRequestType.Post);
        }

        public string GetEvents()
        {
            return GetWebhookData(GetUriString(INBOX_DRAIN_URI_FORMAT, SynchronizationId), HttpRequestType.Get);
        }

        /// <summary>
        /// The marker goes into the query string unchanged, so marker 42 yields the inbox and
        /// marker=42 in the URI.
        /// </summary>
        public bool ClearEvents(int marker)
        {
            return SendWebhookCommand(GetUriString(INBOX_MARK_URI_FORMAT, SynchronizationId, marker), HttpRequestType.Put);
        }
        #endregion

        #region Private

        /// <summary>
        /// Returns true only for status 200; any other status, or any exception while building or
        /// sending the request, gives false.
        /// </summary>
        private bool SendWebhookCommand(string uriString, HttpRequestType requestType)
        {
            try
            {
                using (HttpWebResponse response = GetWebResponse(GetWebRequest<WebRequest>(uriString, requestType, null, null)))
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("WebServiceConnectionConventus::SendWebhookCommand  Exception  {0}", ex.ToString());
            }

            return false;
        }

        /// <summary>
        /// Has no catch, so request or read failures propagate, unlike SendWebhookCommand; the
        /// response and reader are both disposed after reading.
        /// </summary>
        private string GetWebhookData(string uriString, HttpRequestType requestType)
        {
            using (HttpWebResponse response = GetWebResponse(GetWebRequest<WebRequest>(uriString, requestType, null, null)))
            {
                using (StreamReader reader = GetStreamReader(response))
                {
                    return reader.ReadToEnd();
                }
            }
        }
        #endregion
    }
}
