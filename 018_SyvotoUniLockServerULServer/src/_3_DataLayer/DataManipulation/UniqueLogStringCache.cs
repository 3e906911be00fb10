/*
 * Maps an item type and text pair to the ID of a row in the log database's unique text table,
 * inserting the row the first time the pair is seen. IDs are kept in a process-wide MemoryCache
 * keyed by "itemType_text" with a 24-hour sliding expiry. One static lock guards the cache, which
 * is replaced whenever GlobalCacheHandle.Clear is raised.
 */
using System;
using System.Linq;
using System.Runtime.Caching;
using System.Transactions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    public class UniqueLogStringCache
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        private static readonly object lockObject;
        private static ObjectCache _uniqueStringCache;
        private static readonly CacheItemPolicy cachePolicy;

        public static void ResetCache()
        {
            lock (lockObject)
            {
                // Replacing the instance drops every cached ID, so later lookups go back to the
                // database.
                _uniqueStringCache = new MemoryCache("UniqueStringCache");
            }
        }

        static UniqueLogStringCache()
        {
            lockObject = new Object();
            _uniqueStringCache = new MemoryCache("UniqueStringCache");
            cachePolicy = new CacheItemPolicy {SlidingExpiration = TimeSpan.FromHours(24) };
            // The static constructor subscribes ResetCache once per process, so raising Clear
            // empties the cache for all instances.
            GlobalCacheHandle.Clear += ResetCache;
        }

        public UniqueLogStringCache(IDataLayerOperationFactory databaseProvider)
        {
            this.m_DatabaseProvider = databaseProvider;
        }

        public efUniqueLogTextElements EnsureUniqueStringExistsInDatabase(int itemType, string value)
        {
            // Trailing whitespace is stripped before both lookup and storage, so "Door " and
            // "Door" share one row; a null value throws here.
            value = value.TrimEnd();

            return new efUniqueLogTextElements
            {
                ID = GetUniqueStringId(itemType, value),
                ItemType = itemType,
                CSValue = value,
                CIValue = value
            };
        }

        /// <summary>
        /// For itemType 3 and value "Gate 1  ", the key is "3_Gate 1".
        /// </summary>
        public static string BuildUniqueStringKey(int itemType, string value)
        {
            return $"{itemType}_{value.TrimEnd()}";
        }

        private long GetUniqueStringId(int itemType, string value)
        {

            string key = BuildUniqueStringKey(itemType, value);

            // The lock covers the cache check, the database read and the insert, so two callers in
            // this process cannot insert the same pair twice.
            lock (lockObject)
            {
                if (_uniqueStringCache.Contains(key))
                {
                    return (long) _uniqueStringCache.Get(key);
                }

                // RequiresNew keeps this work out of any ambient transaction of the caller, so the
                // inserted row commits even if that outer work rolls back.
                using (var transaction = new TransactionScope(TransactionScopeOption.RequiresNew))
                {
                    using (var dbx = m_DatabaseProvider.GetLogDbContext())
                    {
                        long id;

                        id =dbx.UniqueLogTextElements.AsNoTracking().Where(i => i.ItemType == itemType && i.CSValue == value)
                            .Select(i => i.ID).FirstOrDefault();

                        // FirstOrDefault yields 0 when no row matches, so 0 means not found; the
                        // generated ID is read back after SaveChanges.
                        if (id == 0)
                        {
                            var logString = new efUniqueLogTextElements { ItemType = itemType, CSValue = value, CIValue = value };

                            dbx.UniqueLogTextElements.Add(logString);
                            dbx.SaveChanges();
                            transaction.Complete();
                            id = logString.ID;
                        }

                        if (id == 0)
                        {
                            throw new InvalidOperationException("ID 0 can not be added to cache");
                        }
                        _uniqueStringCache.Add(key, id, cachePolicy);
                        return id;
                    }
                }
            }
        }
    }
}
