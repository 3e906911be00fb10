/*
 * Keeps a set of post-maintenance jobs that several threads can add to, remove from and read.
 * Every access locks on the set itself. Reads return a copy, so callers can enumerate while other
 * threads change the container.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    using System;
    using System.Collections.Generic;

    public class DatabaseMaintenanceJobContainer : IDatabaseMaintenanceJobs
    {
        private readonly HashSet<PostMaintenancejob> m_Maintenancejobs;

        public DatabaseMaintenanceJobContainer()
        {
            m_Maintenancejobs = new HashSet<PostMaintenancejob>();
        }

        public void AddMaintenanceJob(PostMaintenancejob maintenanceJob)
        {
            lock (m_Maintenancejobs)
            {
                // Adding a job that is already present changes nothing, and removing an absent job
                // is a no-op.
                if (!m_Maintenancejobs.Contains(maintenanceJob))
                {
                    m_Maintenancejobs.Add(maintenanceJob);
                }
            }
        }

        public void RemoveMaintenanceJob(PostMaintenancejob maintenanceJob)
        {
            lock (m_Maintenancejobs)
            {
                if (m_Maintenancejobs.Contains(maintenanceJob))
                {
                    m_Maintenancejobs.Remove(maintenanceJob);
                }
            }
        }

        public IEnumerable<PostMaintenancejob> GetMaintenancejobs()
        {
            IEnumerable<PostMaintenancejob> jobs;
            lock (m_Maintenancejobs)
            {
                // The snapshot is taken under the lock and returned after it is released, so later
                // changes do not affect what the caller enumerates.
                jobs = new HashSet<PostMaintenancejob>(m_Maintenancejobs);
            }

            return jobs;
        }
    }
}
