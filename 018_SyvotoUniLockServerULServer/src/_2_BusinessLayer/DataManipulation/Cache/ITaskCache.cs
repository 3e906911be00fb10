/*
 * Contract for a cache of DomTask values keyed by long, filled in bulk, changed one element at a
 * time and read through key, value and try-get lookups.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public interface ITaskCache
    {
        /// <summary>
        /// Handlers take no arguments, so they learn only that something changed, not which key.
        /// </summary>
        event Action CacheChanged;

        void InitCache(Dictionary<long, DomTask> cache);

        void AddOrUpdateElement(long key, DomTask value);

        bool RemoveElement(long key);

        int GetItemCount();

        bool ContainsKey(long key);

        bool ContainsValue(DomTask value);

        IEnumerable<long> GetKeys();

        IEnumerable<DomTask> GetValues();

        bool TryGetValue(long key, out DomTask value);
    }
}
