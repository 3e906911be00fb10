// Stand-in for Microsoft.AspNet.Identity.Owin: CreatePerOwinContext makes an object (e.g. a user manager)
// for each request through the given callback, keeps it in the OWIN environment for the request and
// disposes it when the request ends; Get<T>/GetUserManager<T> read it back.
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;

namespace Microsoft.AspNet.Identity.Owin
{
    public class IdentityFactoryOptions<T> where T : IDisposable
    {
        public IdentityFactoryProvider<T> Provider { get; set; }
    }

    public class IdentityFactoryProvider<T> where T : IDisposable
    {
        public Func<IdentityFactoryOptions<T>, IOwinContext, T> OnCreate { get; set; }

        public virtual T Create(IdentityFactoryOptions<T> options, IOwinContext context)
        {
            return OnCreate == null ? default(T) : OnCreate(options, context);
        }
    }

    public static class OwinContextExtensions
    {
        internal static string KeyOf<T>()
        {
            return "AspNet.Identity.Owin:" + typeof(T).AssemblyQualifiedName;
        }

        public static T Get<T>(this IOwinContext context)
        {
            return context.Get<T>(KeyOf<T>());
        }

        public static TManager GetUserManager<TManager>(this IOwinContext context)
        {
            return context.Get<TManager>();
        }
    }
}

namespace Owin
{
    public static class AppBuilderExtensions
    {
        public static IAppBuilder CreatePerOwinContext<T>(this IAppBuilder app, Func<IdentityFactoryOptions<T>, IOwinContext, T> createCallback) where T : class, IDisposable
        {
            // The options in this stub carry only the provider; in Identity's Owin package they
            // also carry the app's data protection provider, which a create callback can use for
            // token providers.
            var options = new IdentityFactoryOptions<T> { Provider = new IdentityFactoryProvider<T> { OnCreate = createCallback } };
            return app.Use(async (context, next) =>
            {
                T instance = options.Provider.Create(options, context);
                try
                {
                    context.Set(OwinContextExtensions.KeyOf<T>(), instance);
                    await next().ConfigureAwait(false);
                }
                finally
                {
                    instance?.Dispose();
                }
            });
        }
    }
}
