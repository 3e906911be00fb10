/*
 * Talks to the Pronestor web API over HTTP. The server URI is completed with the API path. Login
 * posts URL-encoded credentials as a form and keeps the session in a cookie container.
 * GetLocations, GetRooms and GetBookings send requests with that container and return the raw
 * response text. Each data call first checks for the .ASPXAUTH cookie and logs in again when it is
 * missing, reading Username and Password at that moment. Building requests and reading responses
 * are done by the base class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    public class WebServiceConnectionPronestor : WebServiceConnectionBase, IWebServiceConnectionPronestor
    {
        #region Static members

        /// <summary>
        /// Appended to the server URI by CompleteServerUri unless it is already there; the function
        /// names below are passed to GetUriString.
        /// </summary>
        private const string API_V1_URI = "api.mvc/v1/";

        private const string AUTHENTICATION_FUNCTION = "Authenticate";
        private const string GET_LOCATIONS_FUNCTION = "GetLocations";
        private const string GET_ROOMS_FUNCTION = "GetRooms";
        private const string FIND_BOOKINGS_BY_RESOURCE_ID_FUNCTION = "FindBookingsByResourceId";
        private const string FIND_BOOKINGS_BY_RESOURCE_IDS_FUNCTION = "FindBookingsByResourceIds";

        private const string AUTHENTICATION_CONTENT = "login={0}&password={1}";
        /// <summary>
        /// Starts with '&amp;' because it follows the id part of the content. Times go in as UTC
        /// and the flag as True or False.
        /// </summary>
        private const string FIND_BOOKINGS_CONTENT = "&start={0}&end={1}&excludeCombinedRoomBookings={2}";
        private const string ID_FORMAT = "id={0}";
        /// <summary>
        /// The placeholders are the zero-based position and the resource id, which gives
        /// array-style form keys.
        /// </summary>
        private const string IDS_FORMAT = "ids[{0}]={1}";

        /// <summary>
        /// The login counts as valid only while a cookie with this name exists for the server URI.
        /// </summary>
        private const string AUTHENTICATION_COOKIE_NAME = ".ASPXAUTH";
        private const string CONTENT_TYPE = "application/x-www-form-urlencoded";

        #endregion

        #region Private members
        
        /// <summary>
        /// Null until the first Authenticate; each login replaces it, which drops any earlier
        /// cookies.
        /// </summary>
        private CookieContainer m_CookieContainer;

        #endregion

        #region Constructors & Finalizers

        public WebServiceConnectionPronestor(string serverUri, IActivityLogHandler activityLogHandler) : base(CompleteServerUri(serverUri), activityLogHandler)
        {
            m_CookieContainer = null;
        }

        #endregion

        #region Public members

        public string Username { get; set; }
        public string Password { get; set; }

        #endregion

        #region IWebServiceConnectionPronestor members

        /// <summary>
        /// The response body is not read. Success is judged only by whether the authentication
        /// cookie is now in the container.
        /// </summary>
        public bool Authenticate()
        {
            // A fresh container starts every login. The credentials are URL-encoded so characters
            // such as '&' or '=' cannot break the form fields.
            m_CookieContainer = new CookieContainer();

            // Get web request
            HttpWebRequest webRequest = GetWebRequest<HttpWebRequest>(GetUriString(AUTHENTICATION_FUNCTION),
                                                                    string.Format(AUTHENTICATION_CONTENT, WebUtility.UrlEncode(Username), WebUtility.UrlEncode(Password)),
                                                                    HttpRequestType.Post,
                                                                    CONTENT_TYPE,
                                                                    m_CookieContainer);

            // Get web response
            using (WebResponse webResponse = GetWebResponse(webRequest))
            {
            }

            return IsAuthenticated();
        }

        public string GetLocations()
        {
            // Logs in only when no authentication cookie is held; the request is sent afterwards
            // either way.
            if (!IsAuthenticated())
            {
                Authenticate();
            }

            return GetApiData(GetUriString(GET_LOCATIONS_FUNCTION), string.Empty, HttpRequestType.Get);
        }

        public string GetRooms()
        {
            if (!IsAuthenticated())
            {
                Authenticate();
            }

            return GetApiData(GetUriString(GET_ROOMS_FUNCTION), string.Empty, HttpRequestType.Get);
        }

        /// <summary>
        /// With no resource ids it returns "[]" without calling a bookings endpoint, though it may
        /// still log in first. One id uses FindBookingsByResourceId with "id=". Several ids use
        /// FindBookingsByResourceIds with indexed keys: for example, ["5","8"] gives
        /// "ids[0]=5&amp;ids[1]=8" followed by the start, end and flag part.
        /// </summary>
        public string GetBookings(List<string> resourceIds, DateTime startTime, DateTime endTime, bool excludeCombinedRoomBookings)
        {
            if (!IsAuthenticated())
            {
                Authenticate();
            }

            string bookingsJson = "[]";
            
            if (resourceIds.Any())
            {
                // The "u" format writes the UTC time in universal sortable form, "yyyy-MM-dd
                // HH:mm:ssZ".
                string contentEnd = string.Format(FIND_BOOKINGS_CONTENT, startTime.ToUniversalTime().ToString("u"), endTime.ToUniversalTime().ToString("u"), excludeCombinedRoomBookings);
                if (resourceIds.Count == 1)
                {
                    string contentStart = string.Format(ID_FORMAT, resourceIds[0]);
                    bookingsJson = GetApiData(GetUriString(FIND_BOOKINGS_BY_RESOURCE_ID_FUNCTION), string.Format("{0}{1}", contentStart, contentEnd), HttpRequestType.Post);
                }
                else
                {
                    // Select's index overload supplies the positions 0, 1, 2 and so on.
                    string contentStart = string.Join("&", resourceIds.Select((r, i) => string.Format(IDS_FORMAT, i++, r)));
                    bookingsJson = GetApiData(GetUriString(FIND_BOOKINGS_BY_RESOURCE_IDS_FUNCTION), string.Format("{0}{1}", contentStart, contentEnd), HttpRequestType.Post);
                }
            }

            return bookingsJson;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// For example, "srv" and "srv/" both become "srv/api.mvc/v1/". A URI that already ends
        /// with the API path, or is null or empty, is returned unchanged.
        /// </summary>
        private static string CompleteServerUri(string serverUri)
        {
            // Make sure server uri is complete
            if (!string.IsNullOrEmpty(serverUri) && !serverUri.EndsWith(API_V1_URI))
            {
                if (!serverUri.EndsWith("/"))
                {
                    serverUri += "/";
                }
                serverUri += API_V1_URI;
            }
            return serverUri;
        }

        /// <summary>
        /// Sends the request with the session's cookie container and reads the whole response body
        /// as text. Both the response and the reader are disposed before returning.
        /// </summary>
        private string GetApiData(string uriString, string content, HttpRequestType requestType)
        {
            // Get web request
            WebRequest webRequest = GetWebRequest<WebRequest>(uriString, content, requestType, CONTENT_TYPE, m_CookieContainer);

            // Read response as text
            using (HttpWebResponse webResponse = GetWebResponse(webRequest))
            using (StreamReader receiver = GetStreamReader(webResponse))
            {
                return receiver.ReadToEnd();
            }
        }

        private bool IsAuthenticated()
        {
            // False before any login has happened, since the container is then null.
            return m_CookieContainer?.GetCookies(new Uri(ServerUri))[AUTHENTICATION_COOKIE_NAME] != null;
        }

        #endregion
    }
}
