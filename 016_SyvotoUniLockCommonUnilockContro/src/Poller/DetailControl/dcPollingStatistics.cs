using System.ComponentModel;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// Counts of the localities or control points under an object by online state.
    /// </summary>
    public sealed class dcPollingStatistics : dcFieldsControl
    {
        public enum PollingObjectType
        {
            Locality,
            ControlPoint
        }

        private readonly System.Windows.Forms.Label m_Online;
        private readonly System.Windows.Forms.Label m_Offline;
        private readonly System.Windows.Forms.Label m_NotPolled;
        private readonly System.Windows.Forms.Label m_Unknown;
        private readonly System.Windows.Forms.Label m_Total;
        private PollingObjectType m_ObjectType = PollingObjectType.Locality;
        private bool m_HeaderVisible = true;

        public dcPollingStatistics()
            : base("Lokaliteter")
        {
            m_Online = AddField("Online:");
            m_Offline = AddField("Offline:");
            m_NotPolled = AddField("Ikke pollet:");
            m_Unknown = AddField("Ukendt:");
            m_Total = AddField("I alt:");
        }

        [DefaultValue(PollingObjectType.Locality)]
        public PollingObjectType ObjectType
        {
            get { return m_ObjectType; }
            set { m_ObjectType = value; UpdateTitle(); }
        }

        /// <summary>Whether the group shows its title (the kind of objects counted).</summary>
        [DefaultValue(true)]
        public bool HeaderVisible
        {
            get { return m_HeaderVisible; }
            set { m_HeaderVisible = value; UpdateTitle(); }
        }

        private void UpdateTitle()
        {
            Title = !m_HeaderVisible ? string.Empty
                  : m_ObjectType == PollingObjectType.ControlPoint ? "Kontrolpunkter" : "Lokaliteter";
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            if (m_ObjectType == PollingObjectType.ControlPoint)
            {
                var controlPoints = pollingObject as IPLPollingStatisticControlpoints;
                if (controlPoints != null)
                    UpdateControls(controlPoints.PollingStatisticControlpoints);
            }
            else
            {
                var localities = pollingObject as IPLPollingStatisticLocalities;
                if (localities != null)
                    UpdateControls(localities.PollingStatisticLocalities);
            }
        }

        public void UpdateControls(PLPollingStatistics stats)
        {
            if (stats == null)
                return;
            RunOnUi(() =>
            {
                m_Online.Text = stats.Online.ToString();
                m_Offline.Text = stats.Offline.ToString();
                m_NotPolled.Text = stats.NotPolled.ToString();
                m_Unknown.Text = stats.Unknown.ToString();
                m_Total.Text = stats.Total.ToString();
            });
        }
    }
}
