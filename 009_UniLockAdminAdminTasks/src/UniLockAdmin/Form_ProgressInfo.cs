/*
 * A fixed dialog with a status label, a progress bar whose range starts at 0 to 100, and a cancel
 * button that starts hidden, all laid out by hand in the constructor. Callers drive it through
 * UpdateProgress, UpdateStatusText and Reset. Clicking the button raises Cancel, the only way the
 * form reports back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UniLockAdmin
{
    /// <summary>
    /// Progress window of the admin tasks: a status line, a progress bar and an optional cancel
    /// button that raises Cancel.
    /// </summary>
    public class Form_ProgressInfo : Form
    {
        private readonly Label m_StatusLabel;
        private readonly ProgressBar m_ProgressBar;
        private readonly Button m_CancelButton;

        public event EventHandler Cancel;

        public Form_ProgressInfo()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 110);
            m_StatusLabel = new Label { Location = new Point(12, 12), Size = new Size(396, 32) };
            m_ProgressBar = new ProgressBar { Location = new Point(12, 48), Size = new Size(396, 20), Minimum = 0, Maximum = 100 };
            m_CancelButton = new Button { Location = new Point(333, 76), Size = new Size(75, 23), Text = "Annuller", Visible = false };
            // Cancel?.Invoke does nothing when no handler is attached, and the sender passed on is
            // the form, not the button.
            m_CancelButton.Click += (sender, e) => Cancel?.Invoke(this, e);
            Controls.AddRange(new Control[] { m_StatusLabel, m_ProgressBar, m_CancelButton });
        }

        public ProgressBarStyle Style
        {
            get { return m_ProgressBar.Style; }
            set { m_ProgressBar.Style = value; }
        }

        public bool UseCancelButton
        {
            get { return m_CancelButton.Visible; }
            set { m_CancelButton.Visible = value; }
        }

        public bool CancelButtonEnabled
        {
            get { return m_CancelButton.Enabled; }
            set { m_CancelButton.Enabled = value; }
        }

        public int ProgressValue
        {
            get { return m_ProgressBar.Value; }
        }

        /// <summary>
        /// Shows the status text and moves the bar on by increment, kept within its range.
        /// </summary>
        public void UpdateProgress(string statusText, int increment)
        {
            m_StatusLabel.Text = statusText;
            // The sum is clamped into Minimum..Maximum because ProgressBar.Value throws outside
            // its range. For example, at 95 of 0–100 an increment of 10 gives 100, and an
            // increment of -200 from 50 gives 0.
            m_ProgressBar.Value = Math.Max(m_ProgressBar.Minimum, Math.Min(m_ProgressBar.Maximum, m_ProgressBar.Value + increment));
        }

        public void UpdateStatusText(string statusText)
        {
            m_StatusLabel.Text = statusText;
        }

        public void Reset(int minimum, int maximum, string statusText)
        {
            m_ProgressBar.Minimum = minimum;
            m_ProgressBar.Maximum = maximum;
            // Value restarts at the new minimum, so the bar begins empty whatever the previous
            // range and position were.
            m_ProgressBar.Value = minimum;
            m_StatusLabel.Text = statusText;
        }
    }
}
