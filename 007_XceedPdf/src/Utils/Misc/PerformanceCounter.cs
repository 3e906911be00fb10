/*
 * Times code with the Windows high-resolution counter from kernel32. Call Start, then Stop, then
 * Duration to get seconds per iteration.
 */
using System;
using System.Runtime.InteropServices;

namespace Xceed.Pdf.Utils.Misc
{
  public class PerformanceCounter
  {
    // Fields
    private long _start;
    private long _stop;
    private long _frequency;

    // Constructors
    public PerformanceCounter()
    {
      // The constructor throws if the counter frequency cannot be read.
      if (!QueryPerformanceFrequency(out _frequency))
        throw new Exception("Frequency is not supported");
    }

    // Methods
    public void Start()
    {
      QueryPerformanceCounter(out _start);
    }

    public void Stop()
    {
      QueryPerformanceCounter(out _stop);
    }

    public float Duration(int iterations)
    {
      // Ticks divided by ticks per second give seconds, which are then divided per iteration. For
      // example, 2,000,000 ticks at 10,000,000 per second over 100 iterations is 0.002 s.
      return (float)(_stop - _start) / (float)_frequency / (float)iterations;
    }

    [DllImport("kernel32.dll")]
    static extern bool QueryPerformanceCounter(out long performanceCount);

    [DllImport("kernel32.dll")]
    static extern bool QueryPerformanceFrequency(out long frequency);
  }
}
