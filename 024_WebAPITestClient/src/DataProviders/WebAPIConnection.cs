/*
 * Calls a REST Web API through one RestSharp client and writes a readable trace of every exchange
 * to the Progress event. The constructor attaches the Authorization header and, when given, an
 * OperatorGroup header as client defaults, so every request carries them. Each public method
 * builds a relative path, such as path/id or path/id/command, and hands it to one of the private
 * Execute*Request helpers. Every helper follows the same order: build the request, report it, time
 * the call, wrap the result in an APIResponse and report that.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using WebAPITestClient.HelperClasses;
using WebAPITestClient.Models;

namespace WebAPITestClient.DataProviders
{
    internal class WebAPIConnection : IWebAPIConnection
    {
        /// <summary>
        /// Must be set before RegisterDefaultHeaders runs, because that method reads it.
        /// </summary>
        private readonly string m_OperatorGroupGuid;

        public WebAPIConnection(Uri url, Credentials credentials, string operatorGroupGuid)
        {
            m_OperatorGroupGuid = operatorGroupGuid;
            // Adds a handler to a process-wide callback, so it applies to every HTTPS call in the
            // process, once more per instance created. The handler accepts a certificate only when
            // there are no policy errors.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            Client = new RestClient(url);

            RegisterDefaultHeaders(credentials);
        }

        public RestClient Client { get; set; }
        public event Action<string> Progress;

        public async Task<IAPIResponse> GetLogs(IEnumerable<KeyValuePair<string, string>> filter)
        {
            return await ExecuteGetRequest("v1/logging/log", filter);
        }

        public async Task<IAPIResponse> ClearAlarms(IEnumerable<long> ids)
        {
            // The ids are sent as a JSON array body. For example, ids 4 and 7 post "[4, 7]"
            // formatted by JArray.ToString.
            return await ExecutePostRequest("v1/logging/alarm", JArray.FromObject(ids).ToString());
        }

        public async Task<IAPIResponse> GetAlarms()
        {
            // Asks the server to include alarm descriptions.
            return await ExecuteGetRequest("v1/logging/alarm", new[]
            {
                new KeyValuePair<string, string>("includeDescription", "true") 
            });
        }
        public async Task<IAPIResponse> CreateResource(string path, string resource)
        {
            resource = resource.MinimizeResource();
            // A null path becomes an empty resource, so the POST goes to the client's base URL.
            return await ExecutePostRequest(path ?? "", resource);
        }

        public async Task<IAPIResponse> DeleteResource(string path, string id)
        {
            // For example, path "v1/x" and id "5" become the DELETE target "v1/x/5".
            return await ExecuteDeleteRequest(path + "/" + id);
        }

        public async Task<IAPIResponse> ExecuteCommand(string path, string id, string command)
        {
            // The command is a URL segment, and the PUT has no body.
            return await ExecutePutRequest(path + "/" + id + "/" + command);
        }

        public async Task<IAPIResponse> ExecuteCommand(string path, string id, string command, IEnumerable<KeyValuePair<string, string>> query)
        {
            return await ExecutePutRequest(path + "/" + id + "/" + command, query);
        }

        public async Task<IAPIResponse> GetFullResource(string path, string id)
        {
            // With three arguments this resolves to the take/fullRepresentation overload. A null
            // take and false add no query parameters.
            return await ExecuteGetRequest(path + "/" + id, null, false);
        }

        public async Task<IAPIResponse> GetResourceList(string path, long amount = 10000, bool includeFullObjects = false)
        {
            // The default amount of 10000 adds take=10000. includeFullObjects adds
            // IncludeFullObject=true.
            return await ExecuteGetRequest(path, amount, includeFullObjects);
        }

        public async Task<IAPIResponse> UpdateResource(string path, string id, string resource, bool requiresPutMethod)
        {
            resource = resource.MinimizeResource();
            // The caller chooses PUT or PATCH. Both send the minimized JSON to path/id.
            var response = requiresPutMethod == true ? 
                await ExecutePutRequest(path + "/" + id, resource) : 
                await ExecutePatchRequest(path + "/" + id, resource);

            return response;
        }

        private async Task<IAPIResponse> ExecuteDeleteRequest(string targetType)
        {
            var request = new RestRequest(targetType, Method.DELETE);
            ReportRequest(request);

            var timestamp = DateTime.Now;
            // The timestamp is taken before the await, so Timespent covers the whole round trip.
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);
            return response;
        }

        /// <summary>
        /// The query must not be null, because the foreach enumerates it. GetLogs passes its filter
        /// straight through.
        /// </summary>
        private async Task<IAPIResponse> ExecuteGetRequest(string url, IEnumerable<KeyValuePair<string, string>> query)
        {           
            var request = new RestRequest(url, Method.GET);
            foreach (var key in query)
            {
                request.AddQueryParameter(key.Key, key.Value);
            }

            ReportRequest(request);

            var timestamp = DateTime.Now;
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);
            return response;
        }

        private async Task<IAPIResponse> ExecuteGetRequest(string targetType, long? take = null, bool fullRepresentation = false)
        {
            var request = new RestRequest(targetType, Method.GET);

            if (fullRepresentation)
            {
                request.AddQueryParameter("IncludeFullObject", "true");
            }

            if (take != null)
            {
                request.AddQueryParameter("take", take.ToString());
            }

            ReportRequest(request);

            var timestamp = DateTime.Now;
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);
            return response;
        }

        private async Task<IAPIResponse> ExecutePatchRequest(string targetType, string body)
        {
            var request = new RestRequest(targetType, Method.PATCH);
            AddBody(body, request);
            ReportRequest(request);

            var timestamp = DateTime.Now;
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);
            return response;
        }

        /// <summary>
        /// Sets the content-type header and adds the body as a RequestBody parameter typed
        /// application/json.
        /// </summary>
        private void AddBody(string body, RestRequest request)
        {
            request.AddHeader("content-type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
        }

        private async Task<IAPIResponse> ExecutePostRequest(string targetType, string body)
        {
            var request = new RestRequest(targetType, Method.POST);
            AddBody(body, request);
            ReportRequest(request);

            var timestamp = DateTime.Now;
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);

            return response;
        }

        private async Task<IAPIResponse> ExecutePutRequest(string targetType, string body)
        {
            var request = new RestRequest(targetType, Method.PUT);
            AddBody(body, request);
            ReportRequest(request);

            var timestamp = DateTime.Now;
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);

            return response;
        }

        private async Task<IAPIResponse> ExecutePutRequest(string targetType)
        {
            var request = new RestRequest(targetType, Method.PUT);
            ReportRequest(request);

            var timestamp = DateTime.Now;
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);

            return response;
        }

        private async Task<IAPIResponse> ExecutePutRequest(string targetType, IEnumerable<KeyValuePair<string, string>> query)
        {
            var request = new RestRequest(targetType, Method.PUT);
            // The pairs go into the query string. The PUT itself has no body.
            foreach (var key in query)
            {
                request.AddQueryParameter(key.Key, key.Value);
            }

            ReportRequest(request);

            var timestamp = DateTime.Now;
            var response = new APIResponse(await Client.ExecuteTaskAsync(request))
            {
                Timespent = DateTime.Now.Subtract(timestamp)
            };

            ReportResponse(response);

            return response;

        }

        private void RegisterDefaultHeaders(Credentials credentials)
        {
            Client.AddDefaultHeader("Authorization", credentials.AsBase64EncodedHeader());
            if (!string.IsNullOrWhiteSpace(m_OperatorGroupGuid))
            {
                Client.AddDefaultHeader("OperatorGroup", m_OperatorGroupGuid);   
            }

            // Set once as a client default, so every request carries this user agent.
            Client.UserAgent = "WebAPI_TestClient";
        }

        private void ReportRequest(IRestRequest request)
        {
            Progress?.Invoke("---------------------------------------");
            Progress?.Invoke(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo));
            Progress?.Invoke($"Request: {request.Method} {Client.BaseUrl.AbsoluteUri}{request.Resource}");
            // Merges the request's parameters with the client defaults, so default headers appear
            // in the trace too. Body parameters are left out, and any parameter named
            // Authorization is printed as "***", for example "HttpHeader: Authorization = ***".
            var parameters = request.Parameters.Union(Client.DefaultParameters).ToList();
            foreach (var parameter in parameters.Except(parameters.Where(x => x.Type == ParameterType.RequestBody)).Select(x => $"{x.Type}: {x.Name} = {(x.Name == "Authorization" ? "***" : x.Value)}"))
            {
                Progress?.Invoke(parameter);
            }

            Progress?.Invoke("Executing Request!");
        }

        private void ReportResponse(IAPIResponse response)
        {
            Progress?.Invoke("Response:");
            Progress?.Invoke($"Success: {response.Response.IsSuccessful}, status: {(int)response.Response.StatusCode} {response.Response.StatusDescription}, timespent: {response.Timespent.TotalMilliseconds} ms");


            foreach (var header in response.Response.Headers.Select(x => $"{x.Type}: {x.Name} = {x.Value}"))
            {
                Progress?.Invoke(header);
            }

            Progress?.Invoke($"ContentType: {response.Response.ContentType}, ContentLenght: {response.Response.ContentLength}");

            // A transport failure logs its message and exception. Otherwise the body is logged
            // only when the call was not successful, formatted by ParseToFormatetString.
            if (response.Response.ErrorException != null)
            {
                Progress?.Invoke(response.Response.ErrorMessage);
                Progress?.Invoke(response.Response.ErrorException.ToString());
            }
            else
            {
                if (!response.Response.IsSuccessful)
                {
                    Progress?.Invoke(response.Response.Content.ParseToFormatetString());
                }
            }
        }
    }
}
