/*
 * Wraps an HTTP status and an error body as a Web API action result. When the result runs, it
 * builds a response from the request that started the call. ResponseMessage creates that response
 * each time it is read, and ExecuteAsync returns it in a task that is already complete. Only
 * ResponseContent is a data member, so data contract serialization, which Json.NET also honours,
 * writes just the body.
 */
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses
{
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03", Name = "ErrorResponse")]
    public class ErrorResponse : System.Web.Http.IHttpActionResult
    {
        public ErrorResponse()
        {
        }

        public ErrorResponse(HttpStatusCode statusCode, ErrorResponseContent responseContent,
           System.Net.Http.HttpRequestMessage request)
        {
            this.StatusCode = statusCode;
            this.ResponseContent = responseContent;
            this.Request = request;
        }

        public HttpStatusCode StatusCode { get; set; }

        [DataMember(Order = 0)]
        [JsonProperty(Order = 0)]
        public ErrorResponseContent ResponseContent { get; set; }

        public System.Net.Http.HttpRequestMessage Request { get; set; }
        public string Reason { get; set; }
        public System.Net.Http.HttpResponseMessage ResponseMessage
        {
            get
            {
                // Request must be set before this is read, because the parameterless constructor
                // leaves it null.
                var response =
                    this.Request.CreateResponse(this.StatusCode,
                        this.ResponseContent);
                // Null, empty or whitespace Reason keeps the default reason phrase for the status
                // code.
                if (!string.IsNullOrWhiteSpace(Reason))
                {
                    response.ReasonPhrase = Reason;
                }
                return response;
            }
        }

        public System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteAsync(
            System.Threading.CancellationToken cancellationToken)
        {
            return System.Threading.Tasks.Task.FromResult(ResponseMessage);
        }
    }
}
