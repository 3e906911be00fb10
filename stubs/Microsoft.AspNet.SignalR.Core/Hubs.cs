// Stand-in for SignalR 2's hub API (Microsoft.AspNet.SignalR and .Hubs): the hub base classes, the
// caller context, the typed client contexts, the attributes, the hub pipeline modules and the
// global host that the server code uses. The hub server itself is in HubDispatcher.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    public class HubException : Exception
    {
        public HubException() { }

        public HubException(string message) : base(message) { }

        public HubException(string message, object errorData) : base(message)
        {
            ErrorData = errorData;
        }

        public object ErrorData { get; private set; }
    }

    public interface IRequest
    {
        Uri Url { get; }
        IPrincipal User { get; }
        NameValueCollection QueryString { get; }
        NameValueCollection Headers { get; }
        IDictionary<string, object> Environment { get; }
    }

    public interface IUserIdProvider
    {
        string GetUserId(IRequest request);
    }

    /// <summary>Gives the user name of an authenticated request as its user id.</summary>
    public class PrincipalUserIdProvider : IUserIdProvider
    {
        public string GetUserId(IRequest request)
        {
            // A null request gives null here, unlike SignalR, whose provider throws
            // ArgumentNullException for a null request.
            return request?.User?.Identity?.Name;
        }
    }

    public abstract class Hub : IHub
    {
        public HubCallerContext Context { get; set; }

        public virtual Task OnConnected() { return Task.FromResult(0); }

        public virtual Task OnDisconnected(bool stopCalled) { return Task.FromResult(0); }

        public virtual Task OnReconnected() { return Task.FromResult(0); }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    public abstract class Hub<T> : Hub where T : class
    {
        public IHubCallerConnectionContext<T> Clients { get; set; }
    }

    public class HubConfiguration
    {
        public bool EnableDetailedErrors { get; set; }

        public bool EnableJavaScriptProxies { get; set; } = true;
    }

    public interface IDependencyResolver : IDisposable
    {
        object GetService(Type serviceType);

        void Register(Type serviceType, Func<object> activator);
    }

    public class DefaultDependencyResolver : IDependencyResolver
    {
        /// <summary>
        /// Starts empty, so every service type resolves to null until it is registered; SignalR's
        /// resolver registers its default services, such as the user id provider and the connection
        /// manager, in its constructor.
        /// </summary>
        private readonly Dictionary<Type, Func<object>> m_Activators = new Dictionary<Type, Func<object>>();

        public object GetService(Type serviceType)
        {
            lock (m_Activators)
                return m_Activators.TryGetValue(serviceType, out Func<object> activator) ? activator() : null;
        }

        public void Register(Type serviceType, Func<object> activator)
        {
            lock (m_Activators)
                m_Activators[serviceType] = activator;
        }

        /// <summary>Forgets the registrations; a resolver set up afresh takes its place.</summary>
        public void Dispose()
        {
            lock (m_Activators)
                m_Activators.Clear();
        }
    }

    public static class DependencyResolverExtensions
    {
        public static T Resolve<T>(this IDependencyResolver resolver)
        {
            return (T)resolver.GetService(typeof(T));
        }
    }

    public interface IHubContext<T>
    {
        IHubConnectionContext<T> Clients { get; }
    }

    public interface IConnectionManager
    {
        IHubContext<TClient> GetHubContext<THub, TClient>() where THub : IHub where TClient : class;
    }

    public static class GlobalHost
    {
        static GlobalHost()
        {
            DependencyResolver = new DefaultDependencyResolver();
            HubPipeline = new HubPipeline();
            ConnectionManager = new ConnectionManager();
        }

        public static IDependencyResolver DependencyResolver { get; set; }

        /// <summary>
        /// Both properties are fixed instances made once in the static constructor, unlike SignalR,
        /// where HubPipeline and ConnectionManager are resolved from the current DependencyResolver
        /// on each read; setting a new DependencyResolver here leaves both unchanged.
        /// </summary>
        public static IHubPipeline HubPipeline { get; }

        public static IConnectionManager ConnectionManager { get; }
    }

    public interface IAuthorizeHubConnection
    {
        bool AuthorizeHubConnection(HubDescriptor hubDescriptor, IRequest request);
    }

    public interface IAuthorizeHubMethodInvocation
    {
        bool AuthorizeHubMethodInvocation(IHubIncomingInvokerContext hubIncomingInvokerContext, bool appliesToMethod);
    }

    /// <summary>Lets only authenticated users (and, when set, the named users or roles) connect to a
    /// hub or call its methods.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class AuthorizeAttribute : Attribute, IAuthorizeHubConnection, IAuthorizeHubMethodInvocation
    {
        public string Roles { get; set; }

        public string Users { get; set; }

        public bool RequireOutgoing { get; set; } = true;

        public virtual bool AuthorizeHubConnection(HubDescriptor hubDescriptor, IRequest request)
        {
            return UserAuthorized(request.User);
        }

        public virtual bool AuthorizeHubMethodInvocation(IHubIncomingInvokerContext hubIncomingInvokerContext, bool appliesToMethod)
        {
            // The appliesToMethod flag is ignored here; SignalR throws ArgumentException when the
            // attribute sits on a hub method with RequireOutgoing left true.
            return UserAuthorized(hubIncomingInvokerContext.Hub.Context.User);
        }

        protected virtual bool UserAuthorized(IPrincipal user)
        {
            if (user?.Identity == null || !user.Identity.IsAuthenticated)
                return false;
            if (!string.IsNullOrEmpty(Users) && !Split(Users).Contains(user.Identity.Name, StringComparer.OrdinalIgnoreCase))
                return false;
            if (!string.IsNullOrEmpty(Roles) && !Split(Roles).Any(user.IsInRole))
                return false;
            return true;
        }

        private static IEnumerable<string> Split(string names)
        {
            return names.Split(',').Select(name => name.Trim()).Where(name => name.Length > 0);
        }
    }
}

namespace Microsoft.AspNet.SignalR.Hubs
{
    public interface IHub : IDisposable
    {
        HubCallerContext Context { get; set; }
        Task OnConnected();
        Task OnDisconnected(bool stopCalled);
        Task OnReconnected();
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class HubNameAttribute : Attribute
    {
        public HubNameAttribute(string hubName) { HubName = hubName; }

        public string HubName { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class HubMethodNameAttribute : Attribute
    {
        public HubMethodNameAttribute(string methodName) { MethodName = methodName; }

        public string MethodName { get; }
    }

    public class HubCallerContext
    {
        public HubCallerContext(IRequest request, string connectionId)
        {
            Request = request;
            ConnectionId = connectionId;
        }

        public string ConnectionId { get; }

        public IRequest Request { get; }

        public IPrincipal User => Request?.User;

        public NameValueCollection QueryString => Request?.QueryString;

        public NameValueCollection Headers => Request?.Headers;
    }

    public class HubDescriptor
    {
        public string Name { get; set; }

        public Type HubType { get; set; }
    }

    public class MethodDescriptor
    {
        public string Name { get; set; }

        public HubDescriptor Hub { get; set; }

        public System.Reflection.MethodInfo Method { get; set; }

        public IEnumerable<Attribute> Attributes => Method.GetCustomAttributes(true).OfType<Attribute>();
    }

    public interface IHubActivator
    {
        IHub Create(HubDescriptor descriptor);
    }

    public interface IHubIncomingInvokerContext
    {
        IHub Hub { get; }
        MethodDescriptor MethodDescriptor { get; }
        IList<object> Args { get; }
    }

    public class ExceptionContext
    {
        public ExceptionContext(Exception error) { Error = error; }

        public Exception Error { get; set; }

        public object Result { get; set; }
    }

    /// <summary>A step the server runs around each hub method call; only its error hook is used.</summary>
    public abstract class HubPipelineModule
    {
        protected virtual void OnIncomingError(ExceptionContext exceptionContext, IHubIncomingInvokerContext invokerContext)
        {
        }

        internal void IncomingError(ExceptionContext exceptionContext, IHubIncomingInvokerContext invokerContext)
        {
            OnIncomingError(exceptionContext, invokerContext);
        }
    }

    public interface IHubPipeline
    {
        IHubPipeline AddModule(HubPipelineModule pipelineModule);
    }

    internal class HubPipeline : IHubPipeline
    {
        private readonly List<HubPipelineModule> m_Modules = new List<HubPipelineModule>();

        internal AuthorizeAttribute GlobalAuthorizer { get; set; }

        public IHubPipeline AddModule(HubPipelineModule pipelineModule)
        {
            lock (m_Modules)
                m_Modules.Add(pipelineModule);
            return this;
        }

        internal void OnIncomingError(ExceptionContext exceptionContext, IHubIncomingInvokerContext invokerContext)
        {
            HubPipelineModule[] modules;
            lock (m_Modules)
                modules = m_Modules.ToArray();
            foreach (HubPipelineModule module in modules)
                module.IncomingError(exceptionContext, invokerContext);
        }
    }

    public interface IHubConnectionContext<T>
    {
        T All { get; }
        T AllExcept(params string[] excludeConnectionIds);
        T Client(string connectionId);
        T Clients(IList<string> connectionIds);
        T Group(string groupName, params string[] excludeConnectionIds);
        T User(string userId);
        T Users(IList<string> userIds);
    }

    public interface IHubCallerConnectionContext<T> : IHubConnectionContext<T>
    {
        T Caller { get; }
        T Others { get; }
    }
}

namespace Microsoft.AspNet.SignalR
{
    using Microsoft.AspNet.SignalR.Hubs;

    /// <summary>
    /// RequireAuthentication here stores one AuthorizeAttribute on the pipeline, replacing any
    /// earlier one, and accepts only this stub's HubPipeline, so any other IHubPipeline throws
    /// InvalidCastException; SignalR instead adds an AuthorizeModule to the pipeline.
    /// </summary>
    public static class HubPipelineExtensions
    {
        /// <summary>Every hub connection and method call then needs an authenticated user.</summary>
        public static void RequireAuthentication(this IHubPipeline pipeline)
        {
            ((HubPipeline)pipeline).GlobalAuthorizer = new AuthorizeAttribute();
        }
    }
}
