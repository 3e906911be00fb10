/*
 * Describes what is logged for one HTTP request and its response: timing, client and server
 * endpoints, headers, content types, status and byte counts. ElapsedTime and RequestVerb are
 * read-only, while every other member is settable and can be filled in piece by piece.
 * BytesRecieved and BytesSent are strings rather than numbers; ServerPort is an int and
 * ElapsedTime a long.
 */
using System;
using System.Net;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.RequestLogging
{
    public interface ILogMetadata
    {
        long ElapsedTime { get; }

        string RequestVerb { get; }

        // --- The settable --- //

        string BytesRecieved { get; set; }

        string BytesSent { get; set; }

        string ClientIp { get; set; }

        string ClientUsername { get; set; }

        string HostHeader { get; set; }

        string HttpReasonPhrase { get; set; }

        string ProtocolVersion { get; set; }

        string QueryString { get; set; }

        string Referrer { get; set; }

        string ServerIp { get; set; }

        int ServerPort { get; set; }

        string TargetEndpoint { get; set; }

        string UserAgent { get; set; }

        string RequestContentType { get; set; }

        string RequestMethod { get; set; }

        DateTime RequestTimestamp { get; set; }

        string RequestUri { get; set; }

        string ResponseContentType { get; set; }

        HttpStatusCode ResponseStatusCode { get; set; }

        DateTime ResponseTimestamp { get; set; }
    }
}
