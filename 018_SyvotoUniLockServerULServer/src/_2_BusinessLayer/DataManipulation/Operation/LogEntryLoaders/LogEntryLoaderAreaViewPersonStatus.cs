  /*
   * Loads the log entries used for area person status. It keeps entries from a given ID upward
   * that are no older than 35 days and whose log number is an area action or one of three operator
   * or stay-time events.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model.LogAreaActions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public class LogEntryLoaderAreaViewPersonStatus : LogEntryLoader
	{
		public LogEntryLoaderAreaViewPersonStatus(IDatabaseFactory databaseProvider) : base(databaseProvider)
		{
		}

		/// <summary>
		/// A maxLogsToGet of -1 loads every match, and a non-negative value keeps only that many of
		/// the newest by ID. Only EntityException is turned into Error; other exceptions reach the
		/// caller.
		/// </summary>
		public UniLockDBResult LoadLogs(long minimumIdNumber, out List<dbLogEntry> logs, int maxLogsToGet = -1)
		{
			UniLockDBResult result = UniLockDBResult.OK;
			logs = new List<dbLogEntry>();
			try
			{
				Expression<Func<_3_DataLayer.DataManipulation.LogEntries, bool>> expression = CreateFilter(minimumIdNumber);
				logs = LoadlogsFromPredicate(expression, maxLogsToGet);
			}
			catch (System.Data.Entity.Core.EntityException entityE)
			{
				SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo($"Exception: {entityE}"));
				result = UniLockDBResult.Error;
			}
			return result;
		}

  		private Expression<Func<_3_DataLayer.DataManipulation.LogEntries, bool>> CreateFilter(long minimumIdNumber)
		{
			Expression<Func<_3_DataLayer.DataManipulation.LogEntries, bool>> includeLogIdFilter =
				PredicateBuilder.Create((_3_DataLayer.DataManipulation.LogEntries l) => l.ID >= minimumIdNumber);

			// The 35-day cutoff is taken from local time when the filter is built, so it stays
			// fixed for this one query.
			var cutOffDate = DateTime.Now.Subtract(TimeSpan.FromDays(35));
			return PredicateBuilder.And(PredicateBuilder.And(includeLogIdFilter, (_3_DataLayer.DataManipulation.LogEntries l) => l.PCDateTime > cutOffDate), BuildLogNumberFilter());
		}

		/// <summary>
		/// Collects every key of LogActionList plus three polling numbers into one int list, which
		/// the Contains call turns into a set-membership test on LogNumber.
		/// </summary>
		private Expression<Func<_3_DataLayer.DataManipulation.LogEntries, bool>> BuildLogNumberFilter()
		{
			var LogActionTypeList = LogActionList.Keys;
			var logNumbers = new List<int>();
			foreach (var item in LogActionTypeList)
			{
				logNumbers.Add((int)item);
			}
			
			logNumbers.Add((int)PollingLogNumber.OperatorActionPersonAddedToArea);
			logNumbers.Add((int)PollingLogNumber.OperatorActionPersonRemovedFromArea);

			logNumbers.Add((int)PollingLogNumber.AreaStayTimeExpired);

			return PredicateBuilder.Create((_3_DataLayer.DataManipulation.LogEntries l) => logNumbers.Contains(l.LogNumber));
		}
	}
}
