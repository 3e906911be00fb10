/*
 * Debounces a burst of calls into one Elapsed event. Each StartUpdateRestartTimer call resets a
 * stopwatch, and a one-shot timer checks every Interval ms whether Delay ms have passed since the
 * last call. With the defaults, calls at 0 and 500 ms are checked at about 1000 ms (500 elapsed)
 * and 2000 ms (1500 elapsed). Elapsed is then raised at about 3000 ms (2500 elapsed).
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Timers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.CertificateSetup
{
    public class DelayedUpdateHandler
    {
        #region Private Fields

        private Timer CheckIntervalTimer;
        private Stopwatch restartWatch;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// The timer copies Interval when it is created, so later changes to the Interval property
        /// do not reach it. Delay is read on every check, so changes to it apply.
        /// </summary>
        public DelayedUpdateHandler(int interval = 1000, int delay = 2000)
        {
            restartWatch = new Stopwatch();
            Interval = interval;
            Delay = delay;
            CheckIntervalTimer = new Timer(Interval) {AutoReset = false};
            CheckIntervalTimer.Elapsed += OnCheckIntervalTimerStopwatchDelayElapsed;
        }

        #endregion Public Constructors

        #region Public Events

        public event Action Elapsed;

        #endregion Public Events

        #region Public Properties

        public int Delay { get; set; }
        public int Interval { get; set; }

        #endregion Public Properties

        #region Public Methods

        public void StartUpdateRestartTimer()
        {
            // The first call of a burst starts the stopwatch and the checks. Later calls only
            // restart the stopwatch, so the pending check sees a shorter elapsed time.
            if (!restartWatch.IsRunning)
            {
                restartWatch.Start();
                CheckIntervalTimer.Start();
            }
            else
            {
                restartWatch.Restart();
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void OnCheckIntervalTimerStopwatchDelayElapsed(object sender, ElapsedEventArgs e)
        {
            // Fires only if the last request came at least Delay ms before the check. Otherwise
            // the one-shot timer is started again for another check.
            if (restartWatch.ElapsedMilliseconds >= Delay)
            {
                // Resetting stops the stopwatch, so the next call starts a fresh burst. Elapsed is
                // raised on the timer's callback thread.
                restartWatch.Reset();
                CheckIntervalTimer.Stop();
                Elapsed?.Invoke();
            }
            else
            {
                CheckIntervalTimer.Start();
            }
        }

        #endregion Private Methods
    }
}
