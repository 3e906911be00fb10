using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;


namespace Syvoto.UniLock.Common.Types.Collections
{
    /// <summary>
    /// Serializable map from time to a count, kept sorted by time.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DateTimeDictionary : dbBaseType
    {
        public DateTimeDictionary()
        {
            Elements = new SortedDictionary<DateTime, uint>();
        }

        [DataMember]
        public SortedDictionary<DateTime, uint> Elements { get; set; }
    }

    /// <summary>
    /// Create a dictionary with a hashset of data per key
    /// </summary>
    public class HashSetDictionary<TKey, TElement>
    {
        readonly Dictionary<TKey, HashSet<TElement>> m_Elements;

        /// <summary>
        /// Create a dictionary
        /// </summary>
        public HashSetDictionary()
        {
            m_Elements = new Dictionary<TKey, HashSet<TElement>>();
        }

        /// <summary>
        /// Returns a new outer dictionary each time, but the HashSet values are the live sets, so
        /// changes to them alter this container without its lock.
        /// </summary>
        public Dictionary<TKey, HashSet<TElement>> Elements
        {
            get { lock (m_Elements) { return new Dictionary<TKey, HashSet<TElement>>(m_Elements); } }
        }

        /// <summary>
        /// Add a new Key to the dictionary
        /// </summary>
        /// <param name="key">The key to add</param>
        /// <returns>True if added, false if Key already exists</returns>
        public bool AddKey(TKey key)
        {
            lock (m_Elements)
            {
                // Returns false without touching an existing key's set.
                bool result = (!m_Elements.ContainsKey(key));
                if (result)
                {
                    m_Elements.Add(key, new HashSet<TElement>());
                }
                return result;
            }
        }

        /// <summary>
        /// Add an Element to a given key. Key will be added if not already exists.
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="element">The element to add</param>
        /// <returns>True if added, false if Element already existed on the key</returns>
        public bool AddElement(TKey key, TElement element)
        {
            lock (m_Elements)
            {
                // A missing key gets a new set; storing it back below registers it. Storing an
                // existing set again is harmless.
                if (!m_Elements.TryGetValue(key, out var hashSet)) hashSet = new HashSet<TElement>();

                var result = hashSet.Add(element);
                m_Elements[key] = hashSet;
                return result;
            }
        }

        /// <summary>
        /// Remove a key from the dictionary.
        /// If the key is not existing in the dictionary no actions are taken.
        /// </summary>
        /// <param name="key">Key to remove</param>
        public bool RemoveKey(TKey key)
        {
            lock (m_Elements)
            {
                bool result = m_Elements.ContainsKey(key);
                // The ContainsKey check is redundant with Remove's own result; both give false for
                // a missing key.
                if (result) result = m_Elements.Remove(key);
                return result;
            }
        }

        /// <summary>
        /// Remove an Element from the hashset of a given key. The function will not fail if the 
        /// Key does not exist already.
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="element">Element to remove from the hashset</param>
        /// <param name="removeKeyIfEmpty">Pass false if the key should be left even though it has an empty hashset</param>
        public bool RemoveElement(TKey key, TElement element, bool removeKeyIfEmpty = true)
        {
            lock (m_Elements)
            {
                bool result = m_Elements.ContainsKey(key);
                if (result)
                {
                    var hashSet = m_Elements[key];
                    result = hashSet.Remove(element);

                    // Remove key if Hashset already referenced and removed from outside caller
                    if (removeKeyIfEmpty && (hashSet.Count == 0)) RemoveKey(key);
                }
                return result;
            }
        }
    }


    /// <summary>
    /// Same behaviour as HashSetDictionary, with keys kept in sorted order.
    /// </summary>
    public class SortedDictionaryWithHashSetElements<TKey, TElement>
    {
        SortedDictionary<TKey, HashSet<TElement>> m_Elements;

        public SortedDictionaryWithHashSetElements()
        {
            Initialize();
        }

        public SortedDictionary<TKey, HashSet<TElement>> Elements
        {
            get { lock (m_Elements) { return new SortedDictionary<TKey, HashSet<TElement>>(m_Elements); } }
        }

        /// <summary>
        /// Clears the dictionary under the same lock that the add and remove methods use.
        /// </summary>
        public void ClearAll()
        {
            lock (m_Elements)
            {
                m_Elements.Clear();
            }
        }

        /// <summary>
        /// Returns the live key collection without locking; enumerating it while another thread
        /// changes the dictionary throws.
        /// </summary>
        public IEnumerable<TKey> Keys
        {
            get { return m_Elements.Keys; }
        }

        /// <summary>
        /// Add a new Key to the dictionary.
        /// If Key already found in the Dictionary, nothing happends.
        /// </summary>
        /// <param name="key">The key to add</param>
        /// <returns>True if added, false if Key already exists</returns>
        public bool AddKey(TKey key)
        {
            lock (m_Elements)
            {
                bool result = (!m_Elements.ContainsKey(key));
                if (result)
                {
                    m_Elements.Add(key, new HashSet<TElement>());
                }
                return result;
            }
        }

        /// <summary>
        /// Add an Element to a given key. Key will be added if not already exists.
        /// </summary>
        /// <param name="key">The key</param>
        /// <param name="element">The element to add</param>
        /// <returns>True if added, false if Element already existed on the key</returns>
        public bool AddElement(TKey key, TElement element)
        {
            lock (m_Elements)
            {
                HashSet<TElement> hashSet;
                if (!m_Elements.TryGetValue(key, out hashSet))
                {
                    hashSet = new HashSet<TElement>();
                }
                // Returns false if the element was already in the key's set; the key is still
                // created when missing.
                bool result = (hashSet.Add(element));
                m_Elements[key] = hashSet;
                return result;
            }
        }

        /// <summary>
        /// Remove a key from the dictionary.
        /// If the key is not existing in the dictionary no actions are taken.
        /// </summary>
        /// <param name="key">Key to remove</param>
        public bool RemoveKey(TKey key)
        {
            lock (m_Elements)
            {
                bool result = m_Elements.ContainsKey(key);
                if (result) result = m_Elements.Remove(key);
                return result;
            }
        }

        /// <summary>
        /// Remove an Element from the hashset of a given key. The function will not fail if the 
        /// Key does not exist already.
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="element">Element to remove from the hashset</param>
        /// <param name="removeKeyIfEmpty">Pass false if the key should be left even though it has an empty hashset</param>
        public bool RemoveElement(TKey key, TElement element, bool removeKeyIfEmpty = true)
        {
            lock (m_Elements)
            {
                bool result = m_Elements.ContainsKey(key);
                if (result)
                {
                    var hashSet = m_Elements[key];
                    result = hashSet.Remove(element);

                    // Remove key if Hashset already referenced and removed from outside caller
                    if (removeKeyIfEmpty && (hashSet.Count == 0)) RemoveKey(key);
                }
                return result;
            }
        }


        /// <summary>
        /// Helper method to reset the container
        /// </summary>
        void Initialize()
        {
            m_Elements = new SortedDictionary<TKey, HashSet<TElement>>();
        }
    }
}
