/*
 * Lets one thread pause until another calls Resume or Stop, using a ManualResetEvent that starts
 * unsignalled. Each Sleep resets the event before waiting, so only a Resume that arrives during
 * the wait releases it. Stop clears Running and signals the event, after which the untimed Sleep
 * returns at once.
 */
namespace Syvoto.SharedLibrary.Threading
{
    using System;
    using System.Threading;

    public class ThreadSleepResumeHandler
    {
        private readonly ManualResetEvent m_ContinueEvent;
        private readonly String m_Name;

        public ThreadSleepResumeHandler()
        {
            this.m_ContinueEvent = new ManualResetEvent(false);
            this.Run();
        }

        public ThreadSleepResumeHandler(string  name) : this()
        {
            this.m_Name = name;
        }

        public Boolean Running { get; private set; }

        public void Run()
        {
            this.Running = true;
            this.m_ContinueEvent.Reset();
        }

        /// <summary>
        /// Returns true if Resume or Stop signalled within the timeout, false if it expired;
        /// Running is not consulted.
        /// </summary>
        public bool Sleep(int miliSecondsTimeOut)
        {
            this.m_ContinueEvent.Reset();
            return m_ContinueEvent.WaitOne(miliSecondsTimeOut);
        }

        /// <summary>
        /// The event is reset even when the method returns early because Running is false.
        /// </summary>
        public void Sleep()
        {
            this.m_ContinueEvent.Reset();
            if (!this.Running)
            {
                return;
            }
            m_ContinueEvent.WaitOne();
        }

        public void Resume()
        {
            m_ContinueEvent.Set();// set to proceed with the sleep
        }

        /// <summary>
        /// Clearing Running first means a thread woken by the signal, or one that calls the untimed
        /// Sleep later, does not wait again.
        /// </summary>
        public void Stop()
        {
            this.Running = false;
            this.Resume();
        }

        #region [ overrides ]

        public override string ToString()
        {
            return "ThreadSleepRunHandler - Name:'" + m_Name + "'";
        }

        #endregion
    }
}
