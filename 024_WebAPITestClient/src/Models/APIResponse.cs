/*
 * Pairs a RestSharp response with the time its request took. Timespent is set separately, not by
 * the constructor.
 */
using System;
using RestSharp;

namespace WebAPITestClient.Models
{
    /// <inheritdoc />
    public class APIResponse : IAPIResponse
    {
        public APIResponse(IRestResponse response)
        {
            Response = response;
        }

        public IRestResponse Response { get; set; }

        public TimeSpan Timespent { get; set; }
    }
}
