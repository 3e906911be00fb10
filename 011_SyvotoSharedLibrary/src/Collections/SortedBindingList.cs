/*
 * Keeps a SortedList of key/value pairs and the BindingList items in step, so list index i always
 * holds the value of the i-th key in key order. Keyed Add, the indexer and keyed Remove change the
 * SortedList first and then the base list at the same index. The overridden RemoveItem and
 * ClearItems mirror removals made through the list, and inserting a value without a key is
 * refused.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Syvoto.SharedLibrary.Collections
{
    /// <summary>
    /// Values kept in the order of their keys, as a binding list (for data binding) that can also
    /// be used by key.
    /// </summary>
    public class SortedBindingList<TKey, TValue> : BindingList<TValue>
    {
        private readonly SortedList<TKey, TValue> m_Items = new SortedList<TKey, TValue>();

        public SortedBindingList()
        {
            // AddNew would make an item with no key to place it by.
            AllowNew = false;
        }

        /// <summary>
        /// Starts with the given values, each under its key.
        /// </summary>
        public SortedBindingList(IDictionary<TKey, TValue> items)
            : this()
        {
            foreach (var item in items)
            {
                Add(item.Key, item.Value);
            }
        }

        public IList<TValue> Values
        {
            get { return m_Items.Values; }
        }

        public IList<TKey> Keys
        {
            get { return m_Items.Keys; }
        }

        public TValue this[TKey key]
        {
            get { return m_Items[key]; }
            set
            {
                if (m_Items.ContainsKey(key))
                {
                    m_Items[key] = value;
                    // The key's index in the SortedList is also the value's row in the base list,
                    // so binding sees the change at the matching row.
                    base[m_Items.IndexOfKey(key)] = value;
                }
                else
                {
                    Add(key, value);
                }
            }
        }

        public void Add(TKey key, TValue value)
        {
            // The SortedList goes first, so a duplicate key throws before the base list changes;
            // with keys "a" and "c" present, adding "b" gets index 1.
            m_Items.Add(key, value);
            InsertItemAt(m_Items.IndexOfKey(key), value);
        }

        public bool Remove(TKey key)
        {
            int index = m_Items.IndexOfKey(key);
            if (index < 0)
            {
                return false;
            }

            m_Items.RemoveAt(index);
            // base.RemoveItem skips the override, which would remove the SortedList entry a second
            // time.
            base.RemoveItem(index);
            return true;
        }

        public bool ContainsKey(TKey key)
        {
            return m_Items.ContainsKey(key);
        }

        public int IndexOfKey(TKey key)
        {
            return m_Items.IndexOfKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return m_Items.TryGetValue(key, out value);
        }

        protected override void ClearItems()
        {
            m_Items.Clear();
            base.ClearItems();
        }

        protected override void RemoveItem(int index)
        {
            // Reached by list-side Remove(value) or RemoveAt, so the key at the same index goes as
            // well.
            m_Items.RemoveAt(index);
            base.RemoveItem(index);
        }

        private void InsertItemAt(int index, TValue value)
        {
            // base.InsertItem bypasses the InsertItem override, which throws.
            base.InsertItem(index, value);
        }

        /// <summary>
        /// Values are added with their key (Add(key, value)); a value without a key cannot be
        /// placed.
        /// </summary>
        protected override void InsertItem(int index, TValue item)
        {
            throw new System.NotSupportedException("Add values with their key.");
        }
    }
}
