using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The modem at a site that is called by modem: its type, number, software and GSM signal.
    /// </summary>
    public sealed class dcRemoteModemInfo : dcFieldsControl
    {
        private readonly Label m_Type;
        private readonly Label m_Port;
        private readonly Label m_DialNumber;
        private readonly Label m_Software;
        private readonly Label m_Processor;
        private readonly Label m_Uptime;
        private readonly Label m_Startups;
        private readonly Label m_Signal;

        public dcRemoteModemInfo()
            : base("Fjernmodem")
        {
            m_Type = AddField("Modemtype:");
            m_Port = AddField("Port:");
            m_DialNumber = AddField("Nummer:");
            m_Software = AddField("Software:");
            m_Processor = AddField("Processor-ID:");
            m_Uptime = AddField("Oppetid:");
            m_Startups = AddField("Opstarter:");
            m_Signal = AddField("GSM-signal:");
            Height = 210;
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var locality = pollingObject as PLLocalityHayesModem;
            if (locality == null)
                return;
            RunOnUi(() =>
            {
                m_Type.Text = locality.RemoteModemType.ToString();
                m_Port.Text = "COM " + locality.Comport;
                m_DialNumber.Text = locality.DialNumber;
                ModemDeviceInformation device = locality.ModemDeviceInfo;
                if (device != null)
                {
                    m_Software.Text = device.Software != null ? device.Software.ToString() : string.Empty;
                    m_Processor.Text = device.ProcessorID;
                    m_Uptime.Text = FormatSpan(device.UpTime);
                    m_Startups.Text = device.StartupsCount.ToString();
                }
                m_Signal.Text = locality.GsmModuleInfo != null ? locality.GsmModuleInfo.SignalStrength.ToString() : string.Empty;
            });
        }
    }
}
