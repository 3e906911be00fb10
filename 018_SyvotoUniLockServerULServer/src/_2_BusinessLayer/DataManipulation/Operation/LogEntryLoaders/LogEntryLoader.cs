  /*
   * Base for log-entry loaders that read from the log database context. Subclasses build an Entity
   * Framework predicate and pass it to LoadlogsFromPredicate, which loads the matching entries
   * with all their element collections and converts each one to a dbLogEntry. The helpers map
   * search kinds to their date fields and compare an object id with a type value.
   */
  using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public abstract class LogEntryLoader
	{
		protected readonly IDatabaseFactory DatabaseProvider;

		protected LogEntryLoader(IDatabaseFactory databaseProvider)
		{
			if (databaseProvider == null)
			{
				throw new ArgumentException("IDatabaseFactory must be provided");
			}

			DatabaseProvider = databaseProvider;
		}
		
		public List<LogSearchSetupParameter> SearchParams { get; set; }

		/// <summary>
		/// The base version returns an empty list whatever the arguments.
		/// </summary>
		public virtual List<dbLogEntry> LoadLogs(int maxRecordsToGet, int? commandTimeout = null)
		{
			 return new List<dbLogEntry>();
		}

		protected List<dbLogEntry> LoadlogsFromPredicate(Expression<Func<LogEntries, bool>> predicate, int limitNumber = -1, int? commandTimeout = null)
		{
			List<LogEntries> efLogs;
			// Read-uncommitted isolation lets the query read rows without waiting for other
			// transactions' locks, at the cost of possibly seeing uncommitted data.
			using (TransactionScope ts = new TransactionScopeFactory().Get(IsolationLevel.ReadUncommitted))
			{
				using (var ctx = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
				{
					if (commandTimeout != null)
					{
						ctx.Database.CommandTimeout = commandTimeout;
					}

					var query = ctx.LogEntries.AsNoTracking()
						.Include(l => l.LogEntryOidElements)
						.Include(l => l.LogEntryNumberElements)
						.Include(l => l.UniqueLogTextElements)
						.Include(l => l.LogEntryDatetimeElements)
						.Include(l => l.LogEntryBoolElements)
						.Include(p => p.LogEntryGuidElements)
						.Where(predicate);

					// A negative limit means no limit. Otherwise the newest entries by ID are
					// taken first, and the next line re-sorts them ascending. With limit 500 and
					// 2,000 matches, the result is the 500 highest IDs in increasing order.
					if (limitNumber >= 0)
					{
						query = query.OrderByDescending(p => p.ID).Take(limitNumber);
					}

					query = query.OrderBy(l => l.ID);
					// Blocks until the asynchronous query finishes.
					efLogs = query.ToListAsync().Result;

					if (limitNumber >= 0 && efLogs.Count > limitNumber)
					{
						efLogs = efLogs.Take(limitNumber).ToList();
					}
					ts.Complete();
				}
			}


			return efLogs.Select(EfLogToDbLog.ConvertLog).ToList();
		}

		#region Helpers
		/// <summary>
		/// Maps the three date-filtered search kinds to their from and to field kinds. Any other
		/// kind throws NotSupportedException.
		/// </summary>
		protected void GetDateParamTypes(LogSearchKind searchKind
			, out LogSearchFieldKind fromDateParm
			, out LogSearchFieldKind toDateParm)
		{
			// Valid Events Count
			if (searchKind == LogSearchKind.ValidEventsCount)
			{
				fromDateParm = LogSearchFieldKind.ValidEventsFromDate;
				toDateParm = LogSearchFieldKind.ValidEventsToDate;
				return;
			}

			// Default
			if (searchKind == LogSearchKind.Default)
			{
				fromDateParm = LogSearchFieldKind.DefaultFromDate;
				toDateParm = LogSearchFieldKind.DefaultToDate;
				return;
			}

			// Operator logs
			if (searchKind == LogSearchKind.OperatorLogs)
			{
				fromDateParm = LogSearchFieldKind.FromDateTime;
				toDateParm = LogSearchFieldKind.ToDateTime;
				return;
			}

			throw new NotSupportedException($"Search kind {searchKind} is not supported with a DateTime filter");
		}

		/// <summary>
		/// True only when oid is present and equals the numeric value of oidType. A null oid gives
		/// false.
		/// </summary>
		protected bool IsDefaultAll(UniLockObjectType oidType, long? oid)
		{
			return oid != null && (oid == (long)oidType);
		}
		#endregion
	}
}
