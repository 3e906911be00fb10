/*
 * Keeps values in a TypedObjectCache under a primary key and adds string secondary keys, one map
 * per enum member, that resolve to that primary key. A primary key extractor and one extractor per
 * secondary key type derive every key from the value itself, so writes take only the value.
 * Secondary lookups lowercase the key, find its primary key in the map, then read the typed cache.
 * The maps are kept in step with the cache at four points: a value's old mappings are dropped
 * before it is re-added, and mappings are also removed on explicit removal, when the underlying
 * cache drops an entry, and when it is cleared.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base
{
    public class MultiKeyedCache<TPrimaryKey, TSecondaryKeyEnum, TValue> : IMultiKeyedCache<TPrimaryKey, TSecondaryKeyEnum, TValue>
        where TSecondaryKeyEnum : struct, IConvertible
        where TValue : class
    {
        private MultiKeyedCache(CacheItemPolicy policy)
        {
            // The generic constraints only require a struct, so the enum requirement is checked at
            // run time.
            if (!typeof(TSecondaryKeyEnum).IsEnum)
            {
                throw new ArgumentException("TSecondaryKeyEnum must be an enumerated type");
            }

            KeyConfigurations = new Dictionary<TSecondaryKeyEnum, CacheKeyConfiguration>();

            Cache = new TypedObjectCache<TPrimaryKey, TValue>(policy);
            // The callback receives the cache's string key, which is primaryKey.ToString(), so
            // mappings are matched by that text when the underlying cache drops an entry.
            Cache.CacheItemPolicy.RemovedCallback += delegate (CacheEntryRemovedArguments arguments)
            {
                RemovePrimaryKeyMapping(arguments.CacheItem.Key);
            };

            Cache.CacheCleared += OnCacheCleared;

            // Taken from the typed cache, e.g. "DomOperatorCache" for DomOperator values.
            Name = Cache.Name;
        }

        public MultiKeyedCache(Func<TValue, TPrimaryKey> primaryKeyExtractor,
                               CacheItemPolicy policy = null)
            : this(policy)
        {
            PrimaryKeyExtractor = primaryKeyExtractor;
        }

        /// <summary>
        /// Each pair registers one key type; a key type repeated in extractors makes Dictionary.Add
        /// in AddKeyConfig throw ArgumentException.
        /// </summary>
        public MultiKeyedCache(Func<TValue, TPrimaryKey> primaryKeyExtractor,
                               CacheItemPolicy policy = null,
                               params KeyValuePair<TSecondaryKeyEnum, Func<TValue, string>>[] extractors)
            : this(primaryKeyExtractor, policy)
        {
            foreach (var pair in extractors)
            {
                AddKeyConfig(pair.Key, pair.Value);
            }
        }

        public TValue this[TPrimaryKey primaryKey]
        {
            get
            {
                if (primaryKey == null)
                {
                    throw new ArgumentNullException(nameof(primaryKey));
                }

                return Cache[primaryKey];
            }
            set
            {
                if (primaryKey == null)
                {
                    throw new ArgumentNullException(nameof(primaryKey));
                }

                // The indexer key is only checked for null; the stored primary key comes from
                // PrimaryKeyExtractor(value), so a value whose own key differs is stored under its
                // own key.
                AddOrUpdate(value);
            }
        }

        public TValue this[TSecondaryKeyEnum keyType, string key]
        {
            get
            {
                if (key == null)
                {
                    throw new ArgumentNullException(nameof(key));
                }

                // Throws KeyNotFoundException if keyType was never registered with AddKeyConfig,
                // whereas an unknown key of a registered type returns null.
                ConcurrentDictionary<string, TPrimaryKey> keyMap = KeyConfigurations[keyType].KeyMap;
                // Keys are lowercased on write and on read, so "Admin" and "admin" find the same
                // entry.
                if (!keyMap.TryGetValue(key.ToLowerInvariant(), out TPrimaryKey primaryKey))
                {
                    return null;
                }

                return Cache[primaryKey];
            }
            set
            {
                if (key == null)
                {
                    throw new ArgumentNullException(nameof(key));
                }

                // As with the primary indexer, keyType and key go no further than the null check;
                // all keys are recomputed from the value.
                AddOrUpdate(value);
            }
        }

        public string Name { get; set; }

        public Func<TValue, TPrimaryKey> PrimaryKeyExtractor { get; set; }

        public long Count => Cache.Count;

        public IDictionary<TSecondaryKeyEnum, CacheKeyConfiguration> KeyConfigurations { get; }
        protected ITypedObjectCache<TPrimaryKey, TValue> Cache { get; }

        public void Clear()
        {
            Cache.Clear();
            // Cache.Clear already raises CacheCleared, which clears the maps through
            // OnCacheCleared; clearing them again here leaves them empty either way.
            ClearKeyMapping();
        }

        public bool TryGet<TKey>(TSecondaryKeyEnum keyType, TKey key, out TValue value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            value = Get(keyType, key);
            return value != null;
        }

        public bool TryGetByPrimaryKey(TPrimaryKey primaryKey, out TValue value)
        {
            if (primaryKey == null)
            {
                throw new ArgumentNullException(nameof(primaryKey));
            }

            value = GetByPrimaryKey(primaryKey);
            return value != null;
        }

        public TValue Get<TKey>(TSecondaryKeyEnum keyType, TKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            ConcurrentDictionary<string, TPrimaryKey> keyMap = KeyConfigurations[keyType].KeyMap;
            // Non-string keys are matched by their ToString text; a long 42 becomes "42", the same
            // text OperatorCache's OID extractor stores.
            string keyAsString = key.ToString().ToLowerInvariant();
            if (!keyMap.TryGetValue(keyAsString, out TPrimaryKey primaryKey))
            {
                return null;
            }

            return Cache.Get(primaryKey);
        }

        public TValue GetByPrimaryKey(TPrimaryKey primaryKey)
        {
            if (primaryKey == null)
            {
                throw new ArgumentNullException(nameof(primaryKey));
            }

            return Cache.Get(primaryKey);
        }

        public void AddOrUpdate(TValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            TPrimaryKey primaryKey = PrimaryKeyExtractor(value);

            // Removing first drops the secondary keys of the previously stored version, so an
            // operator whose login changed from "Bob" to "Rob" no longer resolves under "bob".
            RemoveByPrimaryKey(primaryKey);
            Cache.AddOrUpdate(primaryKey, value);

            foreach (var keyConfiguration in KeyConfigurations)
            {
                Func<TValue, string> extractor = keyConfiguration.Value.Extractor;
                // An extractor returning null means the value has no key of that type, so no
                // mapping is stored for it.
                string secondaryKey = extractor(value);
                if (secondaryKey == null)
                {
                    continue;
                }

                // If another value already owns this secondary key, the mapping is overwritten, so
                // the later value wins.
                keyConfiguration.Value.KeyMap.AddOrUpdate(secondaryKey.ToLowerInvariant(),
                                                          primaryKey,
                                                          (sK, pK) => primaryKey);
            }
        }

        public TValue Remove(TValue value)
        {
            if (value == null)
            {
                return null;
            }

            TPrimaryKey key = PrimaryKeyExtractor(value);

            return RemoveByPrimaryKey(key);
        }

        public TValue RemoveByPrimaryKey(TPrimaryKey primaryKey)
        {
            if (primaryKey == null)
            {
                return null;
            }

            // Reading first lets the method return null without touching the maps when nothing is
            // cached under the key, and return the old value otherwise.
            TValue value = GetByPrimaryKey(primaryKey);
            if (value == null)
            {
                return null;
            }

            Cache.Remove(primaryKey);
            // Uses the same string form as the cache key, which is what the removal callback
            // passes as well.
            RemovePrimaryKeyMapping(primaryKey.ToString());

            return value;
        }

        public bool ContainsPrimaryKey(TPrimaryKey primaryKey)
        {
            if (primaryKey == null)
            {
                throw new ArgumentNullException(nameof(primaryKey));
            }

            return Cache.Contains(primaryKey);
        }

        public bool Contains<TKey>(TSecondaryKeyEnum keyType, TKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            ConcurrentDictionary<string, TPrimaryKey> keyMap = KeyConfigurations[keyType].KeyMap;
            string keyAsString = key.ToString().ToLowerInvariant();
            if (!keyMap.TryGetValue(keyAsString, out TPrimaryKey primaryKey))
            {
                return false;
            }

            return ContainsPrimaryKey(primaryKey);
        }

        public IList<TValue> GetValues()
        {
            return Cache.GetValues();
        }

        public void AddKeyConfig(TSecondaryKeyEnum keyType, Func<TValue, string> keyExtractor)
        {
            if (keyExtractor == null)
            {
                throw new ArgumentNullException(nameof(keyExtractor));
            }

            // A key type registered after values were added starts with an empty map; existing
            // values are indexed under it only when they are re-added.
            KeyConfigurations.Add(keyType, new CacheKeyConfiguration(keyExtractor));
        }

        private void RemovePrimaryKeyMapping(string primaryKeyStr)
        {
            if (string.IsNullOrWhiteSpace(primaryKeyStr))
            {
                return;
            }

            foreach (var keyConfiguration in KeyConfigurations)
            {
                // Scans each key type's map and removes the first entry whose primary key has the
                // same string form, so at most one secondary key per key type is dropped per call.
                string keyStr = keyConfiguration.Value?.KeyMap?.Where(x => x.Value.ToString() == primaryKeyStr)
                                               .Select(x => x.Key)
                                               .FirstOrDefault();
                if (keyStr != null)
                {
                    keyConfiguration.Value.KeyMap.TryRemove(keyStr, out TPrimaryKey _);
                }
            }
        }

        private void OnCacheCleared()
        {
            ClearKeyMapping();
        }

        private void ClearKeyMapping()
        {
            foreach (var keyConfiguration in KeyConfigurations)
            {
                keyConfiguration.Value.KeyMap.Clear();
            }
        }

        /// <summary>
        /// Pairs one key type's extractor with its map from lowercased secondary key to primary
        /// key.
        /// </summary>
        public class CacheKeyConfiguration
        {
            public CacheKeyConfiguration(Func<TValue, string> extractor)
            {
                Extractor = extractor ?? throw new ArgumentNullException(nameof(extractor));
                KeyMap = new ConcurrentDictionary<string, TPrimaryKey>();
            }

            public Func<TValue, string> Extractor { get; set; }
            public ConcurrentDictionary<string, TPrimaryKey> KeyMap { get; set; }
        }
    }
}
