/*
 * A first-in, first-out queue of export tasks that takes a lock on the inner Queue for each
 * operation. GetTaskQueue returns a snapshot copy that a writer can consume while other threads
 * keep enqueueing to the original. The original is then trimmed with Remove, either by a count or
 * by matching the copy's head against its own. Equality compares hash codes computed from the
 * contained tasks.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine
{
    public class TaskQueue : ITaskQueue, IEquatable<TaskQueue>
    {

        #region Variable declaration

        private readonly Queue<IExportTask> m_Queue;

        #endregion

        #region Constructors

        public TaskQueue()
        {
            m_Queue = new Queue<IExportTask>();
        }

        /// <summary>
        /// Used only by GetTaskQueue, which holds the source's lock. ToArray keeps the order, and
        /// the copy refers to the same task objects.
        /// </summary>
        private TaskQueue(Queue<IExportTask> queue)
        {
            m_Queue = new Queue<IExportTask>(queue.ToArray());
        }

        #endregion

        #region Implementation of ITaskQueue

        public int Count
        {
            get
            {
                int count;
                lock (m_Queue)
                {
                    count = m_Queue.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// Dequeue and Peek on an empty queue throw InvalidOperationException from Queue&lt;T&gt;.
        /// </summary>
        public IExportTask Dequeue()
        {
            lock (m_Queue)
            {
                return m_Queue.Dequeue();
            }
        }

        public IExportTask Peek()
        {
            lock (m_Queue)
            {
                return m_Queue.Peek();
            }
        }

        public ITaskQueue GetTaskQueue()
        {
            ITaskQueue queue;
            lock (m_Queue)
            {
                queue = new TaskQueue(m_Queue) { };
            }
            return queue;
        }

        /// <summary>
        /// Returns false when this queue is empty, and true without changes when removeQueue is
        /// empty. Otherwise it dequeues from both while their heads are Equal and stops at the
        /// first mismatch, so removeQueue is consumed as well. Example: this [A,B,C] and
        /// removeQueue [A,B,X] leave [C] and [X] and return true.
        /// </summary>
        public bool Remove(ITaskQueue removeQueue)
        {
            if (Count <= 0)
            {
                return false;
            }
            if (removeQueue.Count <= 0)
            {
                return true;
            }
            bool madeChanges = false;
            lock (m_Queue)
            {
                while (m_Queue.Count > 0 && removeQueue.Count > 0 && Equals(m_Queue.Peek(), removeQueue.Peek()))
                {
                    m_Queue.Dequeue();
                    removeQueue.Dequeue();
                    madeChanges = true;
                }
            }
            return madeChanges;
        }

        public void Clear()
        {
            lock (m_Queue)
            {
                m_Queue.Clear();
            }
        }

        /// <summary>
        /// A count larger than the current size clears the queue instead of throwing. Example: 5
        /// with 3 queued leaves it empty. Zero or a negative count removes nothing.
        /// </summary>
        public void Remove(int removedCount)
        {
            if (removedCount <= Count)
            {
                lock (m_Queue)
                {
                    for (int i = 0; i < removedCount; i++)
                        m_Queue.Dequeue();
                }
            }
            else
            {
                Clear();
            }
        }

        public void Enqueue(IExportTask task)
        {
            lock (m_Queue)
            {
                m_Queue.Enqueue(task);
            }
        }

        /// <summary>
        /// Two queues count as equal when their hash codes match, and those codes are computed from
        /// the tasks they contain.
        /// </summary>
        public bool Equals(TaskQueue other)
        {
            bool result = false;
            if (other != null)
                result = GetHashCode() == other.GetHashCode();
            return result;
        }

        public override bool Equals(object other)
        {
            bool result = false;
            TaskQueue queue = other as TaskQueue;
            if (queue != null)
            {
                result = Equals(queue);
            }
            return result;
        }

        public override int GetHashCode()
        {
            lock (m_Queue)
            {
                // Hashing runs under the lock, so the contents cannot change while the code is
                // computed.
                return new HashCode(m_Queue).Value;

            }

        }

        #endregion
    }
}
