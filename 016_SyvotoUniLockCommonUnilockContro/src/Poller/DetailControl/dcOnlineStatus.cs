using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// Shows whether an object is online and whether it is polled; ticking or clearing "Polles"
    /// asks for the polling to be started or stopped (ChangePollingState).
    /// </summary>
    public sealed class dcOnlineStatus : dcFieldsControl
    {
        private readonly Label m_Status;
        private readonly CheckBox m_Polled = new CheckBox { AutoSize = true };
        private bool m_Updating;

        public dcOnlineStatus()
            : base("Status")
        {
            m_Status = AddField("Online status:");
            AddRow("Polles:", m_Polled);
            m_Polled.CheckedChanged += (sender, e) =>
            {
                // Only a change made by the user is a request; updates from the poller are not.
                if (!m_Updating)
                    ChangePollingState?.Invoke(m_Polled.Checked);
            };
        }

        /// <summary>Raised with the polling state the user asked for.</summary>
        public event Action<bool> ChangePollingState;

        [DefaultValue(false)]
        public bool IsPolled
        {
            get { return m_Polled.Checked; }
            set
            {
                m_Updating = true;
                try { m_Polled.Checked = value; }
                finally { m_Updating = false; }
            }
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var online = pollingObject as IPLOnlineStatus;
            if (online == null)
                return;
            RunOnUi(() =>
            {
                m_Status.Text = online.OnlineStatusToString();
                m_Status.ForeColor = online.OnlineStateColor;
                IsPolled = online.Polled;
            });
        }
    }
}
