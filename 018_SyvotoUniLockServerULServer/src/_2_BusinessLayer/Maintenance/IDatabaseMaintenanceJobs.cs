/*
 * Declares a store of post-maintenance jobs: callers add or remove PostMaintenancejob values and
 * enumerate the ones currently held.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    public interface IDatabaseMaintenanceJobs
    {
        void AddMaintenanceJob(PostMaintenancejob maintenanceJob);
        void RemoveMaintenanceJob(PostMaintenancejob maintenanceJob);
        IEnumerable<PostMaintenancejob> GetMaintenancejobs();
    }
}
