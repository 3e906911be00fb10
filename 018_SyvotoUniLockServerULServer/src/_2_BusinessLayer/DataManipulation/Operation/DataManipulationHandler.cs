/*
 * Builds and holds one manipulator for each kind of stored data, so that callers reach every data
 * operation through a single handler. The constructor runs once and fills every manipulator in one
 * of two ways: it creates the manipulator with new, passing the business-layer factory and
 * repositories taken from the static Unity container, or it asks that container for a finished
 * instance. After that the properties only hand out these objects. A few collaborators are
 * resolved once and shared by more than one manipulator, such as the area-monitoring logic.
 * Internal callers use the explicit interface members, which give internal views of three of these
 * manipulators.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Unity;

using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.DatabaseMaintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ControlPoint;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DatabaseMaintenance;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GatewayConnectors;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Group;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ModemSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityV2;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Only the constructor assigns the properties, so the set of manipulators is fixed for the
    /// life of the handler. Replacing one means changing the constructor. The internal interface
    /// adds no new instances: its members return casts or fields over the same objects the public
    /// properties expose.
    /// </summary>
    public class DataManipulationHandler : IDataManipulationHandlerInternal, IDataManipulationHandler
    {
        #region Ctor.
        #region -  Ctor
        /// <summary>
        /// Every resolve goes through the static UnityConfiguration.Container, so that container
        /// must have its registrations in place before a handler is constructed. If any single
        /// resolution fails, Unity throws out of this constructor and no handler exists. The
        /// business-layer factory is handed on to the manipulators built here but is not stored by
        /// this class.
        /// </summary>
        public DataManipulationHandler(IBusinessLayerFactory bizLayerFactory)
        {
            // Resolved once into a local and passed to both the control-point and the DAS-group
            // manipulators, so those two receive the same object.
            IAreaMonitoringLogic areaMonitoringLogic = UnityConfiguration.Container.Resolve<IAreaMonitoringLogic>();
            // The locality-connection manipulator has no public property. It is kept in a private
            // field and reached only through LocalityConnectionInternal.
            m_LocalityConnection = new LocalityConnectionManipulator(bizLayerFactory);
            // The three Lazy dependencies mean the timetable, security-level timetable and
            // special-day calendar manipulators are not resolved until the ULObject manipulator
            // first reads their Value. The gateway manipulator passed here comes from the
            // container, not from the Gateway property built below, so whether they are one object
            // depends on the container registrations.
            this.ULObject = new ULObjectManipulator(
                bizLayerFactory,
                UnityConfiguration.Container.Resolve<IPersonGroupMembershipManipulator>(),
                UnityConfiguration.Container.Resolve<IOperatorManipulator>(),
                UnityConfiguration.Container.Resolve<IOperatorGroupManipulator>(),
                UnityConfiguration.Container.Resolve<Lazy<ITimetableManipulator>>(),
                UnityConfiguration.Container.Resolve<Lazy<ISecurityLevelTimetableManipulator>>(),
                UnityConfiguration.Container.Resolve<Lazy<ISpecialDayCalendarManipulator>>(),
                UnityConfiguration.Container.Resolve<IGatewayManipulator>());
            // GeneralObject and OperatorAction are resolved by concrete class rather than by
            // interface. Unity can build a concrete class from its constructor even without an
            // explicit registration.
            this.GeneralObject = UnityConfiguration.Container.Resolve<GeneralObjectManipulator>();
            this.OperatorAction = UnityConfiguration.Container.Resolve<OperatorActionManipulator>();
            // Gateway is given a gateway-connector manipulator from the container. That is
            // separate from the GatewayConnector property, which is assigned after this line and
            // so cannot be passed here.
            this.Gateway = new GatewayManipulator(bizLayerFactory, UnityConfiguration.Container.Resolve<IGatewayRepository>(), UnityConfiguration.Container.Resolve<IGatewayConnectorManipulatorInternal>(),
                UnityConfiguration.Container.Resolve<ISecurityV2Manipulator>(), UnityConfiguration.Container.Resolve<IModemSettingManipulator>());
            // Receives only its repository and, unlike most manipulators built here, not the
            // business-layer factory.
            this.MaintenanceManipulator = new DatabaseMaintenanceManipulator(UnityConfiguration.Container.Resolve<IDatabaseMaintenanceRepository>());
            this.GatewayConnector = new GatewayConnectorManipulator(bizLayerFactory, UnityConfiguration.Container.Resolve<IGatewayConnectorRepository>());
            this.ModemSetting = new ModemSettingManipulator(bizLayerFactory, UnityConfiguration.Container.Resolve<IModemSetupRepository>());
            // Used by the control-point manipulator only.
            IEffectiveAccessRightsManipulator effectiveAccessRightsManipulator = UnityConfiguration.Container.Resolve<IEffectiveAccessRightsManipulator>();
            this.Controlpoint = new ControlPointManipulator(bizLayerFactory,
                areaMonitoringLogic,
                effectiveAccessRightsManipulator,
                UnityConfiguration.Container.Resolve<IControlPointRepository>());
            // PersonGroup is built here from its repositories. The GroupManipulator property
            // further down has the same IGroupManipulator type but is resolved from the container,
            // so whether both are one instance depends on the registrations.
            this.PersonGroup = new GroupManipulator(bizLayerFactory,
                UnityConfiguration.Container.Resolve<IDataLayerOperationFactory>(),
                UnityConfiguration.Container.Resolve<IGroupRepository>(),
                UnityConfiguration.Container.Resolve<IPersonGroupMembershipManipulator>());
            this.License = UnityConfiguration.Container.Resolve<ILicenseManipulator>();
            this.SecurityV2 = new SecurityV2Manipulator(bizLayerFactory, UnityConfiguration.Container.Resolve<ISecurityV2Repository>());
            // DataExport and the DataImport manipulator below each resolve the same two
            // data-exchange repository interfaces separately.
            this.DataExport = new DataExportChannelManipulator(bizLayerFactory, UnityConfiguration.Container.Resolve<IDataExchangeInternalResourcesRepository>(), UnityConfiguration.Container.Resolve<IDataExchangeResourceBridgeRepository>());
            this.GeneralElement = UnityConfiguration.Container.Resolve<IGeneralElementManipulator>();
            this.LogEntry = UnityConfiguration.Container.Resolve<ILogEntryManipulator>();
            this.DataImport = new DataImportChannelManipulator(bizLayerFactory, UnityConfiguration.Container.Resolve<IDataExchangeInternalResourcesRepository>(), UnityConfiguration.Container.Resolve<IDataExchangeResourceBridgeRepository>());
            this.LogSearch = UnityConfiguration.Container.Resolve<ILogSearchManipulator>();
            this.PersonMasterFieldNaming = UnityConfiguration.Container.Resolve<IPersonMasterFieldNamingManipulator>();
            // Manipulators created with new and given only bizLayerFactory need no container
            // registration of their own. The ones resolved through the container fail construction
            // if their interface is not registered.
            this.EnvironmentSetup = new EnvironmentSetupManipulator(bizLayerFactory);
            this.LogDbCleanup = new LogDBCleanupManipulator(bizLayerFactory);
            this.PersonSearchNameSetup = UnityConfiguration.Container.Resolve<IPersonSearchNameSetupManipulator>();
            this.WebControlSetup = new WebControlSetupManipulator(bizLayerFactory);
            this.LanguageSetup = UnityConfiguration.Container.Resolve<ILanguageSetupManipulator>();
            this.PollerUserAccount = new PollerUserAccountManipulator(bizLayerFactory);
            this.PersonPicturePathSetup = UnityConfiguration.Container.Resolve<IPersonPicturePathSetupManipulator>();
            this.DatabaseBackup = new DatabaseBackupManipulator(bizLayerFactory);
            this.MachineInfo = new MachineInfoManipulator(bizLayerFactory);
            this.PollerStatus = new PollerStatusManipulator(bizLayerFactory);
            // OperatorGroup and Operator are resolved again here, separately from the copies
            // passed into ULObject above. Sharing depends on how the container registers them.
            this.OperatorGroup = UnityConfiguration.Container.Resolve<IOperatorGroupManipulator>();
            this.Operator = UnityConfiguration.Container.Resolve<IOperatorManipulator>();
            this.DasGroup = new DASGroupManipulator(bizLayerFactory, areaMonitoringLogic);
            this.Person = UnityConfiguration.Container.Resolve<IPersonManipulator>();
            this.OperatorModuleSetup = UnityConfiguration.Container.Resolve<IOperatorModuleSetupManipulator>();
            this.GroupManipulator = UnityConfiguration.Container.Resolve<IGroupManipulator>();
            this.SharedExceptionPeriod = UnityConfiguration.Container.Resolve<ISharedExceptionPeriodManipulator>();
            this.Timetable = UnityConfiguration.Container.Resolve<ITimetableManipulator>();
            this.SecurityLevelTimetable = UnityConfiguration.Container.Resolve<ISecurityLevelTimetableManipulator>();
            this.SpecialDayCalendar = UnityConfiguration.Container.Resolve<ISpecialDayCalendarManipulator>();
            this.IdCard = new IdCardManipulator(bizLayerFactory);
            this.VideoServer = new VideoServerManipulator(bizLayerFactory);
            this.VideoCamera = new VideoCameraManipulator(bizLayerFactory);
            // Resolved a third time in this constructor, after the uses by ULObject and
            // PersonGroup.
            this.PersonGroupMembership = UnityConfiguration.Container.Resolve<IPersonGroupMembershipManipulator>();
            this.ValidityPeriod = new ValidityPeriodManipulator(bizLayerFactory);
            this.Tasks = UnityConfiguration.Container.Resolve<ITaskManipulator>();
            this.MsExchangeServerResource = new MsExchangeServerResourceManipulator(bizLayerFactory);
            this.WebApiConfiguration = UnityConfiguration.Container.Resolve<IWebApiConfigurationManipulator>();
            this.PrintSetup = new PrintSetupManipulator(bizLayerFactory);
            this.DataExchangeSummary = new DataExchangeSummaryManipulator(bizLayerFactory);
            this.Picture = UnityConfiguration.Container.Resolve<IPictureManipulator>();
            // Receives the poller factory returned by bizLayerFactory at this moment, not the
            // business-layer factory itself. A different result from GetPollerFactory later would
            // not reach this manipulator.
            this.PollerObjects = new PollerObjectsManipulator(bizLayerFactory.GetPollerFactory());
        }
        #endregion

        #endregion

        #region Properties
        #region -  IDataManipulationHandler.GeneralObject
        /// <summary>
        /// Like most properties here, the setter is private and only the constructor assigns it, so
        /// every caller shares one manipulator for the handler's lifetime.
        /// </summary>
        public IGeneralObjectManipulator GeneralObject { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.ULObject
        public IULObjectManipulator ULObject { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.OperatorAction
        public IOperatorActionManipulator OperatorAction { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.MaintenanceManipulator
        /// <summary>
        /// Declared without a setter, so only the constructor can assign it.
        /// </summary>
        public IDatabaseMaintenanceManipulator MaintenanceManipulator { get; }
        #endregion

        #region -  IDataManipulationHandler.Gateway
        public IGatewayManipulator Gateway { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.GatewayConnector
        public IGatewayConnectorManipulator GatewayConnector { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.ModemSetting
        public IModemSettingManipulator ModemSetting { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.Controlpoint
        public IControlpointManipulator Controlpoint { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.PersonGroup
        /// <summary>
        /// Filled with a GroupManipulator built in the constructor, distinct in origin from the
        /// container-resolved GroupManipulator property.
        /// </summary>
        public IGroupManipulator PersonGroup { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.License
        public ILicenseManipulator License { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.SecurityV2 Manipulator
        public ISecurityV2Manipulator SecurityV2 { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.DataExport
        public IDataExportChannelManipulator DataExport { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.GeneralElement
        public IGeneralElementManipulator GeneralElement { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.LogEntry
        public ILogEntryManipulator LogEntry { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.DataImport
        public IDataImportChannelManipulator DataImport { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.LogSearch
        public ILogSearchManipulator LogSearch { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.PersonMasterFieldNaming
        public IPersonMasterFieldNamingManipulator PersonMasterFieldNaming { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.EnvironmentSetup
        public IEnvironmentSetupManipulator EnvironmentSetup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.LogDbCleaup
        public ILogDBCleanupManipulator LogDbCleanup { get; private set; }

        #endregion 
        #region -  IDataManipulationHandler.PersonSearchNameSetup
        public IPersonSearchNameSetupManipulator PersonSearchNameSetup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.WebControlSetup
        public IWebControlSetupManipulator WebControlSetup { get; private set; }

        #endregion         
        #region -  IDataManipulationHandler.LanguageSetup
        public ILanguageSetupManipulator LanguageSetup { get; private set; }

        #endregion
        #region -  IDataManipulationHandler.PollerUserAccount
        public IPollerUserAccountManipulator PollerUserAccount { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.PersonPicturePathSetup
        public IPersonPicturePathSetupManipulator PersonPicturePathSetup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.DatabaseBackup
        public IDatabaseBackupManipulator DatabaseBackup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.MachineInfo
        public IMachineInfoManipulator MachineInfo { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.PollerStatus
        public IPollerStatusManipulator PollerStatus { get; private set; }
        #endregion 
        #region -  IDataManipulationHandler.OperatorGroup
        public IOperatorGroupManipulator OperatorGroup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.Operator
        public IOperatorManipulator Operator { get; private set; }
        #endregion

        #region -  IDataManipulationHandler.DasGroup
        public IDASGroupManipulator DasGroup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.Person
        public IPersonManipulator Person { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.GroupManipulator
        /// <summary>
        /// Same interface type as PersonGroup, but filled from the container rather than created
        /// with new.
        /// </summary>
        public IGroupManipulator GroupManipulator { get; private set; }

        #endregion
        #region -  IDataManipulationHandler.OperatorModuleSetup
        public IOperatorModuleSetupManipulator OperatorModuleSetup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.SharedExceptionPeriod
        public ISharedExceptionPeriodManipulator SharedExceptionPeriod { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.Timetable
        public ITimetableManipulator Timetable { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.SecurityLevelTimetable
        public ISecurityLevelTimetableManipulator SecurityLevelTimetable { get; private set; }

        #endregion 
        #region -  IDataManipulationHandler.SpecialDayCalendar
        public ISpecialDayCalendarManipulator SpecialDayCalendar { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.IdCard
        public IIdCardManipulator IdCard { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.VideoServer
        public IVideoServerManipulator VideoServer { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.VideoCamera
        public IVideoCameraManipulator VideoCamera { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.PersonGroupMembership
        public IPersonGroupMembershipManipulator PersonGroupMembership { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.ValidityPeriod
        public IValidityPeriodManipulator ValidityPeriod { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.Tasks
        public ITaskManipulator Tasks { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.MsExchangeServerResource
        public IMsExchangeServerResourceManipulator MsExchangeServerResource { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.WebApiConfiguration
        public IWebApiConfigurationManipulator WebApiConfiguration { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.PrintSetup
        public IPrintSetupManipulator PrintSetup { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.DataExchangeSummary
        /// <summary>
        /// Get-only like MaintenanceManipulator, so it is assignable only in the constructor.
        /// </summary>
        public IDataExchangeSummaryManipulator DataExchangeSummary { get; }
        #endregion
        #region -  IDataManipulationHandler.Picture
        public IPictureManipulator Picture { get; private set; }
        #endregion
        #region -  IDataManipulationHandler.PollerObjects
        /// <summary>
        /// Built from the poller factory rather than from the business-layer factory.
        /// </summary>
        public IPollerObjectsManipulator PollerObjects { get; private set; }
        #endregion

        /// <summary>
        /// The cast runs on every read and returns the same object as OperatorAction. If that
        /// object does not implement the internal interface, the cast throws InvalidCastException.
        /// </summary>
        IOperatorActionManipulatorInternal IDataManipulationHandlerInternal.OperatorActionInternal => (IOperatorActionManipulatorInternal)OperatorAction;
        /// <summary>
        /// Same pattern as OperatorActionInternal: it returns GatewayConnector cast to its internal
        /// interface and throws InvalidCastException if the cast does not hold.
        /// </summary>
        IGatewayConnectorManipulatorInternal IDataManipulationHandlerInternal.GatewayConnectorInternal => (IGatewayConnectorManipulatorInternal)GatewayConnector;
        /// <summary>
        /// Internal view of the locality connections, used while a locality is saved or loaded.
        /// </summary>
        ILocalityConnectionManipulatorInternal IDataManipulationHandlerInternal.LocalityConnectionInternal => m_LocalityConnection;
        /// <summary>
        /// Stored as the concrete type and readonly, assigned once in the constructor.
        /// </summary>
        private readonly LocalityConnectionManipulator m_LocalityConnection;
        #endregion

    }

}
