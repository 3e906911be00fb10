/*
 * A timing helper built on a Stopwatch that starts at construction. ElapsedTotal reads the
 * stopwatch. ElapsedInterval returns the time since the previous interval read and moves the mark
 * forward, so every read of it changes state. TraceInterval writes a lapse/total line to Trace
 * and, when recording was requested, stores the lapse as an IntervalRecord. The recorded list
 * feeds the longest and shortest queries and Save.
 */
namespace Syvoto.SharedLibrary.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;

    public class IntervalInfo : IDisposable
    {
        #region [ data members ] 

        private readonly bool m_Disposed;
        private readonly Stopwatch m_StopWatch;
        /// <summary>
        /// Elapsed time at the last ElapsedInterval read; null until the first read.
        /// </summary>
        private TimeSpan? m_MidTime;
        /// <summary>
        /// Null unless recording was requested, and every recording method checks for that.
        /// </summary>
        private readonly List<IntervalRecord> m_Recorder;

        #endregion

        #region [ properties ] 

        /// <summary>
        /// When true, the text shows whole milliseconds through Convert.ToInt32, which rounds to
        /// nearest with ties to even. Otherwise fractional milliseconds are shown.
        /// </summary>
        public bool RoundDecimals { get; set; }

        public TimeSpan ElapsedTotal { get { return m_StopWatch.Elapsed; } } 

        /// <summary>
        /// Example: reads at 100 ms and then 250 ms return 100 ms and 150 ms; the first read
        /// returns the total since start.
        /// </summary>
        public TimeSpan ElapsedInterval
        {
            get
            {
                var total = this.ElapsedTotal;
                TimeSpan interval;
                if (!m_MidTime .HasValue )
                    m_MidTime = interval = total;
                else
                {
                    interval = total - m_MidTime.Value;
                    m_MidTime = total;
                }
                return interval;
            }
        }

        #endregion

        #region [ constructors ]

        /// <summary>
        /// Constructs base info handler
        /// </summary>
        public IntervalInfo()
        {
            m_Disposed = false;
            m_StopWatch = new Stopwatch();
            m_StopWatch.Start();
            m_MidTime = null;
            m_Recorder = null;
        }

        public IntervalInfo(bool recordTimings)
            : this()
        {
            if (recordTimings)
            {
                this.m_Recorder = new List<IntervalRecord>();
            }
        }

        #endregion

        #region [ methods ]

        /// <summary>
        /// Returns null when recording is off or nothing is recorded. On ties the earliest record
        /// wins, because only a strictly longer interval replaces the current one.
        /// </summary>
        public IntervalRecord GetLongestInterval()
        {
            IntervalRecord slowestInterval = null;

            if (m_Recorder != null)
            {
                foreach (var record in this.m_Recorder)
                {
                    if (slowestInterval == null)
                    {
                        slowestInterval = record;
                        continue;
                    }

                    if (slowestInterval.Interval < record.Interval)
                        slowestInterval = record;
                }
            }

            return slowestInterval;
        }

        /// <summary>
        /// Same scan as GetLongestInterval with the comparison reversed, so on ties the earliest
        /// shortest record wins.
        /// </summary>
        public IntervalRecord GetShortestInterval()
        {
            IntervalRecord slowestInterval = null;

            if (m_Recorder != null)
            {
                foreach (var record in this.m_Recorder)
                {
                    if (slowestInterval == null)
                    {
                        slowestInterval = record;
                        continue;
                    }

                    if (slowestInterval.Interval > record.Interval)
                        slowestInterval = record;
                }
            }

            return slowestInterval;
        }

        /// <summary>
        /// Freezes ElapsedTotal; nothing in this class restarts the stopwatch.
        /// </summary>
        public void Stop()
        {
            m_StopWatch.Stop();
        }

        public string GetIntervalString(string intervalName = "")
        {
            // The interval is read first, which advances the mark, so each call consumes the lapse
            // it reports.
            var elepsedInterval = this.ElapsedInterval;
            var elepsedTotal = this.ElapsedTotal;
            string infoString;
            if (this.RoundDecimals)
            {
                if (String.IsNullOrEmpty(intervalName))
                    infoString = String.Format("Lapse: {0} msec - Total: {1} msec",
                                               Convert.ToInt32(elepsedInterval.TotalMilliseconds),
                                               Convert.ToInt32(elepsedTotal.TotalMilliseconds));
                else
                    infoString = String.Format("[{0}] Lapse: {1} msec - Total: {2} msec",
                                               intervalName, Convert.ToInt32(elepsedInterval.TotalMilliseconds),
                                               Convert.ToInt32(elepsedTotal.TotalMilliseconds));
            }
            else
            {
                if (String.IsNullOrEmpty(intervalName))
                    infoString = String.Format("Lapse: {0} msec - Total: {1} msec",
                                               elepsedInterval.TotalMilliseconds,
                                               elepsedTotal.TotalMilliseconds);
                else
                    infoString = String.Format("[{0}] Lapse: {1} msec - Total: {2} msec",
                                               intervalName, elepsedInterval.TotalMilliseconds,
                                               elepsedTotal.TotalMilliseconds);
            }
            return infoString;
        }

        public void TraceInterval(string intervalName = "")
        {
            // The mark is captured before GetIntervalString advances it, so the recorded lapse is
            // the new mark minus the old one. On the first call the old mark is null and
            // GetValueOrDefault gives zero, so the lapse equals the total.
            var previousMark = m_MidTime;
            Trace.TraceInformation(this.GetIntervalString(intervalName));

            if (m_Recorder == null)
                return;

            // Unnamed records are numbered by position, so the third one becomes "3".
            var intervalName2Use = String.IsNullOrEmpty(intervalName) ? (m_Recorder.Count + 1).ToString() : intervalName;
            m_Recorder.Add(new IntervalRecord(intervalName2Use, m_MidTime.Value - previousMark.GetValueOrDefault()));
        }

        /// <summary>
        /// The threshold is compared with the total since start, not with the current lapse. When
        /// the threshold is not passed no interval is read, so the mark stays put and the next
        /// lapse covers both periods.
        /// </summary>
        public void TraceIntervalIfMore(Int32 elapsedMilliseconds, string intervalName = "")
        {
            if (this.ElapsedTotal.TotalMilliseconds > elapsedMilliseconds)
                this.TraceInterval(intervalName);
        }

        #region [ overrides ]

        /// <summary>
        /// Stops the stopwatch; recorded data stays readable afterwards.
        /// </summary>
        public void Dispose()
        {
            if (m_Disposed)
                return;

            this.m_StopWatch.Stop();
        }

        /// <summary>
        /// Returns -1 when recording is off, 1 after writing one line per record through
        /// IntervalRecord.ToString, and 0 if writing throws, with the message sent to Trace. Both
        /// branches overwrite an existing file.
        /// </summary>
        public int Save(string filename)
        {
            int result = -1;
            if (this.m_Recorder == null)
                return result;

            try
            {
                using (var writer = File.Exists (filename) ? new StreamWriter (File.Create (filename))  : File.CreateText (filename)  )
                {
                    foreach (var record in this.m_Recorder)
                    {
                        writer.WriteLine(record.ToString());
                    }
                }

                result = 1;
            }
            catch(Exception ex)
            {
                Trace.TraceError(ex.Message);
                result = 0;
            }

            return result;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// One recorded lapse, a name with its duration; it can only be constructed within this
    /// assembly.
    /// </summary>
    public class IntervalRecord
    {
        #region [ constants ]

        private const string RecordTextFormat = "[{0}] Interval-Lapse: {1}";

        #endregion

        #region [ properties ]

        public string Name { get; internal set; }

        public TimeSpan Interval { get; internal set; }

        #endregion

        #region [ constructors ]

        internal IntervalRecord(string intervalName, TimeSpan recordedInterval)
        {
            this.Name = intervalName;
            this.Interval = recordedInterval;
        }

        #endregion

        #region [ methods ]

        public void TraceInterval()
        {
            Trace.TraceInformation(this.ToString());
        }

        #region [ overrides ]

        /// <summary>
        /// Example: name "3" with a 150 ms lapse gives "[3] Interval-Lapse: 00:00:00.1500000".
        /// </summary>
        public override string ToString()
        {
            return String.Format(RecordTextFormat, Name, this.Interval);
        }

        #endregion

        #endregion
    }
}
