using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsStatistik
{
    /// <summary>
    /// Shown modally while ConnectServiceThread connects to PollerService. The thread ends it with
    /// DoClose.
    /// </summary>
    public class ConnectServiceDialog : Form
    {
        private readonly Timer m_Timer = new Timer { Interval = 200 };
        private volatile bool m_DoClose;

        public ConnectServiceDialog()
        {
            Text = "Adgangsstatistik";
            ClientSize = new System.Drawing.Size(360, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            UseWaitCursor = true;
            Controls.Add(new Label { Text = "Forbinder til PollerService...", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(336, 20) });
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new System.Drawing.Point(12, 40), Size = new System.Drawing.Size(336, 23) });
            // The flag is polled on the UI thread, so DoClose may come from any thread, also
            // before the dialog is shown.
            m_Timer.Tick += (sender, e) =>
            {
                if (m_DoClose)
                    Close();
            };
        }

        /// <summary>
        /// Closes the dialog; may be called from any thread.
        /// </summary>
        public void DoClose()
        {
            m_DoClose = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Timer.Start();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            m_Timer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
