using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The small window shown while the licence file downloads: a progress bar (0-100) and a
    /// cancel button that raises Cancel.
    /// </summary>
    public class DownloadLicenseProgressBar : Form
    {
        private readonly ProgressBar m_ProgressBar;

        public DownloadLicenseProgressBar()
        {
            Text = "Henter licensfil";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            ClientSize = new Size(320, 80);

            m_ProgressBar = new ProgressBar { Location = new Point(12, 12), Size = new Size(296, 23), Minimum = 0, Maximum = 100 };
            var cancelButton = new Button { Text = "Annuller", Location = new Point(233, 45), Size = new Size(75, 23) };
            cancelButton.Click += (sender, e) => Cancel?.Invoke();
            Controls.Add(m_ProgressBar);
            Controls.Add(cancelButton);
        }

        public event Action Cancel;

        /// <summary>
        /// The progress in percent; may be set from any thread.
        /// </summary>
        public int ProgressBarValue
        {
            get { return m_ProgressBar.Value; }
            set
            {
                int percent = Math.Max(m_ProgressBar.Minimum, Math.Min(m_ProgressBar.Maximum, value));
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => m_ProgressBar.Value = percent));
                }
                else
                {
                    m_ProgressBar.Value = percent;
                }
            }
        }
    }
}
