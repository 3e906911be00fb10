/*
 * Holds tasks in a dictionary keyed by a long id, with every read and write taken under one lock
 * object. InitCache replaces the whole store with the caller's dictionary. The add and remove
 * methods raise CacheChanged while still holding the lock, and the query methods return results or
 * copies read under it.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public class TaskCache : ITaskCache
    {
        /// <summary>
        /// Kept separate from m_Cache so that InitCache can replace the dictionary while other
        /// callers stay serialized on the same lock.
        /// </summary>
        private readonly object m_LockObject;
        private Dictionary<long, DomTask> m_Cache;

        public TaskCache()
        {
            m_LockObject = new object();
            m_Cache = new Dictionary<long, DomTask>();
        }

        public event Action CacheChanged;

        public void InitCache(Dictionary<long, DomTask> cache)
        {
            if (cache == null)
            {
                // Only null is rejected; an empty dictionary is accepted and empties the cache.
                throw new ArgumentException("Cache cannot be null");
            }

            lock (m_LockObject)
            {
                // The caller's instance becomes the store itself, without a copy, and no
                // CacheChanged is raised for the swap.
                m_Cache = cache;
            }
        }

        public void AddOrUpdateElement(long key, DomTask value)
        {
            lock (m_LockObject)
            {
                // Overwrites any existing entry with the same key.
                m_Cache[key] = value;
                // Handlers run while the lock is held, so other threads' calls into the cache wait
                // until they return.
                CacheChanged?.Invoke();
            }
        }

        public bool RemoveElement(long key)
        {
            bool removed = false;

            lock (m_LockObject)
            {
                // CacheChanged is raised only when an entry was actually removed; a missing key
                // just returns false.
                if (m_Cache.ContainsKey(key))
                {
                    removed = true;
                    m_Cache.Remove(key);
                    CacheChanged?.Invoke();
                }
            }

            return removed;
        }

        public int GetItemCount()
        {
            lock (m_LockObject)
            {
                return m_Cache.Count;
            }
        }

        public bool ContainsKey(long key)
        {
            lock (m_LockObject)
            {
                return m_Cache.ContainsKey(key);
            }
        }

        public bool ContainsValue(DomTask value)
        {
            lock (m_LockObject)
            {
                return m_Cache.ContainsValue(value);
            }
        }

        /// <summary>
        /// The returned key collection is a snapshot taken under the lock, so later changes to
        /// the cache do not affect it.
        /// </summary>
        public IEnumerable<long> GetKeys()
        {
            lock (m_LockObject)
            {
                return new List<long>(m_Cache.Keys);
            }
        }

        /// <summary>
        /// The returned value collection is a snapshot taken under the lock, the same as the keys.
        /// </summary>
        public IEnumerable<DomTask> GetValues()
        {
            lock (m_LockObject)
            {
                return new List<DomTask>(m_Cache.Values);
            }
        }

        public bool TryGetValue(long key, out DomTask value)
        {
            lock (m_LockObject)
            {
                return m_Cache.TryGetValue(key, out value);
            }
        }
    }
}
