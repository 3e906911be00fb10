/*
 * Stores objects by their OID in a ConcurrentDictionary so several threads can use it. Adding an
 * OID that is already present replaces the stored object. Removing or looking up a missing OID
 * does nothing or returns null.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class LDObjectList<T1> : IEnumerable<T1>
        where T1 : class, IUniLockObject
    {
        private readonly ConcurrentDictionary<long, T1> m_Data;

        public LDObjectList()
        {
            m_Data = new ConcurrentDictionary<long, T1>();
        }

        public int Count => m_Data.Count;

        public IEnumerator<T1> GetEnumerator()
        {
            // Reads values straight from the concurrent dictionary, which does not throw if
            // entries change during enumeration.
            return System.Linq.Enumerable.Select<KeyValuePair<long, T1>, T1>(m_Data, item => item.Value).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(T1 data)
        {
            m_Data.AddOrUpdate(data.OID, data, (key, oldValue) => data);
        }

        public Dictionary<long, T1> GetAsDictionary()
        {
            // Returns a copy, so changes to it do not reach this list.
            return new Dictionary<long, T1>(m_Data);
        }

        public void Remove(T1 data)
        {
            Remove(data.OID);
        }

        public void Remove(long oid)
        {
            m_Data.TryRemove(oid, out T1 __);
        }

        public void Clear()
        {
            m_Data.Clear();
        }

        public T1 GetObject(long oid)
        {
            return m_Data.TryGetValue(oid, out T1 spotFromMemory) ? spotFromMemory : null;
        }
    }
}
