using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Collections
{
    /// <summary>
    /// A sorted dictionary that holds at most maxSize entries: when a new key comes in and it is
    /// full, the smallest keys go first.
    /// </summary>
    public class LimitedSizeSortedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>
    {
        private readonly uint m_MaxSize;

        public LimitedSizeSortedDictionary(uint maxSize)
        {
            m_MaxSize = maxSize;
        }

        /// <summary>
        /// Adds the entry unless its key is already there (then false). When the dictionary is full,
        /// the smallest key is removed to make room, and extraToRemove more smallest keys with it.
        /// </summary>
        public bool Add(TKey key, TValue value, uint extraToRemove)
        {
            if (m_MaxSize == 0 || ContainsKey(key))
            {
                return false;
            }

            if (Count >= m_MaxSize)
            {
                var removeCount = Count - (int)m_MaxSize + 1 + (int)extraToRemove;
                var smallestKeys = new List<TKey>();
                foreach (var existingKey in Keys)
                {
                    if (smallestKeys.Count == removeCount)
                    {
                        break;
                    }
                    smallestKeys.Add(existingKey);
                }
                smallestKeys.ForEach(k => Remove(k));
            }

            Add(key, value);
            return true;
        }
    }
}
