/*
 * Gives access to the poller subsystem: its engine, message handler, object store with finder and
 * updater, locality numbers and maintenance jobs, with Start and Stop controlling it.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public interface IPollerFactory
    {
        bool DatabaseChanged { get; set; }
        /// <summary>
        /// Unlike DatabaseChanged, this property has only a getter, so callers can query the
        /// engine's availability but not set it.
        /// </summary>
        bool IsEngineAvailable { get; }

        IPollerEngine GetPollerEngine();
        IObjectUpdaterHandler GetObjectUpdaterHandler();
        IPollerObjects GetPollerObjects();
        IPollerObjectsFinder GetPollerObjectsFinder();
        IPollerObjectsUpdater GetPollerObjectsUpdater();
        ILocalityNumbers GetLocalityNumbers();
        IDatabaseMaintenanceJobs GetMaintenanceJobs();
        IPollerMessageHandler GetPollerMessageHandler();

        void Stop();
        void Start();
    }
    
}
