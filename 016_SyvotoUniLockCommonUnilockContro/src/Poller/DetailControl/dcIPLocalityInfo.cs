/*
 * Shows the host name, address and port of a CV72 site. Any other object, or a site without
 * address information, leaves the rows unchanged.
 */
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The network address a site (CV72) is reached at.
    /// </summary>
    public sealed class dcIPLocalityInfo : dcFieldsControl
    {
        private readonly Label m_Hostname;
        private readonly Label m_Address;
        private readonly Label m_Port;

        public dcIPLocalityInfo()
            : base("Netværk")
        {
            m_Hostname = AddField("Værtsnavn:");
            m_Address = AddField("IP-adresse:");
            m_Port = AddField("Port:");
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var locality = pollingObject as PLLocalityCV72;
            if (locality == null || locality.IPAddress == null)
                return;
            // The address object is taken before the update is queued, so a later null on the site
            // does not reach the labels.
            IPAddressInfo address = locality.IPAddress;
            RunOnUi(() =>
            {
                m_Hostname.Text = address.Hostname;
                m_Address.Text = address.AddressView;
                m_Port.Text = address.Port;
            });
        }
    }
}
