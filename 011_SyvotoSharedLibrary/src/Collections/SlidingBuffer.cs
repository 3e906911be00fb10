using System.Collections;
using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Collections
{
    /// <summary>
    /// The last items added, at most the given number of them, oldest first; adding to a full
    /// buffer drops the oldest.
    /// </summary>
    public class SlidingBuffer<T> : IEnumerable<T>
    {
        private readonly int m_Size;
        private readonly Queue<T> m_Items;

        public SlidingBuffer(int size)
        {
            m_Size = size;
            m_Items = new Queue<T>(size);
        }

        public int Count => m_Items.Count;

        public void Add(T item)
        {
            m_Items.Enqueue(item);
            while (m_Items.Count > m_Size)
            {
                m_Items.Dequeue();
            }
        }

        public IEnumerator<T> GetEnumerator() => m_Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
