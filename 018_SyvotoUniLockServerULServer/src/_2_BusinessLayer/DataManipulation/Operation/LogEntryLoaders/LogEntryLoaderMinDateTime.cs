  /*
   * Returns the earliest PCDateTime across all log entries, computed by a database Min query.
   */
  using System;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public class LogEntryLoaderMinDateTime : LogEntryLoader
	{
		public LogEntryLoaderMinDateTime(IDatabaseFactory databaseProvider) : base(databaseProvider)
		{
		}

		public DateTime LoadMinDateTime()
		{
			using (var ctx = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
			{
				// The context is disposed after the value is read, because the return sits inside
				// the using block.
				return ctx.LogEntries.Min(l => l.PCDateTime);
			}
		}
	}
}
