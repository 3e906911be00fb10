/*
 * Wraps a caller-supplied list of poller threads and exposes its count, bounds-checked index
 * access, clearing and enumeration. Every member locks on the list object itself, so other code
 * locking that same list stays in step.
 */
using System.Collections;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class ThreadListContainer : IEnumerable<PollerThreadBase>
    {
        private readonly List<PollerThreadBase> m_ThreadList;


        /// <summary>
        /// Для использования в качестве свойства
        /// </summary>
        public ThreadListContainer(List<PollerThreadBase> threadList)
        {
            // Keeps the caller's list reference, so changes made through either side are seen by
            // both.
            m_ThreadList = threadList;
        }


        /// <summary>
        /// Количество потоков
        /// </summary>
        public int Count 
        {
            get
            {
                lock (m_ThreadList)
                {
                    return m_ThreadList.Count;
                }
            }
        }


        /// <summary>
        /// Индексатор
        /// </summary>
        public PollerThreadBase this[int threadNo]
        {
            get
            {
                lock (m_ThreadList)
                {
                    // With three threads, index 3 or -1 throws, and the message reads 0 to 2.
                    if (threadNo >= 0 && threadNo < m_ThreadList.Count)
                    {
                        return m_ThreadList[threadNo];
                    }
                    throw new System.ArgumentException(
                        string.Format("ThreadNo must between 0 and {0}", m_ThreadList.Count - 1));
                }
            }
        }


        public void Clear()
        {
            lock (m_ThreadList)
            {
                m_ThreadList.Clear();
            }
        }


        IEnumerator<PollerThreadBase> IEnumerable<PollerThreadBase>.GetEnumerator()
        {
            // The lock is taken on the first MoveNext and held across each yield, so it stays held
            // while the caller's loop body runs, until the loop ends or the enumerator is
            // disposed.
            lock (m_ThreadList)
            {
                foreach (var item in m_ThreadList)
                {
                    yield return item;
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Locks the same way as the generic enumerator.
            lock (m_ThreadList)
            {
                foreach (var item in m_ThreadList)
                {
                    yield return item;
                }
            }
        }
    }
}
