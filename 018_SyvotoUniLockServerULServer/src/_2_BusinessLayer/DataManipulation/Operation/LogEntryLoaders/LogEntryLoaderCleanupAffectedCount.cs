  /*
   * Counts log entries dated before a cutoff, leaving out those with log number -1.
   */
  using System;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public class LogEntryLoaderCleanupAffectedCount : LogEntryLoader
	{
		public LogEntryLoaderCleanupAffectedCount(IDatabaseFactory databaseProvider) : base(databaseProvider)
		{
		}

		public int LoadLogCountBeforeDate(DateTime cutOffDate)
		{
			int result;
			using (var ctx = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
			{
				// The count runs in the database, so no entries are loaded.
				result = ctx.LogEntries.Count(l => l.PCDateTime < cutOffDate && l.LogNumber != -1);
			}
			return result;
		}
	}
}
