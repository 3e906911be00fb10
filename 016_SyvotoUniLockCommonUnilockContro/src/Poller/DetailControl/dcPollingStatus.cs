using System.ComponentModel;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// Shows what the poller is doing with an object and when it last polled and checked it, and
    /// optionally the time the last poll and check took.
    /// </summary>
    public sealed class dcPollingStatus : dcFieldsControl
    {
        private readonly System.Windows.Forms.Label m_Action;
        private readonly System.Windows.Forms.Label m_LastPolled;
        private readonly System.Windows.Forms.Label m_LastChecked;
        private readonly System.Windows.Forms.Label m_PollingTime;
        private readonly System.Windows.Forms.Label m_CheckTime;
        private bool m_PollerTimingsVisible = true;

        public dcPollingStatus()
            : base("Pollingstatus")
        {
            m_Action = AddField("Handling:");
            m_LastPolled = AddField("Sidst pollet:");
            m_LastChecked = AddField("Sidst checket:");
            m_PollingTime = AddField("Pollingtid (s):");
            m_CheckTime = AddField("Checktid (s):");
        }

        /// <summary>Whether the rows with the time the last poll and check took are shown.</summary>
        [DefaultValue(true)]
        public bool PollerTimingsVisible
        {
            get { return m_PollerTimingsVisible; }
            set
            {
                m_PollerTimingsVisible = value;
                SetRowVisible(m_PollingTime, value);
                SetRowVisible(m_CheckTime, value);
            }
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var status = pollingObject as IPLPollingStatus;
            if (status != null)
                UpdateControls(status.PollingStatus);

            var timing = pollingObject as IPLPollingTiming;
            if (timing != null && timing.PollingTime != null)
                RunOnUi(() =>
                {
                    m_PollingTime.Text = timing.PollingTime.PollingTime;
                    m_CheckTime.Text = timing.PollingTime.CheckTime;
                });
        }

        public void UpdateControls(PLPollingStatus pollingStatus)
        {
            if (pollingStatus == null)
                return;
            RunOnUi(() => PollerControlsUpdater.ShowPollerInfo(pollingStatus, m_LastPolled, m_LastChecked, m_Action));
        }
    }
}
