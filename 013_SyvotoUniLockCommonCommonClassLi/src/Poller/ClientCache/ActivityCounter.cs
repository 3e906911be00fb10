/*
 * Stores timestamped counts in a queue. The oldest are dropped when more than maxSamples are
 * added, and those older than the window are dropped when the mean is read. Both methods lock the
 * queue, so they can be called from different threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    /// Counts activities over a sliding time window.
    /// </summary>
    public interface IActivityCounter
    {
        void AddActivities(long activityCount);
        double GetMeanActivitiesPerSecond();
    }

    /// <summary>
    /// Keeps the activity counts of the last <c>windowMilliseconds</c>, at most
    /// <c>maxSamples</c> of them, and gives their mean per second.
    /// </summary>
    public class ActivityCounter : IActivityCounter
    {
        private readonly int m_WindowMilliseconds;
        private readonly int m_MaxSamples;
        private readonly Queue<KeyValuePair<DateTime, long>> m_Samples = new Queue<KeyValuePair<DateTime, long>>();

        public ActivityCounter(int windowMilliseconds, int maxSamples)
        {
            m_WindowMilliseconds = windowMilliseconds;
            m_MaxSamples = maxSamples;
        }

        public void AddActivities(long activityCount)
        {
            lock (m_Samples)
            {
                m_Samples.Enqueue(new KeyValuePair<DateTime, long>(DateTime.UtcNow, activityCount));
                // A full queue drops samples still inside the window, so the mean then counts less
                // than was added.
                while (m_Samples.Count > m_MaxSamples)
                {
                    m_Samples.Dequeue();
                }
            }
        }

        public double GetMeanActivitiesPerSecond()
        {
            lock (m_Samples)
            {
                DateTime windowStart = DateTime.UtcNow.AddMilliseconds(-m_WindowMilliseconds);
                while (m_Samples.Count > 0 && m_Samples.Peek().Key < windowStart)
                {
                    m_Samples.Dequeue();
                }
                // The sum is divided by the whole window, not by the time the samples span. For
                // example, a 10000 ms window holding counts 30 and 20 gives 50 * 1000.0 / 10000 =
                // 5.0, and an empty queue gives 0.
                return m_Samples.Sum(s => s.Value) * 1000.0 / m_WindowMilliseconds;
            }
        }
    }
}
