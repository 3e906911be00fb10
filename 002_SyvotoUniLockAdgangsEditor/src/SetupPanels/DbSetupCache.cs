using System.Collections.Generic;
using Syvoto.General.Management.SqlServer;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// The database setup's cached server connection and validated login, one item per cache index.
    /// </summary>
    public class DbSetupCacheItem
    {
        public SQLServer ServerObject { get; set; }

        public SQLLoginCredentials LoginCredentials { get; set; }
    }

    /// <summary>
    /// Keeps one DbSetupCacheItem per DbSetupCacheIndex; an index is given its item when first asked for.
    /// </summary>
    public class DbSetupCache
    {
        private readonly Dictionary<DbSetupCacheIndex, DbSetupCacheItem> m_Items = new Dictionary<DbSetupCacheIndex, DbSetupCacheItem>();

        public DbSetupCacheItem this[DbSetupCacheIndex index]
        {
            get
            {
                DbSetupCacheItem item;
                if (!m_Items.TryGetValue(index, out item))
                {
                    item = new DbSetupCacheItem();
                    m_Items[index] = item;
                }
                return item;
            }
        }
    }
}
