/*
 * Keeps a SignalR hub connection open and turns the hub's server pushes into .NET events for the
 * rest of the client. Connect stores its arguments, builds a new HubConnection with auth headers,
 * a cookie and a lenient JSON serializer, then maps the hub's method names to private handlers
 * that raise the public events. Those stored arguments are reused by OnConnectionClosed, which
 * calls Connect again after certain kinds of disconnect while AutoReconnect is true. Calls to the
 * server go through the CallMethodOnServer overloads. These wait out HTTP 429 responses and retry,
 * and they drop the call when the connection is not up.
 */
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using WebAPITestClient.Models;

namespace WebAPITestClient.DataProviders
{
    internal class SignalRConnection : ISignalRConnection
    {
        private const string Authorization = "Authorization";

        public string OperatorGroupGuid { get; private set; }

        public SignalRConnection()
        {
            // The |= adds TLS 1.1 and 1.2 to the protocols already enabled for the whole process.
            // It does not replace them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            AutoReconnect = true;
        }

        public event Action<StateChange> ConnectionStateChanged;

        public event Action<object> ObjectStatusUpdated;

        public event Action<Log> LogReceived;

        public event Action<IEnumerable<long>> AlarmsCleared;

        public event Action<ISetupEvent> ObjectUpdated;

        public event Action<OperationAreaChanged> AreaChanged;

        public event Action<OperationAreaPersonChanged> AreaPersonChanged;

        public Credentials Credentials { get; set; }

        public string HubName { get; set; }

        public IHubProxy HubProxy { get; set; }

        public string Url { get; set; }

        public bool AutoReconnect { get; set; }
        public HubConnection HubConnection { get; set; }

        /// <summary>
        /// Completes once the connection reports Connected, or once one of the catch blocks has
        /// run. A 429 response waits for the Retry-After time and then returns without trying
        /// again, so the caller or the Closed handler decides whether to retry.
        /// </summary>
        public async Task Connect(string url, string hubName, Credentials credentials, string operatorGroupGuid = null)
        {
            Url = url;
            HubName = hubName;
            Credentials = credentials;
            // These are stored before the connection is built because
            // RegisterAuthenticationMethods reads Url and OnConnectionClosed replays all four
            // values.
            OperatorGroupGuid = operatorGroupGuid;

            try
            {
                // The credentials go as a header and a cookie further down, never in the URL,
                // where proxies and request logs would record them.
                HubConnection = new HubConnection(url);
                RegisterAuthenticationMethods(credentials, OperatorGroupGuid);

                HubConnection.Headers.Add("Accept", "Application/json");

                var jsonSerializer = new JsonSerializer();
                jsonSerializer.Converters.Add(new StringEnumConverter());
                // Serialization errors on a member named "Type" are marked handled, so that member
                // is skipped and the rest of the payload still deserializes.
                jsonSerializer.Error += (sender, args) =>
                {
                    if (args.ErrorContext.Error is JsonSerializationException && (string)args.ErrorContext.Member == "Type")
                    {
                        args.ErrorContext.Handled = true;
                    }
                };

                HubConnection.JsonSerializer = jsonSerializer;
                HubProxy = HubConnection.CreateHubProxy(hubName);
                // Handlers must be registered on the proxy before Start, so they are in place when
                // the server begins pushing.
                RegisterEvents();

                await HubConnection.Start();
                // Start can complete before State becomes Connected, so this polls every 10 ms
                // until it does.
                while (!IsConnected())
                {
                    await Task.Delay(10);
                }
            }
            catch (HttpClientException e)
            {
                if (e.Response.StatusCode == (HttpStatusCode)429)
                {
                    var delay = e.Response.Headers.RetryAfter?.Delta;
                    // Uses the server's Retry-After delta when there is one. For example,
                    // "Retry-After: 30" waits 30 seconds, and no header waits 5 minutes.
                    await Task.Delay(delay.HasValue ? delay.GetValueOrDefault() : TimeSpan.FromMinutes(5));
                }
                else
                {
                    var responseContent = e.Response.Content.ReadAsStringAsync().Result;
                    if ((int)e.Response.StatusCode >= 400)
                    {
                        // A 4xx or 5xx status turns off reconnecting, so the Closed handler will
                        // not loop on a refused login.
                        AutoReconnect = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Disconnect()
        {
            // Cleared first so that the Closed event raised by Stop does not start a reconnect.
            AutoReconnect = false;
            try
            {
                HubConnection?.Stop(TimeSpan.FromMilliseconds(100));
            }
            catch (Exception)
            {
            }

            // Blocks the calling thread, polling every 10 ms, until the connection reports
            // Disconnected.
            while (HubConnection != null && HubConnection.State != ConnectionState.Disconnected)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Both state queries read HubConnection directly, so Connect must have run first.
        /// </summary>
        public ConnectionState GetConnectionState()
        {
            return HubConnection.State;
        }

        public bool IsConnected()
        {
            return HubConnection.State == ConnectionState.Connected;
        }

        /// <summary>
        /// Does nothing unless the proxy exists and the connection is Connected. A 429 response
        /// waits like Connect and then calls itself again, once for each further 429. Other
        /// failures end the call without an exception reaching the caller.
        /// </summary>
        public async Task CallMethodOnServer(string method)
        {
            if (HubProxy != null && HubConnection.State == ConnectionState.Connected)
            {
                try
                {
                    await HubProxy?.Invoke(method);
                }
                catch (HttpClientException e)
                {
                    if (e.Response.StatusCode == (HttpStatusCode)429)
                    {
                        var delay = e.Response.Headers.RetryAfter?.Delta;
                        await Task.Delay(delay.HasValue ? delay.GetValueOrDefault() : TimeSpan.FromMinutes(5));
                        await CallMethodOnServer(method);
                    }
                }
                catch (HubException)
                {
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Same flow as the parameterless overload, but a null argument also skips the call.
        /// </summary>
        public async Task CallMethodOnServer<T>(string method, T id)
        {
            if (HubProxy != null && id != null && HubConnection.State == ConnectionState.Connected)
            {
                try
                {
                    await HubProxy?.Invoke(method, id);
                }
                catch (HttpClientException e)
                {
                    if (e.Response.StatusCode == (HttpStatusCode)429)
                    {
                        var delay = e.Response.Headers.RetryAfter?.Delta;
                        await Task.Delay(delay.HasValue ? delay.GetValueOrDefault() : TimeSpan.FromMinutes(5));
                        await CallMethodOnServer<T>(method, id);
                    }
                }
                catch (HubException)
                {
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Passes the whole collection as a single hub argument. A null collection skips the call.
        /// </summary>
        public async Task CallMethodOnServer<T>(string method, IEnumerable<T> ids)
        {
            if (HubProxy != null && ids != null && HubConnection.State == ConnectionState.Connected)
            {
                try
                {
                    await HubProxy?.Invoke(method, ids);
                }
                catch (HttpClientException e)
                {
                    if (e.Response.StatusCode == (HttpStatusCode)429)
                    {
                        var delay = e.Response.Headers.RetryAfter?.Delta;
                        await Task.Delay(delay.HasValue ? delay.GetValueOrDefault() : TimeSpan.FromMinutes(5));
                        await CallMethodOnServer<T>(method, ids);
                    }
                }
                catch (HubException)
                {
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reconnects only for a timeout, an HttpRequestException or a close with no error. The 100
        /// ms pause comes first, and Connect then builds a fresh HubConnection with its own
        /// handlers.
        /// </summary>
        private async void OnConnectionClosed()
        {
            if (AutoReconnect)
            {
                if (HubConnection.LastError is TimeoutException || HubConnection.LastError is HttpRequestException || HubConnection.LastError == null)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(100));
                    await Connect(Url, HubName, Credentials, OperatorGroupGuid);
                }
            }
        }

        private void OnObjectStatusUpdated(object obj)
        {
            ObjectStatusUpdated?.Invoke(obj);
        }

        private void OnObjectUpdated(ISetupEvent obj)
        {
            ObjectUpdated?.Invoke(obj);
        }

        private void RegisterEvents()
        {
            // The strings must match the method names the hub invokes. ObjectUpdated deserializes
            // into the concrete SetupEvent, which is then passed on as ISetupEvent.
            HubProxy.On<SetupEvent>("ObjectUpdated", OnObjectUpdated);
            HubProxy.On<object>("ObjectStatusUpdated", OnObjectStatusUpdated);
            HubProxy.On<Log>("LogReceived", OnLogReceived);
            HubProxy.On<OperationAreaChanged>("AreaChanged", OnAreaChanged);
            HubProxy.On<OperationAreaPersonChanged>("AreaPersonChanged", OnAreaPersonChanged);
            HubProxy.On<IEnumerable<long>>("AlarmsCleared", OnAlarmsCleared);

            HubConnection.Received += (data) => { };
            HubConnection.Reconnected += () => { };
            HubConnection.StateChanged += (stateChange) =>
            {
                var state = stateChange.NewState;
                ConnectionStateChanged?.Invoke(stateChange);
            };
            HubConnection.Error += (exception) => { };

            // This subscription is what drives automatic reconnects.
            HubConnection.Closed += OnConnectionClosed;
        }

        private void OnAlarmsCleared(IEnumerable<long> ids)
        {
            AlarmsCleared?.Invoke(ids);
        }

        private void OnAreaPersonChanged(OperationAreaPersonChanged obj)
        {
            AreaPersonChanged?.Invoke(obj);
        }

        private void OnAreaChanged(OperationAreaChanged obj)
        {
            AreaChanged?.Invoke(obj);
        }

        private void OnLogReceived(Log obj)
        {
            LogReceived?.Invoke(obj);
        }

        private void RegisterAuthenticationMethods(Credentials credentials, string operatorGroupGuid)
        {
            // The same encoded credential goes out both as a header and as a cookie scoped to Url.
            HubConnection.Headers.Add(Authorization, credentials.AsBase64EncodedHeader());

            HubConnection.CookieContainer = new CookieContainer();
            HubConnection.CookieContainer.Add(new Uri(Url), new Cookie(Authorization, credentials.AsBase64EncodedHeader()));

            if (!string.IsNullOrWhiteSpace(operatorGroupGuid))
            {
                // Sent only when a non-blank operator group was given.
                HubConnection.Headers.Add("OperatorGroup", operatorGroupGuid);   
            }
        }
    }
}
