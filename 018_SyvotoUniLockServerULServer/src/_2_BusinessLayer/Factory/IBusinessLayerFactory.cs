/*
 * Root factory of the business layer. Each getter returns one subsystem: the manager, system
 * status, client messaging, admin services, and the database, poller, integration and timed-task
 * factories, plus the file, log-file, async-task and trigger handlers. Callers reach every part
 * through this one object.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AsyncTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.FileHandling;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Triggers;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public interface IBusinessLayerFactory
    {
        /// <summary>
        /// This is a settable flag that callers read and write; IPollerFactory declares a property
        /// with the same name and type.
        /// </summary>
        bool DatabaseChanged { get; set; }

        IBusinessLayerManager GetBusinessLayerManager();
        IServerToClientMessageHandler GetServerToClientMessageHandler();
        ISystemStatus GetSystemStatus();
        IActivityLogFactory GetActivityLogFactory();
        IAdminServiceFactory GetAdminServiceFactory();
        IClientCommunicationFactory GetClientCommunicationFactory();
        /// <summary>
        /// The database factory is itself a factory that hands out the data-layer factory and the
        /// data manipulation, maintenance and database operations handlers.
        /// </summary>
        IDatabaseFactory GetDatabaseFactory();
        IIntegrationFactory GetIntegrationFactory();
        IPollerFactory GetPollerFactory();
        ITimedTaskFactory GetTimedTaskFactory();
        ILogFileWriteHandler GetLogFileWriteHandler();
        IAsyncTaskHandler GetAsyncTaskHandler();
        IFileHandler GetFileHandler();
        ITrigger GetTriggerHandler();
    }
    
}
