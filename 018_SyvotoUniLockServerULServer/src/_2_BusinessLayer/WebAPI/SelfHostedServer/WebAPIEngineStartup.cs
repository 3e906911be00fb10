/*
 * Builds and starts the self-hosted HTTPS server. Start hands this class to WebApp.Start, which
 * creates its own instance and calls Configuration to put the OWIN pipeline together in order.
 * ConfigAPI and SignalRConfig then fill in the Web API and hub settings. Several steps resolve
 * services from the static WebApiUnitySetup.Container, so that container must be filled before
 * Start. SignalRConfig and ConfigureFormatters change process-wide GlobalHost state, so each extra
 * run of Configuration adds to that state again.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Cors;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using System.Web.Http.Filters;
using System.Web.Http.Tracing;
using FluentValidation;
using FluentValidation.Resources;
using FluentValidation.WebApi;
using LimitsMiddleware;
using LimitsMiddleware.OwinAppBuilder;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NLog;
using Owin;
using Unity;
using Unity.Resolution;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Authorization.WebAPI;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Filters;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.DependencyInjection;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer
{
	public class WebAPIEngineStartup
	{
		/// <summary>
		///     This constant defines the max request processing
		///     which will be run concurrently.
		/// </summary>
		private const int ConcurrentRequests = 10;

		/// <summary>
		///     This constant defines the accepted request size (10MB)
		/// </summary>
		private const int MaxRequestSize = 10000000;

		/// <summary>
		///     This constant defines the accepted url length
		/// </summary>
		private const int MaxUrlLength = 4000;

		/// <summary>
		///     This constant defines the accepted query length
		/// </summary>
		private const int MaxQueryLength = 3000;

		public static WebApiSetup Setup;
		/// <summary>
		/// Passed in ConfigureServices as the levelFilter constructor argument of the resolved
		/// ITraceWriter.
		/// </summary>
		public const System.Diagnostics.TraceLevel TraceLevel = System.Diagnostics.TraceLevel.Error;

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();


        public WebAPIEngineStartup()
		{
		}

		/// <summary>
		/// The pipeline the OWIN host runs each request through: host settings, the request limits,
		/// CORS, the per-request operator store and user manager, basic authentication, then the
		/// SignalR hubs (under /signalr) and the Web API routes.
		/// </summary>
		public void Configuration(IAppBuilder app)
		{
			UnsubscribeWriteErrors(app);
			// Registered before every other middleware, so the limits, authentication, SignalR and
			// Web API all see the linked token.
			BindCancellationTokenToAppDisposed(app);

			// The limits come before CORS and authentication, so URL length (4000), query length
			// (3000) and content length (10000000 bytes) are checked before any credential work is
			// done.
			app.MaxUrlLength(MaxUrlLength);
			app.MaxQueryStringLength(MaxQueryLength);
			app.MaxRequestContentLength(MaxRequestSize);
			app.Use<ConnectionThrottleModule>(ConcurrentRequests);

			// One policy object is built here and returned for every request, so all origins,
			// headers and methods are accepted with credentials.
			var corsPolicy = new CorsPolicy { AllowAnyHeader = true, AllowAnyMethod = true, AllowAnyOrigin = true, SupportsCredentials = true };
			app.UseCors(new CorsOptions { PolicyProvider = new CorsPolicyProvider { PolicyResolver = request => Task.FromResult(corsPolicy) } });

			// Each registration calls the InitiateComponent overload that matches its generic
			// type. The store comes from the Unity container and the manager from
			// WebAPIUserManager.Create.
			app.CreatePerOwinContext<WebAPIUserStore>(InitiateComponent);
			app.CreatePerOwinContext<WebAPIUserManager>(InitiateComponent);
			// It comes after the per-context registrations, so both objects are already in the
			// OWIN context when it runs.
			app.Use<BasicAuthenticationMiddleware>();

			app.MapSignalR(SignalRConfig());
			app.UseWebApi(ConfigAPI());
		}

		public IDisposable Start(string url, long port)
		{
			return WebApp.Start<WebAPIEngineStartup>($"https://{url}:{port}");
		}

		private void BindCancellationTokenToAppDisposed(IAppBuilder app)
		{
			app.Use(async (env, next) =>
			{
				var reqAbt = env.Get<CancellationToken>("owin.CallCancelled");
				var apAbt = env.Get<CancellationToken>("host.onAppDisposing");
				using (CancellationTokenSource tokenSource =
					CancellationTokenSource.CreateLinkedTokenSource(reqAbt, apAbt))
				{
					env.Request.CallCancelled = tokenSource.Token;
					await next();
					// The original token is put back before the linked source is disposed, so
					// later readers never get a token from a disposed source.
					env.Request.CallCancelled = reqAbt;
				}
			});
		}

		private void UnsubscribeWriteErrors(IAppBuilder app)
		{
			// The host keeps its HttpListener under the type's full name. Under any other host the
			// key is missing and nothing changes.
			if (app.Properties.TryGetValue(typeof(HttpListener).FullName ?? string.Empty, out var property))
			{
				var listener = property as HttpListener;
				// Exceptions raised while sending a response to a client, for example one that has
				// already disconnected, are no longer passed to the application.
				if (listener != null)
					listener.IgnoreWriteExceptions = true;
			}
		}

		private HttpConfiguration ConfigAPI()
		{
			var configuration = new HttpConfiguration();
			// The Unity resolvers are registered first, before the services, filters and
			// formatters are set up.
			WebApiUnitySetup.RegisterDependencyResolvers(configuration);
			ConfigureServices(configuration);
			ConfigureMessageHandlers(configuration);
			ConfigureFilters(configuration);
			ConfigureFormatters(configuration);
			ConfigureValidation(configuration);
			configuration.MapHttpAttributeRoutes();

			return configuration;
		}

		private HubConfiguration SignalRConfig()
		{
			// GlobalHost is process-wide, and RequireAuthentication makes every hub reject callers
			// that are not authenticated.
			GlobalHost.HubPipeline.AddModule(new ErrorHandlingPipelineModule());
			GlobalHost.HubPipeline.RequireAuthentication();
			var config = new HubConfiguration {EnableDetailedErrors = true};
			return config;
		}

		private void ConfigureFilters(HttpConfiguration config)
		{
			// A global AuthorizeAttribute makes every action require an authenticated user unless
			// the action opts out.
			config.Filters.Add(new System.Web.Http.AuthorizeAttribute());
			config.Filters.Add(new HttpsFilter());
			config.Filters.Add(new Filters.ExceptionFilter());
		    config.Filters.Add(new Filters.ValidateModelFilter());
        }

		private void ConfigureFormatters(HttpConfiguration config)
		{
			config.Formatters.JsonFormatter.SerializerSettings.Converters.Add(new StringEnumConverter());
			config.Formatters.JsonFormatter.SerializerSettings.Converters.Add(new NullableGuidConverter());
			// A JSON body with a property the target type lacks causes a deserialization error
			// instead of being silently dropped.
			config.Formatters.JsonFormatter.SerializerSettings.MissingMemberHandling = MissingMemberHandling.Error;
			config.Formatters.JsonFormatter.SerializerSettings.PreserveReferencesHandling =
				PreserveReferencesHandling.None;
			config.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Error;
            config.Formatters.JsonFormatter.SerializerSettings.Formatting = Formatting.None;
			var serializerSettings = config.Formatters.JsonFormatter.SerializerSettings;
			// SignalR gets a new serializer on each resolve, but all of them share this settings
			// object, so hub payloads use the same enum and Guid converters.
			GlobalHost.DependencyResolver.Register(typeof(JsonSerializer),
				() => JsonSerializer.Create(serializerSettings));
			// Keeps the DataContractSerializer for XML.
			config.Formatters.XmlFormatter.UseXmlSerializer = false;
		}

		private void ConfigureMessageHandlers(HttpConfiguration config)
		{
		}

		private void ConfigureServices(HttpConfiguration config)
		{
			// Exception details are included in error responses for remote clients as well as
			// local ones.
			config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
			// Replace is used because there is a single handler slot, while loggers form a list
			// that can be added to.
			config.Services.Replace(typeof(IExceptionHandler), WebApiUnitySetup.Container.Resolve<IExceptionHandler>());
			config.Services.Add(typeof(IExceptionLogger), WebApiUnitySetup.Container.Resolve<IExceptionLogger>());
			config.Services.Replace(typeof(ITraceWriter),
				WebApiUnitySetup.Container.Resolve<ITraceWriter>(
					new ParameterOverride("levelFilter", TraceLevel)));
		}

		private void ConfigureValidation(HttpConfiguration config)
		{
            FluentValidationModelValidatorProvider.Configure(config);
			ValidatorOptions.LanguageManager = new ValidationDefaultErrorMessageProvider {Culture = CultureInfo.GetCultureInfo("en")};
			// For example, member Email gives "[Email]", and with no member the type UserDto gives
			// "[User]". Every occurrence of "Dto" is removed.
			ValidatorOptions.DisplayNameResolver = (type, memberInfo, expression) => "[" + (memberInfo?.Name ?? type.Name.Replace("Dto", string.Empty)) + "]";
        }

		private WebAPIUserManager InitiateComponent(IdentityFactoryOptions<WebAPIUserManager> identityFactoryOptions,
			IOwinContext owinContext)
		{
			return WebAPIUserManager.Create(identityFactoryOptions, owinContext);
		}

		/// <summary>
		/// Ignores the options and the context and resolves the store directly from the Unity
		/// container.
		/// </summary>
		private WebAPIUserStore InitiateComponent(IdentityFactoryOptions<WebAPIUserStore> identityFactoryOptions,
			IOwinContext owinContext)
		{
			return WebApiUnitySetup.Container.Resolve<WebAPIUserStore>();
		}
	}
}
