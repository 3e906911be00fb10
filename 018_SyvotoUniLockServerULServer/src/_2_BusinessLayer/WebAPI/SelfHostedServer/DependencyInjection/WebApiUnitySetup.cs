/*
 * Registers the Web API and SignalR services, controllers, data accessors and DTO mappers with
 * Unity, and hands the container to both frameworks. The static constructor registers everything
 * into the root `UnityConfiguration.Container`, then points `Container` at a child of that root.
 * `RegisterDependencyResolvers` swaps in a fresh child, adds the controller selector that needs
 * the `HttpConfiguration`, and installs it as Web API's resolver. SignalR gets its own
 * `DefaultDependencyResolver` with factory-built hub activator and user id provider, not the Unity
 * container. The static state in `Container` decides where each registration lands, so calls made
 * after type initialization write into a child, not the root.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.DependencyInjection
{
    using Unity;
    using Unity.Lifetime;
    using Unity.Injection;
    using System;
    using System.Web.Http;
    using System.Net.Http.Formatting;
    using System.Web.Http.Tracing;
    using System.Web.ModelBinding;
    using System.Web.Http.Validation;
    using System.Web.Http.Validation.Providers;
    using System.Web.Http.Dispatcher;
    using System.Web.Http.Dependencies;
    using System.Web.Http.Controllers;
    using System.Web.Http.ModelBinding;
    using System.Web.Http.ExceptionHandling;
    using Unity.WebApi;
    using Microsoft.AspNet.SignalR;
    using Microsoft.AspNet.SignalR.Hubs;
    using NLog;
    using Microsoft.AspNet.Identity;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SignalR.ClientManagement;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Middleware.Authentication;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DataAccessors;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.GlobalFilter;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorAreaDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Operation.Area;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationControlpointDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.ControlPoint;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.DASGroupDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.DASGroup;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperationGatewayConnectorDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.GatewayDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Gateway;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SharedExceptionDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SharedException;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.TimeTableDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.TimeTable;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SecurityLevelTimeTableDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SecurityLevelTimeTable;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Person;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonGroupDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.PersonGroup;
    using Syvoto.General.Management;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Operator;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorGroupDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.OperatorGroup;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Log;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Logging.Alarm;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.SpecialDayCalender;
    using System.Diagnostics;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

    public static class WebApiUnitySetup
    {
        #region members

        /// <summary>
        /// NLog logger named after this class; used to record failures from registration and from
        /// the debug-time resolve check.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Target of every RegisterType call here: the root container while the static constructor
        /// runs `RegisterComponents`, then a child container, then the child created by
        /// `RegisterDependencyResolvers`.
        /// </summary>
        public static IUnityContainer Container { get; set; }

        #endregion

        #region setup setup

        /// <summary>
        /// Registers shared services, hubs, identity, global filters and Web API defaults, then the
        /// DTO controllers via `RegisterDtos`, all into whatever `Container` currently is. With a
        /// debugger attached it also resolves every registration once, so a broken dependency chain
        /// shows up at startup instead of on the first request.
        /// </summary>
        public static void RegisterComponents()
        {
            // PerResolveLifetimeManager reuses one instance within a single Resolve call's object
            // graph, so the calculator and client manager are shared by the objects built in that
            // call but are new for the next call.
            Container.RegisterType<ISubscriptionCalculator<long>, SubscriptionCalculator>(new PerResolveLifetimeManager());
            Container.RegisterType<IClientConnectionManager<long>, ClientManager>(new PerResolveLifetimeManager());
            // ContainerControlledLifetimeManager makes these singletons of the container they are
            // registered in, here the root, so every child container and request sees the same
            // subscription engine and event channel.
            Container.RegisterType<INotificationProvider, SubscriptionEngine>(new ContainerControlledLifetimeManager());
            Container.RegisterType<INotificationService, EventChannel>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IHubActivator, UnityHubActivator>(new ContainerControlledLifetimeManager());

            // These four unnamed mappings of `Hub<IIntegrationClient>` overwrite one another in
            // Unity, so resolving that type yields the last one, `AreaOperationHub`; the per-hub
            // instance interfaces below are separate singletons.
            Container.RegisterType<Hub<IIntegrationClient>, SetupHub>();
            Container.RegisterType<ISetupHubInstance, SetupHubInstance>(new ContainerControlledLifetimeManager());
            Container.RegisterType<Hub<IIntegrationClient>, OperationHub>();
            Container.RegisterType<IOperationHubInstance, OperationHubInstance>(new ContainerControlledLifetimeManager());
            Container.RegisterType<Hub<IIntegrationClient>, LogHub>();
            Container.RegisterType<ILogHubInstance, LogHubInstance>(new ContainerControlledLifetimeManager());
            Container.RegisterType<Hub<IIntegrationClient>, AreaOperationHub>();
            Container.RegisterType<IAreaOperationHubInstance, AreaOperationHubInstance>(new ContainerControlledLifetimeManager());

            // authentification
            Container.RegisterType<IUserStore<WebAPIIdentity, Guid>, WebAPIUserStore>(new HierarchicalLifetimeManager());
            // HierarchicalLifetimeManager keeps one store and one user manager per container, so
            // each child container (such as a request scope) gets its own pair rather than sharing
            // the root's.
            Container.RegisterType<UserManager<WebAPIIdentity, Guid>, WebAPIUserManager>(new HierarchicalLifetimeManager());

            // No lifetime manager means transient: a new `DataAccessUtilityClass` on every
            // resolve.
            Container.RegisterType<IDataAccessUtilityClass, DataAccessUtilityClass>();

            //Global filters
            Container.RegisterType<IExceptionHandler, WebAPIGlobalExceptionHandler>();
            Container.RegisterType<IExceptionLogger, WebAPIGlobalExceptionLogger>();

            // InjectionConstructor selects the constructor that takes a `TraceLevel` and passes
            // `Error`. The Newtonsoft mapping on the next line gets a separate transient instance
            // of the same class.
            Container.RegisterType<ITraceWriter, WebAPIGlobalTraceWriter>(new InjectionConstructor(System.Diagnostics.TraceLevel.Error));
            Container.RegisterType<Newtonsoft.Json.Serialization.ITraceWriter, WebAPIGlobalTraceWriter>(new InjectionConstructor(System.Diagnostics.TraceLevel.Error));

            // Default validation
            Container.RegisterType<IBodyModelValidator, System.Web.Http.Validation.DefaultBodyModelValidator>(new HierarchicalLifetimeManager());
            // Web API's data-annotations metadata provider, paired with the default body validator
            // above, one per container.
            Container.RegisterType<ModelMetadataProvider, DataAnnotationsModelMetadataProvider>(new HierarchicalLifetimeManager());

            // Default action value binder
            Container.RegisterType<IActionValueBinder, DefaultActionValueBinder>(new HierarchicalLifetimeManager());

            // Default content negotiator
            Container.RegisterType<IContentNegotiator, DefaultContentNegotiator>(new HierarchicalLifetimeManager(), new InjectionConstructor(true));

            // Default assemblies resolver
            Container.RegisterType<IAssembliesResolver, DefaultAssembliesResolver>(new HierarchicalLifetimeManager());

            // Default Action Selector
            Container.RegisterType<IHttpActionSelector, ApiControllerActionSelector>(new HierarchicalLifetimeManager());
            // Web API defaults registered explicitly so the Unity resolver returns them;
            // hierarchical lifetime gives one invoker and activator per container.
            Container.RegisterType<IHttpActionInvoker, ApiControllerActionInvoker>(new HierarchicalLifetimeManager());
            Container.RegisterType<IHttpControllerActivator, DefaultHttpControllerActivator>(new HierarchicalLifetimeManager());

            // Runs against the same `Container` as the lines above, so during type initialization
            // the DTO registrations also land in the root.
            RegisterDtos();

            // Only under a debugger, since resolving every registration builds all singletons
            // early and can be slow.
            if (Debugger.IsAttached)
            {
                try
                {
                    // `Registrations` also lists entries inherited from the parent and those added
                    // elsewhere in `UnityConfiguration`, so those are exercised too.
                    foreach (var cr in Container.Registrations)
                    {
                        // Resolves by type with the default name, so for types registered several
                        // times without a name only the surviving mapping is built.
                        Container.Resolve(cr.RegisteredType);
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    // Rethrowing from inside the static constructor surfaces as a
                    // TypeInitializationException, and the class then stays unusable for the rest
                    // of the process.
                    throw;
                }
            }
        }

        /// <summary>
        /// Runs once before the first use of any static member, so `RegisterDependencyResolvers`
        /// always finds the root already populated.
        /// </summary>
        static WebApiUnitySetup()
        {
            // Points at the root first so that `RegisterComponents` and `RegisterDtos` register
            // into it and every later child container inherits those mappings.
            Container = UnityConfiguration.Container;
            WebApiUnitySetup.RegisterComponents();
            // Leaves later registrations through `Container` isolated in a child. Note that
            // `RegisterDependencyResolvers` replaces this child with a sibling, and siblings do
            // not share registrations.
            Container = UnityConfiguration.Container.CreateChildContainer();
        }

        /// <summary>
        /// Must be called with the `HttpConfiguration` the host will use, since the controller
        /// selector is built with it. It also replaces SignalR's global resolver, so it should run
        /// before SignalR is mapped.
        /// </summary>
        public static void RegisterDependencyResolvers(HttpConfiguration config)
        {
            // A new child of the root: it inherits all registrations from the static constructor,
            // but nothing registered into the earlier child is visible here.
            Container = UnityConfiguration.Container.CreateChildContainer();

            // Default Controller selector
            Container.RegisterType<IHttpControllerSelector, DefaultHttpControllerSelector>(new HierarchicalLifetimeManager(), new InjectionConstructor(config));

            // Unity.WebApi's resolver creates a child container per request scope, so
            // HierarchicalLifetimeManager registrations above yield one instance per request.
            config.DependencyResolver = new UnityDependencyResolver(Container);

            // SignalR's resolver is kept separate from Unity; hubs reach Unity only through
            // `UnityHubActivator`.
            GlobalHost.DependencyResolver = new DefaultDependencyResolver();
            // The factory builds a new activator with its parameterless constructor whenever
            // SignalR looks the service up, rather than taking the root's singleton registration.
            GlobalHost.DependencyResolver.Register(typeof(IHubActivator), () => { return new UnityHubActivator(); });
            // Supplies SignalR's user id for connections through `SignalRUserIdProvider`, likewise
            // created by the factory rather than by Unity.
            GlobalHost.DependencyResolver.Register(typeof(IUserIdProvider), () => { return new SignalRUserIdProvider(); });
        }

        /// <summary>
        /// Maps each DTO type to its controller (via `WebAPIControllerBase&lt;TDto&gt;`), its data
        /// accessor (via `IDataController&lt;TDto&gt;`) and usually its DTO mapper, all transient.
        /// </summary>
        private static void RegisterDtos()
        {
            try
            {
                // Controllers are resolved through their generic base type, so code asking for
                // `WebAPIControllerBase<OperationAreaDto>` gets `OperationAreaController`.
                Container.RegisterType<WebAPIControllerBase<OperationAreaDto>, OperationAreaController>();
                Container.RegisterType<IDataController<OperationAreaDto>, OperationAreaDataAccessor>();

                // The same accessor class is also reachable through its specific interface; being
                // transient, the two interfaces yield separate instances.
                Container.RegisterType<IOperationAreaDataAccessor, OperationAreaDataAccessor>();

                Container.RegisterType<IOperationAreaDtoMapper, OperationAreaDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<OperationControlPointDto>, OperationControlPointController>();
                // `OperationControlPointDataAccessor` serves both the command and the controller
                // interfaces for this DTO, again as separate transient instances.
                Container.RegisterType<IDataCommands<OperationControlPointDto>, OperationControlPointDataAccessor>();
                Container.RegisterType<IDataController<OperationControlPointDto>, OperationControlPointDataAccessor>();

                Container.RegisterType<IOperationControlpointDtoMapper, OperationControlpointDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<ControlPointDto>, ControlPointController>();
                Container.RegisterType<IDataController<ControlPointDto>, ControlPointDataAccessor>();

                Container.RegisterType<IControlPointDtoMapper, ControlPointDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<DASGroupDto>, DASGroupController>();
                Container.RegisterType<IDataController<DASGroupDto>, DASGroupDataAccessor>();

                Container.RegisterType<IDASGroupDtoMapper, DASGroupDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<OperationGatewayDto>, OperationGatewayController>();
                Container.RegisterType<IDataController<OperationGatewayDto>, OperationGatewayDataAccessor>();

                Container.RegisterType<IOperationGatewayDtoMapper, OperationGatewayDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<OperationGatewayConnectorDto>, OperationGatewayConnectorController>();
                Container.RegisterType<IDataController<OperationGatewayConnectorDto>, OperationGatewayConnectorDataAccessor>();

                Container.RegisterType<IOperationGatewayConnectorDtoMapper, OperationGatewayConnectorDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<GatewayDto>, GatewayController>();
                Container.RegisterType<IDataController<GatewayDto>, GatewayDataAccessor>();

                Container.RegisterType<IGatewayDtoMapper, GatewayDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<SharedExceptionDto>, SharedExceptionController>();
                Container.RegisterType<IDataController<SharedExceptionDto>, SharedExceptionDataAccessor>();

                Container.RegisterType<ISharedExceptionDtoMapper, SharedExceptionDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<TimeTableDto>, TimeTableController>();
                Container.RegisterType<IDataController<TimeTableDto>, TimeTableDataAccessor>();

                Container.RegisterType<ITimeTableDtoMapper, TimeTableDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<SecurityLevelTimeTableDto>, SecurityLevelTimeTableController>();
                Container.RegisterType<IDataController<SecurityLevelTimeTableDto>, SecurityLevelTimeTableDataAccessor>();

                Container.RegisterType<ISecurityLevelTimeTableDtoMapper, SecurityLevelTimeTableDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<PersonDto>, PersonController>();
                Container.RegisterType<IDataController<PersonDto>, PersonDataAccessor>();

                Container.RegisterType<IPersonDtoMapper, PersonDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<PersonGroupDto>, PersonGroupController>();
                Container.RegisterType<IDataController<PersonGroupDto>, PersonGroupDataAccessor>();

                Container.RegisterType<IPersonGroupDtoMapper, PersonGroupDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<OperatorDto>, OperatorController>();
                Container.RegisterType<IDataController<OperatorDto>, OperatorDataAccessor>();

                Container.RegisterType<IOperatorDtoMapper, OperatorDtoMapper>();

                Container.RegisterType<WebAPIControllerBase<OperatorGroupDto>, OperatorGroupController>();
                Container.RegisterType<IDataController<OperatorGroupDto>, OperatorGroupDataAccessor>();

                Container.RegisterType<IOperatorGroupDtoMapper, OperatorGroupDtoMapper>();

                //Log/Alarm

                Container.RegisterType<ILogController, LogController>();
                // Log and alarm use their own controller and accessor interfaces instead of the
                // generic DTO pattern; log entries additionally pass through a Web API loader and
                // mapper.
                Container.RegisterType<ILogDataAccessor, LogDataAccessor>();
                Container.RegisterType<ILogEntryLoaderWebAPI, LogEntryLoaderWebAPI>();
                Container.RegisterType<ILogDtoMapper, LogDtoMapper>();

                Container.RegisterType<IAlarmController, AlarmController>();
                Container.RegisterType<IAlarmDataAccessor, AlarmDataAccessor>();

                // Registered like the other DTOs, with a controller and data accessor pair but no
                // mapper registration in this method.
                Container.RegisterType<WebAPIControllerBase<SpecialDayCalenderDto>, SpecialDayCalenderController>();
                Container.RegisterType<IDataController<SpecialDayCalenderDto>, SpecialDayCalenderDataAccessor>();
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so any registrations after the failing
                // one are skipped while startup continues.
                Logger.Error(e);
            }
        }

        #endregion
    }
}
