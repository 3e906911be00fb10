/*
 * Makes no schema change; it queues two post-maintenance jobs, one sending all security-level time
 * tables and one sending all time tables.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
	internal class Update_DataDb_20150824 : DataDbUpdate
	{
		/// <summary>
		/// Set only in SetDependencies, which must run before Execute or the calls there hit a null
		/// field.
		/// </summary>
		private IDatabaseMaintenanceJobs m_MaintenanceJobs;

		#region Overrided methods

		public override void SetDependencies(IBusinessLayerFactory bizLayerFactory)
		{
			base.SetDependencies(bizLayerFactory);
			m_MaintenanceJobs = bizLayerFactory.GetPollerFactory().GetMaintenanceJobs();
		}

		public override void Execute()
		{
			m_MaintenanceJobs.AddMaintenanceJob(PostMaintenancejob.SendAllSecurityLevelTimeTables);
			m_MaintenanceJobs.AddMaintenanceJob(PostMaintenancejob.SendAllTimeTables);
		}

		#endregion Overrided methods
	}
}
