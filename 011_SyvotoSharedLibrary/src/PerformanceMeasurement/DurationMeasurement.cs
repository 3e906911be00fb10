using System;
using System.Diagnostics;

namespace Syvoto.SharedLibrary.PerformanceMeasurement
{
    /// <summary>
    /// Time passed since the measurement was made.
    /// </summary>
    public interface IDurationMeasurement
    {
        TimeSpan Elapsed { get; }
    }

    public class DurationMeasurement : IDurationMeasurement
    {
        /// <summary>
        /// Timing starts at construction. There is no stop or reset, so Elapsed keeps growing.
        /// </summary>
        private readonly Stopwatch m_Stopwatch = Stopwatch.StartNew();

        public TimeSpan Elapsed
        {
            get { return m_Stopwatch.Elapsed; }
        }
    }
}
