/*
 * Drains a shared received-data queue, taken from the factory at construction, each time
 * DataReceived is called. Data entries go to the factory's current locality connection protocol,
 * and end-of-string markers raise DataStringEndReached, in queue order. While draining, it tracks
 * the highest queue length seen. When more than one entry was pending, it traces a warning with a
 * snapshot of the queue. If the queue grows past 100 entries, it empties the queue outright.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using PollerCommunication.Communication.Locality.Protocol;
// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public class ReceivedDataQueueReader : global::PollerCommunication.Communication.Locality.Protocol.IReceivedDataQueueReader
    {
        private readonly string m_Name;
        private readonly IReceivedDataQueue m_Queue;
        private readonly IPollerDriverFactory m_Factory;
        public event Action DataStringEndReached;

        /// <summary>
        /// Elapsed time of the last data entry; it is stored before the entry goes to the protocol,
        /// so it is set even if that call then fails.
        /// </summary>
        public ushort ElapsedMilliseconds { get; private set; }

        public ReceivedDataQueueReader(IPollerDriverFactory factory, string name = "")
        {
            m_Factory = factory;
            m_Queue = m_Factory.GetReceivedDataQueue();
            m_Name = name;
        }

        public void DataReceived()
        {
            HandleDataFromQueue();
        }

        /// <summary>
        /// Empties the queue without processing its entries; a null queue is skipped.
        /// </summary>
        public void Release()
        {
            m_Queue?.Clear();
        }

        /// <summary>
        /// Any exception from HandleNextEntry ends the loop, so the remaining entries wait for the
        /// next DataReceived call.
        /// </summary>
        private void HandleDataFromQueue()
        {
            int maxQueueCount = 0;
            DateTime startTime = DateTime.Now; 

            // Snapshot taken before draining and used only for tracing; it stays null unless the
            // queue is the concrete ReceivedDataQueue.
            global::PollerCommunication.Communication.IReceivedDataQueueObject[] queue = null;
            try
            {
                if (m_Queue is ReceivedDataQueue receivedDataQueue)
                    queue = receivedDataQueue.GetElements();
                // The count is rechecked on each pass, so entries added during the loop are
                // handled in the same call.
                while (m_Queue.Count > 0)
                {
                    SyvotoTrace.Tracer.TraceInformationWithMethodInfo(string.Format("m_Queue.Count:{0}  Time:{1}", m_Queue.Count, FormatUtils.FormatTime_YMDHMSF(DateTime.Now)));

                    // Records the length before each dequeue; the result is a peak, not a tally of
                    // handled entries.
                    maxQueueCount = GetMaxQueueCount(maxQueueCount, m_Queue);
                    HandleNextEntry(m_Queue);
                    ClearReceivedDataQueueIfFull(m_Queue);
                }
                TraceIfMoreThanOneEntryProcessed(maxQueueCount, startTime, queue);
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(m_Name + ": Exception during handling of received data: " + exception.Message);
            }
        }

        /// <summary>
        /// Unknown entry types throw; the error is traced and rethrown to the drain loop.
        /// </summary>
        private void HandleNextEntry(IReceivedDataQueue queue)
        {
            global::PollerCommunication.Communication.IReceivedDataQueueObject entry = queue.Dequeue();
            try
            {
                switch (entry.ObjectType)
                {
                    case global::PollerCommunication.Communication.ReceivedDataQueueObjectType.ReceivedData:
                        if (entry is ReceivedData dataReceived)
                        {
                            // Queue entries carry no locality time, so MinValue is passed.
                            HandleReceivedData(dataReceived.Data, dataReceived.Length, dataReceived.ElapsedMilliseconds, DateTime.MinValue);
                        }
                        break;
                    case global::PollerCommunication.Communication.ReceivedDataQueueObjectType.DataStringEndReached:
                        RaiseDataStringEndReached();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException($"ReceivedDataQueueReader::HandleNextEntry Type = {entry.ObjectType}");
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine($"Exception: {e}");
                throw;
            }
        }

        private void RaiseDataStringEndReached()
        {
            DataStringEndReached?.Invoke();
        }


        /// <summary>
        /// Protocol errors are traced and swallowed here, so one bad data entry does not stop the
        /// drain.
        /// </summary>
        private void HandleReceivedData(byte[] dataBytes, int noOfBytes, ushort elapsedMilliseconds, DateTime localityTime)
        {
            try
            {
                ElapsedMilliseconds = elapsedMilliseconds;
                m_Factory.GetLocalityConnectionProtocol().HandleReceivedData(dataBytes, noOfBytes, elapsedMilliseconds, localityTime);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {e}");
            }
        }

        private static int GetMaxQueueCount(int maxQueueCount, IReceivedDataQueue queue)
        {
            if (maxQueueCount < queue.Count)
            {
                maxQueueCount = queue.Count;
            }
            return maxQueueCount;
        }

        /// <summary>
        /// Example: a peak of 3 entries over 12 ms gives one summary warning plus one line per
        /// snapshot entry; the elapsed time is truncated to whole milliseconds.
        /// </summary>
        private void TraceIfMoreThanOneEntryProcessed(int maxQueueCount, DateTime startTime, IEnumerable<global::PollerCommunication.Communication.IReceivedDataQueueObject> queue)
        {
            try
            {
                // CQ9388: log an entry in the system exchange log if the code is slowing down
                if (maxQueueCount > 1)
                {
                    int elapsedTime = (int)DateTime.Now.Subtract(startTime).TotalMilliseconds;

                    // if elapsedTime is 0, we don't want to write anything
                    if (elapsedTime > 0)
                    {
                        SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"{m_Name}: Received data queue has processed {maxQueueCount} entries from the queue in {elapsedTime} mSec.");

                        if (queue != null)
                        {
                            foreach (var receivedDataQueueObject in queue)
                            {
						        // Data entries are logged with their own ToString; other entries
						        // are logged only when they are end-of-string markers.
						        if (receivedDataQueueObject is ReceivedData)
                                {
                                    SyvotoTrace.Tracer.TraceWarningWithMethodInfo(receivedDataQueueObject.ToString());
                                }
						        else if (receivedDataQueueObject.ObjectType == global::PollerCommunication.Communication.ReceivedDataQueueObjectType.DataStringEndReached)
                                {
                                    SyvotoTrace.Tracer.TraceWarningWithMethodInfo("DataStringEndReached");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine($"Exception: {exception}");
                throw;
            }
        }

        /// <summary>
        /// Clearing drops every pending entry, data and markers alike, without handing any of them
        /// to the protocol.
        /// </summary>
        private void ClearReceivedDataQueueIfFull(IReceivedDataQueue queue)
        {
            // CQ9388: as a last resort, clear the queue if more than 100 items are queued
            if (queue.Count > 100)
            {
                SyvotoTrace.Tracer.TraceCriticalWithMethodInfo($"{m_Name}: Unable to empty Received data queue, as fast as it is filled. Item count exceeds 100");
                queue.Clear();
            }
        }
    }
}
