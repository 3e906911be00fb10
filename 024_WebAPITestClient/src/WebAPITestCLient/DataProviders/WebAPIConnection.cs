/*
 * Wraps a RestSharp client for one base URL and a set of credentials, and turns calls to create,
 * read, update, delete or run a command on a resource into HTTP requests. Public methods build the
 * resource path, minify the JSON body where there is one, and pass it to a private Execute*Request
 * helper. Most helpers log the request through Progress, time the round trip, wrap the RestSharp
 * response in an APIResponse and log that too. The client and its default headers are set once in
 * the constructor and shared by every request.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using WebAPITestCLient.HelperClasses;
using WebAPITestCLient.Models;

namespace WebAPITestCLient.DataProviders
{
    class WebAPIConnection : IWebAPIConnection
    {
        /// <summary>
        /// Registers the certificate callback, creates the client, and only then adds default
        /// headers, because RegisterDefaultHeaders writes to Client.
        /// </summary>
        public WebAPIConnection(Uri url, Credentials credentials)
        {
            // The callback lives on the process-wide ServicePointManager, so each construction
            // adds one more handler; each handler accepts a server certificate only when no SSL
            // policy errors were reported.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
            Client = new RestClient(url);
            RegisterDefaultHeaders(credentials);
        }

        public RestClient Client{ get; set; }

        /// <summary>
        /// Sends DELETE for targetType relative to the client's base URL, with the same
        /// log-time-wrap-log sequence as the other helpers.
        /// </summary>
        private async Task<IAPIResponse> ExecuteDeleteRequest(string targetType)
        {
            var request = new RestRequest(targetType, Method.DELETE);
            ReportRequest(request);
            // Timespent runs from just before the call until the response has been wrapped,
            // measured with wall-clock DateTime.Now, so it shifts if the system clock changes
            // mid-request.
            var timestamp = DateTime.Now;
            var result = await Client.ExecuteTaskAsync(request);
            var _result = new APIResponse(result) { Timespent = DateTime.Now.Subtract(timestamp)};
            ReportResponse(_result);
            return _result;
        }

        private async Task<IAPIResponse> ExecuteGetRequest(string targetType, long amount = 10000)
        {
            var request = new RestRequest(targetType, Method.GET);
            // The page size goes out as take; GetSummary passes its own amount, otherwise 10000,
            // giving for example persons?take=10000.
            request.AddQueryParameter("take", amount.ToString());
            ReportRequest(request);
            var timestamp = DateTime.Now;
            var result = await Client.ExecuteTaskAsync(request);
            var _result = new APIResponse(result) { Timespent = DateTime.Now.Subtract(timestamp) };
            ReportResponse(_result);
            return _result;
        }

        private async Task<IAPIResponse> ExecutePatchRequest(string targetType, string body)
        {
            var request = new RestRequest(targetType, Method.PATCH);
            AddBody(body, request);
            ReportRequest(request);
            var timestamp = DateTime.Now;
            var result = await Client.ExecuteTaskAsync(request);
            var _result = new APIResponse(result) { Timespent = DateTime.Now.Subtract(timestamp) };
            ReportResponse(_result);
            return _result;
        }

        /// <summary>
        /// Marks the request as JSON and attaches body as the raw request body; RestSharp uses the
        /// parameter name as the body's content type here, which is why the name is
        /// application/json.
        /// </summary>
        private void AddBody(string body, RestRequest request )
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
            var result = await Client.ExecuteTaskAsync(request);
            var _result = new APIResponse(result) { Timespent = DateTime.Now.Subtract(timestamp) };
            ReportResponse(_result);
            return _result;
        }

        private async Task<IAPIResponse> ExecutePutRequest(string ressource, string body )
        {
            var request = new RestRequest(ressource, Method.PUT);
            AddBody(body, request);
            ReportRequest(request);
            var timestamp = DateTime.Now;
            var result = await Client.ExecuteTaskAsync(request);
            var _result = new APIResponse(result) { Timespent = DateTime.Now.Subtract(timestamp) };
            ReportResponse(_result);
            return _result;
        }

        /// <summary>
        /// Bodiless variant used for commands; unlike the body variants it writes nothing through
        /// Progress, so listeners see no log lines for it.
        /// </summary>
        private async Task<IAPIResponse> ExecutePutRequest(string ressource)
        {
            var request = new RestRequest(ressource, Method.PUT);
            var timestamp = DateTime.Now;
            var result = await Client.ExecuteTaskAsync(request);
            var _result = new APIResponse(result) { Timespent = DateTime.Now.Subtract(timestamp) };
            return _result;
        }

        /// <summary>
        /// Adds every pair as a query parameter in enumeration order, e.g. (mode, fast) on
        /// persons/42/lock gives persons/42/lock?mode=fast; like the bodiless variant it writes no
        /// Progress output.
        /// </summary>
        private async Task<IAPIResponse> ExecutePutRequest(string ressource, IEnumerable<KeyValuePair<string, string>> query)
        {
            var request = new RestRequest(ressource, Method.PUT);
            foreach (var keyValuePair in query)
            {
                request.AddQueryParameter(keyValuePair.Key,keyValuePair.Value);
            }
            var timestamp = DateTime.Now;
            var result = await Client.ExecuteTaskAsync(request);
            var _result = new APIResponse(result) { Timespent = DateTime.Now.Subtract(timestamp) };
            return _result;
        }

        private void RegisterDefaultHeaders(Credentials credentials)
        {
            // Default headers go with every request made by this client, so the Authorization
            // value set here is reused for all calls.
            Client.AddDefaultHeader("Authorization", credentials.AsBase64EncodedHeader());
            Client.UserAgent = "WebAPI_TestClient";
        }

        /// <summary>
        /// Raised once per log line; with no subscriber the ?. calls make all logging a no-op.
        /// </summary>
        public event Action<string> Progress;

        private void ReportRequest(IRestRequest request)
        {
            Progress?.Invoke("---------------------------------------");
            Progress?.Invoke(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo));
            Progress?.Invoke($"Request: {request.Method} {Client.BaseUrl.AbsoluteUri}{request.Resource}");
            // Merges request and client-level parameters so the default Authorization header shows
            // in the log; body parameters are then removed so the JSON payload is not echoed.
            var allParamters = request.Parameters.Union(Client.DefaultParameters).ToList();
            var nonBodyParamters = allParamters.Except( allParamters.Where( x => x.Type == ParameterType.RequestBody));
            // Any parameter named Authorization, in any letter case, is printed with *** instead
            // of its value, e.g. HttpHeader: Authorization = ***.
            foreach (var s in nonBodyParamters.Select(x => $"{x.Type}: {x.Name} = {(string.Equals(x.Name, "Authorization", StringComparison.OrdinalIgnoreCase) ? "***" : x.Value)}"))
            {
                Progress?.Invoke(s);
            }
            Progress?.Invoke("Executing Request!");
        }

        /// <summary>
        /// Logs success flag, status text, elapsed milliseconds, each response header and the
        /// content type and length; transport errors add their message and exception text.
        /// </summary>
        private void ReportResponse(IAPIResponse response)
        { 
            Progress?.Invoke("Response:");
            Progress?.Invoke($"Success: {response.Response.IsSuccessful}, status: {response.Response.StatusDescription}, timespent: {response.Timespent.TotalMilliseconds} ms");
            foreach (var s in response.Response.Headers.Select(x => $"{x.Type}: {x.Name} = {x.Value}"))
            {
                Progress?.Invoke(s);
            }
            Progress?.Invoke($"ContentType: {response.Response.ContentType}, ContentLenght: {response.Response.ContentLength}");
            // RestSharp sets ErrorException when the request itself failed, for example a refused
            // connection, not for HTTP error statuses, which appear in the status line instead.
            if (response.Response.ErrorException != null)
            {
                Progress?.Invoke(response.Response.ErrorMessage);
                Progress?.Invoke(response.Response.ErrorException.ToString());
            }
        }

        /// <summary>
        /// POSTs the minified JSON to path itself; no id is appended.
        /// </summary>
        public async Task<IAPIResponse> CreateRessource(string path, string ressource)
        {
            ressource = FormatRessource(ressource);
            var result = await ExecutePostRequest($"{path}", ressource);
            return result;
        }

        public async Task<IAPIResponse> DeleteRessource(string path, string id)
        {
            // path and id are joined without a separator, so path must end with a slash: persons/
            // and 42 give persons/42.
            var result = await ExecuteDeleteRequest($"{path}{id}");
            return result;
        }

        public async Task<IAPIResponse> ExecuteCommand(string path, string id, string command)
        {
            // Here the slashes are inserted: persons, 42 and lock give persons/42/lock, so path
            // should not end with one.
            var result = await ExecutePutRequest($"{path}/{id}/{command}");
            return result;
        }

        public async Task<IAPIResponse> ExecuteCommand(string path, string id, string command, IEnumerable<KeyValuePair<string, string>> query)
        {
            var result = await ExecutePutRequest($"{path}/{id}/{command}",query);
            return result;
        }

        public async Task<IAPIResponse> GetFullRessource(string path, string id)
        {
            var result = await ExecuteGetRequest($"{path}{id}");
            return result;
        }

        /// <summary>
        /// Lists resources under path, limited by take=amount.
        /// </summary>
        public async Task<IAPIResponse> GetSummary(string path, long amount = 10000)
        {
            var result = await ExecuteGetRequest(path, amount);
            return result;
        }

        public async Task<IAPIResponse> UpdateRessource(string path, string id, string ressource, bool requiresPutMethod)
        {
            ressource = FormatRessource(ressource);
            // requiresPutMethod sends the body as PUT, otherwise as PATCH; path and id are joined
            // as in DeleteRessource.
            var result = requiresPutMethod ? await ExecutePutRequest($"{path}{id}", ressource) : await ExecutePatchRequest($"{path}{id}", ressource);
            return result;
        }

        /// <summary>
        /// Minifies a JSON object so the sent and logged body is compact: { "a": 1 } becomes
        /// {"a":1}.
        /// </summary>
        private string FormatRessource(string ressource)
        {
            try
            {
                return JObject.Parse(ressource).ToString(Newtonsoft.Json.Formatting.None);
            }
            catch
            {
                // Anything JObject.Parse rejects, including invalid JSON and top-level arrays, is
                // sent unchanged rather than failing the call.
                return ressource;
            }

        }
    }
}
