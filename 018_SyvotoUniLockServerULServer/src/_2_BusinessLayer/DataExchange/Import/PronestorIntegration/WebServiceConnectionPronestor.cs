/*
 * HTTP client for the Pronestor v1 API with form-encoded POST and GET requests. Login posts the
 * URL-encoded credentials and keeps the returned cookies in a container. The client counts as
 * authenticated while that container holds the .ASPXAUTH cookie for the server URI, and GetRooms
 * and GetBookings log in first when it does not. Optional domain network credentials are attached
 * to every request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public class WebServiceConnectionPronestor : WebServiceConnectionBase, IWebServiceConnectionPronestor
	{
		private const string ApiV1Uri = "api.mvc/v1/";
		private const string AuthenticationFunction = "Authenticate";
		private const string GetLocationsFunction = "GetLocations";
		private const string GetRoomsFunction = "GetRooms";
		private const string FindBookingsByResourceIdFunction = "FindBookingsByResourceId";
		private const string FindBookingsByResourceIdsFunction = "FindBookingsByResourceIds";

		private const string AuthenticationContent = "login={0}&password={1}";
		private const string FindBookingsContent = "&start={0}&end={1}&excludeCombinedRoomBookings={2}";
		private const string IdFormat = "id={0}";
		private const string IdsFormat = "ids[{0}]={1}";

		private const string AuthenticationCookieName = ".ASPXAUTH";

		private readonly string m_AuthenticationContent;
		private readonly NetworkCredential m_NetworkCredentials;
		private const string ContentType = "application/x-www-form-urlencoded";
		private CookieContainer m_CookieContainer;

		public WebServiceConnectionPronestor(string serverUri, string connectionUsername, string connectionPassword,
			string networkCredentialDomain, string networkCredentialUsername, string networkCredentialPassword,
			IActivityLogHandler activityLogHandler) : base(CompleteServerUri(serverUri), activityLogHandler)
		{
			m_AuthenticationContent = string.Format(AuthenticationContent, WebUtility.UrlEncode(connectionUsername), WebUtility.UrlEncode(connectionPassword));
			// Network credentials are used only when domain, username and password are all
			// non-empty; otherwise null is passed on.
			m_NetworkCredentials = string.IsNullOrEmpty(networkCredentialDomain) ||
									string.IsNullOrEmpty(networkCredentialUsername) || string.IsNullOrEmpty(networkCredentialPassword)
				? null
				: new NetworkCredential(networkCredentialUsername, networkCredentialPassword, networkCredentialDomain);

			m_CookieContainer = null;
		}

		public bool Authenticate(TimeSpan? timeout = null)
		{
			// A fresh container discards any earlier session before logging in. The response body
			// is never read, because only the cookies it sets matter.
			m_CookieContainer = new CookieContainer();
			using (GetWebResponse(GetWebRequest<HttpWebRequest>(GetUriString(AuthenticationFunction), m_AuthenticationContent, HttpRequestType.Post, ContentType, m_CookieContainer, m_NetworkCredentials, timeout)))
			{
			}
			return IsAuthenticated();
		}

		public string GetRooms(TimeSpan? timeout = null)
		{
			if (!IsAuthenticated())
			{
				Authenticate(timeout);
			}

			return GetApiData(GetUriString(GetRoomsFunction), string.Empty, HttpRequestType.Get, timeout);
		}

		public string GetBookings(List<string> resourceIds, DateTime startTime, DateTime endTime, bool excludeCombinedRoomBookings)
		{
			if (!IsAuthenticated())
			{
				Authenticate();
			}

			// With no resource ids, no request is made and an empty JSON array is returned.
			var result = "[]";
			if (resourceIds.Any())
			{
				// Times are converted to UTC in the "u" format (yyyy-MM-dd HH:mm:ssZ). The flag is
				// written as True or False.
				var extra = string.Format(FindBookingsContent, startTime.ToUniversalTime().ToString("u"),
					endTime.ToUniversalTime().ToString("u"), excludeCombinedRoomBookings);

				if (resourceIds.Count == 1)
				{
					var content = string.Format(IdFormat, resourceIds[0]) + extra;
					result = GetApiData(GetUriString(FindBookingsByResourceIdFunction), content, HttpRequestType.Post);
				}
				else
				{
					// Several ids are sent as indexed form fields; for example, ids A and B give
					// ids[0]=A&ids[1]=B, followed by the shared time range fields.
					var content = string.Join("&", resourceIds.Select((r, i) => string.Format(IdsFormat, i++, r))) + extra;
					result = GetApiData(GetUriString(FindBookingsByResourceIdsFunction), content, HttpRequestType.Post);
				}
			}

			return result;
		}

		private static string CompleteServerUri(string serverUri)
		{
			// An address without a trailing slash gets one before api.mvc/v1/ is appended. An
			// address already ending in api.mvc/v1/, or one that is null or empty, is returned
			// unchanged.
			if (!string.IsNullOrEmpty(serverUri) && !serverUri.EndsWith(ApiV1Uri))
			{
				if (!serverUri.EndsWith("/"))
				{
					serverUri += "/";
				}
				serverUri += ApiV1Uri;
			}

			return serverUri;
		}

		private string GetApiData(string uriString, string content, HttpRequestType requestType, TimeSpan? timeout = null)
		{
			// Sends the login cookies and network credentials and returns the whole response body
			// as a string.
			using (var response = GetWebResponse(GetWebRequest<WebRequest>(uriString, content, requestType, ContentType, m_CookieContainer, m_NetworkCredentials, timeout)))
			{
				using (var sr = GetStreamReader(response))
				{
					return sr.ReadToEnd();
				}
			}
		}

		private bool IsAuthenticated()
		{
			// False when Authenticate has never run. The cookie is looked up for the base
			// ServerUri.
			return m_CookieContainer?.GetCookies(new Uri(ServerUri))[AuthenticationCookieName] != null;
		}
	}
}
