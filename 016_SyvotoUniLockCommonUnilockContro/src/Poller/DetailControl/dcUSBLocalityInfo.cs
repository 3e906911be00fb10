using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The USB unit (CV12) a site is connected through: its software, processor and uptime.
    /// </summary>
    public sealed class dcUSBLocalityInfo : dcFieldsControl
    {
        private readonly Label m_Software;
        private readonly Label m_Processor;
        private readonly Label m_Uptime;
        private readonly Label m_LastUpdate;

        public dcUSBLocalityInfo()
            : base("USB-enhed")
        {
            m_Software = AddField("Software:");
            m_Processor = AddField("Processor-ID:");
            m_Uptime = AddField("Oppetid:");
            m_LastUpdate = AddField("Sidst opdateret:");
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var unit = pollingObject as IPLUSBDeviceInfo;
            if (unit == null || unit.USBDeviceInfo == null)
                return;
            USBDeviceInformation device = unit.USBDeviceInfo;
            RunOnUi(() =>
            {
                m_Software.Text = device.Software != null ? device.Software.ToString() : string.Empty;
                m_Processor.Text = device.ProcessorID;
                m_Uptime.Text = FormatSpan(device.Uptime);
                m_LastUpdate.Text = FormatTime(device.LastUpdate);
            });
        }
    }
}
