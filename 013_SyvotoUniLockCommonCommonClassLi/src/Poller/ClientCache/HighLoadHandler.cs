/*
 * Watches the mean activity rate reported by an IActivityCounter and signals high load through the
 * Updated event. AddActivities feeds the counter and checks the rate. When the rate exceeds the
 * threshold and the timer is idle, the timer starts and Updated(true) is raised. When the timer
 * elapses it raises Updated(false) and checks again, so under steady high load listeners see a
 * false-then-true pair once per interval. A threshold of zero or less turns all of this off.
 */
#region

using System;
using System.Timers;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Threading;

#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
{
    /// <summary>
    ///     High load handling.
    /// </summary>
    public class HighLoadHandler : IHighLoadHandler
    {
        #region Class fields

        /// <summary>
        ///     Thread-aware invoker.
        /// </summary>
        private readonly UICredentialsHandler m_UiCredentialsHandler;

        //----------------------------------------------

        /// <summary>
        ///     Activity counter.
        /// </summary>
        private readonly IActivityCounter m_ActivityCounter;

        //----------------------------------------------

        /// <summary>
        ///     Incremental load delay timer.
        /// </summary>
        private readonly Timer m_Timer;

        //-----------------------------------------------

        /// <summary>
        ///     High load threshold.
        /// </summary>
        private readonly int m_Threshold;

        #endregion

        #region Events

        /// <summary>
        ///     High load status updated.
        /// </summary>
        public event Action<bool> Updated;

        #endregion

        #region Initialization

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="activityCounter">Activity counter.</param>
        /// <param name="threshold">High load threshold.</param>
        /// <param name="interval">Incremental timer interval.</param>
        public HighLoadHandler(IActivityCounter activityCounter, int threshold, int interval) {
            RaiseEvents = true;
            // DelegateInvoker asks this handler whether an event must go through its Invoke
            // instead of being called on the current thread.
            m_UiCredentialsHandler = new UICredentialsHandler();
            m_ActivityCounter = activityCounter;
            // A System.Timers.Timer, with Interval in milliseconds, that starts disabled; only
            // ValidateHighLoadCondition enables it. Its Elapsed event runs on a thread pool
            // thread, which is why events go through DelegateInvoker.
            m_Timer = new Timer {
                Enabled = false,
                Interval = interval
            };

            m_Timer.Elapsed += OnElapsed;
            m_Threshold = threshold;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Raise events!
        /// </summary>
        public bool RaiseEvents { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        ///     Count activities.
        /// </summary>
        /// <param name="activityCount">Activity count.</param>
        public void AddActivities(long activityCount) {
            //---------------------------------------------

            if (0 < m_Threshold) {

                //-----------------------------------------

                m_ActivityCounter.AddActivities(activityCount);

                //-----------------------------------------

                ValidateHighLoadCondition();
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        ///     Timer has elapsed.
        /// </summary>
        private void OnElapsed(object sender, ElapsedEventArgs e) {
            // Disabling first lets ValidateHighLoadCondition see an idle timer and restart it.
            // Example: with threshold 100 and a mean rate of 150 at expiry, Updated(false) is
            // raised, then the check finds 100 < 150, re-enables the timer and raises
            // Updated(true).
            m_Timer.Enabled = false;
            NotifyUpdated(false);

            ValidateHighLoadCondition();
        }

        #endregion

        #region Private methods

        /// <summary>
        ///     Validate high load condition.
        /// </summary>
        private void ValidateHighLoadCondition() {
            // The enabled timer doubles as the high load flag: while it runs, no further true
            // notification is sent, however high the rate climbs.
            if (!m_Timer.Enabled
                && 0 < m_Threshold
                && m_Threshold < m_ActivityCounter.GetMeanActivitiesPerSecond()
                ) {
                //-------------------------------------------------------------------------

                m_Timer.Enabled = true;
                NotifyUpdated(true);
            }
        }

        //---------------------------------

        /// <summary>
        ///     Delegate invoker.
        /// </summary>
        /// <param name="eventDelegate">Event delegate.</param>
        private void DelegateInvoker(Delegate eventDelegate) {
            if (m_UiCredentialsHandler.InvokeRequired) {
                m_UiCredentialsHandler.Invoke(eventDelegate);
            } else {
                // Called with no arguments on the current thread.
                eventDelegate.DynamicInvoke(null);
            }
        }

        //----------------------------

        /// <summary>
        ///     Notify updated.
        /// </summary>
        private void NotifyUpdated(bool highLoad) {
            DelegateInvoker(new Action(() => {
                                           // RaiseEvents and the subscriber list are read when the
                                           // delegate runs, not when NotifyUpdated is called; the
                                           // lambda captures highLoad.
                                           if (RaiseEvents && Updated != null)
                                               Updated(highLoad);
                                       }));
        }

        #endregion
    }
}
