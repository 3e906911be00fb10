/*
 * Holds the fields of one logged request and response so that no string field contains a space or
 * is empty. Every string property strips space characters on write and reads back as "-" when
 * unset or blank. Timestamps, status code and port are plain values. ElapsedTime is derived from
 * the two timestamps, so both should be set before it is read.
 */
using System;
using System.Net;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.RequestLogging
{
	public class LogMetadata : ILogMetadata
	{
		/// <summary>
		/// Backing fields hold values already normalised by FormatValue; each is null only until
		/// its setter first runs.
		/// </summary>
		private string m_BytesRecieved;

		private string m_BytesSent;

		private string m_ClientIp;

		private string m_ClientUsername;

		private string m_HostHeader;

		private string m_HttpReasonPhrase;

		private string m_ProtocolVersion;

		private string m_QueryString;

		private string m_Referrer;

		private string m_RequestContentType;

		private string m_RequestMethod;

		private string m_RequestUri;

		private string m_ResponseContentType;

		private string m_ServerIp;

		private string m_TargetEndpoint;

		private string m_UserAgent;

		public string BytesRecieved
		{
			get
			{
				return FormatReturn(m_BytesRecieved);
			}
			set
			{
				m_BytesRecieved = FormatValue(value);
			}
		}

		public string BytesSent
		{
			get
			{
				return FormatReturn(m_BytesSent);
			}
			set
			{
				m_BytesSent = FormatValue(value);
			}
		}

		public string ClientIp
		{
			get
			{
				return FormatReturn(m_ClientIp);
			}
			set
			{
				m_ClientIp = FormatValue(value);
			}
		}

		public string ClientUsername
		{
			get
			{
				return FormatReturn(m_ClientUsername);
			}
			set
			{
				m_ClientUsername = FormatValue(value);
			}
		}

		public long ElapsedTime
		{
			get
			{
				// Response minus request, truncated to whole milliseconds: timestamps 1.2507 s
				// apart give 1250. If ResponseTimestamp is still DateTime.MinValue, the result is
				// negative.
				return (long)ResponseTimestamp.Subtract(RequestTimestamp).TotalMilliseconds;
			}
		}

		public string HostHeader
		{
			get
			{
				return FormatReturn(m_HostHeader);
			}
			set
			{
				m_HostHeader = FormatValue(value);
			}
		}

		public string HttpReasonPhrase
		{
			get
			{
				return FormatReturn(m_HttpReasonPhrase);
			}
			set
			{
				m_HttpReasonPhrase = FormatValue(value);
			}
		}

		public string ProtocolVersion
		{
			get
			{
				return FormatReturn(m_ProtocolVersion);
			}
			set
			{
				m_ProtocolVersion = FormatValue(value);
			}
		}

		public string QueryString
		{
			get
			{
				return FormatReturn(m_QueryString);
			}
			set
			{
				m_QueryString = FormatValue(value);
			}
		}

		public string Referrer
		{
			get
			{
				return FormatReturn(m_Referrer);
			}
			set
			{
				m_Referrer = FormatValue(value);
			}
		}

		public string RequestContentType
		{
			get
			{
				return FormatReturn(m_RequestContentType);
			}
			set
			{
				m_RequestContentType = FormatValue(value);
			}
		}

		public string RequestMethod
		{
			get
			{
				return FormatReturn(m_RequestMethod);
			}
			set
			{
				m_RequestMethod = FormatValue(value);
			}
		}

		public DateTime RequestTimestamp
		{
			get;
			set;
		}

		public string RequestUri
		{
			get
			{
				return FormatReturn(m_RequestUri);
			}
			set
			{
				m_RequestUri = FormatValue(value);
			}
		}

		public string RequestVerb
		{
			get
			{
				// Alias of RequestMethod, so it also reads "-" when unset.
				return RequestMethod;
			}
		}

		public string ResponseContentType
		{
			get
			{
				return FormatReturn(m_ResponseContentType);
			}
			set
			{
				m_ResponseContentType = FormatValue(value);
			}
		}

		public System.Net.HttpStatusCode ResponseStatusCode
		{
			get;
			set;
		}

		public DateTime ResponseTimestamp
		{
			get;
			set;
		}

		public string ServerIp
		{
			get
			{
				return FormatReturn(m_ServerIp);
			}
			set
			{
				m_ServerIp = FormatValue(value);
			}
		}

		public int ServerPort
		{
			get;
			set;
		}

		public string TargetEndpoint
		{
			get
			{
				return FormatReturn(m_TargetEndpoint);
			}
			set
			{
				m_TargetEndpoint = FormatValue(value);
			}
		}

		public string UserAgent
		{
			get
			{
				return FormatReturn(m_UserAgent);
			}
			set
			{
				m_UserAgent = FormatValue(value);
			}
		}

		private string FormatReturn(string value)
		{
			// Turns null, empty and whitespace values, including fields never set, into "-".
			if (!string.IsNullOrWhiteSpace(value))
			{
				return value;
			}
			return "-";
		}

		private string FormatValue(string value)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				// Removes only the ' ' character, so tabs stay: "a b  c" becomes "abc"; input that
				// is blank throughout is stored as "-".
				return string.Join("", value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			}
			return "-";
		}
	}
}
