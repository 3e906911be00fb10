/*
 * Declares the business-layer manager. It exposes the factory, poller engine, data manipulation,
 * database maintenance, activity logging and system-test objects. Init and Start each take a flag
 * telling whether the database changed, and Stop ends the lifecycle. RestartRequired is a
 * parameterless event that subscribers can listen to. NewServerSelected takes no arguments.
 * StartSystemTest and StopSystemTest control the SystemTest thread object.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager
{
    public interface IBusinessLayerManager : ISystemStatus
    {
        event Action RestartRequired;
        IBusinessLayerFactory Factory { get; }
        IPollerEngine Engine { get; }
        bool IsEngineAvailable { get; }
        IDataManipulationHandler DataManipulation { get; }
        IDatabaseMaintenanceHandler DatabaseMaintenance { get; }
        SystemTestThread SystemTest { get; }

        IActivityLogHandler ActivityLogHandler { get; }
        PollerCommunication.Communication.LogEntryFactory.IActivityLogFactoryHandler ActivityLogFactoryHandler { get; }
        string UserDomainName { get; }

        void Init(bool databaseChanged);
        void Start(bool databaseChanged);
        void Stop();
        void NewServerSelected();

        void StartSystemTest();
        void StopSystemTest();
    }

    /// <summary>
    /// Status-only slice that IBusinessLayerManager extends, so code that needs only the status
    /// overview and the two monitors can depend on this narrower interface.
    /// </summary>
    public interface ISystemStatus
    {
        SystemStatusOverview SystemStatus { get; }
        ISystemResourcesMonitor SystemResourcesMonitor { get; }
        ISqlServerMonitor SqlServerMonitor { get; }
    }
}
