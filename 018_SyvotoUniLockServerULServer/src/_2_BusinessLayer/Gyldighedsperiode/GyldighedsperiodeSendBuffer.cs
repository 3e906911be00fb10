/*
 * Collects pending validity-period changes keyed by person OID, holding at most one per person. A
 * second change for the same person with a different ChangeState removes the buffered entry and is
 * not stored itself, so the pair cancels out, while the same state again only logs a warning. Add,
 * Clear and enumeration all lock the dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode
{
    public class GyldighedsperiodeSendBuffer : IEnumerable<GyldighedsPeriodeChange>
    {
        public int Count
        {
            get { return m_Buffer.Count; }
        }

        private readonly Dictionary<long, GyldighedsPeriodeChange> m_Buffer = new Dictionary<long, GyldighedsPeriodeChange>();

        public void Add(GyldighedsPeriodeChange newChange)
        {
            lock (m_Buffer)
            {
                GyldighedsPeriodeChange oldChange;

                // Example: person 7 is buffered with state A, and state B arrives for person 7.
                // The entry is dropped, Count falls by one and nothing stays buffered for that
                // person.
                if (m_Buffer.TryGetValue(newChange.PersonOID, out oldChange))
                {
                    //If ChangeState differs    AND    Items already exist
                    if (oldChange.ChangeState != newChange.ChangeState)
                    {
                        //Clear the buffered item
                        m_Buffer.Remove(newChange.PersonOID);
                    }
                    else
                    {
                        //The records are the same
                        if (SyvotoTrace.Tracer != null)
                            SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Warning, 0, "GyldighedsperiodeSendBuffer.Add - The same state added twice. This should not happen");
                    }
                }
                else
                {
                    //The change does not exist -> Add it
                    m_Buffer.Add(newChange.PersonOID, newChange);
                }
            }
        }

        public void Clear()
        {
            lock (m_Buffer)
            {
                m_Buffer.Clear();
            }
        }

        public IEnumerator<GyldighedsPeriodeChange> GetEnumerator()
        {
            lock (m_Buffer)
            {
                // The lock is taken on the first MoveNext and held until iteration ends or the
                // enumerator is disposed, so Add and Clear from other threads wait meanwhile.
                foreach (var value in m_Buffer.Values)
                    yield return value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (m_Buffer)
            {
                foreach (var value in m_Buffer.Values)
                    yield return value;
            }
        }
    }
}
