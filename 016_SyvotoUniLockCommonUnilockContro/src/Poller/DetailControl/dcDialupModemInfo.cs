/*
 * Fills a read-only dial-up modem details panel from a poller connection object and empties it
 * again on request. UpdateControls picks what to show from the object's runtime type, while
 * ClearControls blanks every value field. Both do their control writes inside a SafeInvoke lambda
 * and trace, rather than rethrow, any exception. The IDWDetailsControl members let callers show,
 * hide, enable or disable the panel.
 */
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    public sealed partial class dcDialupModemInfo : UserControl, IDWDetailsControl
    {
        public dcDialupModemInfo()
        {
            InitializeComponent();
            // Painting through an off-screen buffer reduces flicker while the fields are rewritten
            // in quick succession.
            DoubleBuffered = true;
        }

        /// <summary>
        /// A null object, or any type other than the two handled ones, matches neither branch, so
        /// the panel keeps its current values.
        /// </summary>
        public void UpdateControls(PLPollerObject pollingObject)
        {
            try
            {
                if (pollingObject is PLLocalityConnectionCV17)
                {
                    PLLocalityConnectionCV17 ipModemLocalityConnection = pollingObject as PLLocalityConnectionCV17;

                    this.SafeInvoke(() =>
                    {
                        PollerControlsUpdater.UpdateText(tb_ModemType, UniLockFormatUtils.GetLocationName(ipModemLocalityConnection.ConnectionMethod));


                        // The shared caption row is relabelled per connection type, so a CV17 row
                        // shows its ID switch setup where a Hayes modem shows its COM port.
                        l_Port.Text = "CV17-ID";
                        PollerControlsUpdater.UpdateText(tb_Port, string.Format(ipModemLocalityConnection.IdSwitchSetup.ToString()));

                        PollerControlsUpdater.UpdateText(tb_IPHostname, ipModemLocalityConnection.IpAddress.Hostname);
                        // The IP address and access code value controls are Labels, and they get
                        // both text and fore color; the encryption key gets text only.
                        PollerControlsUpdater.UpdateTextWithForeColor(tb_IPAddress, UniLockFormatUtils.GetIPAddressText(ipModemLocalityConnection.IpAddress), UniLockFormatUtils.GetIPAddressColor(ipModemLocalityConnection.IpAddress));
                        PollerControlsUpdater.UpdateText(tb_IPPort, ipModemLocalityConnection.IpAddress.Port);
                        PollerControlsUpdater.UpdateTextWithForeColor(tb_AccessCode, UniLockFormatUtils.GetEncryptionStatusText(ipModemLocalityConnection.AccessCodeStatus, EncryptionTypeValue.AccessCode), UniLockFormatUtils.GetEncryptionStatusColor(ipModemLocalityConnection.AccessCodeStatus));
                        PollerControlsUpdater.UpdateText(tb_EncryptionKey, UniLockFormatUtils.GetEncryptionStatusText(ipModemLocalityConnection.EncryptionKeyStatus, EncryptionTypeValue.EncryptionKey));
                    });
                }
                else if (pollingObject is PLLocalityConnectionHayesModem)
                {
                    // Only the modem type and port are written here; the IP, access code and
                    // encryption fields keep whatever they last held.
                    PLLocalityConnectionHayesModem modemLocalityConnection = pollingObject as PLLocalityConnectionHayesModem;
                    this.SafeInvoke(() =>
                    {
                        PollerControlsUpdater.UpdateText(tb_ModemType, UniLockFormatUtils.GetLocationName(modemLocalityConnection.ConnectionMethod));


                        l_Port.Text = "Port";
                        // For example, a PortNumber of 3 is shown as "COM 3".
                        PollerControlsUpdater.UpdateText(tb_Port, string.Format($"COM {modemLocalityConnection.PortNumber}"));
                    });
                }
            }
            catch (Exception exp)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exp.ToString()));
            }
        }

        /// <summary>
        /// All seven value controls are emptied, but l_Port keeps the caption set by the last
        /// update.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                this.SafeInvoke(() =>
                {
                    PollerControlsUpdater.UpdateText(tb_ModemType, string.Empty);

                    PollerControlsUpdater.UpdateText(tb_Port, string.Empty);

                    PollerControlsUpdater.UpdateText(tb_IPHostname, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_IPAddress, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_IPPort, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_AccessCode, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_EncryptionKey, string.Empty);
                });
            }
            catch (Exception exp)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exp.ToString()));
            }
        }

        /// <summary>
        /// The explicit implementation forwards to the control's own Visible, so hiding through the
        /// interface hides the whole panel.
        /// </summary>
        bool IDWDetailsControl.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool IDWDetailsControl.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }
    }
}
