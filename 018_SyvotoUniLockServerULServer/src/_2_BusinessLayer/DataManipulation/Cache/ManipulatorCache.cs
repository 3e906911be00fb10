/*
 * Keeps a key-to-value dictionary behind one lock object, so reads, writes and snapshots from
 * several threads run one at a time. Adds, updates and actual removals raise CacheChanged while
 * the lock is still held. InitCache swaps in a whole dictionary without raising it.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public class ManipulatorCache<TKey, TValue> : IManipulatorCache<TKey, TValue>
    {
        /// <summary>
        /// Guards every access to m_Cache, including the reference swap in InitCache, so no reader
        /// sees a half-replaced cache.
        /// </summary>
        readonly object m_LockObject;
        
        
        Dictionary<TKey, TValue> m_Cache;
        
        


        public event Action CacheChanged;

        public ManipulatorCache()
        {
            m_LockObject = new object();
            m_Cache = new Dictionary<TKey, TValue>();
        }

        /// <summary>
        /// The caller's dictionary becomes the cache itself, not a copy, so later changes made
        /// through that reference do not go through the lock.
        /// </summary>
        public void InitCache(Dictionary<TKey, TValue> cache)
        {
            if(cache == null)
                throw new ArgumentException("Cache cannot be null");

            lock (m_LockObject)
            {
                m_Cache = cache;
            }
        }

        public void AddOrUpdateElement(TKey key, TValue value)
        {
            lock (m_LockObject)
            {
                // The indexer adds a new key or overwrites an existing one, so the count grows
                // only for new keys.
                m_Cache[key] = value;

                if (CacheChanged != null)
                    CacheChanged();
            }
        }

        public bool RemoveElement(TKey key)
        {
            var removed = false;
            lock (m_LockObject)
            {
                // The event fires only when a key was really removed; an absent key returns false
                // and raises nothing.
                if (m_Cache.ContainsKey(key))
                {
                    removed = true;
                    m_Cache.Remove(key);

                    if (CacheChanged != null)
                        CacheChanged();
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

        public bool ContainsKey(TKey key)
        {
            lock (m_LockObject)
            {
                return m_Cache.ContainsKey(key);
            }
        }

        public bool ContainsValue(TValue value)
        {
            lock (m_LockObject)
            {
                return m_Cache.ContainsValue(value);
            }
        }

        public IEnumerable<TKey> GetKeys()
        {
            lock (m_LockObject)
            {
                // Returns a copy of the keys taken under the lock, so enumerating it after the lock
                // is released does not touch the cache.
                return new List<TKey>(m_Cache.Keys);
            }
        }

        public IEnumerable<TValue> GetValues()
        {
            lock (m_LockObject)
            {
                return new List<TValue>(m_Cache.Values);
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (m_LockObject)
            {
                // When the key is absent, value is set to default(TValue) and false is returned.
                return m_Cache.TryGetValue(key, out value);
            }
        }
    }
}
