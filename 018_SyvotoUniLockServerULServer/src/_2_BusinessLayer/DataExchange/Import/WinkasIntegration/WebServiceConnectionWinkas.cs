/*
 * Talks to the Winkas web API through JSON POST requests to authenticate, list resources, fetch
 * resource events in a time range and create notifications. Every call that needs a token first
 * runs a fresh authentication with Username, Password and LicenseNumber, so these must be set
 * beforehand. As a result, each data request makes two round trips. Request bodies are built by
 * serializing anonymous objects with JavaScriptSerializer, and the authentication response is
 * parsed with JsonObjectFactory. Data calls let exceptions reach the caller, while notification
 * sending traces them and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
	public class WebServiceConnectionWinkas : WebServiceConnectionBase, IWebServiceConnectionWinkas
	{
		public string Username { get; set; }
		public string Password { get; set; }
		public string LicenseNumber { get; set; }

		private const string AuthenticationURI = "api/Authentication/Authenticate";
		private const string CalendarResourcesURI = "api/Calendar/GetAllResources";
		private const string CalendarResourceEventsURI = "api/Calendar/GetAllResourceEventsInTimePeriod";
		private const string NotificationsCreateURI = "api/Notifications/Create";

		private const string WebRequestContentType = "text/json";
		private const string UniLockNotificationType = "1000";

		private readonly JsonObjectFactory m_Factory;
		private readonly JavaScriptSerializer m_JsonSerializer;

		public WebServiceConnectionWinkas(string serverUri, IActivityLogHandler activityLogHandler) : base(serverUri, activityLogHandler)
		{
			m_Factory = new JsonObjectFactory();
			m_JsonSerializer = new JavaScriptSerializer();
		}

		/// <summary>
		/// Returns the raw authentication response JSON rather than the token; RequestToken
		/// extracts the token from it.
		/// </summary>
		public string GetToken()
		{
			var response = GetApiData(GetUriString(AuthenticationURI), GetOrAuthenticateTokenJson(Username, Password, LicenseNumber), HttpRequestType.Post);
			return response;
		}

		public string GetResources()
		{
			var response = GetApiData(GetUriString(CalendarResourcesURI), GetResourcesJson(RequestToken()), HttpRequestType.Post);
			return response;
		}

		public string GetEvents(List<string> resourceIds, DateTime startTime, DateTime endTime)
		{
			var response = GetApiData(GetUriString(CalendarResourceEventsURI), GetResourceEventsJson(RequestToken(), LicenseNumber, resourceIds, startTime, endTime), HttpRequestType.Post);
			return response;
		}

		public bool SendNotification(IWinkasNotification winkasNotification)
		{
			try
			{
				// Failures while fetching the token also land in the catch below, so any error
				// here returns false.
				var success = SendApiCommand(GetUriString(NotificationsCreateURI), SendNotificationJson(RequestToken(), UniLockNotificationType, winkasNotification.Description), HttpRequestType.Post);
				return success;
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError("WebServiceConnectionWinkas::SendNotification  Exception  {0}", ex.ToString());
			}

			return false;
		}

		/// <summary>
		/// Returns true only for a 200 OK status; any exception is traced and turned into false.
		/// </summary>
		private bool SendApiCommand(string uriString, string jsonBody, HttpRequestType requestType)
		{
			try
			{
				var webRequest = GetWebRequest<HttpWebRequest>(uriString, requestType, WebRequestContentType);
				// The request body is written and its stream closed before the response is
				// fetched.
				using (var sw = new StreamWriter(webRequest.GetRequestStream()))
				{
					sw.Write(jsonBody);
					sw.Flush();
					sw.Close();

					using (var response = GetWebResponse(webRequest))
					{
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
			var response = GetToken();
			var json = m_Factory.Get<WinkasJsonResponseAuthentication>(response, 2097152);
			// A non-success status yields an empty token, and the calling method still sends its
			// request with that empty token.
			return json.WinkasStatus != WinkasResponseStatus.Success ? string.Empty : json.WinkasData.CurrentToken;
		}

		/// <summary>
		/// Unlike SendApiCommand, this method has no catch, so network and HTTP errors reach the
		/// caller. The whole response body is returned as a string.
		/// </summary>
		private string GetApiData(string uriString, string jsonBody, HttpRequestType requestType)
		{
			var webRequest = GetWebRequest<HttpWebRequest>(uriString, requestType, WebRequestContentType);
			using (var sw = new StreamWriter(webRequest.GetRequestStream()))
			{
				sw.Write(jsonBody);
				sw.Flush();
				sw.Close();

				using (var response = GetWebResponse(webRequest))
				using (var sr = GetStreamReader(response))
				{
					return sr.ReadToEnd();
				}
			}
		}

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

		private string GetResourceEventsJson(string token, string licenseNumber, List<string> resourceIds, DateTime startTime, DateTime endTime)
		{
			// Resource ids are held as text but sent as integers, so a non-numeric id makes
			// int.Parse throw FormatException during serialization. Times are converted to UTC and
			// written with a literal Z; for example, a local 10:00 in a UTC+2 zone becomes
			// 08:00:00Z.
			return m_JsonSerializer.Serialize(new
			{
				ResourceIdList = resourceIds.Select(int.Parse),
				StartDateTime = startTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"),
				EndDateTime = endTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"),
				CurrentToken = token,
				LicenseNumber = licenseNumber,
				IncludeNoRoomBookedCalendarEvents = true
			});
		}

		private string SendNotificationJson(string token, string notificationType, string description)
		{
			// Type and description are nested under Notification, while the token stays at the top
			// level. The type is sent as the string held in UniLockNotificationType.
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
