/*
 * Shows a small status window while the client is prepared and started. The constructor wires the
 * download's status text to the label. Once the form is shown, a pool thread picks the folder to
 * start from, starts the editor with the host, and waits for it. The worker and the UI share only
 * the label, which the worker reaches through BeginInvoke.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Launcher
{
    /// <summary>
    /// The window shown while the client files are copied into the cache and the editor starts;
    /// the launcher ends when the editor connects to its pipe.
    /// </summary>
    class SplashScreen : Form
    {
        private readonly AppLauncher m_AppLauncher;
        private readonly WorkstationDownload m_Download;
        private readonly string m_PollerServiceHost;
        private readonly Label m_StatusLabel;

        internal SplashScreen(AppLauncher appLauncher, WorkstationDownload download, string pollerServiceHost)
        {
            m_AppLauncher = appLauncher;
            m_Download = download;
            m_PollerServiceHost = pollerServiceHost;

            Text = "UniLock System 10";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 80);
            m_StatusLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Starter UniLock..." };
            Controls.Add(m_StatusLabel);
            // Status text may arrive from the pool thread below, so it is posted to the form's
            // thread; BeginInvoke queues it there without waiting for the label to repaint.
            m_Download.DownloadingFile += text => BeginInvoke((Action)(() => m_StatusLabel.Text = text));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The work runs off the UI thread so the window keeps painting while files copy.
            // Starting it in OnShown means the form's handle, which BeginInvoke needs, already
            // exists.
            ThreadPool.QueueUserWorkItem(delegate
            {
                string launchPath = Application.StartupPath;
                // With no host, the cache is skipped. IsCacheReady short-circuits, so CreateCache
                // runs only for a cache that is not ready. When CreateCache returns false, the
                // editor starts from the launcher's own folder.
                if (!string.IsNullOrEmpty(m_PollerServiceHost) && (m_Download.IsCacheReady || m_Download.CreateCache()))
                {
                    launchPath = m_Download.CacheRepository;
                }
                m_AppLauncher.StartApplication(launchPath, m_PollerServiceHost);
                m_AppLauncher.WaitForAppStart();
            });
        }
    }
}
