  /*
   * Gets the key codes of entries logged after a given entry at a given control point.
   */
  using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
	public class LogEntryLoaderNewestKeyCode : LogEntryLoader
	{
		public LogEntryLoaderNewestKeyCode(IDatabaseFactory databaseProvider) : base(databaseProvider)
		{
		}

		public void GetNewestKeyCode(long logEntryId, long controlpointOid, out List<uint> keyData)
		{
			// An entry matches when its ID is above logEntryId, it has a key-code number element,
			// and any of its object-id elements equals controlpointOid.
			var predicate = PredicateBuilder.Create((LogEntries p) => p.ID > logEntryId &&
                                                                   p.LogEntryNumberElements.Any(oe => oe.ItemType == (int)ElementNumberValues.KeyCode) &&
                                                                   p.LogEntryOidElements.Any(x => x.Value == controlpointOid));

			var logs = LoadlogsFromPredicate(predicate);

			// Entries whose converted KeyCode is null are dropped. The rest keep the ascending ID
			// order set by LoadlogsFromPredicate.
			keyData = logs
				.Where(logEntry => logEntry.KeyCode != null).Select(logEntry => logEntry.KeyCode != null && logEntry.KeyCode.HasValue ? logEntry.KeyCode.Value : 0).ToList();
		}
	}
}
