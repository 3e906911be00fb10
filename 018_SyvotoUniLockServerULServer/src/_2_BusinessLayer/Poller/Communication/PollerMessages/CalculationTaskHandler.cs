/*
 * Runs ICalculationTask work items one at a time on a single background thread, in the order they
 * were queued. AddItem refuses a task whose QueueType and ObjectOID match one already waiting, so
 * repeated requests for the same object collapse into one. The worker dequeues under the queue
 * lock but runs the task outside it, then pauses 10 ms; an empty queue or a failing task makes it
 * wait 100 ms. Start must be called before Stop, since Stop joins the thread that Start creates.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Threading;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    /// <summary>
    /// A queue handler used for combining heavy poller work in a queue and executes them when threads are free
    /// </summary>
    public class CalculationTaskHandler
    {
        public CalculationTaskHandler()
        {
            m_Queue = new Queue<ICalculationTask>();
            m_Running = new ThreadRunHandler(true);
        }

        /// <summary>
        /// Returns false for a duplicate; for example, with a checksum task for OID 5 waiting, a
        /// second checksum task for 5 is refused but a timetable-check task for 5 is accepted.
        /// </summary>
        public bool AddItem(ICalculationTask newItem)
        {
            bool result = false;
            if (!HasItem(newItem.QueueType, newItem.ObjectOID))
            {
                lock (m_Queue)
                {
                    m_Queue.Enqueue(newItem);
                }
                result = true;
            }
            return result;
        }
        public bool HasItem(CalculationTaskType itemType, long objectOID)
        {
            bool result = false;
            ICalculationTask foundItem = null;
            lock (m_Queue)
            {
                foundItem= m_Queue.FirstOrDefault(i => i.QueueType == itemType &&
                                                       i.ObjectOID == objectOID);
            }
            if (foundItem != null)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Matches on OID alone, regardless of task type.
        /// </summary>
        public bool HasItemForControlPoint(long controlPointOID)
        {
            bool result = false;
            ICalculationTask foundItem = null;
            lock (m_Queue)
            {
                foundItem = m_Queue.FirstOrDefault(i => i.ObjectOID == controlPointOID);
            }
            if (foundItem != null)
            {
                result = true;
            }
            return result;
        }

        public int NumberOfItems { get { return m_Queue.Count; } }

        public void EmptyQueue()
        {
            lock (m_Queue)
            {
                m_Queue.Clear();
            }
        }

        /// <summary>
        /// The run handler is started before the thread, whose loop tests m_Running.Running on
        /// every pass.
        /// </summary>
        public void Start()
        {
            m_Running.Run();
            m_Thread = new Thread(DoTasks) { Name = "QueueItemHandler", IsBackground = true };
            m_Thread.Start();
        }
        public void Stop()
        {
            // Wakes the worker from its sleep so it can see the stop, then waits up to 3000 ms
            // before aborting it.
            m_Running.AbortSleep();
            if (!m_Thread.Join(3000))
            {
                m_Thread.Abort();
            }
        }

        private void DoTasks()
        {
            try
            {
                DoTasks_exe();
            }
            catch (System.Exception e)
            {
                // Catches anything escaping the loop; after tracing it the thread ends.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(e.ToString());
            }
        }

        private void DoTasks_exe()
        {
            while (m_Running.Running)
            {
                try
                {
                    if (m_Queue.Count > 0)
                    {
                        ICalculationTask task;
                        //	Dequeue first item
                        lock (m_Queue)
                        {
                            // Items are only removed by this thread or by EmptyQueue, both under
                            // the lock.
                            task = m_Queue.Dequeue();
                        }
                        //	Just execute the item until queue is empty.
                        task.Execute();
                        m_Running.Sleep(10);
                    }
                    else
                    {
                        m_Running.Sleep(100);
                    }
                }
                catch (System.Exception e)
                {
                    // A failing task is traced and dropped, not requeued, and the loop goes on
                    // after a 100 ms pause.
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo(e.ToString());
                    m_Running.Sleep(100);
                }
            }
        }

        private readonly ThreadRunHandler m_Running;
        private readonly Queue<ICalculationTask> m_Queue;
        private Thread m_Thread;
    }
}
