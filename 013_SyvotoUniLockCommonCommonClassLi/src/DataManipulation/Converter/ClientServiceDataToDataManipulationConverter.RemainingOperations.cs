/*
 * Covers the IDataManipulationHandler members the client cannot serve: each is an explicit
 * interface property whose getter throws the NotSupportedException made by
 * ClientConverter.NotAvailable. Because they are explicit, these properties are reachable only
 * through an IDataManipulationHandler reference. The failure comes at the property read itself,
 * before any manipulator method could be called. The compiler fills in the caller's member name
 * for the exception message, so no operation name is written out here.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class ClientServiceDataToDataManipulationConverter
    {
        /// <summary>
        /// Each getter below follows this one pattern. To support an operation, delete its line
        /// here and implement it in another part of this partial class; otherwise the interface
        /// member would be declared twice.
        /// </summary>
        IOperatorActionManipulator IDataManipulationHandler.OperatorAction => throw ClientConverter.NotAvailable();
        IDatabaseMaintenanceManipulator IDataManipulationHandler.MaintenanceManipulator => throw ClientConverter.NotAvailable();
        IGatewayConnectorManipulator IDataManipulationHandler.GatewayConnector => throw ClientConverter.NotAvailable();
        IModemSettingManipulator IDataManipulationHandler.ModemSetting => throw ClientConverter.NotAvailable();
        ILicenseManipulator IDataManipulationHandler.License => throw ClientConverter.NotAvailable();
        ISecurityV2Manipulator IDataManipulationHandler.SecurityV2 => throw ClientConverter.NotAvailable();
        IDataExportChannelManipulator IDataManipulationHandler.DataExport => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Log entry access throws like the rest, so code that runs on the client cannot read log
        /// entries through this converter.
        /// </summary>
        ILogEntryManipulator IDataManipulationHandler.LogEntry => throw ClientConverter.NotAvailable();
        IDataImportChannelManipulator IDataManipulationHandler.DataImport => throw ClientConverter.NotAvailable();
        ILogSearchManipulator IDataManipulationHandler.LogSearch => throw ClientConverter.NotAvailable();
        ILogDBCleanupManipulator IDataManipulationHandler.LogDbCleanup => throw ClientConverter.NotAvailable();
        IWebControlSetupManipulator IDataManipulationHandler.WebControlSetup => throw ClientConverter.NotAvailable();
        ILanguageSetupManipulator IDataManipulationHandler.LanguageSetup => throw ClientConverter.NotAvailable();
        IPollerUserAccountManipulator IDataManipulationHandler.PollerUserAccount => throw ClientConverter.NotAvailable();
        IPersonPicturePathSetupManipulator IDataManipulationHandler.PersonPicturePathSetup => throw ClientConverter.NotAvailable();
        IDatabaseBackupManipulator IDataManipulationHandler.DatabaseBackup => throw ClientConverter.NotAvailable();
        IMachineInfoManipulator IDataManipulationHandler.MachineInfo => throw ClientConverter.NotAvailable();
        IPollerStatusManipulator IDataManipulationHandler.PollerStatus => throw ClientConverter.NotAvailable();
        IIdCardManipulator IDataManipulationHandler.IdCard => throw ClientConverter.NotAvailable();
        IVideoServerManipulator IDataManipulationHandler.VideoServer => throw ClientConverter.NotAvailable();
        IVideoCameraManipulator IDataManipulationHandler.VideoCamera => throw ClientConverter.NotAvailable();
        IPictureManipulator IDataManipulationHandler.Picture => throw ClientConverter.NotAvailable();
        IPersonGroupMembershipManipulator IDataManipulationHandler.PersonGroupMembership => throw ClientConverter.NotAvailable();
        IValidityPeriodManipulator IDataManipulationHandler.ValidityPeriod => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Each read creates a new exception and nothing is cached, so a caller can catch
        /// NotSupportedException to find out that a manipulator is not available.
        /// </summary>
        IPollerObjectsManipulator IDataManipulationHandler.PollerObjects => throw ClientConverter.NotAvailable();
        ITaskManipulator IDataManipulationHandler.Tasks => throw ClientConverter.NotAvailable();
        IMsExchangeServerResourceManipulator IDataManipulationHandler.MsExchangeServerResource => throw ClientConverter.NotAvailable();
        IWebApiConfigurationManipulator IDataManipulationHandler.WebApiConfiguration => throw ClientConverter.NotAvailable();
        IPrintSetupManipulator IDataManipulationHandler.PrintSetup => throw ClientConverter.NotAvailable();
        /// <summary>
        /// A throw expression is allowed as an expression body, so every getter here satisfies its
        /// declared return type without ever returning a value.
        /// </summary>
        IDataExchangeSummaryManipulator IDataManipulationHandler.DataExchangeSummary => throw ClientConverter.NotAvailable();
    }
}
