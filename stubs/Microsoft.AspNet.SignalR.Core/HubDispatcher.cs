// Stand-in for SignalR 2's hub server: MapSignalR puts a middleware on the OWIN pipeline that speaks
// the SignalR 2 protocol with the long-polling transport (negotiate, connect, start, poll, send,
// reconnect, abort, ping), so the SignalR .NET client can connect to the hubs, call their methods and
// receive the calls the server makes on its clients. Connections and their queued messages live in
// this process.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Owin
{
    public static class OwinExtensions
    {
        public static IAppBuilder MapSignalR(this IAppBuilder builder)
        {
            return builder.MapSignalR(new Microsoft.AspNet.SignalR.HubConfiguration());
        }

        public static IAppBuilder MapSignalR(this IAppBuilder builder, Microsoft.AspNet.SignalR.HubConfiguration configuration)
        {
            return builder.Use(typeof(Microsoft.AspNet.SignalR.HubDispatcherMiddleware), "/signalr", configuration);
        }
    }
}

namespace Microsoft.AspNet.SignalR
{
    internal class ClientConnection
    {
        private readonly Queue<JObject> m_Messages = new Queue<JObject>();
        private readonly SemaphoreSlim m_Signal = new SemaphoreSlim(0);
        private long m_Cursor;

        public ClientConnection(string connectionId, IRequest request, IEnumerable<string> hubs)
        {
            ConnectionId = connectionId;
            Request = request;
            Hubs = hubs.ToList();
        }

        public string ConnectionId { get; }
        public IRequest Request { get; set; }
        public List<string> Hubs { get; }

        public bool Disconnected { get; private set; }

        /// <summary>Ends the connection; a poll waiting on it returns at once.</summary>
        public void Disconnect()
        {
            Disconnected = true;
            m_Signal.Release();
        }

        public void Enqueue(JObject message)
        {
            lock (m_Messages)
                m_Messages.Enqueue(message);
            m_Signal.Release();
        }

        /// <summary>Waits up to the timeout for messages and takes all that are queued.</summary>
        public async Task<JObject> Poll(TimeSpan timeout, CancellationToken cancel)
        {
            try { await m_Signal.WaitAsync(timeout, cancel).ConfigureAwait(false); }
            catch (OperationCanceledException) { }

            var messages = new JArray();
            lock (m_Messages)
            {
                while (m_Messages.Count > 0)
                    messages.Add(m_Messages.Dequeue());
                while (m_Signal.CurrentCount > 0)
                    m_Signal.Wait(0);
                m_Cursor++;
                var response = new JObject { ["C"] = m_Cursor.ToString(), ["M"] = messages };
                if (Disconnected)
                    response["D"] = 1;
                return response;
            }
        }
    }

    internal class ConnectionManager : IConnectionManager
    {
        internal static readonly ConcurrentDictionary<string, ClientConnection> Connections = new ConcurrentDictionary<string, ClientConnection>();

        public IHubContext<TClient> GetHubContext<THub, TClient>() where THub : IHub where TClient : class
        {
            return new HubContext<TClient>(HubDispatcherMiddleware.HubName(typeof(THub)), null);
        }

        private class HubContext<TClient> : IHubContext<TClient> where TClient : class
        {
            public HubContext(string hubName, string callerId)
            {
                Clients = new HubConnectionContext<TClient>(hubName, callerId);
            }

            public IHubConnectionContext<TClient> Clients { get; }
        }
    }

    internal class HubConnectionContext<T> : IHubCallerConnectionContext<T> where T : class
    {
        private readonly string m_HubName;
        private readonly string m_CallerId;

        public HubConnectionContext(string hubName, string callerId)
        {
            m_HubName = hubName;
            m_CallerId = callerId;
        }

        public T All => Proxy(c => true);
        public T Caller => Proxy(c => c.ConnectionId == m_CallerId);
        public T Others => Proxy(c => c.ConnectionId != m_CallerId);
        public T AllExcept(params string[] excludeConnectionIds) => Proxy(c => !excludeConnectionIds.Contains(c.ConnectionId));
        public T Client(string connectionId) => Proxy(c => c.ConnectionId == connectionId);
        public T Clients(IList<string> connectionIds) => Proxy(c => connectionIds.Contains(c.ConnectionId));
        /// <summary>
        /// Group sends to no connection in this stub, which keeps no groups; in SignalR 2 it
        /// reaches every connection that was added to the group, except the excluded ids.
        /// </summary>
        public T Group(string groupName, params string[] excludeConnectionIds) => Proxy(c => false);
        public T User(string userId) => Proxy(c => UserIdOf(c) == userId);
        public T Users(IList<string> userIds) => Proxy(c => userIds.Contains(UserIdOf(c)));

        private static string UserIdOf(ClientConnection connection)
        {
            var provider = GlobalHost.DependencyResolver.Resolve<IUserIdProvider>() ?? new PrincipalUserIdProvider();
            return provider.GetUserId(connection.Request);
        }

        private T Proxy(Func<ClientConnection, bool> receivers)
        {
            return ClientProxy.Create<T>((method, args) =>
            {
                var message = new JObject
                {
                    ["H"] = m_HubName,
                    ["M"] = method,
                    ["A"] = JArray.FromObject(args, HubDispatcherMiddleware.Serializer)
                };
                foreach (ClientConnection connection in ConnectionManager.Connections.Values)
                {
                    if (connection.Hubs.Contains(m_HubName, StringComparer.OrdinalIgnoreCase) && receivers(connection))
                        connection.Enqueue(message);
                }
                return Task.FromResult(0);
            });
        }
    }

    /// <summary>Builds, for a client interface, a class whose methods send the call to the clients.</summary>
    internal static class ClientProxy
    {
        private static readonly ModuleBuilder Module = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("SignalRClientProxies"), AssemblyBuilderAccess.Run).DefineDynamicModule("SignalRClientProxies");
        private static readonly ConcurrentDictionary<Type, Type> Types = new ConcurrentDictionary<Type, Type>();

        public static T Create<T>(Func<string, object[], Task> send) where T : class
        {
            Type type = Types.GetOrAdd(typeof(T), Build);
            return (T)Activator.CreateInstance(type, send);
        }

        private static Type Build(Type contract)
        {
            lock (Module)
            {
                TypeBuilder builder = Module.DefineType("Proxy_" + contract.FullName.Replace('.', '_').Replace('+', '_') + "_" + Guid.NewGuid().ToString("N"), TypeAttributes.Public | TypeAttributes.Sealed, typeof(object), new[] { contract });
                FieldBuilder sendField = builder.DefineField("m_Send", typeof(Func<string, object[], Task>), FieldAttributes.Private | FieldAttributes.InitOnly);

                ConstructorBuilder constructor = builder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new[] { typeof(Func<string, object[], Task>) });
                ILGenerator ctorIl = constructor.GetILGenerator();
                ctorIl.Emit(OpCodes.Ldarg_0);
                ctorIl.Emit(OpCodes.Call, typeof(object).GetConstructor(Type.EmptyTypes));
                ctorIl.Emit(OpCodes.Ldarg_0);
                ctorIl.Emit(OpCodes.Ldarg_1);
                ctorIl.Emit(OpCodes.Stfld, sendField);
                ctorIl.Emit(OpCodes.Ret);

                MethodInfo invoke = typeof(Func<string, object[], Task>).GetMethod("Invoke");
                foreach (MethodInfo method in new[] { contract }.Concat(contract.GetInterfaces()).SelectMany(i => i.GetMethods()))
                {
                    if (method.ReturnType != typeof(void) && method.ReturnType != typeof(Task))
                        throw new NotSupportedException("Client method " + method.Name + " must return void or Task.");

                    ParameterInfo[] parameters = method.GetParameters();
                    MethodBuilder methodBuilder = builder.DefineMethod(method.Name, MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
                        method.ReturnType, parameters.Select(p => p.ParameterType).ToArray());
                    ILGenerator il = methodBuilder.GetILGenerator();
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Ldfld, sendField);
                    il.Emit(OpCodes.Ldstr, method.Name);
                    il.Emit(OpCodes.Ldc_I4, parameters.Length);
                    il.Emit(OpCodes.Newarr, typeof(object));
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        il.Emit(OpCodes.Dup);
                        il.Emit(OpCodes.Ldc_I4, i);
                        il.Emit(OpCodes.Ldarg, i + 1);
                        if (parameters[i].ParameterType.IsValueType)
                            il.Emit(OpCodes.Box, parameters[i].ParameterType);
                        il.Emit(OpCodes.Stelem_Ref);
                    }
                    il.Emit(OpCodes.Callvirt, invoke);
                    if (method.ReturnType == typeof(void))
                        il.Emit(OpCodes.Pop);
                    il.Emit(OpCodes.Ret);
                    builder.DefineMethodOverride(methodBuilder, method);
                }

                return builder.CreateType();
            }
        }
    }

    internal class OwinHubRequest : IRequest
    {
        private readonly IOwinContext m_Context;

        public OwinHubRequest(IOwinContext context)
        {
            m_Context = context;
            // The url here always has the http scheme and the host localhost, whatever scheme and
            // host the request came in on; in SignalR 2 the request url keeps the real ones.
            Url = new Uri("http://localhost" + context.Request.PathBase + context.Request.Path + "?" + context.Request.QueryString);
            QueryString = HttpUtility.ParseQueryString(context.Request.QueryString ?? string.Empty);
            Headers = new NameValueCollection();
            foreach (var header in context.Request.Headers)
                Headers.Add(header.Key, string.Join(",", header.Value));
        }

        public Uri Url { get; }
        public IPrincipal User => m_Context.Get<IPrincipal>("server.User");
        public NameValueCollection QueryString { get; }
        public NameValueCollection Headers { get; }
        public IDictionary<string, object> Environment => m_Context.Environment;
    }

    internal class HubIncomingInvokerContext : IHubIncomingInvokerContext
    {
        public IHub Hub { get; set; }
        public MethodDescriptor MethodDescriptor { get; set; }
        public IList<object> Args { get; set; }
    }

    public class HubDispatcherMiddleware : OwinMiddleware
    {
        internal static readonly JsonSerializer DefaultSerializer = new JsonSerializer();
        private static readonly TimeSpan PollTimeout = TimeSpan.FromSeconds(20);
        private static Dictionary<string, HubDescriptor> s_Hubs;

        private readonly string m_Path;
        private readonly HubConfiguration m_Configuration;

        public HubDispatcherMiddleware(OwinMiddleware next, string path, HubConfiguration configuration) : base(next)
        {
            m_Path = path;
            m_Configuration = configuration;
        }

        internal static JsonSerializer Serializer => GlobalHost.DependencyResolver.Resolve<JsonSerializer>() ?? DefaultSerializer;

        internal static string HubName(Type hubType)
        {
            return hubType.GetCustomAttribute<HubNameAttribute>()?.HubName ?? hubType.Name;
        }

        private static Dictionary<string, HubDescriptor> Hubs
        {
            get
            {
                if (s_Hubs == null)
                {
                    var hubs = new Dictionary<string, HubDescriptor>(StringComparer.OrdinalIgnoreCase);
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                    {
                        Type[] types;
                        try { types = assembly.GetTypes(); }
                        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                        foreach (Type type in types.Where(t => typeof(IHub).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface))
                            hubs[HubName(type)] = new HubDescriptor { Name = HubName(type), HubType = type };
                    }
                    s_Hubs = hubs;
                }
                return s_Hubs;
            }
        }

        public override async Task Invoke(IOwinContext context)
        {
            string path = context.Request.Path.Value ?? string.Empty;
            if (!path.StartsWith(m_Path, StringComparison.OrdinalIgnoreCase))
            {
                await Next.Invoke(context);
                return;
            }

            var request = new OwinHubRequest(context);
            string command = path.Substring(m_Path.Length).Trim('/');
            JToken response;
            try
            {
                response = await Dispatch(command, context, request).ConfigureAwait(false);
            }
            catch (UnauthorizedAccessException)
            {
                context.Response.StatusCode = 403;
                return;
            }

            if (response == null)
            {
                context.Response.StatusCode = 400;
                return;
            }
            context.Response.ContentType = "application/json; charset=UTF-8";
            context.Response.Write(response.ToString(Formatting.None));
        }

        private async Task<JToken> Dispatch(string command, IOwinContext context, OwinHubRequest request)
        {
            string connectionId = request.QueryString["connectionToken"];
            ConnectionManager.Connections.TryGetValue(connectionId ?? string.Empty, out ClientConnection connection);

            switch (command.ToLowerInvariant())
            {
                case "negotiate":
                    Authorize(request, ConnectionHubs(request));
                    // The connection token in this stub is the bare connection id; SignalR 2
                    // protects the token, binds it to the user name, and refuses a token whose
                    // user does not match the request.
                    string newId = Guid.NewGuid().ToString();
                    // In SignalR 2 the negotiate reply carries a keep-alive timeout, twice the
                    // keep-alive interval and 20 seconds by default, and offers WebSockets where
                    // the server supports them; this stub sends null and false, so the .NET client
                    // runs no keep-alive check and uses only long polling.
                    return new JObject
                    {
                        ["Url"] = context.Request.PathBase.Value + m_Path,
                        ["ConnectionToken"] = newId,
                        ["ConnectionId"] = newId,
                        ["KeepAliveTimeout"] = null,
                        ["DisconnectTimeout"] = 30.0,
                        ["ConnectionTimeout"] = 110.0,
                        ["TryWebSockets"] = false,
                        ["ProtocolVersion"] = request.QueryString["clientProtocol"] ?? "1.5",
                        ["TransportConnectTimeout"] = 5.0,
                        ["LongPollDelay"] = 0.0
                    };
                case "connect":
                case "reconnect":
                    if (connectionId == null || request.QueryString["transport"] != "longPolling")
                        return null;
                    List<string> hubs = ConnectionHubs(request);
                    Authorize(request, hubs);
                    bool reconnect = connection != null || command == "reconnect";
                    connection = ConnectionManager.Connections.GetOrAdd(connectionId, id => new ClientConnection(id, request, hubs));
                    connection.Request = request;
                    foreach (string hub in hubs)
                        await RunOnHub(hub, connection, h => reconnect ? h.OnReconnected() : h.OnConnected()).ConfigureAwait(false);
                    return new JObject { ["C"] = "0", ["S"] = 1, ["M"] = new JArray() };
                case "start":
                    return connection == null ? null : new JObject { ["Response"] = "started" };
                case "ping":
                    return new JObject { ["Response"] = "pong" };
                case "poll":
                    if (connection == null)
                        return new JObject { ["D"] = 1, ["M"] = new JArray() };
                    return await connection.Poll(PollTimeout, context.Request.CallCancelled).ConfigureAwait(false);
                case "send":
                    if (connection == null)
                        return null;
                    return await Send(connection, request, await ReadData(context).ConfigureAwait(false)).ConfigureAwait(false);
                case "abort":
                    // In this stub a connection leaves the table only on abort; SignalR 2 also
                    // drops a connection that stops polling for longer than the disconnect timeout
                    // and then calls OnDisconnected(false) on its hubs.
                    if (connection != null && ConnectionManager.Connections.TryRemove(connectionId, out connection))
                    {
                        connection.Disconnect();
                        foreach (string hub in connection.Hubs)
                            await RunOnHub(hub, connection, h => h.OnDisconnected(true)).ConfigureAwait(false);
                    }
                    return new JObject();
                default:
                    return null;
            }
        }

        private static List<string> ConnectionHubs(OwinHubRequest request)
        {
            string data = request.QueryString["connectionData"];
            if (string.IsNullOrEmpty(data))
                return new List<string>();
            return JArray.Parse(data).Select(hub => (string)((JObject)hub).GetValue("name", StringComparison.OrdinalIgnoreCase)).Where(name => Hubs.ContainsKey(name)).Select(name => Hubs[name].Name).ToList();
        }

        private static void Authorize(IRequest request, IEnumerable<string> hubs)
        {
            var global = ((HubPipeline)GlobalHost.HubPipeline).GlobalAuthorizer;
            foreach (string hub in hubs)
            {
                HubDescriptor descriptor = Hubs[hub];
                IEnumerable<IAuthorizeHubConnection> authorizers = descriptor.HubType.GetCustomAttributes(true).OfType<IAuthorizeHubConnection>();
                if (global != null)
                    authorizers = authorizers.Concat(new[] { global });
                if (authorizers.Any(a => !a.AuthorizeHubConnection(descriptor, request)))
                    throw new UnauthorizedAccessException();
            }
        }

        private static async Task<string> ReadData(IOwinContext context)
        {
            using (var reader = new StreamReader(context.Request.Body))
            {
                string form = await reader.ReadToEndAsync().ConfigureAwait(false);
                return HttpUtility.ParseQueryString(form)["data"];
            }
        }

        private static IHub CreateHub(HubDescriptor descriptor, ClientConnection connection)
        {
            var activator = GlobalHost.DependencyResolver.Resolve<IHubActivator>();
            IHub hub = activator != null ? activator.Create(descriptor) : (IHub)Activator.CreateInstance(descriptor.HubType);
            if (hub == null)
                throw new InvalidOperationException("The hub " + descriptor.Name + " could not be created.");

            // This stub sets only Context and a generic Clients on the hub; SignalR 2 also gives
            // each hub a Groups manager, which stays unset here.
            hub.Context = new HubCallerContext(connection.Request, connection.ConnectionId);
            PropertyInfo clients = hub.GetType().GetProperty("Clients");
            if (clients != null && clients.PropertyType.IsGenericType)
            {
                Type contextType = typeof(HubConnectionContext<>).MakeGenericType(clients.PropertyType.GetGenericArguments()[0]);
                clients.SetValue(hub, Activator.CreateInstance(contextType, descriptor.Name, connection.ConnectionId));
            }
            return hub;
        }

        private static async Task RunOnHub(string hubName, ClientConnection connection, Func<IHub, Task> action)
        {
            using (IHub hub = CreateHub(Hubs[hubName], connection))
                await action(hub).ConfigureAwait(false);
        }

        private async Task<JObject> Send(ClientConnection connection, IRequest request, string data)
        {
            JObject invocation = JObject.Parse(data);
            // The invocation's caller state ("S") is neither read nor sent back here, unlike
            // SignalR 2, which round-trips it so a hub can read and change the caller's state.
            var result = new JObject { ["I"] = invocation["I"] };
            var invoker = new HubIncomingInvokerContext();
            try
            {
                HubDescriptor descriptor = Hubs.TryGetValue((string)invocation["H"] ?? string.Empty, out HubDescriptor found) && connection.Hubs.Contains(found.Name)
                    ? found : throw new InvalidOperationException("'" + invocation["H"] + "' Hub could not be resolved.");
                var args = (JArray)invocation["A"] ?? new JArray();
                string methodName = (string)invocation["M"];
                MethodInfo method = descriptor.HubType.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .Where(m => m.DeclaringType != typeof(object) && m.DeclaringType != typeof(Hub) && !m.IsSpecialName)
                    .FirstOrDefault(m => string.Equals(m.GetCustomAttribute<HubMethodNameAttribute>()?.MethodName ?? m.Name, methodName, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == args.Count)
                    ?? throw new InvalidOperationException("'" + methodName + "' method could not be resolved on hub '" + descriptor.Name + "'.");

                using (IHub hub = CreateHub(descriptor, connection))
                {
                    invoker.Hub = hub;
                    invoker.MethodDescriptor = new MethodDescriptor { Name = methodName, Hub = descriptor, Method = method };
                    invoker.Args = method.GetParameters().Select((p, i) => args[i].ToObject(p.ParameterType, Serializer)).ToList();

                    var global = ((HubPipeline)GlobalHost.HubPipeline).GlobalAuthorizer;
                    var authorizers = descriptor.HubType.GetCustomAttributes(true).OfType<IAuthorizeHubMethodInvocation>().Select(a => new { a, method = false })
                        .Concat(method.GetCustomAttributes(true).OfType<IAuthorizeHubMethodInvocation>().Select(a => new { a, method = true }));
                    if (global != null)
                        authorizers = authorizers.Concat(new[] { new { a = (IAuthorizeHubMethodInvocation)global, method = false } });
                    if (authorizers.Any(x => !x.a.AuthorizeHubMethodInvocation(invoker, x.method)))
                        throw new HubException("Caller is not authorized to invoke the " + methodName + " method on " + descriptor.Name + ".");

                    object value;
                    try
                    {
                        // The method is called directly here; SignalR 2 runs incoming calls,
                        // connects and disconnects through the modules added to the hub pipeline,
                        // of which this stub uses only the error hook and the global authorizer.
                        value = method.Invoke(hub, invoker.Args.ToArray());
                    }
                    catch (TargetInvocationException e)
                    {
                        throw e.InnerException;
                    }
                    if (value is Task task)
                    {
                        await task.ConfigureAwait(false);
                        PropertyInfo taskResult = task.GetType().IsGenericType ? task.GetType().GetProperty("Result") : null;
                        value = taskResult?.GetValue(task);
                    }
                    if (method.ReturnType != typeof(void) && method.ReturnType != typeof(Task))
                        result["R"] = value == null ? JValue.CreateNull() : JToken.FromObject(value, Serializer);
                }
            }
            catch (Exception error)
            {
                var exceptionContext = new ExceptionContext(error);
                ((HubPipeline)GlobalHost.HubPipeline).OnIncomingError(exceptionContext, invoker);
                var hubError = exceptionContext.Error as HubException;
                result["E"] = hubError != null || m_Configuration.EnableDetailedErrors ? exceptionContext.Error.Message : "There was an error invoking Hub method.";
                if (hubError != null)
                {
                    result["H"] = true;
                    if (hubError.ErrorData != null)
                        result["D"] = JToken.FromObject(hubError.ErrorData, Serializer);
                }
            }
            return result;
        }
    }
}
