/*
 * Shows six rows of statistics for any polled object that implements IPLGSMModuleInfo. An object
 * of another type, or one without statistics, is skipped, and the rows keep their earlier values.
 */
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The GSM module of a modem connection (CV17): its state, signal and network statistics.
    /// </summary>
    public sealed class dcGSMModuleInfo : dcFieldsControl
    {
        private readonly Label m_Status;
        private readonly Label m_Signal;
        private readonly Label m_MeanSignal;
        private readonly Label m_Outages;
        private readonly Label m_Startups;
        private readonly Label m_Uptime;

        public dcGSMModuleInfo()
            : base("GSM-modul")
        {
            m_Status = AddField("Status:");
            m_Signal = AddField("Signalniveau:");
            m_MeanSignal = AddField("Middel signal:");
            m_Outages = AddField("Netudfald:");
            m_Startups = AddField("Opstarter:");
            m_Uptime = AddField("Oppetid:");
            Height = 170;
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var module = pollingObject as IPLGSMModuleInfo;
            if (module == null || module.GSMModuleNetStatistics == null)
                return;
            // The statistics object is taken before RunOnUi, so the queued update uses this object
            // even if the property is replaced before the update runs.
            GSMModuleNetworkStatistics stats = module.GSMModuleNetStatistics;
            RunOnUi(() =>
            {
                m_Status.Text = stats.Status;
                m_Signal.Text = stats.CurrentSignalLevel.ToString();
                m_MeanSignal.Text = stats.MeanSignalLevel.ToString();
                m_Outages.Text = stats.NetOutages.ToString();
                m_Startups.Text = stats.Startups.ToString();
                // FormatSpan writes the days, then hours, minutes and seconds with two digits
                // each: one day, 2 h, 3 min and 4 s shows as "1d 02:03:04".
                m_Uptime.Text = FormatSpan(stats.Uptime);
            });
        }
    }
}
