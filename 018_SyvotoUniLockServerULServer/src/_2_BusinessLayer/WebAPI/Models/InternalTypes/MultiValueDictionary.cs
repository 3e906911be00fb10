using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes
{
    /// <summary>
    /// Multivalued dictionary type. Each key can be associated to multiple values
    /// </summary>
    /// <typeparam name="T">key</typeparam>
    /// <typeparam name="T2">value</typeparam>
    public class MultiValueDictionary<T, T2> : IEnumerable<KeyValuePair<T, HashSet<T2>>>
    {
        /// <summary>
        /// Concurrent dictionary that can be atomically accessed and modified without explicit locking
        /// </summary>
        private readonly ConcurrentDictionary<T, HashSet<T2>> m_collection = new ConcurrentDictionary<T, HashSet<T2>>();

        /// <summary>
        /// Gets the collection of key and value pairs.
        /// </summary>
        public ConcurrentDictionary<T, HashSet<T2>> Collection => new ConcurrentDictionary<T, HashSet<T2>>(m_collection);

        /// <summary>
        /// Gets the number of key/value pairs contained in the collection.
        /// </summary>
        public int Count => m_collection.Count;

        /// <summary>
        /// Gets a collection containing the keys in the Dictionary.
        /// </summary>
        public IEnumerable<T> Keys => m_collection.Keys.Clone();

        /// <summary>
        /// Gets a collection containing the values in the Dictionary.
        /// </summary>
        public IEnumerable<HashSet<T2>> Values => m_collection.Values.Clone();

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear() =>
            m_collection.Clear();

        /// <summary>
        /// Adds the specified key/value association to the collection, and if the key does not exist yet, then it is created.
        /// </summary>
        /// <param name="key">The key to associate with the value in the collection.</param>
        /// <param name="value">The value to add to the collection.</param>
        public void Add(T key, T2 value) => m_collection.AddOrUpdate(key, akey => new HashSet<T2>() { value }, UpdateValueFactory(value));

        /// <summary>
        /// Adds the specified key/value collection association to the collection, and if the key does not exist yet, then it is created.
        /// </summary>
        /// <param name="key">The key to associate with the value in the collection.</param>
        /// <param name="valuescollection">The value collection to add to the specified key collection.</param>
        public void AddRange(T key, IEnumerable<T2> valuescollection)
        {
            // The sequence is materialized once, before AddOrUpdate, so both the add factory and
            // the update factory read the same items and a lazy source is enumerated only a single
            // time, even if AddOrUpdate retries.
            var values = valuescollection.ToList();
            // An empty sequence still creates the key with an empty set. This is unlike
            // RemoveValue, which drops a key once its set becomes empty.
            m_collection.AddOrUpdate(key, akey => new HashSet<T2>(values), UpdateValueFactory(values));
        }

        /// <summary>
        /// Determines whether the Dictionary contains the specified key.
        /// </summary>
        /// <param name="key">The key to locate.</param>
        /// <returns>true if the key is found in the collection; otherwise, false.</returns>
        public bool ContainsKey(T key) => m_collection.ContainsKey(key);

        /// <summary>
        /// Determines whether the Dictionary contains the specified value.
        /// </summary>
        /// <param name="value">The value to locate.</param>
        /// <returns>true if the specified value is found in the collection; otherwise, false.</returns>
        public bool ContainsValue(T2 value) => m_collection.Any(x => x.Value.Contains(value));

        /// <summary>
        /// Determines whether the Dictionary contains the specified key/value pair.
        /// </summary>
        /// <param name="Key">The key of the pair to find.</param>
        /// <param name="Value">The value of the pair to find.</param>
        /// <returns>true if the key/value pair is associated; otherwise false.</returns>
        public bool ContainsKeyValue(T Key, T2 Value) => m_collection.ContainsKey(Key) && m_collection[Key].Contains(Value);

        /// <summary>
        /// Gets the keys that are associated with a specific value.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <returns>An enumerator that iterates through the keys that are associated with the specified value.</returns>
        public IEnumerable<T> GetKeys(T2 value) => m_collection.Where(x => x.Value.Contains(value)).Select(x => x.Key);

        /// <summary>
        /// Gets the values that are associated with a specific key.
        /// </summary>
        /// <param name="key">The key to look for.</param>
        /// <returns>An enumerator that iterates through the values that are associated with the specified key.</returns>
        public IEnumerable<T2> GetValues(T key)
        {
            // A missing key leaves hashset null, and a fresh empty set is returned in its place,
            // so callers never get null. For a key that exists, the live set is returned, and
            // later adds or removes change it.
            m_collection.TryGetValue(key, out var hashset);
            return hashset ?? new HashSet<T2>();
        }

        /// <summary>
        /// Removes all values from the MultiValueDictionary associated with the specified key.
        /// </summary>
        /// <param name="key">The key to search for and remove if it is found.</param>
        public void RemoveKey(T key) => m_collection.TryRemove(key, out _);

        /// <summary>
        /// Removes the first occurrence of a specific value from a specfified key.
        /// </summary>
        /// <param name="key">The key to use.</param>
        /// <param name="value">The value to remove from the key.</param>
        public void RemoveValue(T key, T2 value)
        {
            // The set is looked up once and locked while it is changed, because the inner HashSet
            // is not thread-safe.
            if (m_collection.TryGetValue(key, out var hashset))
            {
                lock (hashset)
                {
                    // HashSet holds each value at most once, so this removes the only occurrence. A
                    // value that is not present is ignored.
                    hashset.Remove(value);
                    // A key whose last value is removed is dropped, so Count counts only keys that
                    // still have values.
                    if (hashset.Count == 0)
                        ((ICollection<KeyValuePair<T, HashSet<T2>>>)m_collection).Remove(new KeyValuePair<T, HashSet<T2>>(key, hashset));
                }
            }
        }

        /// <summary>
        /// Removes the given values from a specified key; a key left without values is dropped.
        /// </summary>
        /// <param name="key">The key to use.</param>
        /// <param name="values">The values to remove from the key.</param>
        public void RemoveRangeValues(T key, IEnumerable<T2> values)
        {
            foreach (var value in values)
                RemoveValue(key, value);
        }

        // Takes the value that is going to be added and assings it efficiently to the existing key
        private Func<T, HashSet<T2>, HashSet<T2>> UpdateValueFactory(T2 value) => new Func<T, HashSet<T2>, HashSet<T2>>((ukey, valuecollection) =>
        {
            // This runs when the key already exists and adds to that set in place. Duplicates
            // collapse, so adding value 5 twice leaves one entry.
            lock (valuecollection) valuecollection.Add(value);
            return valuecollection;
        });

        // Takes the values that are going to be added and assings them efficiently to the existing key
        private Func<T, HashSet<T2>, HashSet<T2>> UpdateValueFactory(IEnumerable<T2> values) => new Func<T, HashSet<T2>, HashSet<T2>>((ukey, valuecollection) =>
        {
            // Each item is added to the existing set in place. An item that is already present is
            // skipped by HashSet.Add.
            lock (valuecollection) foreach (var hashsetitem in values) valuecollection.Add(hashsetitem);
            return valuecollection;
        });

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>IEnumerator.</returns>
        public IEnumerator<KeyValuePair<T, HashSet<T2>>> GetEnumerator() => Collection.GetEnumerator();
        /// <summary>
        /// Both enumerators go through Collection, which is a new dictionary built for each call.
        /// Keys added or removed during enumeration do not change what is being enumerated, but the
        /// HashSet values are still shared with the live dictionary.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => Collection.GetEnumerator();
    }

}
