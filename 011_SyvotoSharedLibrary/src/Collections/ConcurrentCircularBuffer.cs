using System.Collections;
using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Collections
{
    /// <summary>
    /// A thread-safe buffer of fixed capacity that keeps the latest items put into it; when full,
    /// each Put overwrites the oldest item. Enumeration yields a snapshot, oldest first.
    /// </summary>
    public class ConcurrentCircularBuffer<T> : IEnumerable<T>
    {
        private readonly object m_Lock = new object();
        private readonly T[] m_Items;
        private int m_Start;
        private int m_Count;

        public ConcurrentCircularBuffer(int capacity)
        {
            m_Items = new T[capacity];
        }

        public void Put(T item)
        {
            lock (m_Lock)
            {
                m_Items[(m_Start + m_Count) % m_Items.Length] = item;
                if (m_Count < m_Items.Length)
                    m_Count++;
                else
                    m_Start = (m_Start + 1) % m_Items.Length;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            T[] snapshot;
            lock (m_Lock)
            {
                snapshot = new T[m_Count];
                for (int i = 0; i < m_Count; i++)
                    snapshot[i] = m_Items[(m_Start + i) % m_Items.Length];
            }
            return ((IEnumerable<T>)snapshot).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
