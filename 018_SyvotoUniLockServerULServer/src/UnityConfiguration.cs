/*
 * Builds one process-wide Unity container that maps the server's service, business and data-layer
 * interfaces to their concrete classes. The Container getter creates the container on first read
 * and runs LoadUnityContainerConfiguration once. That method first registers type mappings and
 * singleton lifetimes. It then resolves IBusinessLayerFactory and registers objects taken from
 * that factory, many of them replacing earlier mappings, so those interfaces resolve to the
 * objects the factory hands out. Order matters: a later registration for the same interface
 * replaces an earlier one, and the factory can only draw on registrations made before it is
 * resolved. With a debugger attached, every registration is resolved once so that a failing one
 * throws at startup.
 */
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.DatabaseMaintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ControlPoint;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DatabaseMaintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GatewayConnectors;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GeneralElement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Group;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LanguageSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.License;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LogSearchSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ModemSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Operator;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorModule;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroupMembershipRepository;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionActiveWindows;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Person;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonGroupMembershipRepository;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonMasterFieldNaming;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonPicturePathSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonSearchNameSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityV2;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.WebAPI;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Unity;
using Unity.Lifetime;
using System;
using System.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer
{
    /// <summary>
    /// Has only static members, so every caller shares the one container reached through Container.
    /// </summary>
    public class UnityConfiguration
    {
        #region Singleton
        /// <summary>
        /// Null until the first read of Container. After that it holds the same container for the
        /// rest of the process, whether or not configuration finished.
        /// </summary>
        static IUnityContainer m_ContainerInstance;
        /// <summary>
        /// Lazily creates and configures the container on first access and returns the same
        /// instance on every later access.
        /// </summary>
        public static IUnityContainer Container
        {
            get
            {
                // Only the first read finds null and pays for the full registration pass below;
                // every later read returns the stored container at once.
                if (m_ContainerInstance == null)
                {
                    // The field is set before configuration runs, so code reached during
                    // LoadUnityContainerConfiguration that reads Container gets this same, partly
                    // filled container instead of starting another. If configuration throws, the
                    // field stays set and later reads return the partly configured container
                    // without running configuration again.
                    m_ContainerInstance = new UnityContainer();
                    LoadUnityContainerConfiguration();
                }
                return m_ContainerInstance;
            }
        }

        #endregion

        private static void LoadUnityContainerConfiguration()
        {
            #region End2EndLayers
            // Entry-point factories for the service and business layers; their concrete classes
            // are also made singletons further down, and the business factory is resolved near the
            // end to supply the pinned instances.
            m_ContainerInstance.RegisterType<IServiceLayerFactory, ServiceLayerFactory>();
            m_ContainerInstance.RegisterType<IBusinessLayerFactory, BusinessLayerFactory>();
            #endregion

            #region Server Business Dependencies
            // The fully qualified name selects the service-layer DataService class for
            // IDataService.
            m_ContainerInstance.RegisterType<IDataService, Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Data.DataService>();
            // DataManipulationHandler is mapped under both a public and an internal interface.
            // Both mappings are replaced later by the handler object that the business layer
            // manager exposes.
            m_ContainerInstance.RegisterType<IDataManipulationHandler, DataManipulationHandler>();
            m_ContainerInstance.RegisterType<IDataManipulationHandlerInternal, DataManipulationHandler>();
            m_ContainerInstance.RegisterType<IManipulatorValidationHelper, ManipulatorValidationHelper>();
            m_ContainerInstance.RegisterType<ISelfHostingServer, SelfHostingServer>();
            m_ContainerInstance.RegisterType<IPersonManipulator, PersonManipulator>();
            m_ContainerInstance.RegisterType<ILogEntryManipulator, LogEntryManipulator>();
            m_ContainerInstance.RegisterType<IGeneralElementManipulator, GeneralElementManipulator>();
            m_ContainerInstance.RegisterType<IOperatorManipulator, OperatorManipulator>();
            m_ContainerInstance.RegisterType<IOperatorModuleSetupManipulator, OperatorModuleSetupManipulator>();
            m_ContainerInstance.RegisterType<IOperatorGroupManipulator, OperatorGroupManipulator>();
            m_ContainerInstance.RegisterType<ILanguageSetupManipulator, LanguageSetupManipulator>();
            m_ContainerInstance.RegisterType<IWebApiConfigurationManipulator, WebApiConfigurationManipulator>();
            m_ContainerInstance.RegisterType<IWebApiConfigurationManipulatorInternal, WebApiConfigurationManipulator>();
            m_ContainerInstance.RegisterType<ITaskManipulator, TaskManipulator>();
            m_ContainerInstance.RegisterType<IPersonMasterFieldNamingManipulator, PersonMasterFieldNamingManipulator>();
            m_ContainerInstance.RegisterType<IPictureManipulator, PictureManipulator>();
            m_ContainerInstance.RegisterType<IPersonPicturePathSetupManipulator, PersonPicturePathSetupManipulator>();
            m_ContainerInstance.RegisterType<IPersonSearchNameSetupManipulator, PersonSearchNameSetupManipulator>();
            m_ContainerInstance.RegisterType<ISearchNameSetupManipulator, SearchNameSetupManipulator>();
            m_ContainerInstance.RegisterType<IPeriodTypeManipulator, PeriodTypeManipulator>();
            m_ContainerInstance.RegisterType<IOperatorModuleEnablerNameManipulator, OperatorModuleEnablerNameManipulator>();
            m_ContainerInstance.RegisterType<IControlpointManipulator, ControlPointManipulator>();
            m_ContainerInstance.RegisterType<IDASGroupManipulator, DASGroupManipulator>();
            m_ContainerInstance.RegisterType<ISharedExceptionPeriodManipulator, SharedExceptionPeriodManipulator>();
            // Mapping only; SharedExceptionCache also gets a singleton registration below, like
            // SharedExceptionPeriodManipulator.
            m_ContainerInstance.RegisterType<ISharedExceptionCache, SharedExceptionCache>();


            m_ContainerInstance.RegisterType<ITimetableManipulator, TimetableManipulator>();
            m_ContainerInstance.RegisterType<ISecurityLevelTimetableManipulator, SecurityLevelTimetableManipulator>();
            m_ContainerInstance.RegisterType<IPersonGroupMembershipManipulator, PersonGroupMembershipManipulator>();
            m_ContainerInstance.RegisterType<IEnvironmentSetupManipulator, EnvironmentSetupManipulator>();
            // One class, two interfaces. IULObjectManipulator is later replaced by the business
            // layer manager's ULObject, while IULObjectManipulatorServer keeps this plain mapping
            // to ULObjectManipulator.
            m_ContainerInstance.RegisterType<IULObjectManipulator, ULObjectManipulator>();
            m_ContainerInstance.RegisterType<IULObjectManipulatorServer, ULObjectManipulator>();
            m_ContainerInstance.RegisterType<IDatabaseMaintenanceManipulator, DatabaseMaintenanceManipulator>();
            m_ContainerInstance.RegisterType<ILicenseManipulator, LicenseManipulator>();
            m_ContainerInstance.RegisterType<ISpecialDayCalendarManipulator, SpecialDayCalendarManipulator>();
            // Holds only until the instance registration near the end. Objects built before that
            // point that ask for IDataRepository get a DataRepositoryMssql through this mapping;
            // resolves after it get the operation factory's data manipulator.
            m_ContainerInstance.RegisterType<IDataRepository, DataRepositoryMssql>();
            m_ContainerInstance.RegisterType<IOperatorSettingsManipulator, OperatorSettingsManipulator>();
            // AreaMonitoringLogic serves both IAreaMonitoringLogic and IStaticAreaResolver. It is
            // also registered as a singleton below.
            m_ContainerInstance.RegisterType<IAreaMonitoringLogic, AreaMonitoringLogic>();
            m_ContainerInstance.RegisterType<IStaticAreaResolver, AreaMonitoringLogic>();
            // IActivityLogFactory and IActivityLogPCFactory are both replaced later by objects
            // taken from the business factory.
            m_ContainerInstance.RegisterType<IActivityLogFactory, ActivityLogFactory>();
            m_ContainerInstance.RegisterType<IActivityLogPCFactory, _2_BusinessLayer.LogEntryFactory.ActivityLogPCFactory>();
            m_ContainerInstance.RegisterType<IActivityLogHandler, ActivityLogHandler>();
            // Registering the same pair again replaces the earlier entry with an equal one, so the
            // outcome is unchanged.
            m_ContainerInstance.RegisterType<IDataManipulationHandler, DataManipulationHandler>();
            m_ContainerInstance.RegisterType<IDataManipulationHandlerInternal, DataManipulationHandler>();
            m_ContainerInstance.RegisterType<IServerToClientMessageHandler, ServerToClientMessageHandler>();
            // Replaced later by the database factory instance that the business factory returns.
            m_ContainerInstance.RegisterType<IDatabaseFactory, DatabaseFactory>();
            m_ContainerInstance.RegisterType<IAreaMonitoringWorkItemFactory, AreaMonitoringWorkItemFactory>();

            #endregion

            #region Backend Dependencies
            // Data-side manipulators, repositories and caches. The two OperatorActionManipulator
            // interfaces share one class, and the internal one is later replaced by the handler's
            // own OperatorActionInternal.
            m_ContainerInstance.RegisterType<IAreaManipulator, AreaManipulator>();
            m_ContainerInstance.RegisterType<IOperatorActionManipulatorInternal, OperatorActionManipulator>();
            m_ContainerInstance.RegisterType<IOperatorActionManipulator, OperatorActionManipulator>();
            m_ContainerInstance.RegisterType<IEffectiveAccessRightsManipulator, EffectiveAccessRightsManipulator>();
            // Replaced near the end by the operation factory obtained through the business
            // factory's data-layer chain.
            m_ContainerInstance.RegisterType<IDataLayerOperationFactory, DataLayerOperationFactory>();


            // Repository mappings get the container's default transient lifetime, because none of
            // these classes gets a singleton registration below. Each resolve therefore builds a
            // new repository.
            m_ContainerInstance.RegisterType<IOperatorSettingsRepository, OperatorSettingsRepository>();
            m_ContainerInstance.RegisterType<IOperatorModuleEnablerNameRepository, OperatorModuleEnablerNameRepository>();
            m_ContainerInstance.RegisterType<IEffectiveAccessRightsRepository, EffectiveAccessRightsRepository>();
            m_ContainerInstance.RegisterType<ILogEntryRepository, LogEntryRepository>();
            m_ContainerInstance.RegisterType<ITasksRepository, TasksRepository>();
            m_ContainerInstance.RegisterType<IActiveTasksRepository, ActiveTasksRepository>();
            m_ContainerInstance.RegisterType<IDatabaseIndexMaintenance, DatabaseIndexMaintenance>();
            // Operation related Dependencies
            m_ContainerInstance.RegisterType<IGroupManipulator, GroupManipulator>();

            // Repositories
            m_ContainerInstance.RegisterType<IPersonRepository, PersonRepository>();
            m_ContainerInstance.RegisterType<IGroupRepository, GroupRepository>();
            m_ContainerInstance.RegisterType<IGatewayManipulator, GatewayManipulator>();
            m_ContainerInstance.RegisterType<IGatewayRepository, GatewayRepository>();
            // The internal gateway connector interface is later replaced by the handler's
            // GatewayConnectorInternal. The public one keeps this mapping, and
            // GatewayConnectorManipulator is made a singleton below.
            m_ContainerInstance.RegisterType<IGatewayConnectorManipulatorInternal, GatewayConnectorManipulator>();
            m_ContainerInstance.RegisterType<IGatewayConnectorManipulator, GatewayConnectorManipulator>();
            m_ContainerInstance.RegisterType<IGatewayConnectorRepository, GatewayConnectorRepository>();
            m_ContainerInstance.RegisterType<IModemSettingManipulator, ModemSettingManipulator>();
            m_ContainerInstance.RegisterType<IModemSetupRepository, ModemSetupRepository>();
            m_ContainerInstance.RegisterType<IControlPointRepository, ControlPointRepository>();
            m_ContainerInstance.RegisterType<ISecurityV2Manipulator, SecurityV2Manipulator>();
            m_ContainerInstance.RegisterType<ISecurityV2Repository, SecurityV2Repository>();
            m_ContainerInstance.RegisterType<IGeneralElementRepository, GeneralElementRepository>();
            m_ContainerInstance.RegisterType<IOperatorGroupRepository, OperatorGroupRepository>();
            m_ContainerInstance.RegisterType<IOperatorRepository, OperatorRepository>();
            m_ContainerInstance.RegisterType<IOperatorSessionConfigurationsManipulator, OperatorSessionConfigurationsManipulator>();
            m_ContainerInstance.RegisterType<IOperatorSessionConfigurationRepository, OperatorSessionConfigurationRepository>();
            m_ContainerInstance.RegisterType<IOperatorSessionActiveWindowsManipulator, OperatorSessionActiveWindowsManipulator>();
            m_ContainerInstance.RegisterType<IOperatorSessionActiveWindowsRepository, OperatorSessionActiveWindowsRepository>();
            m_ContainerInstance.RegisterType<ILicenseRepository, LicenseRepository>();
            m_ContainerInstance.RegisterType<ILogSearchManipulator, LogSearchManipulator>();
            m_ContainerInstance.RegisterType<ILogSearchSetupsRepository, LogSearchSetupsRepository>();
            m_ContainerInstance.RegisterType<IOperatorGroupMembershipManipulator, OperatorGroupMembershipManipulator>();
            m_ContainerInstance.RegisterType<IOperatorGroupMembershipRepository, OperatorGroupMembershipRepository>();
            m_ContainerInstance.RegisterType<ILanguageSetupRepository, LanguageSetupRepository>();
            m_ContainerInstance.RegisterType<IDomObjectManipulator, DomObjectManipulator>();
            m_ContainerInstance.RegisterType<IGeneralObjectManipulator, GeneralObjectManipulator>();
            m_ContainerInstance.RegisterType<IPersonGroupMembershipRepository, PersonGroupMembershipRepository>();
            m_ContainerInstance.RegisterType<IWebAPISetupRepository, WebAPISetupRepository>();
            // Replaced near the end by the integration factory that the business factory returns.
            m_ContainerInstance.RegisterType<IIntegrationFactory, IntegrationFactory>();
            m_ContainerInstance.RegisterType<IPersonMasterFieldNamingRepository, PersonMasterFieldNamingRepository>();
            m_ContainerInstance.RegisterType<IPersonPicturePathSetupRepository, PersonPicturePathSetupRepository>();
            m_ContainerInstance.RegisterType<IPersonSearchNameSetupRepository, PersonSearchNameSetupRepository>();

            m_ContainerInstance.RegisterType<IDataExchangeInternalResourcesRepository, DataExchangeInternalResourcesRepository>();
            m_ContainerInstance.RegisterType<IDataExchangeResourceBridgeRepository, DataExchangeResourceBridgeRepository>();
            m_ContainerInstance.RegisterType<IDatabaseMaintenanceRepository, DatabaseMaintenanceRepository>();
            m_ContainerInstance.RegisterType<ISpecialDayCalendarRepository, SpecialDayCalendarRepository>();

            m_ContainerInstance.RegisterType<ITimetableRepository, TimetableRepository>();
            m_ContainerInstance.RegisterType<ISecurityTimetableRepository, SecurityTimetableRepository>();

            // Cache mappings. The operator, operator group, membership, timetable, special day
            // calendar and security timetable caches also get singleton registrations below;
            // ObjectIdentifierCache does not.
            m_ContainerInstance.RegisterType<IObjectIdentifierCache, ObjectIdentifierCache>();
            m_ContainerInstance.RegisterType<IOperatorCache, OperatorCache>();
            m_ContainerInstance.RegisterType<IOperatorGroupCache, OperatorGroupCache>();
            m_ContainerInstance.RegisterType<IOperatorGroupMembershipCache, OperatorGroupMembershipCache>();
            // The lifetime manager sits on the mapping itself. The first resolve of this closed
            // generic interface creates one cache, the container keeps it, and later resolves
            // return that object. Only the GeneralElementType and DomGeneralElement pairing is
            // registered here.
            m_ContainerInstance.RegisterType<ITypedObjectCache<GeneralElementType, DomGeneralElement>, TypedObjectCache<GeneralElementType, DomGeneralElement>>(
                new ContainerControlledLifetimeManager());
            m_ContainerInstance.RegisterType<ITimetableCache, TimetableCache>();
            m_ContainerInstance.RegisterType<ISpecialDayCalendarCache, SpecialDayCalendarCache>();
            m_ContainerInstance.RegisterType<ISecurityLevelTimetableCache, SecurityLevelTimetableCache>();
            // Neither calculator has a singleton registration, so each resolve builds a new one.
            m_ContainerInstance.RegisterType<IAreaExpirationTimeCalculator, AreaExpirationTimeCalculator>();
            m_ContainerInstance.RegisterType<ICalendarCalculator, CalendarCalculator>();

            #endregion

            // RegisterSingleton<T> gives the concrete class a container-controlled lifetime. The
            // first resolve of that class creates one instance, and later resolves of the same
            // class return it.
            m_ContainerInstance.RegisterSingleton<ServiceLayerFactory>();
            m_ContainerInstance.RegisterSingleton<BusinessLayerFactory>();

            // Shared handler and area monitoring logic, plus the self-hosting server, each created
            // once on first resolve.
            m_ContainerInstance.RegisterSingleton<DataManipulationHandler>();
            m_ContainerInstance.RegisterSingleton<AreaMonitoringLogic>();
            m_ContainerInstance.RegisterSingleton<SelfHostingServer>();

            // Manipulators whose state should persist between calls are made singletons. Those
            // absent from this list keep the transient default from their mappings.
            m_ContainerInstance.RegisterSingleton<PersonManipulator>();
            m_ContainerInstance.RegisterSingleton<LogEntryManipulator>();
            m_ContainerInstance.RegisterSingleton<GeneralElementManipulator>();
            m_ContainerInstance.RegisterSingleton<OperatorManipulator>();
            m_ContainerInstance.RegisterSingleton<OperatorModuleSetupManipulator>();
            m_ContainerInstance.RegisterSingleton<OperatorGroupManipulator>();
            m_ContainerInstance.RegisterSingleton<OperatorGroupMembershipManipulator>();
            m_ContainerInstance.RegisterSingleton<LanguageSetupManipulator>();
            m_ContainerInstance.RegisterSingleton<PersonGroupMembershipManipulator>();
            m_ContainerInstance.RegisterSingleton<DomObjectManipulator>();
            m_ContainerInstance.RegisterSingleton<WebApiConfigurationManipulator>();
            m_ContainerInstance.RegisterSingleton<ServerToClientMessageHandler>();
            m_ContainerInstance.RegisterSingleton<ActivityLogFactory>();
            m_ContainerInstance.RegisterSingleton<ActivityLogHandler>();
            m_ContainerInstance.RegisterSingleton<TaskManipulator>();
            m_ContainerInstance.RegisterSingleton<PersonMasterFieldNamingManipulator>();
            m_ContainerInstance.RegisterSingleton<PictureManipulator>();
            m_ContainerInstance.RegisterSingleton<PersonPicturePathSetupManipulator>();
            m_ContainerInstance.RegisterSingleton<PersonSearchNameSetupManipulator>();
            m_ContainerInstance.RegisterSingleton<ControlPointManipulator>();
            m_ContainerInstance.RegisterSingleton<DASGroupManipulator>();
            m_ContainerInstance.RegisterSingleton<GatewayConnectorManipulator>();
            m_ContainerInstance.RegisterSingleton<GatewayManipulator>();
            m_ContainerInstance.RegisterSingleton<TimetableManipulator>();
            // Timetable, security timetable and special day calendar caches are singletons, next
            // to the manipulators that use them.
            m_ContainerInstance.RegisterSingleton<TimetableCache>();
            m_ContainerInstance.RegisterSingleton<SecurityLevelTimetableManipulator>();
            m_ContainerInstance.RegisterSingleton<SecurityLevelTimetableCache>();
            m_ContainerInstance.RegisterSingleton<ULObjectManipulator>();
            m_ContainerInstance.RegisterSingleton<LicenseManipulator>();
            m_ContainerInstance.RegisterSingleton<SpecialDayCalendarManipulator>();
            m_ContainerInstance.RegisterSingleton<SpecialDayCalendarCache>();
            // Operator-related caches created once per container.
            m_ContainerInstance.RegisterSingleton<OperatorCache>();
            m_ContainerInstance.RegisterSingleton<OperatorGroupCache>();
            m_ContainerInstance.RegisterSingleton<OperatorGroupMembershipCache>();
            // BusinessLayerFactory is registered as a singleton a second time. The repeat replaces
            // the earlier entry with the same lifetime, so the outcome is unchanged.
            m_ContainerInstance.RegisterSingleton<BusinessLayerFactory>();
            // Shared exception period manipulator and its cache, both created once.
            m_ContainerInstance.RegisterSingleton<SharedExceptionPeriodManipulator>();
            m_ContainerInstance.RegisterSingleton<SharedExceptionCache>();

            #region End2EndLayers

            // Resolves through the IBusinessLayerFactory mapping to the BusinessLayerFactory
            // singleton. Building it can only use registrations made above this line, which is why
            // all mappings come first.
            var BusinessFactory = m_ContainerInstance.Resolve<IBusinessLayerFactory>();

            // RegisterInstance pins an existing object. Every later resolve of the interface
            // returns that exact object, replacing any RegisterType mapping for it.
            // IDataLayerFactory has no earlier mapping and is only available from here on.
            m_ContainerInstance.RegisterInstance<IDataLayerFactory>(BusinessFactory.GetDatabaseFactory().GetDataLayerFactory());
            // Reaches the operation factory through database factory, then data-layer factory.
            // This replaces the DataLayerOperationFactory mapping.
            m_ContainerInstance.RegisterInstance<IDataLayerOperationFactory>(BusinessFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory());
            // Replaces the DatabaseFactory mapping with the factory that the business factory
            // itself returns.
            m_ContainerInstance.RegisterInstance<IDatabaseFactory>(BusinessFactory.GetDatabaseFactory());
            // IPollerFactory has no earlier mapping, so only this instance makes it resolvable.
            m_ContainerInstance.RegisterInstance<IPollerFactory>(BusinessFactory.GetPollerFactory());
            // Replaces the DataRepositoryMssql mapping with the operation factory's data
            // manipulator.
            m_ContainerInstance.RegisterInstance<IDataRepository>(BusinessFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory().GetDataManipulator());
            m_ContainerInstance.RegisterInstance<IActivityLogFactory>(BusinessFactory.GetActivityLogFactory());
            // The PC activity log factory comes from the business layer manager's
            // ActivityLogFactoryHandler rather than being built from the earlier mapping.
            m_ContainerInstance.RegisterInstance<IActivityLogPCFactory>(BusinessFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog);
            // The handler's PersonGroupMembership replaces its mapping, so the membership
            // manipulator resolves to the handler's own member.
            m_ContainerInstance.RegisterInstance<IDataManipulationHandler>(BusinessFactory.GetBusinessLayerManager().DataManipulation);
            m_ContainerInstance.RegisterInstance<IPersonGroupMembershipManipulator>(BusinessFactory.GetBusinessLayerManager().DataManipulation.PersonGroupMembership);
            // Same expression as the registration two lines up; it replaces that entry with the
            // result of the same call chain.
            m_ContainerInstance.RegisterInstance<IDataManipulationHandler>(BusinessFactory.GetBusinessLayerManager().DataManipulation);
            // The explicit cast throws InvalidCastException if the manager's DataManipulation does
            // not implement the internal interface. When it does, that object serves both handler
            // interfaces.
            m_ContainerInstance.RegisterInstance<IDataManipulationHandlerInternal>((IDataManipulationHandlerInternal)BusinessFactory.GetBusinessLayerManager().DataManipulation);
            // Internal operator-action and gateway-connector manipulators are read through the
            // internal handler interface, so they resolve to the handler's members.
            m_ContainerInstance.RegisterInstance<IOperatorActionManipulatorInternal>(((IDataManipulationHandlerInternal)BusinessFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal);
            m_ContainerInstance.RegisterInstance<IGatewayConnectorManipulatorInternal>(((IDataManipulationHandlerInternal)BusinessFactory.GetBusinessLayerManager().DataManipulation).GatewayConnectorInternal);
            // Replaces the IntegrationFactory mapping with the business factory's instance.
            m_ContainerInstance.RegisterInstance<IIntegrationFactory>(BusinessFactory.GetIntegrationFactory());
            // IPollerObjectsManipulator has no earlier mapping; only this instance makes it
            // resolvable.
            m_ContainerInstance.RegisterInstance<IPollerObjectsManipulator>(BusinessFactory.GetBusinessLayerManager().DataManipulation.PollerObjects);
            // ULObject and Controlpoint from the handler replace their mappings.
            m_ContainerInstance.RegisterInstance<IULObjectManipulator>(BusinessFactory.GetBusinessLayerManager().DataManipulation.ULObject);
            m_ContainerInstance.RegisterInstance<IControlpointManipulator>(BusinessFactory.GetBusinessLayerManager().DataManipulation.Controlpoint);
            // Poller components from the poller factory. None has an earlier mapping, so without
            // these lines resolving them would fail.
            m_ContainerInstance.RegisterInstance<IObjectUpdaterHandler>(BusinessFactory.GetPollerFactory().GetObjectUpdaterHandler());
            m_ContainerInstance.RegisterInstance<IPollerEngine>(BusinessFactory.GetPollerFactory().GetPollerEngine());
            m_ContainerInstance.RegisterInstance<IPollerMessageHandler>(BusinessFactory.GetPollerFactory().GetPollerMessageHandler());
            m_ContainerInstance.RegisterInstance<IPollerObjects>(BusinessFactory.GetPollerFactory().GetPollerObjects());
            m_ContainerInstance.RegisterInstance<IPollerObjectsFinder>(BusinessFactory.GetPollerFactory().GetPollerObjectsFinder());
            m_ContainerInstance.RegisterInstance<IPollerObjectsUpdater>(BusinessFactory.GetPollerFactory().GetPollerObjectsUpdater());

            #endregion

            // The check runs only under an attached debugger; without one, a broken registration
            // surfaces only when something first resolves it.
            if (Debugger.IsAttached)
            {
                try
                {
                    // Registrations includes every entry added above. Resolving each one creates
                    // the singletons now and builds throwaway instances of transient types.
                    foreach (var singleItem in m_ContainerInstance.Registrations)
                    {
                        // A registration whose type or constructor dependencies cannot be resolved
                        // throws here and lands in the catch below.
                        m_ContainerInstance.Resolve(singleItem.RegisteredType);
                    }
                }
                catch (Exception ex)
                {
                    // Writes a critical trace with the exception text. The bare throw then
                    // rethrows with its stack trace intact, so the first read of Container fails
                    // while the field keeps the partly configured container.
                    SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo("Exception  {0}  {1}", false, 2, ex.ToString(), "Exception while resolving types registered in unity"));
                    throw;
                }
            }
        }
    }
}
