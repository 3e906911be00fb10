using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.ApplicationIdle
{
    /// <summary>
    /// Watches the application's window messages for user activity (see ActivityMessages) and raises
    /// IdleAsync, on a timer thread, when no activity has been seen for IdleTime.
    /// </summary>
    public class ApplicationIdle : IMessageFilter
    {
        private readonly System.Threading.Timer _Timer;
        private DateTime _LastActivity = DateTime.Now;
        private bool _Running;

        public ApplicationIdle()
        {
            IdleTime = TimeSpan.FromMinutes(5);
            _Timer = new System.Threading.Timer(OnTimerTick);
        }

        /// <summary>How long the user must be inactive before IdleAsync is raised.</summary>
        public TimeSpan IdleTime { get; set; }

        /// <summary>Raised on a thread pool thread once per idle period.</summary>
        public event EventHandler IdleAsync;

        /// <summary>Starts watching from now; call on the UI thread whose messages count.</summary>
        public void Start()
        {
            lock (_Timer)
            {
                _LastActivity = DateTime.Now;
                if (!_Running)
                {
                    Application.AddMessageFilter(this);
                    _Running = true;
                }
                _Timer.Change(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
            }
        }

        public void Stop()
        {
            lock (_Timer)
            {
                _Timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                if (_Running)
                {
                    Application.RemoveMessageFilter(this);
                    _Running = false;
                }
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (Enum.IsDefined(typeof(ActivityMessages), m.Msg))
            {
                _LastActivity = DateTime.Now;
            }
            return false;
        }

        private void OnTimerTick(object state)
        {
            lock (_Timer)
            {
                if (!_Running || DateTime.Now - _LastActivity < IdleTime)
                {
                    return;
                }
                _LastActivity = DateTime.Now;
            }
            EventHandler handler = IdleAsync;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
