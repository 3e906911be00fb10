/*
 * Shows the serial port and last update time of a CV10 site in two rows of the base field panel.
 * Any other polled object is ignored, and the rows keep their earlier values.
 */
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// The serial port a site (CV10) is connected to.
    /// </summary>
    public sealed class dcCOMLocalityInfo : dcFieldsControl
    {
        private readonly Label m_Port;
        private readonly Label m_LastUpdate;

        public dcCOMLocalityInfo()
            : base("Seriel forbindelse")
        {
            m_Port = AddField("Port:");
            m_LastUpdate = AddField("Sidst opdateret:");
        }

        public override void UpdateControls(PLPollerObject pollingObject)
        {
            var locality = pollingObject as PLLocalityCV10;
            if (locality == null)
                return;
            RunOnUi(() =>
            {
                // The port number follows a fixed prefix, so port 3 shows as "COM 3".
                m_Port.Text = "COM " + locality.Comport;
                m_LastUpdate.Text = FormatTime(locality.LastUpdate);
            });
        }
    }
}
