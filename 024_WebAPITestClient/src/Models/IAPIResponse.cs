/*
 * Pairs a RestSharp response with the time spent obtaining it.
 */
using System;
using RestSharp;

namespace WebAPITestClient.Models
{
    public interface IAPIResponse
    {
        IRestResponse Response { get; set; }
        TimeSpan Timespent { get; set; }
    }
}
