/*
 * Wraps a named MemoryCache with typed keys and values, storing every entry under key.ToString()
 * with one shared CacheItemPolicy. Values pass through DeepCopyByExpressionTree.Clone when they
 * are stored and when they are read by Get, TryGet, the indexer and GetValues. Changes are
 * reported through two events: CacheChanged, raised on each write and from the policy's removal
 * callback, and CacheCleared, raised after Clear swaps in a fresh MemoryCache. Each instance
 * subscribes to GlobalCacheHandle.Clear in its constructor, so GlobalCacheHandle.ClearCache clears
 * all of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.Caching;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base
{
    public class TypedObjectCache<TKey, TValue> : ITypedObjectCache<TKey, TValue> where TValue : class
    {
        private MemoryCache m_Cache;

        public TypedObjectCache(CacheItemPolicy cacheItemPolicy = null)
        {
            CacheItemPolicy = cacheItemPolicy ?? new CacheItemPolicy();
            // The same policy object is passed to every Set, so this callback, and any others
            // added to it such as MultiKeyedCache's, runs for each entry that leaves the cache.
            CacheItemPolicy.RemovedCallback += RemovedCallback;

            // Also used as the MemoryCache name, and reused when Clear recreates the cache.
            Name = typeof(TValue).Name + "Cache";
            m_Cache = new MemoryCache(Name, new NameValueCollection());

#pragma warning disable CC0022 // Should dispose object
            GlobalCacheHandle.Clear += Clear;
#pragma warning restore CC0022
        }

        public event Action CacheCleared;
        public event Action CacheChanged;

        public TValue this[TKey key]
        {
            get
            {
                if (key == null)
                {
                    throw new ArgumentNullException(nameof(key));

                }

                return Get(key);
            }
            set
            {
                if (key == null)
                {
                    throw new ArgumentNullException(nameof(key));
                }

                // Two keys whose ToString text is equal address the same entry.
                AddOrUpdate(key.ToString(), value);
            }
        }

        public string Name { get; set; }

        public long Count => m_Cache.GetCount();

        public CacheItemPolicy CacheItemPolicy { get; }

        public void Clear()
        {
            // The MemoryCache instance is replaced rather than emptied entry by entry;
            // CacheCleared then lets dependents reset their own state.
            m_Cache = new MemoryCache(Name, new NameValueCollection());
            CacheCleared?.Invoke();
        }

        public TValue Get(TKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return Get(key.ToString());
        }

        public bool TryGet(TKey key, out TValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            value = Get(key.ToString());
            return value != null;
        }

        public void AddOrUpdate(TKey key, TValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            AddOrUpdate(key.ToString(), value);
        }

        public bool TryRemove(TKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return Remove(key.ToString()) != null;
        }

        public TValue Remove(TKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return Remove(key.ToString());
        }

        public bool Contains(TKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return Contains(key.ToString());
        }

        public IList<TValue> GetValues()
        {
            // The whole list is cloned at once, as a snapshot of the entries present during
            // enumeration.
            return DeepCopyByExpressionTree.Clone(m_Cache.Select(x => x.Value as TValue).ToList());
        }

        private void RemovedCallback(CacheEntryRemovedArguments args)
        {
            CacheChanged?.Invoke();
        }

        private void AddOrUpdate(string key, TValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // Set replaces any existing entry under the same key, applying the shared policy and
            // its expiration.
            m_Cache.Set(key, DeepCopyByExpressionTree.Clone(value), CacheItemPolicy);
            CacheChanged?.Invoke();
        }

        private TValue Remove(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Returns the stored object rather than a clone, or null when the key is absent;
            // CacheChanged is raised through RemovedCallback when MemoryCache removes the entry,
            // not from here.
            return m_Cache.Remove(key) as TValue;
        }

        private TValue Get(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            return DeepCopyByExpressionTree.Clone(m_Cache.Get(key) as TValue);
        }

        private bool Contains(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Checks presence without reading or cloning the value.
            return m_Cache.Contains(key);
        }
    }
}
