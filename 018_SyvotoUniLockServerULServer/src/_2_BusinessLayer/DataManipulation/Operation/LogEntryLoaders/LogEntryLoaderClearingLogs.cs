  /*
   * Loads entries whose log number is in a given set of clearing log numbers and whose ID is above
   * a starting ID.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public class LogEntryLoaderClearingLogs : LogEntryLoader
	{
		public LogEntryLoaderClearingLogs(IDatabaseFactory databaseProvider) : base(databaseProvider)
		{
		}

		/// <summary>
		/// The enum values are converted to a list of ints before the filter is built, so the
		/// predicate compares plain numbers. No row limit or command timeout is passed, and an
		/// empty set of numbers matches nothing. Only EntityException maps to Error.
		/// </summary>
		public UniLockDBResult LoadLogs(IEnumerable<PollingLogNumber> clearingLogNumbers,
			long startLogId, out List<dbLogEntry> logs)
		{
			UniLockDBResult result = UniLockDBResult.OK;
			logs = new List<dbLogEntry>();
			try
			{
				Expression<Func<LogEntries, bool>> expression = CreateFilter(clearingLogNumbers
					.Select(clearingNumber => (int)clearingNumber).ToList(), startLogId);

				logs = LoadlogsFromPredicate(expression);
			}
			catch (System.Data.Entity.Core.EntityException entityE)
			{
				SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo($"Exception: {entityE}"));
				result = UniLockDBResult.Error;
			}
			return result;
		}

 		private Expression<Func<LogEntries, bool>> CreateFilter(IEnumerable<int> clearingNumbers, long startLogId)
		{
			// startLogId itself is excluded: with startLogId 100, the first ID that can be read is
			// 101.
			return PredicateBuilder.Create((LogEntries l) => (clearingNumbers.Contains(l.LogNumber)) && l.ID > startLogId);
		}
	}
}
