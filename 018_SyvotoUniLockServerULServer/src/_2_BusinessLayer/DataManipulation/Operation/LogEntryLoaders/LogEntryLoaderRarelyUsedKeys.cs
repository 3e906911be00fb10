/*
 * Lists persons whose keys were used at most keyCount times within a date range. It loads all
 * persons and then reads the matching log entries in one read-uncommitted query. It counts entries
 * per person along with their latest PC and control-point times, drops persons used more than
 * keyCount times, and builds one result entry for each remaining person. Only persons from the
 * person load appear in the result; those with no log entries get zero uses. If loading persons
 * fails, the list stays empty and the result is still OK.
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
using static Syvoto.UniLock.Common.CommonClassLib.LogUtils;
using Syvoto.UniLock.Common.CommonClassLib;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.LogEntryLoaders
{
  public class LogEntryLoaderRarelyUsedKeys : LogEntryLoader
  {
    /// <summary>
    /// Control-point times earlier than this date are treated as absent.
    /// </summary>
    private readonly DateTime m_MinKPunktDate = new DateTime(1980, 1, 1);

    public LogEntryLoaderRarelyUsedKeys(IDatabaseFactory databaseProvider) : base(databaseProvider) { }

    public UniLockDBResult LoadRarelyUsedKeys(out List<dbLogEntry> rarelyUsedKeys, DateTime fromDate, DateTime toDate, int keyCount, int? commandTimeout = null)
    {
      var dbResult = UniLockDBResult.OK;
      rarelyUsedKeys = new List<dbLogEntry>();

      // Get all persons
      var personDict = new Dictionary<long, string>();
      List<dbBaseTypeDOM> persons;
      if(DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadAllDomObjects(out persons, UniLockObjectType.ptPerson) == UniLockDBResult.OK)
      {
        foreach(dbPerson person in persons)
        {
          // If a later person has the same OID, it overwrites the earlier name.
          personDict[person.OID] = person.Navn;
        }

        List<LogEntries> loadLogEntriesResult;
        // The read-uncommitted scope lets the query read without waiting on other writers' locks.
        using(var ts = new TransactionScopeFactory().Get(IsolationLevel.ReadUncommitted))
        {
          using(var context = DatabaseProvider.GetDataLayerFactory().GetOperationFactory().GetLogDbContext())
          {
            // Add eventual timeout
            if(commandTimeout.HasValue)
            {
              context.Database.CommandTimeout = commandTimeout;
            }

            // Load LogEntries with OidElements for minimum search time
            Expression<Func<LogEntries, bool>> where = PredicateBuilder.True<LogEntries>();
            where = where.And(GetDatetimePredicate(fromDate, toDate));
            where = where.And(GetLogNumbersPredicate());
            // Including the OID elements loads them in the same query, and AsNoTracking skips
            // change tracking because nothing is saved. .Result blocks until the list is ready.
            loadLogEntriesResult = context.LogEntries.Include(l => l.LogEntryOidElements)
                                          .AsNoTracking()
                                          .Where(where)
                                          .ToListAsync().Result;
          }
          ts.Complete();
        }

        // Aggregate the information in a better data structure
        var rarelyUsedKeyHolderDict = new Dictionary<long, RarelyUsedKey>();
        foreach(var logEntriesItem in loadLogEntriesResult)
        {
          var dbLogEntryResult = EfLogToDbLog.ConvertLog(logEntriesItem);
          DateTime pCtime = logEntriesItem.PCDateTime;

          //Reject kp dates before minimum allowed kpdate
          DateTime? adjustedKPDate;
          adjustedKPDate = dbLogEntryResult.ControlPointDateTime;
          // For example, a control-point time in 1975 becomes null, so it cannot become the latest
          // control-point time.
          if(adjustedKPDate != null && adjustedKPDate < m_MinKPunktDate)
          {
            adjustedKPDate = null;
          }

          long personOid = dbLogEntryResult.PersonOid;

          RarelyUsedKey rarelyUsedKey;
          if(rarelyUsedKeyHolderDict.TryGetValue(personOid, out rarelyUsedKey))
          {
            // Adjust elements
            rarelyUsedKey.AddUsage(pCtime, adjustedKPDate);
          }
          else
          {
            // Create element
            rarelyUsedKey = new RarelyUsedKey(1, pCtime, adjustedKPDate);
            rarelyUsedKeyHolderDict[personOid] = rarelyUsedKey;
          }
        }

        // Remove those that are not rarely used
        foreach(var pair in rarelyUsedKeyHolderDict)
        {
          RarelyUsedKey rarelyUsedKey = pair.Value;
          // Boundary example: with keyCount 3, a person with exactly 3 uses stays in the result
          // and a person with 4 uses is removed. Removing from personDict is allowed here because
          // the loop iterates the other dictionary.
          if(rarelyUsedKey.TimesUsed > keyCount)
          {
            personDict.Remove(pair.Key);
          }
        }

        // Add rarely used keys from persons
        foreach(var pair in personDict)
        {
          dbLogEntry rarelyUsedKey = new dbLogEntry();
          rarelyUsedKey.PersonOid = pair.Key;
          rarelyUsedKey.PersonName = pair.Value;

          RarelyUsedKey rarelyUsedKeyValue;
          if(rarelyUsedKeyHolderDict.TryGetValue(pair.Key, out rarelyUsedKeyValue))
          {
            rarelyUsedKey.PcDateTime = rarelyUsedKeyValue.LastUsedPCTime;
            rarelyUsedKey.ControlPointDateTime = rarelyUsedKeyValue.LastUsedKpTime;
            rarelyUsedKey.RarelyUsedKeyTimes = rarelyUsedKeyValue.TimesUsed;
          }
          else
          {
            // Persons never seen in the filtered log get DateTime.MinValue for both times and zero
            // uses.
            rarelyUsedKey.PcDateTime = DateTime.MinValue;
            rarelyUsedKey.ControlPointDateTime = DateTime.MinValue;
            rarelyUsedKey.RarelyUsedKeyTimes = 0;
          }

          rarelyUsedKeys.Add(rarelyUsedKey);
        }

      }
      return dbResult;
    }

    /// <summary>
    /// Dates are widened to whole days, and a MinValue bound is left open. For example, from 5
    /// March 14:30 to 7 March 09:00 becomes 5 March 00:00:00 through 7 March 23:59:59. With both
    /// bounds at MinValue, no date filter is applied.
    /// </summary>
    private Expression<Func<LogEntries, bool>> GetDatetimePredicate(DateTime fromDate, DateTime toDate)
    {
      Expression<Func<LogEntries, bool>> datetimePredicate = PredicateBuilder.True<LogEntries>();

      // Do not waste time when fromDate and toDate are the default ones
      if(fromDate != DateTime.MinValue || toDate != DateTime.MinValue)
      {
        if(fromDate != DateTime.MinValue)
        {
          fromDate = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, 0, 0, 0);
          datetimePredicate = datetimePredicate.And(log => log.SearchDateTime >= fromDate);
        }

        if(toDate != DateTime.MinValue)
        {
          toDate = new DateTime(toDate.Year, toDate.Month, toDate.Day, 23, 59, 59);
          datetimePredicate = datetimePredicate.And(log => log.SearchDateTime <= toDate);
        }
      }

      return datetimePredicate;
    }

    private Expression<Func<LogEntries, bool>> GetLogNumbersPredicate()
    {
      // The predicate starts from false and ORs in a single set-membership test, so only entries
      // whose LogNumber is in the set match. An empty set matches nothing.
      Expression<Func<LogEntries, bool>> lognumbersPredicate = PredicateBuilder.False<LogEntries>();

      // NOTE: Use same lognumber scope as the Poller (PollerLogTypeSearchNames)
      var loadResult_PollerLogTypeSearchNames = new PollerLogTypeSearchNames[]
      {
        PollerLogTypeSearchNames.unknown,
        PollerLogTypeSearchNames.normal,
        PollerLogTypeSearchNames.adgang,
        PollerLogTypeSearchNames.permission,
        PollerLogTypeSearchNames.mastAby,
        PollerLogTypeSearchNames.mastEno,
        PollerLogTypeSearchNames.notOpenFromInside,
        PollerLogTypeSearchNames.timeAttackWay1
      };
      HashSet<int> logTypeFilter = BuildPollerLogTypeFilter(loadResult_PollerLogTypeSearchNames);
      lognumbersPredicate = lognumbersPredicate.Or(p => logTypeFilter.Contains(p.LogNumber));

      return lognumbersPredicate;
    }

    /// <summary>
    /// Merges the log numbers of every search name into one set, so numbers shared by several names
    /// appear only once.
    /// </summary>
    private static HashSet<int> BuildPollerLogTypeFilter(PollerLogTypeSearchNames[] pollerLogTypeSearchNames)
    {
      HashSet<int> logTypeFilterTmp = new HashSet<int>();
      foreach(PollerLogTypeSearchNames normalTypeSearchName in pollerLogTypeSearchNames)
      {
        foreach(ushort nr in LogUtils.GetLogNrListForPollerSearch(normalTypeSearchName))
        {
          logTypeFilterTmp.Add(nr);
        }
      }

      return logTypeFilterTmp;
    }

    /// <summary>
    /// Helper class to keep track of the rarely used key status.
    /// </summary>
    private class RarelyUsedKey
    {
      public RarelyUsedKey(uint number, DateTime usedTimePC, DateTime? usedTimeKp)
      {
        this.TimesUsed = number;
        this.LastUsedPCTime = usedTimePC;
        this.LastUsedKpTime = usedTimeKp;
      }

      public uint TimesUsed { get; private set; }
      public DateTime LastUsedPCTime { get; private set; }
      public DateTime? LastUsedKpTime { get; private set; }

      /// <summary>
      /// Every call adds one use, but the times change only when the new PC time is later than the
      /// stored one. In that case a null control-point time clears the stored one, and a value
      /// replaces a stored null or an earlier value. For example, with stored PC 10:00 and kp
      /// 09:58, a new PC 11:00 with kp 09:00 keeps kp 09:58, and a new PC 11:00 with no kp sets kp
      /// to null.
      /// </summary>
      public void AddUsage(DateTime usedTimePC, DateTime? usedTimeKp)
      {
        TimesUsed = TimesUsed + 1;
        if(usedTimePC > LastUsedPCTime)
        {
          LastUsedPCTime = usedTimePC;
          if(usedTimeKp != null)
          {
            if(LastUsedKpTime == null)
            {
              LastUsedKpTime = (DateTime)usedTimeKp;
            }
            else if(usedTimeKp > LastUsedKpTime)
            {
              LastUsedKpTime = usedTimeKp;
            }
          }
          else
          {
            LastUsedKpTime = null;
          }
        }
      }

    }


  }
}
