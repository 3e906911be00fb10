using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Progress window of the editor's long tasks (the log search): a status line, a progress bar
    /// and an optional cancel button that raises Cancel. With AutomaticResetProgress the bar starts
    /// again from its minimum when a step would take it past its maximum, so a task with an
    /// unknown number of steps keeps showing progress.
    /// </summary>
    public partial class Form_ProgressInfo : Form
    {
        public event EventHandler Cancel;

        public Form_ProgressInfo()
        {
            InitializeComponent();
        }

        public ProgressBarStyle Style
        {
            get { return progressBar.Style; }
            set { progressBar.Style = value; }
        }

        public bool UseCancelButton
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        public bool CancelButtonEnabled
        {
            get { return btnCancel.Enabled; }
            set { btnCancel.Enabled = value; }
        }

        public bool AutomaticResetProgress { get; set; }

        public int ProgressValue
        {
            get { return progressBar.Value; }
        }

        /// <summary>Shows the status text and moves the bar on by increment.</summary>
        public void UpdateProgress(string statusText, int increment)
        {
            lblStatus.Text = statusText;
            SetValue(progressBar.Value + increment);
        }

        /// <summary>Shows the status text and sets the bar to value.</summary>
        public void SetProgress(string statusText, int value)
        {
            lblStatus.Text = statusText;
            SetValue(value);
        }

        /// <summary>Moves the bar on by one step.</summary>
        public void IncrementProgress()
        {
            SetValue(progressBar.Value + progressBar.Step);
        }

        public void UpdateStatusText(string statusText)
        {
            lblStatus.Text = statusText;
        }

        public void Reset(int minimum, int maximum, string statusText = null)
        {
            progressBar.Minimum = minimum;
            progressBar.Maximum = Math.Max(minimum, maximum);
            progressBar.Value = minimum;
            if (statusText != null)
                lblStatus.Text = statusText;
        }

        private void SetValue(int value)
        {
            if (value > progressBar.Maximum && AutomaticResetProgress)
                value = progressBar.Minimum;
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value));
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            btnCancel.Enabled = false;
            Cancel?.Invoke(this, e);
        }
    }
}
