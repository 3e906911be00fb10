/*
 * Gathers the data manipulators behind one facade. Each read-only property hands out one
 * manipulator interface, so callers reach control points, person groups, DAS groups, gateways,
 * persons, timetables, data export and import, backups and the other parts through a single
 * handler object. Only getters are declared, so callers cannot replace a manipulator through this
 * interface. Several property names differ from their interface names, so the type of a property
 * shows which contract it exposes.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IDataManipulationHandler
    {
        IGeneralObjectManipulator GeneralObject { get; }

        IULObjectManipulator ULObject { get; }

        IOperatorActionManipulator OperatorAction { get; }

        /// <summary>
        /// The property name keeps the Manipulator suffix, unlike its siblings. It exposes the
        /// contract that loads and records executed database update scripts per DatabaseType.
        /// </summary>
        IDatabaseMaintenanceManipulator MaintenanceManipulator { get; }

        IGatewayManipulator Gateway {get;}

        IGatewayConnectorManipulator GatewayConnector { get; }

        IModemSettingManipulator ModemSetting { get; }

        IControlpointManipulator Controlpoint { get; }

        /// <summary>
        /// Named PersonGroup but typed as IGroupManipulator, whose members save and load
        /// dbPersonGruppe together with control point access rights.
        /// </summary>
        IGroupManipulator PersonGroup { get; }

        ILicenseManipulator License { get; }

        ISecurityV2Manipulator SecurityV2 { get; }

        /// <summary>
        /// DataExport and DataImport return the channel manipulators, each of which raises its own
        /// Updated event.
        /// </summary>
        IDataExportChannelManipulator DataExport { get; }

        IGeneralElementManipulator GeneralElement { get; }

        ILogEntryManipulator LogEntry { get; }

        IDataImportChannelManipulator DataImport { get; }

        ILogSearchManipulator LogSearch { get; }

        IPersonMasterFieldNamingManipulator PersonMasterFieldNaming { get; }

        IEnvironmentSetupManipulator EnvironmentSetup { get; }

        /// <summary>
        /// Log cleanup and database backup have separate manipulators, exposed as LogDbCleanup and
        /// DatabaseBackup.
        /// </summary>
        ILogDBCleanupManipulator LogDbCleanup { get; }

        IPersonSearchNameSetupManipulator PersonSearchNameSetup { get; }

        IWebControlSetupManipulator WebControlSetup { get; }

        ILanguageSetupManipulator LanguageSetup { get; }

        IPollerUserAccountManipulator PollerUserAccount { get; }

        IPersonPicturePathSetupManipulator PersonPicturePathSetup { get; }

        IDatabaseBackupManipulator DatabaseBackup { get; }

        IMachineInfoManipulator MachineInfo { get; }

        IPollerStatusManipulator PollerStatus { get; }

        IOperatorGroupManipulator OperatorGroup { get; }

        IOperatorManipulator Operator { get; }

        IDASGroupManipulator DasGroup { get; }

        IPersonManipulator Person { get; }

        IOperatorModuleSetupManipulator OperatorModuleSetup { get; }

        ISharedExceptionPeriodManipulator SharedExceptionPeriod { get; }

        ITimetableManipulator Timetable { get; }

        ISecurityLevelTimetableManipulator SecurityLevelTimetable { get; }

        ISpecialDayCalendarManipulator SpecialDayCalendar { get;}

        IIdCardManipulator IdCard { get; }

        IVideoServerManipulator VideoServer { get; }

        IVideoCameraManipulator VideoCamera { get; }

        IPictureManipulator Picture { get; }

        IPersonGroupMembershipManipulator PersonGroupMembership { get; }

        IValidityPeriodManipulator ValidityPeriod { get; }

        IPollerObjectsManipulator PollerObjects { get; }

        /// <summary>
        /// Named Tasks in the plural while the type is ITaskManipulator.
        /// </summary>
        ITaskManipulator Tasks { get; }

        IMsExchangeServerResourceManipulator MsExchangeServerResource { get; }

        IWebApiConfigurationManipulator WebApiConfiguration { get; }

        IPrintSetupManipulator PrintSetup { get; }

        IDataExchangeSummaryManipulator DataExchangeSummary { get; }
    }
}
