/*
 * Resolves a log text value of a given item type to the ID of its unique database row, inserting
 * the row when it is missing. IDs are cached in one static MemoryCache shared by all instances,
 * keyed by item type plus trimmed text. Every lookup and insert runs under one static lock, so
 * only one caller at a time reaches the database through this class.
 */
using System.Data.Entity;
using System.Linq;
using System.Runtime.Caching;
using System.Transactions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.LogDb
{
    public class UniqueLogStringCache
    {
        private static readonly object lockObject = new object();
        /// <summary>
        /// Entries use a 24-hour sliding expiration, so a key unused for a day is dropped and read
        /// again from the database on its next use.
        /// </summary>
        private static ObjectCache _uniqueStringCache = new MemoryCache("UniqueStringCache");

        private static readonly CacheItemPolicy cachePolicy = new CacheItemPolicy
        {
            SlidingExpiration = System.TimeSpan.FromHours(24)
        };
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        public static void ResetCache()
        {
            lock (lockObject)
            {
                // Swaps in a fresh empty cache under the lock, so all later lookups go back to the
                // database.
                _uniqueStringCache = new MemoryCache("UniqueStringCache");
            }
        }

        public UniqueLogStringCache(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider;
        }

        public efUniqueLogTextElements EnsureUniqueStringExistsInDatabase(int itemType, string value)
        {
            //Trim because CompareDESC gets a char padded value.
            //any spaces at the end are irrelevant and means that we can still find the element and prevent exceptions
            value = value.TrimEnd();
            return new efUniqueLogTextElements {ID = GetUniqueStringId(itemType, value), ItemType = itemType, CSValue = value, CIValue = value};
        }
        //This method can be used to retrieve the uniquestringcache key for use if a new cache entry is needed for the unique string
        public static string BuildUniqueStringKey(int itemType, string value)
        {
            // Example: itemType 3 and "Door 1  " give the key "3_Door 1", so trailing spaces never
            // produce separate keys.
            return string.Format("{0}_{1}", itemType, value.TrimEnd());
        }

        private long GetUniqueStringId(int itemType, string value)
        {
            var key = BuildUniqueStringKey(itemType, value);
            lock (lockObject)
            {
                if (_uniqueStringCache.Contains(key))
                {
                    return (long) _uniqueStringCache.Get(key);
                }
                // RequiresNew runs the lookup and insert in their own transaction, committed
                // independently of any ambient one. When the row already exists the scope ends
                // without Complete, which only affects the read.
                using (var scope = new TransactionScope(TransactionScopeOption.RequiresNew))
                {
                    using (var context = m_DatabaseProvider.GetLogDbContext())
                    {
                        var id = context.UniqueLogTextElements.AsNoTracking().Where(i => i.ItemType == itemType && i.CSValue == value).Select(i => i.ID).FirstOrDefault();
                        // FirstOrDefault yields 0 when no row matches, so 0 means the value must
                        // be inserted; the database-assigned ID is read after SaveChanges.
                        if (id == 0)
                        {
                            var elm = new efUniqueLogTextElements {ItemType = itemType, CSValue = value, CIValue = value};
                            context.UniqueLogTextElements.Add(elm);
                            context.SaveChanges();
                            scope.Complete();
                            id = elm.ID;
                        }
                        if (id == 0) throw new System.InvalidOperationException("ID 0 can not be added to cache");

                        _uniqueStringCache.Add(key, id, cachePolicy);
                        return id;
                    }
                }
            }
        }
    }
}
