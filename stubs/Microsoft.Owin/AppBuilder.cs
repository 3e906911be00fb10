// Stand-in for Microsoft.Owin's app builder (Microsoft.Owin.Builder.AppBuilder) and the Use
// extensions of IAppBuilder: middleware are composed, in the order added, into one OWIN app
// function; a request no middleware answers gets 404.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Owin;
using AppFunc = System.Func<System.Collections.Generic.IDictionary<string, object>, System.Threading.Tasks.Task>;

namespace Microsoft.Owin.Builder
{
    public class AppBuilder : global::Owin.IAppBuilder
    {
        private readonly List<Func<AppFunc, AppFunc>> m_Middleware = new List<Func<AppFunc, AppFunc>>();

        public AppBuilder()
            : this(new Dictionary<string, object>(StringComparer.Ordinal))
        {
        }

        private AppBuilder(IDictionary<string, object> properties)
        {
            Properties = properties;
        }

        public IDictionary<string, object> Properties { get; }

        public global::Owin.IAppBuilder Use(object middleware, params object[] args)
        {
            if (middleware is Func<AppFunc, AppFunc> function)
            {
                m_Middleware.Add(function);
            }
            else if (middleware is Type type && typeof(OwinMiddleware).IsAssignableFrom(type))
            {
                m_Middleware.Add(next =>
                {
                    var instance = (OwinMiddleware)Activator.CreateInstance(type, new object[] { new AppFuncMiddleware(next) }.Concat(args).ToArray());
                    return environment => instance.Invoke(new OwinContext(environment));
                });
            }
            else
            {
                // Only a Func<AppFunc, AppFunc> or an OwinMiddleware type is accepted here;
                // Microsoft.Owin's AppBuilder also accepts other delegate shapes, middleware
                // instances and types with a matching Invoke.
                throw new NotSupportedException("Middleware of type " + (middleware?.GetType().FullName ?? "null") + " is not supported.");
            }
            return this;
        }

        /// <summary>
        /// returnType is ignored here and an AppFunc is always returned; Microsoft.Owin's
        /// AppBuilder converts the pipeline to the requested type.
        /// </summary>
        public object Build(Type returnType)
        {
            AppFunc app = NotFound;
            for (int i = m_Middleware.Count - 1; i >= 0; i--)
                app = m_Middleware[i](app);
            return app;
        }

        public global::Owin.IAppBuilder New()
        {
            return new AppBuilder(Properties);
        }

        private static Task NotFound(IDictionary<string, object> environment)
        {
            environment["owin.ResponseStatusCode"] = 404;
            return Task.FromResult(0);
        }

        /// <summary>Lets an OwinMiddleware hand the context on to an app function.</summary>
        private class AppFuncMiddleware : OwinMiddleware
        {
            private readonly AppFunc m_Next;

            public AppFuncMiddleware(AppFunc next) : base(null)
            {
                m_Next = next;
            }

            public override Task Invoke(IOwinContext context)
            {
                return m_Next(context.Environment);
            }
        }
    }
}

namespace Owin
{
    public static class AppBuilderUseExtensions
    {
        public static IAppBuilder Use<T>(this IAppBuilder app, params object[] args)
        {
            return app.Use(typeof(T), args);
        }

        public static IAppBuilder Use(this IAppBuilder app, Func<IOwinContext, Func<Task>, Task> handler)
        {
            return app.Use(new Func<AppFunc, AppFunc>(next => environment => handler(new OwinContext(environment), () => next(environment))));
        }

        public static void Run(this IAppBuilder app, Func<IOwinContext, Task> handler)
        {
            app.Use(new Func<AppFunc, AppFunc>(next => environment => handler(new OwinContext(environment))));
        }
    }
}
