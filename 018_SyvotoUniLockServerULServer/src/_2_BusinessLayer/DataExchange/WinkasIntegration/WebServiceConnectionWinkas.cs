/*
 * Client for the Winkas JSON web API. It posts JSON bodies to relative API paths built through
 * GetUriString. GetResources, GetEvents and SendNotification each start with RequestToken, which
 * authenticates again on every call using Username, Password and LicenseNumber. Those three
 * properties must therefore be set before any request. GetApiData returns the raw response body
 * and lets exceptions reach the caller. SendApiCommand instead reduces the outcome to true only
 * for HTTP 200 and logs any exception as false.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Web.Script.Serialization;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json;
    public class WebServiceConnectionWinkas : WebServiceConnectionBase, IWebServiceConnectionWinkas
    {
        /// <summary>
        /// Relative paths, each passed through GetUriString before a request is made.
        /// </summary>
        const string AUTHENTICATION_URI  = "api/Authentication/Authenticate";
        const string CALENDAR_RESOURCES_URI  = "api/Calendar/GetAllResources";
        const string CALENDAR_RESOURCE_EVENTS_URI  = "api/Calendar/GetAllResourceEventsInTimePeriod";
        const string NOTIFICATIONS_CREATE_URI  = "api/Notifications/Create";
        const string WEB_REQUEST_CONTENT_TYPE = "text/json";
        /// <summary>
        /// Notification type sent with every notification created through SendNotification.
        /// </summary>
        const string UNILOCK_NOTIFICATION_TYPE = "1000";
        
        private readonly JsonObjectFactory m_Factory;
        private readonly JavaScriptSerializer m_JsonSerializer;

        public WebServiceConnectionWinkas(string serverUri, IActivityLogHandler activityLogHandler) : base(serverUri, activityLogHandler)
        {
            m_Factory = new JsonObjectFactory();
            m_JsonSerializer = new JavaScriptSerializer();
        }

        public string Username { get; set; }
        public string Password { get; set; }
        public string LicenseNumber { get; set; }

        /// <summary>
        /// Returns the raw authentication JSON, not the token; RequestToken extracts the token from
        /// it.
        /// </summary>
        public string GetToken()
        {
            return GetApiData(
                GetUriString(AUTHENTICATION_URI),
                GetOrAuthenticateTokenJson(Username, Password, LicenseNumber),
                HttpRequestType.Post
                );
        }

        public string GetResources()
        {
            return GetApiData(
                GetUriString(CALENDAR_RESOURCES_URI),
                GetResourcesJson(RequestToken()),
                HttpRequestType.Post
                );
        }

        public string GetEvents(List<string> resourceIds, DateTime startTime, DateTime endTime)
        {
            return GetApiData(
                GetUriString(CALENDAR_RESOURCE_EVENTS_URI),
                GetResourceEventsJson(RequestToken(), LicenseNumber, resourceIds, startTime, endTime),
                HttpRequestType.Post
                );
        }

        /// <summary>
        /// Failures while requesting the token are caught here too, so the caller only ever sees
        /// false.
        /// </summary>
        public bool SendNotification(IWinkasNotification winkasNotification)
        {
            try
            {
                return SendApiCommand(
                    GetUriString(NOTIFICATIONS_CREATE_URI),
                    SendNotificationJson(RequestToken(), UNILOCK_NOTIFICATION_TYPE, winkasNotification.Description),
                    HttpRequestType.Post
                    );
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("WebServiceConnectionWinkas::SendNotification  Exception  {0}", ex.ToString());
            }

            return false;
        }

        private bool SendApiCommand(string uriString, string jsonBody, HttpRequestType requestType)
        {

            try
            {
                var request = GetWebRequest<HttpWebRequest>(uriString, requestType, WEB_REQUEST_CONTENT_TYPE);

                using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(jsonBody);
                    writer.Flush();
                    // The body is written and the request stream closed before the response is
                    // requested, because the request cannot complete until its body is finished.
                    writer.Close();

                    using (var response = GetWebResponse(request))
                    {
                        // Any status other than 200 yields false; error statuses that surface as
                        // exceptions are caught below and also yield false.
                        return response.StatusCode == HttpStatusCode.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("WebServiceConnectionWinkas::SendApiCommand  Exception  {0}", ex.ToString());
            }

            return false;
        }

        private string RequestToken()
        {
            var jsonData = GetToken();
            var tokenResponse = m_Factory.Get<WinkasJsonResponseAuthentication>(jsonData);
            // When authentication does not report Ok, an empty token is returned and the following
            // request is still sent with it.
            return tokenResponse.WinkasStatus == WinkasStatus.Ok ? tokenResponse.WinkasData.CurrentToken : String.Empty;
        }
        
        /// <summary>
        /// Unlike SendApiCommand, exceptions from the request or the response propagate to the
        /// caller.
        /// </summary>
        private string GetApiData(string uriString, string jsonBody, HttpRequestType requestType)
        {
            var request = GetWebRequest<HttpWebRequest>(uriString, requestType, WEB_REQUEST_CONTENT_TYPE);
            
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(jsonBody);
                writer.Flush();
                writer.Close();

                using (var response = GetWebResponse(request))
                {
                    using (var reader = GetStreamReader(response))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Body for the authentication request; the same three values that identify the account.
        /// </summary>
        private string GetOrAuthenticateTokenJson(string username, string password, string licenseNumber)
        {
            return m_JsonSerializer.Serialize(new
            {
                Username = username,
                Password = password,
                LicenseNumber = licenseNumber
            });
        }

        private string GetResourcesJson(string token)
        {
            return m_JsonSerializer.Serialize(new
            {
                CurrentToken = token
            });
        }

        /// <summary>
        /// Resource ids are parsed with Int32.Parse while serializing, so a non-numeric id throws
        /// FormatException after the token request but before the events request. Times are sent in
        /// UTC: for example, 10:00 local at UTC+2 is sent with time part T08:00:00Z. A DateTime of
        /// unspecified kind is treated as local by ToUniversalTime.
        /// </summary>
        private string GetResourceEventsJson(string token, string licenseNumber, List<string> resourceIds, DateTime startTime, DateTime endTime)
        {
            return m_JsonSerializer.Serialize(new
            {
                CalendarResourceIds = resourceIds.Select(Int32.Parse),
                FromInclusiveDateTimeUtc = startTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"),
                ToExclusiveDateTimeUtc = endTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"),
                CurrentToken = token,
                LicenseNumber = licenseNumber,
                GetPrivateExternalNotes = true
            });
        }

        /// <summary>
        /// The notification fields are nested under Notification, with the token beside them at the
        /// top level.
        /// </summary>
        private string SendNotificationJson(string token, string notificationType, string description)
        {
            return m_JsonSerializer.Serialize(new
            {
                Notification = new
                {
                    NotificationType = notificationType,
                    Description = description
                },
                CurrentToken = token
            });
        }
    }
}
