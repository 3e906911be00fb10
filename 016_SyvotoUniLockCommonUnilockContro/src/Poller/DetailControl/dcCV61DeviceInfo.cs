/*
 * A WinForms detail panel that shows a polled modem's device information, GSM module state, jumper
 * indicators, traffic counters and ping round-trip times. UpdateControls receives a poller object
 * and acts only when it is a Hayes-modem locality. For a Verizon remote modem it blanks and hides
 * the panel. For any other modem type it shows the panel and fills each group from the locality's
 * sub-objects, all on the UI thread through SafeInvoker. The Reset button only raises
 * ResetPingTimes so a subscriber can reset the ping statistics, and exceptions in the public and
 * callback methods are traced rather than rethrown.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>
    /// Implements IDWDetailsControl, with its Visible and Enabled members forwarded explicitly to
    /// the Control properties at the end of the class.
    /// </summary>
    public sealed class dcCV61DeviceInfo : UserControl, IDWDetailsControl
    {
        #region Events

        /// <summary>
        /// Raised without arguments by UIOnReset when the Reset button is clicked; the panel does
        /// not touch the ping fields itself, so new values appear only on the next UpdateControls
        /// call.
        /// </summary>
        public event Action ResetPingTimes;

        #endregion

        #region Constructors

        public dcCV61DeviceInfo()
        {
            InitializeComponent();

            // Double buffering avoids flicker, since one poll rewrites about twenty fields in a
            // row.
            DoubleBuffered = true;
        }

        #endregion

        #region Public Functions and Methods

        /// <summary>
        /// A null pollingObject passes the 'as' cast as null, so the call does nothing and throws
        /// nothing.
        /// </summary>
        public void UpdateControls(PLPollerObject pollingObject)
        {
            try
            {
                // Any poller object that is not a PLLocalityHayesModem is ignored, and the panel
                // keeps its previous contents and visibility.
                PLLocalityHayesModem modemLocality = pollingObject as PLLocalityHayesModem;
                if (modemLocality != null)
                {
                    if (modemLocality.RemoteModemType == Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ModemType.Verizon)
                    {
                        // ClearControls marshals to the UI thread on its own, so it is called
                        // before, not inside, the SafeInvoker call that hides the panel.
                        ClearControls();

                        //Disable control
                        SafeInvoker.Call(() => { Visible = false; }, this);
                    }
                    else
                    {
                        // Visibility and every field are set inside one marshalled delegate, so
                        // the panel never becomes visible on the UI thread while it still shows an
                        // older poll's data.
                        SafeInvoker.Call(() =>
                        {
                            Visible = true;

                            // If one of these sub-objects is null, that step throws and the
                            // remaining Update calls in this delegate are skipped, which leaves a
                            // mix of new and old values.
                            UpdateDeviceInfo(modemLocality.ModemDeviceInfo);
                            UpdateGsmModuleInfo(modemLocality.GsmModuleInfo);
                            UpdateJumpers(modemLocality.Jumpers);
                            UpdateDataCounters(modemLocality.DataCounters);
                            UpdatePingTimes(modemLocality.PingTimes);

                            //Update cetain fields with '-'
                            PollerControlsUpdater.UpdateText(tb_Updated, "-");
                            // A shown panel marks these two boxes with "-", while ClearControls
                            // leaves them blank, so the two states can be told apart.
                            PollerControlsUpdater.UpdateText(tb_InfoUpdated, "-");
                        }, this);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only traced, so the caller cannot tell that the update failed.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Returns every field to the state the designer starts with: blank text boxes and jumper
        /// indicators set to Off, which is also their initial Status.
        /// </summary>
        public void ClearControls()
        {
            try
            {
                SafeInvoker.Call(() =>
                {
                    //Device Aktivitet
                    PollerControlsUpdater.UpdateText(tb_ComLastUpdated, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_Updated, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_InfoUpdated, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_PingTime, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_PingMin, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_PingMax, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_DeviceSoftware, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_Startups, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_Uptime, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_GSMStartups, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_GSMUptime, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_GSMSignalLevel, string.Empty);

                    //Jumpers
                    PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper1, IOPortStatus.Off);
                    PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper2, IOPortStatus.Off);
                    PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper3, IOPortStatus.Off);
                    PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper4, IOPortStatus.Off);

                    //Trafik
                    PollerControlsUpdater.UpdateText(tb_UpstreamBytesReceived, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_UpstreamPackagesReceived, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_UpstreamPackagesSent, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_UpstreamBytesSent, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_DownstreamBytesReceived, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_DownstreamPackagesReceived, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_DownstreamPackagesSent, string.Empty);
                    PollerControlsUpdater.UpdateText(tb_DownstreamBytesSent, string.Empty);
                }, this);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
        }

        #endregion

        #region Callback Methods

        /// <summary>
        /// Wired to b_Reset.Click in InitializeComponent; the null check means a click with no
        /// subscriber does nothing, and exceptions from a subscriber are traced here instead of
        /// reaching the message loop.
        /// </summary>
        private void UIOnReset(object sender, EventArgs e)
        {
            try
            {
                if (this.ResetPingTimes != null)
                {
                    this.ResetPingTimes();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
        }

        #endregion

        #region Private Methods and Functions

        /// <summary>
        /// Like the other Update helpers, this writes straight to controls, so it must run on the
        /// UI thread; the shown code calls it only from inside the SafeInvoker delegate in
        /// UpdateControls.
        /// </summary>
        private void UpdateDeviceInfo(Types.PollerClientCommunication.ModemDeviceInformation modemDeviceInfo)
        {
            PollerControlsUpdater.UpdateText(tb_ComLastUpdated, modemDeviceInfo.LastUpdate.FormatWithEmptyConstantValues(true));
            PollerControlsUpdater.UpdateText(tb_DeviceSoftware, modemDeviceInfo.Software);
            PollerControlsUpdater.UpdateText(tb_Startups, modemDeviceInfo.StartupsCount.ToString());
            PollerControlsUpdater.UpdateText(tb_Uptime, modemDeviceInfo.UpTime.ToStringUTFormat());
        }

        /// <summary>
        /// The values are shown with default ToString formatting; the label next to them gives the
        /// unit as milliseconds.
        /// </summary>
        private void UpdatePingTimes(Types.PollerClientCommunication.PingTimes pingTimes)
        {
            PollerControlsUpdater.UpdateText(tb_PingMax, pingTimes.Max.ToString());
            PollerControlsUpdater.UpdateText(tb_PingMin, pingTimes.Min.ToString());
            PollerControlsUpdater.UpdateText(tb_PingTime, pingTimes.Current.ToString());
        }

        /// <summary>
        /// The signal strength is shown as a raw number, and the label beside it shows the range
        /// text "(0-31)".
        /// </summary>
        private void UpdateGsmModuleInfo(Types.DataContracts.EventObjects.GSMModule gsmModuleInfo)
        {
            PollerControlsUpdater.UpdateText(tb_GSMStartups, gsmModuleInfo.StartupsCount.ToString());
            PollerControlsUpdater.UpdateText(tb_GSMUptime, gsmModuleInfo.UpTime.ToStringUTFormat());
            PollerControlsUpdater.UpdateText(tb_GSMSignalLevel, gsmModuleInfo.SignalStrength.ToString());
        }

        /// <summary>
        /// W1 maps to si_Jumper1 and so on, but the layout places W4 in the leftmost column and W1
        /// in the rightmost, so on-screen order runs from 4 down to 1.
        /// </summary>
        private void UpdateJumpers(Jumpers jumpers)
        {
            PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper1, jumpers.W1.Status);
            PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper2, jumpers.W2.Status);
            PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper3, jumpers.W3.Status);
            PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper4, jumpers.W4.Status);
        }

        /// <summary>
        /// The Upstream boxes take the ToPc counters and are labelled GSM, while the Downstream
        /// boxes take the ToDevices counters and are labelled RS485. Packets go in column 0 and
        /// bytes in column 2, with the sent row above the received row; for example,
        /// ToPc.Sent.Bytes lands in row 1, column 2.
        /// </summary>
        private void UpdateDataCounters(Types.DataContracts.EventObjects.ResultData.Firmware.DataCounters dataCounters)
        {
            PollerControlsUpdater.UpdateText(tb_UpstreamBytesReceived, dataCounters.ToPc.Received.Bytes.ToString());
            PollerControlsUpdater.UpdateText(tb_UpstreamPackagesReceived, dataCounters.ToPc.Received.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_UpstreamPackagesSent, dataCounters.ToPc.Sent.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_UpstreamBytesSent, dataCounters.ToPc.Sent.Bytes.ToString());
            PollerControlsUpdater.UpdateText(tb_DownstreamBytesReceived, dataCounters.ToDevices.Received.Bytes.ToString());
            PollerControlsUpdater.UpdateText(tb_DownstreamPackagesReceived, dataCounters.ToDevices.Received.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_DownstreamPackagesSent, dataCounters.ToDevices.Sent.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_DownstreamBytesSent, dataCounters.ToDevices.Sent.Bytes.ToString());
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// Child controls are disposed by base.Dispose through the Controls collection, so only the
        /// components container is handled here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a group box holding a 3-column, 17-row table of fixed 28 px rows. Row 11 is a 20
        /// px spacer, and the traffic table spans rows 12 to 16. Nested tables hold the ping line
        /// and the jumper line, and every value box is ReadOnly. SuspendLayout and ResumeLayout
        /// bracket the setup so layout runs once at the end instead of after every property change.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb_DeviceInfo = new System.Windows.Forms.GroupBox();
            this.tlp_DeviceInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tb_InfoUpdated = new System.Windows.Forms.TextBox();
            this.tb_Updated = new System.Windows.Forms.TextBox();
            this.l_Jumpers = new System.Windows.Forms.Label();
            this.l_GSMSignalLevel = new System.Windows.Forms.Label();
            this.l_GSMUptime = new System.Windows.Forms.Label();
            this.l_GSMStartups = new System.Windows.Forms.Label();
            this.l_UpstreamSent = new System.Windows.Forms.Label();
            this.l_UpstreamReceived = new System.Windows.Forms.Label();
            this.l_DownstreamSent = new System.Windows.Forms.Label();
            this.l_DownstreamReceived = new System.Windows.Forms.Label();
            this.l_Uptime = new System.Windows.Forms.Label();
            this.l_Startups = new System.Windows.Forms.Label();
            this.l_DeviceSoftware = new System.Windows.Forms.Label();
            this.l_InfoUpdated = new System.Windows.Forms.Label();
            this.l_Updated = new System.Windows.Forms.Label();
            this.tb_ComLastUpdated = new System.Windows.Forms.TextBox();
            this.l_ComLastUpdated = new System.Windows.Forms.Label();
            this.tlp_Traffic = new System.Windows.Forms.TableLayoutPanel();
            this.l_Bytes = new System.Windows.Forms.Label();
            this.l_Packets = new System.Windows.Forms.Label();
            this.tb_DownstreamBytesReceived = new System.Windows.Forms.TextBox();
            this.tb_DownstreamPackagesSent = new System.Windows.Forms.TextBox();
            this.tb_DownstreamPackagesReceived = new System.Windows.Forms.TextBox();
            this.tb_DownstreamBytesSent = new System.Windows.Forms.TextBox();
            this.tb_UpstreamBytesReceived = new System.Windows.Forms.TextBox();
            this.tb_UpstreamPackagesReceived = new System.Windows.Forms.TextBox();
            this.tb_UpstreamBytesSent = new System.Windows.Forms.TextBox();
            this.tb_UpstreamPackagesSent = new System.Windows.Forms.TextBox();
            this.tlp_Jumpers = new System.Windows.Forms.TableLayoutPanel();
            this.si_Jumper4 = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.l_Jumper4 = new System.Windows.Forms.Label();
            this.l_Jumper3 = new System.Windows.Forms.Label();
            this.si_Jumper3 = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.l_Jumper2 = new System.Windows.Forms.Label();
            this.si_Jumper2 = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.l_Jumper1 = new System.Windows.Forms.Label();
            this.si_Jumper1 = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.tlp_PingTime = new System.Windows.Forms.TableLayoutPanel();
            this.tb_PingTime = new System.Windows.Forms.TextBox();
            this.tb_PingMax = new System.Windows.Forms.TextBox();
            this.l_PingMax = new System.Windows.Forms.Label();
            this.tb_PingMin = new System.Windows.Forms.TextBox();
            this.l_PingMin = new System.Windows.Forms.Label();
            this.l_PingTime = new System.Windows.Forms.Label();
            this.b_Reset = new System.Windows.Forms.Button();
            this.tb_GSMSignalLevel = new System.Windows.Forms.TextBox();
            this.tb_GSMUptime = new System.Windows.Forms.TextBox();
            this.tb_GSMStartups = new System.Windows.Forms.TextBox();
            this.tb_Uptime = new System.Windows.Forms.TextBox();
            this.tb_Startups = new System.Windows.Forms.TextBox();
            this.tb_DeviceSoftware = new System.Windows.Forms.TextBox();
            this.l_GSMSignalLevelLimits = new System.Windows.Forms.Label();
            this.gb_DeviceInfo.SuspendLayout();
            this.tlp_DeviceInfo.SuspendLayout();
            this.tlp_Traffic.SuspendLayout();
            this.tlp_Jumpers.SuspendLayout();
            this.tlp_PingTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_DeviceInfo
            // 
            this.gb_DeviceInfo.AutoSize = true;
            this.gb_DeviceInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_DeviceInfo.Controls.Add(this.tlp_DeviceInfo);
            this.gb_DeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_DeviceInfo.Location = new System.Drawing.Point(0, 0);
            this.gb_DeviceInfo.Margin = new System.Windows.Forms.Padding(0);
            this.gb_DeviceInfo.Name = "gb_DeviceInfo";
            this.gb_DeviceInfo.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.gb_DeviceInfo.Size = new System.Drawing.Size(406, 499);
            this.gb_DeviceInfo.TabIndex = 0;
            this.gb_DeviceInfo.TabStop = false;
            this.gb_DeviceInfo.Text = "Modem CV61";
            // 
            // tlp_DeviceInfo
            // 
            this.tlp_DeviceInfo.AutoSize = true;
            this.tlp_DeviceInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_DeviceInfo.ColumnCount = 3;
            this.tlp_DeviceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DeviceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DeviceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DeviceInfo.Controls.Add(this.tb_InfoUpdated, 1, 2);
            this.tlp_DeviceInfo.Controls.Add(this.tb_Updated, 1, 1);
            this.tlp_DeviceInfo.Controls.Add(this.l_Jumpers, 0, 10);
            this.tlp_DeviceInfo.Controls.Add(this.l_GSMSignalLevel, 0, 9);
            this.tlp_DeviceInfo.Controls.Add(this.l_GSMUptime, 0, 8);
            this.tlp_DeviceInfo.Controls.Add(this.l_GSMStartups, 0, 7);
            this.tlp_DeviceInfo.Controls.Add(this.l_UpstreamSent, 0, 13);
            this.tlp_DeviceInfo.Controls.Add(this.l_UpstreamReceived, 0, 14);
            this.tlp_DeviceInfo.Controls.Add(this.l_DownstreamSent, 0, 15);
            this.tlp_DeviceInfo.Controls.Add(this.l_DownstreamReceived, 0, 16);
            this.tlp_DeviceInfo.Controls.Add(this.l_Uptime, 0, 6);
            this.tlp_DeviceInfo.Controls.Add(this.l_Startups, 0, 5);
            this.tlp_DeviceInfo.Controls.Add(this.l_DeviceSoftware, 0, 4);
            this.tlp_DeviceInfo.Controls.Add(this.l_InfoUpdated, 0, 2);
            this.tlp_DeviceInfo.Controls.Add(this.l_Updated, 0, 1);
            this.tlp_DeviceInfo.Controls.Add(this.tb_ComLastUpdated, 1, 0);
            this.tlp_DeviceInfo.Controls.Add(this.l_ComLastUpdated, 0, 0);
            this.tlp_DeviceInfo.Controls.Add(this.tlp_Traffic, 1, 12);
            this.tlp_DeviceInfo.Controls.Add(this.tlp_Jumpers, 1, 10);
            this.tlp_DeviceInfo.Controls.Add(this.tlp_PingTime, 1, 3);
            this.tlp_DeviceInfo.Controls.Add(this.l_PingTime, 0, 3);
            this.tlp_DeviceInfo.Controls.Add(this.b_Reset, 2, 3);
            this.tlp_DeviceInfo.Controls.Add(this.tb_GSMSignalLevel, 1, 9);
            this.tlp_DeviceInfo.Controls.Add(this.tb_GSMUptime, 1, 8);
            this.tlp_DeviceInfo.Controls.Add(this.tb_GSMStartups, 1, 7);
            this.tlp_DeviceInfo.Controls.Add(this.tb_Uptime, 1, 6);
            this.tlp_DeviceInfo.Controls.Add(this.tb_Startups, 1, 5);
            this.tlp_DeviceInfo.Controls.Add(this.tb_DeviceSoftware, 1, 4);
            this.tlp_DeviceInfo.Controls.Add(this.l_GSMSignalLevelLimits, 2, 9);
            this.tlp_DeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_DeviceInfo.Location = new System.Drawing.Point(6, 25);
            this.tlp_DeviceInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_DeviceInfo.Name = "tlp_DeviceInfo";
            this.tlp_DeviceInfo.RowCount = 17;
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlp_DeviceInfo.Size = new System.Drawing.Size(394, 468);
            this.tlp_DeviceInfo.TabIndex = 1;
            // 
            // tb_InfoUpdated
            // 
            this.tb_InfoUpdated.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_InfoUpdated.Location = new System.Drawing.Point(111, 60);
            this.tb_InfoUpdated.Margin = new System.Windows.Forms.Padding(0);
            this.tb_InfoUpdated.Name = "tb_InfoUpdated";
            this.tb_InfoUpdated.ReadOnly = true;
            this.tb_InfoUpdated.Size = new System.Drawing.Size(216, 20);
            this.tb_InfoUpdated.TabIndex = 7;
            // 
            // tb_Updated
            // 
            this.tb_Updated.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_Updated.Location = new System.Drawing.Point(111, 32);
            this.tb_Updated.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Updated.Name = "tb_Updated";
            this.tb_Updated.ReadOnly = true;
            this.tb_Updated.Size = new System.Drawing.Size(216, 20);
            this.tb_Updated.TabIndex = 5;
            // 
            // l_Jumpers
            // 
            this.l_Jumpers.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Jumpers.AutoSize = true;
            this.l_Jumpers.Location = new System.Drawing.Point(0, 287);
            this.l_Jumpers.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Jumpers.Name = "l_Jumpers";
            this.l_Jumpers.Size = new System.Drawing.Size(44, 13);
            this.l_Jumpers.TabIndex = 29;
            this.l_Jumpers.Text = "Jumper:";
            // 
            // l_GSMSignalLevel
            // 
            this.l_GSMSignalLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_GSMSignalLevel.AutoSize = true;
            this.l_GSMSignalLevel.Location = new System.Drawing.Point(0, 259);
            this.l_GSMSignalLevel.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_GSMSignalLevel.Name = "l_GSMSignalLevel";
            this.l_GSMSignalLevel.Size = new System.Drawing.Size(96, 13);
            this.l_GSMSignalLevel.TabIndex = 26;
            this.l_GSMSignalLevel.Text = "GSM signalniveau:";
            // 
            // l_GSMUptime
            // 
            this.l_GSMUptime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_GSMUptime.AutoSize = true;
            this.l_GSMUptime.Location = new System.Drawing.Point(0, 231);
            this.l_GSMUptime.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_GSMUptime.Name = "l_GSMUptime";
            this.l_GSMUptime.Size = new System.Drawing.Size(72, 13);
            this.l_GSMUptime.TabIndex = 24;
            this.l_GSMUptime.Text = "GSM oppetid:";
            // 
            // l_GSMStartups
            // 
            this.l_GSMStartups.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_GSMStartups.AutoSize = true;
            this.l_GSMStartups.Location = new System.Drawing.Point(0, 203);
            this.l_GSMStartups.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_GSMStartups.Name = "l_GSMStartups";
            this.l_GSMStartups.Size = new System.Drawing.Size(78, 13);
            this.l_GSMStartups.TabIndex = 22;
            this.l_GSMStartups.Text = "GSM opstarter:";
            // 
            // l_UpstreamSent
            // 
            this.l_UpstreamSent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_UpstreamSent.AutoSize = true;
            this.l_UpstreamSent.Location = new System.Drawing.Point(0, 363);
            this.l_UpstreamSent.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_UpstreamSent.Name = "l_UpstreamSent";
            this.l_UpstreamSent.Size = new System.Drawing.Size(63, 13);
            this.l_UpstreamSent.TabIndex = 42;
            this.l_UpstreamSent.Text = "GSM sendt:";
            // 
            // l_UpstreamReceived
            // 
            this.l_UpstreamReceived.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_UpstreamReceived.AutoSize = true;
            this.l_UpstreamReceived.Location = new System.Drawing.Point(0, 391);
            this.l_UpstreamReceived.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_UpstreamReceived.Name = "l_UpstreamReceived";
            this.l_UpstreamReceived.Size = new System.Drawing.Size(81, 13);
            this.l_UpstreamReceived.TabIndex = 45;
            this.l_UpstreamReceived.Text = "GSM modtaget:";
            // 
            // l_DownstreamSent
            // 
            this.l_DownstreamSent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_DownstreamSent.AutoSize = true;
            this.l_DownstreamSent.Location = new System.Drawing.Point(0, 419);
            this.l_DownstreamSent.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_DownstreamSent.Name = "l_DownstreamSent";
            this.l_DownstreamSent.Size = new System.Drawing.Size(72, 13);
            this.l_DownstreamSent.TabIndex = 48;
            this.l_DownstreamSent.Text = "RS485 sendt:";
            // 
            // l_DownstreamReceived
            // 
            this.l_DownstreamReceived.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_DownstreamReceived.AutoSize = true;
            this.l_DownstreamReceived.Location = new System.Drawing.Point(0, 447);
            this.l_DownstreamReceived.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_DownstreamReceived.Name = "l_DownstreamReceived";
            this.l_DownstreamReceived.Size = new System.Drawing.Size(90, 13);
            this.l_DownstreamReceived.TabIndex = 51;
            this.l_DownstreamReceived.Text = "RS485 modtaget:";
            // 
            // l_Uptime
            // 
            this.l_Uptime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Uptime.AutoSize = true;
            this.l_Uptime.Location = new System.Drawing.Point(0, 175);
            this.l_Uptime.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Uptime.Name = "l_Uptime";
            this.l_Uptime.Size = new System.Drawing.Size(47, 13);
            this.l_Uptime.TabIndex = 20;
            this.l_Uptime.Text = "Oppetid:";
            // 
            // l_Startups
            // 
            this.l_Startups.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Startups.AutoSize = true;
            this.l_Startups.Location = new System.Drawing.Point(0, 147);
            this.l_Startups.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Startups.Name = "l_Startups";
            this.l_Startups.Size = new System.Drawing.Size(53, 13);
            this.l_Startups.TabIndex = 18;
            this.l_Startups.Text = "Opstarter:";
            // 
            // l_DeviceSoftware
            // 
            this.l_DeviceSoftware.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_DeviceSoftware.AutoSize = true;
            this.l_DeviceSoftware.Location = new System.Drawing.Point(0, 119);
            this.l_DeviceSoftware.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_DeviceSoftware.Name = "l_DeviceSoftware";
            this.l_DeviceSoftware.Size = new System.Drawing.Size(52, 13);
            this.l_DeviceSoftware.TabIndex = 16;
            this.l_DeviceSoftware.Text = "Software:";
            // 
            // l_InfoUpdated
            // 
            this.l_InfoUpdated.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_InfoUpdated.AutoSize = true;
            this.l_InfoUpdated.Location = new System.Drawing.Point(0, 63);
            this.l_InfoUpdated.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_InfoUpdated.Name = "l_InfoUpdated";
            this.l_InfoUpdated.Size = new System.Drawing.Size(76, 13);
            this.l_InfoUpdated.TabIndex = 6;
            this.l_InfoUpdated.Text = "Info opdateret:";
            // 
            // l_Updated
            // 
            this.l_Updated.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Updated.AutoSize = true;
            this.l_Updated.Location = new System.Drawing.Point(0, 35);
            this.l_Updated.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Updated.Name = "l_Updated";
            this.l_Updated.Size = new System.Drawing.Size(57, 13);
            this.l_Updated.TabIndex = 4;
            this.l_Updated.Text = "Opdateret:";
            // 
            // tb_ComLastUpdated
            // 
            this.tb_ComLastUpdated.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_ComLastUpdated.Location = new System.Drawing.Point(111, 4);
            this.tb_ComLastUpdated.Margin = new System.Windows.Forms.Padding(0);
            this.tb_ComLastUpdated.Name = "tb_ComLastUpdated";
            this.tb_ComLastUpdated.ReadOnly = true;
            this.tb_ComLastUpdated.Size = new System.Drawing.Size(216, 20);
            this.tb_ComLastUpdated.TabIndex = 3;
            // 
            // l_ComLastUpdated
            // 
            this.l_ComLastUpdated.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_ComLastUpdated.AutoSize = true;
            this.l_ComLastUpdated.Location = new System.Drawing.Point(0, 7);
            this.l_ComLastUpdated.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_ComLastUpdated.Name = "l_ComLastUpdated";
            this.l_ComLastUpdated.Size = new System.Drawing.Size(81, 13);
            this.l_ComLastUpdated.TabIndex = 2;
            this.l_ComLastUpdated.Text = "Sidst opdateret:";
            // 
            // tlp_Traffic
            // 
            this.tlp_Traffic.AutoSize = true;
            this.tlp_Traffic.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Traffic.ColumnCount = 3;
            this.tlp_Traffic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Traffic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_Traffic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Traffic.Controls.Add(this.l_Bytes, 2, 0);
            this.tlp_Traffic.Controls.Add(this.l_Packets, 0, 0);
            this.tlp_Traffic.Controls.Add(this.tb_DownstreamBytesReceived, 2, 4);
            this.tlp_Traffic.Controls.Add(this.tb_DownstreamPackagesSent, 0, 3);
            this.tlp_Traffic.Controls.Add(this.tb_DownstreamPackagesReceived, 0, 4);
            this.tlp_Traffic.Controls.Add(this.tb_DownstreamBytesSent, 2, 3);
            this.tlp_Traffic.Controls.Add(this.tb_UpstreamBytesReceived, 2, 2);
            this.tlp_Traffic.Controls.Add(this.tb_UpstreamPackagesReceived, 0, 2);
            this.tlp_Traffic.Controls.Add(this.tb_UpstreamBytesSent, 2, 1);
            this.tlp_Traffic.Controls.Add(this.tb_UpstreamPackagesSent, 0, 1);
            this.tlp_Traffic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Traffic.Location = new System.Drawing.Point(111, 328);
            this.tlp_Traffic.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Traffic.Name = "tlp_Traffic";
            this.tlp_Traffic.RowCount = 5;
            this.tlp_DeviceInfo.SetRowSpan(this.tlp_Traffic, 5);
            this.tlp_Traffic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp_Traffic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp_Traffic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp_Traffic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp_Traffic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlp_Traffic.Size = new System.Drawing.Size(216, 140);
            this.tlp_Traffic.TabIndex = 39;
            // 
            // l_Bytes
            // 
            this.l_Bytes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Bytes.AutoSize = true;
            this.l_Bytes.Location = new System.Drawing.Point(118, 7);
            this.l_Bytes.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Bytes.Name = "l_Bytes";
            this.l_Bytes.Size = new System.Drawing.Size(36, 13);
            this.l_Bytes.TabIndex = 41;
            this.l_Bytes.Text = "Bytes:";
            // 
            // l_Packets
            // 
            this.l_Packets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_Packets.AutoSize = true;
            this.l_Packets.Location = new System.Drawing.Point(0, 7);
            this.l_Packets.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Packets.Name = "l_Packets";
            this.l_Packets.Size = new System.Drawing.Size(44, 13);
            this.l_Packets.TabIndex = 40;
            this.l_Packets.Text = "Pakker:";
            // 
            // tb_DownstreamBytesReceived
            // 
            this.tb_DownstreamBytesReceived.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_DownstreamBytesReceived.Location = new System.Drawing.Point(118, 116);
            this.tb_DownstreamBytesReceived.Margin = new System.Windows.Forms.Padding(0);
            this.tb_DownstreamBytesReceived.Name = "tb_DownstreamBytesReceived";
            this.tb_DownstreamBytesReceived.ReadOnly = true;
            this.tb_DownstreamBytesReceived.Size = new System.Drawing.Size(98, 20);
            this.tb_DownstreamBytesReceived.TabIndex = 53;
            this.tb_DownstreamBytesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_DownstreamPackagesSent
            // 
            this.tb_DownstreamPackagesSent.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_DownstreamPackagesSent.Location = new System.Drawing.Point(0, 88);
            this.tb_DownstreamPackagesSent.Margin = new System.Windows.Forms.Padding(0);
            this.tb_DownstreamPackagesSent.Name = "tb_DownstreamPackagesSent";
            this.tb_DownstreamPackagesSent.ReadOnly = true;
            this.tb_DownstreamPackagesSent.Size = new System.Drawing.Size(98, 20);
            this.tb_DownstreamPackagesSent.TabIndex = 49;
            this.tb_DownstreamPackagesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_DownstreamPackagesReceived
            // 
            this.tb_DownstreamPackagesReceived.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_DownstreamPackagesReceived.Location = new System.Drawing.Point(0, 116);
            this.tb_DownstreamPackagesReceived.Margin = new System.Windows.Forms.Padding(0);
            this.tb_DownstreamPackagesReceived.Name = "tb_DownstreamPackagesReceived";
            this.tb_DownstreamPackagesReceived.ReadOnly = true;
            this.tb_DownstreamPackagesReceived.Size = new System.Drawing.Size(98, 20);
            this.tb_DownstreamPackagesReceived.TabIndex = 52;
            this.tb_DownstreamPackagesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_DownstreamBytesSent
            // 
            this.tb_DownstreamBytesSent.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_DownstreamBytesSent.Location = new System.Drawing.Point(118, 88);
            this.tb_DownstreamBytesSent.Margin = new System.Windows.Forms.Padding(0);
            this.tb_DownstreamBytesSent.Name = "tb_DownstreamBytesSent";
            this.tb_DownstreamBytesSent.ReadOnly = true;
            this.tb_DownstreamBytesSent.Size = new System.Drawing.Size(98, 20);
            this.tb_DownstreamBytesSent.TabIndex = 50;
            this.tb_DownstreamBytesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_UpstreamBytesReceived
            // 
            this.tb_UpstreamBytesReceived.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_UpstreamBytesReceived.Location = new System.Drawing.Point(118, 60);
            this.tb_UpstreamBytesReceived.Margin = new System.Windows.Forms.Padding(0);
            this.tb_UpstreamBytesReceived.Name = "tb_UpstreamBytesReceived";
            this.tb_UpstreamBytesReceived.ReadOnly = true;
            this.tb_UpstreamBytesReceived.Size = new System.Drawing.Size(98, 20);
            this.tb_UpstreamBytesReceived.TabIndex = 47;
            this.tb_UpstreamBytesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_UpstreamPackagesReceived
            // 
            this.tb_UpstreamPackagesReceived.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_UpstreamPackagesReceived.Location = new System.Drawing.Point(0, 60);
            this.tb_UpstreamPackagesReceived.Margin = new System.Windows.Forms.Padding(0);
            this.tb_UpstreamPackagesReceived.Name = "tb_UpstreamPackagesReceived";
            this.tb_UpstreamPackagesReceived.ReadOnly = true;
            this.tb_UpstreamPackagesReceived.Size = new System.Drawing.Size(98, 20);
            this.tb_UpstreamPackagesReceived.TabIndex = 46;
            this.tb_UpstreamPackagesReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_UpstreamBytesSent
            // 
            this.tb_UpstreamBytesSent.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_UpstreamBytesSent.Location = new System.Drawing.Point(118, 32);
            this.tb_UpstreamBytesSent.Margin = new System.Windows.Forms.Padding(0);
            this.tb_UpstreamBytesSent.Name = "tb_UpstreamBytesSent";
            this.tb_UpstreamBytesSent.ReadOnly = true;
            this.tb_UpstreamBytesSent.Size = new System.Drawing.Size(98, 20);
            this.tb_UpstreamBytesSent.TabIndex = 44;
            this.tb_UpstreamBytesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_UpstreamPackagesSent
            // 
            this.tb_UpstreamPackagesSent.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_UpstreamPackagesSent.Location = new System.Drawing.Point(0, 32);
            this.tb_UpstreamPackagesSent.Margin = new System.Windows.Forms.Padding(0);
            this.tb_UpstreamPackagesSent.Name = "tb_UpstreamPackagesSent";
            this.tb_UpstreamPackagesSent.ReadOnly = true;
            this.tb_UpstreamPackagesSent.Size = new System.Drawing.Size(98, 20);
            this.tb_UpstreamPackagesSent.TabIndex = 43;
            this.tb_UpstreamPackagesSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tlp_Jumpers
            // 
            this.tlp_Jumpers.AutoSize = true;
            this.tlp_Jumpers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Jumpers.ColumnCount = 11;
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Jumpers.Controls.Add(this.si_Jumper4, 0, 0);
            this.tlp_Jumpers.Controls.Add(this.l_Jumper4, 0, 0);
            this.tlp_Jumpers.Controls.Add(this.l_Jumper3, 3, 0);
            this.tlp_Jumpers.Controls.Add(this.si_Jumper3, 4, 0);
            this.tlp_Jumpers.Controls.Add(this.l_Jumper2, 6, 0);
            this.tlp_Jumpers.Controls.Add(this.si_Jumper2, 7, 0);
            this.tlp_Jumpers.Controls.Add(this.l_Jumper1, 9, 0);
            this.tlp_Jumpers.Controls.Add(this.si_Jumper1, 10, 0);
            this.tlp_Jumpers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Jumpers.Location = new System.Drawing.Point(111, 280);
            this.tlp_Jumpers.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Jumpers.Name = "tlp_Jumpers";
            this.tlp_Jumpers.RowCount = 1;
            this.tlp_Jumpers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Jumpers.Size = new System.Drawing.Size(216, 28);
            this.tlp_Jumpers.TabIndex = 30;
            // 
            // si_Jumper4
            // 
            this.si_Jumper4.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.si_Jumper4.ColorOffline = System.Drawing.Color.Red;
            this.si_Jumper4.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_Jumper4.ColorOnline = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(0)));
            this.si_Jumper4.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_Jumper4.ColorUnknown = System.Drawing.Color.Empty;
            this.si_Jumper4.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_Jumper4.ColorWaiting = System.Drawing.Color.Empty;
            this.si_Jumper4.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_Jumper4.Location = new System.Drawing.Point(34, 9);
            this.si_Jumper4.Margin = new System.Windows.Forms.Padding(0);
            this.si_Jumper4.MaximumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper4.MinimumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper4.Name = "si_Jumper4";
            this.si_Jumper4.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unkown;
            this.si_Jumper4.Size = new System.Drawing.Size(9, 9);
            this.si_Jumper4.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off;
            this.si_Jumper4.TabIndex = 32;
            this.si_Jumper4.Text = "jumper 4";
            this.si_Jumper4.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.IOStatus;
            this.si_Jumper4.Waiting = false;
            // 
            // l_Jumper4
            // 
            this.l_Jumper4.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.l_Jumper4.AutoSize = true;
            this.l_Jumper4.Location = new System.Drawing.Point(0, 7);
            this.l_Jumper4.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Jumper4.Name = "l_Jumper4";
            this.l_Jumper4.Size = new System.Drawing.Size(24, 13);
            this.l_Jumper4.TabIndex = 31;
            this.l_Jumper4.Text = "W4";
            // 
            // l_Jumper3
            // 
            this.l_Jumper3.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.l_Jumper3.AutoSize = true;
            this.l_Jumper3.Location = new System.Drawing.Point(57, 7);
            this.l_Jumper3.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Jumper3.Name = "l_Jumper3";
            this.l_Jumper3.Size = new System.Drawing.Size(24, 13);
            this.l_Jumper3.TabIndex = 33;
            this.l_Jumper3.Text = "W3";
            // 
            // si_Jumper3
            // 
            this.si_Jumper3.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.si_Jumper3.ColorOffline = System.Drawing.Color.Red;
            this.si_Jumper3.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_Jumper3.ColorOnline = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(0)));
            this.si_Jumper3.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_Jumper3.ColorUnknown = System.Drawing.Color.Empty;
            this.si_Jumper3.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_Jumper3.ColorWaiting = System.Drawing.Color.Empty;
            this.si_Jumper3.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_Jumper3.Location = new System.Drawing.Point(91, 9);
            this.si_Jumper3.Margin = new System.Windows.Forms.Padding(0);
            this.si_Jumper3.MaximumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper3.MinimumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper3.Name = "si_Jumper3";
            this.si_Jumper3.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unkown;
            this.si_Jumper3.Size = new System.Drawing.Size(9, 9);
            this.si_Jumper3.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off;
            this.si_Jumper3.TabIndex = 34;
            this.si_Jumper3.Text = "jumper 3";
            this.si_Jumper3.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.IOStatus;
            this.si_Jumper3.Waiting = false;
            // 
            // l_Jumper2
            // 
            this.l_Jumper2.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.l_Jumper2.AutoSize = true;
            this.l_Jumper2.Location = new System.Drawing.Point(114, 7);
            this.l_Jumper2.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Jumper2.Name = "l_Jumper2";
            this.l_Jumper2.Size = new System.Drawing.Size(24, 13);
            this.l_Jumper2.TabIndex = 35;
            this.l_Jumper2.Text = "W2";
            // 
            // si_Jumper2
            // 
            this.si_Jumper2.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.si_Jumper2.ColorOffline = System.Drawing.Color.Red;
            this.si_Jumper2.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_Jumper2.ColorOnline = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(0)));
            this.si_Jumper2.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_Jumper2.ColorUnknown = System.Drawing.Color.Empty;
            this.si_Jumper2.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_Jumper2.ColorWaiting = System.Drawing.Color.Empty;
            this.si_Jumper2.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_Jumper2.Location = new System.Drawing.Point(148, 9);
            this.si_Jumper2.Margin = new System.Windows.Forms.Padding(0);
            this.si_Jumper2.MaximumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper2.MinimumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper2.Name = "si_Jumper2";
            this.si_Jumper2.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unkown;
            this.si_Jumper2.Size = new System.Drawing.Size(9, 9);
            this.si_Jumper2.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off;
            this.si_Jumper2.TabIndex = 36;
            this.si_Jumper2.Text = "jumper 2";
            this.si_Jumper2.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.IOStatus;
            this.si_Jumper2.Waiting = false;
            // 
            // l_Jumper1
            // 
            this.l_Jumper1.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.l_Jumper1.AutoSize = true;
            this.l_Jumper1.Location = new System.Drawing.Point(171, 7);
            this.l_Jumper1.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_Jumper1.Name = "l_Jumper1";
            this.l_Jumper1.Size = new System.Drawing.Size(24, 13);
            this.l_Jumper1.TabIndex = 37;
            this.l_Jumper1.Text = "W1";
            // 
            // si_Jumper1
            // 
            this.si_Jumper1.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.si_Jumper1.ColorOffline = System.Drawing.Color.Red;
            this.si_Jumper1.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_Jumper1.ColorOnline = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(0)));
            this.si_Jumper1.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_Jumper1.ColorUnknown = System.Drawing.Color.Empty;
            this.si_Jumper1.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_Jumper1.ColorWaiting = System.Drawing.Color.Empty;
            this.si_Jumper1.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_Jumper1.Location = new System.Drawing.Point(205, 9);
            this.si_Jumper1.Margin = new System.Windows.Forms.Padding(0);
            this.si_Jumper1.MaximumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper1.MinimumSize = new System.Drawing.Size(9, 9);
            this.si_Jumper1.Name = "si_Jumper1";
            this.si_Jumper1.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.Unkown;
            this.si_Jumper1.Size = new System.Drawing.Size(9, 9);
            this.si_Jumper1.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Off;
            this.si_Jumper1.TabIndex = 38;
            this.si_Jumper1.Text = "jumper 1";
            this.si_Jumper1.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.IOStatus;
            this.si_Jumper1.Waiting = false;
            // 
            // tlp_PingTime
            // 
            this.tlp_PingTime.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tlp_PingTime.AutoSize = true;
            this.tlp_PingTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_PingTime.ColumnCount = 7;
            this.tlp_PingTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_PingTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
            this.tlp_PingTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_PingTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_PingTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
            this.tlp_PingTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_PingTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_PingTime.Controls.Add(this.tb_PingTime, 0, 0);
            this.tlp_PingTime.Controls.Add(this.tb_PingMax, 6, 0);
            this.tlp_PingTime.Controls.Add(this.l_PingMax, 5, 0);
            this.tlp_PingTime.Controls.Add(this.tb_PingMin, 3, 0);
            this.tlp_PingTime.Controls.Add(this.l_PingMin, 2, 0);
            this.tlp_PingTime.Location = new System.Drawing.Point(111, 88);
            this.tlp_PingTime.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_PingTime.Name = "tlp_PingTime";
            this.tlp_PingTime.RowCount = 1;
            this.tlp_PingTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_PingTime.Size = new System.Drawing.Size(216, 20);
            this.tlp_PingTime.TabIndex = 9;
            // 
            // tb_PingTime
            // 
            this.tb_PingTime.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_PingTime.Location = new System.Drawing.Point(0, 0);
            this.tb_PingTime.Margin = new System.Windows.Forms.Padding(0);
            this.tb_PingTime.Name = "tb_PingTime";
            this.tb_PingTime.ReadOnly = true;
            this.tb_PingTime.Size = new System.Drawing.Size(40, 20);
            this.tb_PingTime.TabIndex = 10;
            // 
            // tb_PingMax
            // 
            this.tb_PingMax.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_PingMax.Location = new System.Drawing.Point(172, 0);
            this.tb_PingMax.Margin = new System.Windows.Forms.Padding(0);
            this.tb_PingMax.Name = "tb_PingMax";
            this.tb_PingMax.ReadOnly = true;
            this.tb_PingMax.Size = new System.Drawing.Size(44, 20);
            this.tb_PingMax.TabIndex = 14;
            // 
            // l_PingMax
            // 
            this.l_PingMax.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.l_PingMax.AutoSize = true;
            this.l_PingMax.Location = new System.Drawing.Point(132, 3);
            this.l_PingMax.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_PingMax.Name = "l_PingMax";
            this.l_PingMax.Size = new System.Drawing.Size(30, 13);
            this.l_PingMax.TabIndex = 13;
            this.l_PingMax.Text = "Max:";
            // 
            // tb_PingMin
            // 
            this.tb_PingMin.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_PingMin.Location = new System.Drawing.Point(84, 0);
            this.tb_PingMin.Margin = new System.Windows.Forms.Padding(0);
            this.tb_PingMin.Name = "tb_PingMin";
            this.tb_PingMin.ReadOnly = true;
            this.tb_PingMin.Size = new System.Drawing.Size(40, 20);
            this.tb_PingMin.TabIndex = 12;
            // 
            // l_PingMin
            // 
            this.l_PingMin.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.l_PingMin.AutoSize = true;
            this.l_PingMin.Location = new System.Drawing.Point(47, 3);
            this.l_PingMin.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_PingMin.Name = "l_PingMin";
            this.l_PingMin.Size = new System.Drawing.Size(27, 13);
            this.l_PingMin.TabIndex = 11;
            this.l_PingMin.Text = "Min:";
            // 
            // l_PingTime
            // 
            this.l_PingTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_PingTime.AutoSize = true;
            this.l_PingTime.Location = new System.Drawing.Point(0, 91);
            this.l_PingTime.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.l_PingTime.Name = "l_PingTime";
            this.l_PingTime.Size = new System.Drawing.Size(101, 13);
            this.l_PingTime.TabIndex = 8;
            this.l_PingTime.Text = "Pingtid (RTT)   [ms]:";
            // 
            // b_Reset
            // 
            this.b_Reset.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.b_Reset.Location = new System.Drawing.Point(337, 86);
            this.b_Reset.Margin = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.b_Reset.Name = "b_Reset";
            this.b_Reset.Size = new System.Drawing.Size(52, 23);
            this.b_Reset.TabIndex = 15;
            this.b_Reset.Text = "Nulstil";
            this.b_Reset.UseVisualStyleBackColor = true;
            this.b_Reset.Click += new System.EventHandler(this.UIOnReset);
            // 
            // tb_GSMSignalLevel
            // 
            this.tb_GSMSignalLevel.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_GSMSignalLevel.Location = new System.Drawing.Point(111, 256);
            this.tb_GSMSignalLevel.Margin = new System.Windows.Forms.Padding(0);
            this.tb_GSMSignalLevel.Name = "tb_GSMSignalLevel";
            this.tb_GSMSignalLevel.ReadOnly = true;
            this.tb_GSMSignalLevel.Size = new System.Drawing.Size(216, 20);
            this.tb_GSMSignalLevel.TabIndex = 27;
            // 
            // tb_GSMUptime
            // 
            this.tb_GSMUptime.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_GSMUptime.Location = new System.Drawing.Point(111, 228);
            this.tb_GSMUptime.Margin = new System.Windows.Forms.Padding(0);
            this.tb_GSMUptime.Name = "tb_GSMUptime";
            this.tb_GSMUptime.ReadOnly = true;
            this.tb_GSMUptime.Size = new System.Drawing.Size(216, 20);
            this.tb_GSMUptime.TabIndex = 25;
            // 
            // tb_GSMStartups
            // 
            this.tb_GSMStartups.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_GSMStartups.Location = new System.Drawing.Point(111, 200);
            this.tb_GSMStartups.Margin = new System.Windows.Forms.Padding(0);
            this.tb_GSMStartups.Name = "tb_GSMStartups";
            this.tb_GSMStartups.ReadOnly = true;
            this.tb_GSMStartups.Size = new System.Drawing.Size(216, 20);
            this.tb_GSMStartups.TabIndex = 23;
            // 
            // tb_Uptime
            // 
            this.tb_Uptime.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_Uptime.Location = new System.Drawing.Point(111, 172);
            this.tb_Uptime.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Uptime.Name = "tb_Uptime";
            this.tb_Uptime.ReadOnly = true;
            this.tb_Uptime.Size = new System.Drawing.Size(216, 20);
            this.tb_Uptime.TabIndex = 21;
            // 
            // tb_Startups
            // 
            this.tb_Startups.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_Startups.Location = new System.Drawing.Point(111, 144);
            this.tb_Startups.Margin = new System.Windows.Forms.Padding(0);
            this.tb_Startups.Name = "tb_Startups";
            this.tb_Startups.ReadOnly = true;
            this.tb_Startups.Size = new System.Drawing.Size(216, 20);
            this.tb_Startups.TabIndex = 19;
            // 
            // tb_DeviceSoftware
            // 
            this.tb_DeviceSoftware.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.tb_DeviceSoftware.Location = new System.Drawing.Point(111, 116);
            this.tb_DeviceSoftware.Margin = new System.Windows.Forms.Padding(0);
            this.tb_DeviceSoftware.Name = "tb_DeviceSoftware";
            this.tb_DeviceSoftware.ReadOnly = true;
            this.tb_DeviceSoftware.Size = new System.Drawing.Size(216, 20);
            this.tb_DeviceSoftware.TabIndex = 17;
            // 
            // l_GSMSignalLevelLimits
            // 
            this.l_GSMSignalLevelLimits.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_GSMSignalLevelLimits.AutoSize = true;
            this.l_GSMSignalLevelLimits.Location = new System.Drawing.Point(337, 259);
            this.l_GSMSignalLevelLimits.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.l_GSMSignalLevelLimits.Name = "l_GSMSignalLevelLimits";
            this.l_GSMSignalLevelLimits.Size = new System.Drawing.Size(34, 13);
            this.l_GSMSignalLevelLimits.TabIndex = 28;
            this.l_GSMSignalLevelLimits.Text = "(0-31)";
            // 
            // dcCV61DeviceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.gb_DeviceInfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "dcCV61DeviceInfo";
            this.Size = new System.Drawing.Size(406, 499);
            this.gb_DeviceInfo.ResumeLayout(false);
            this.gb_DeviceInfo.PerformLayout();
            this.tlp_DeviceInfo.ResumeLayout(false);
            this.tlp_DeviceInfo.PerformLayout();
            this.tlp_Traffic.ResumeLayout(false);
            this.tlp_Traffic.PerformLayout();
            this.tlp_Jumpers.ResumeLayout(false);
            this.tlp_Jumpers.PerformLayout();
            this.tlp_PingTime.ResumeLayout(false);
            this.tlp_PingTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Designer Fields

        /// <summary>
        /// Designer container that Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gb_DeviceInfo;
        private System.Windows.Forms.TableLayoutPanel tlp_DeviceInfo;
        private System.Windows.Forms.Label l_ComLastUpdated;
        private System.Windows.Forms.Label l_Jumpers;
        private System.Windows.Forms.Label l_GSMSignalLevel;
        private System.Windows.Forms.Label l_GSMUptime;
        private System.Windows.Forms.Label l_GSMStartups;
        private System.Windows.Forms.Label l_UpstreamSent;
        private System.Windows.Forms.Label l_UpstreamReceived;
        private System.Windows.Forms.Label l_DownstreamSent;
        private System.Windows.Forms.Label l_DownstreamReceived;
        private System.Windows.Forms.Label l_Uptime;
        private System.Windows.Forms.Label l_Startups;
        private System.Windows.Forms.Label l_DeviceSoftware;
        private System.Windows.Forms.Label l_InfoUpdated;
        private System.Windows.Forms.Label l_Updated;
        private System.Windows.Forms.TextBox tb_ComLastUpdated;
        private System.Windows.Forms.TableLayoutPanel tlp_Traffic;
        private System.Windows.Forms.Label l_Bytes;
        private System.Windows.Forms.Label l_Packets;
        private System.Windows.Forms.TableLayoutPanel tlp_Jumpers;
        private System.Windows.Forms.Label l_Jumper4;
        private System.Windows.Forms.Label l_Jumper3;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_Jumper4;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_Jumper3;
        private System.Windows.Forms.Label l_Jumper2;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_Jumper2;
        private System.Windows.Forms.Label l_Jumper1;
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator si_Jumper1;
        private System.Windows.Forms.TableLayoutPanel tlp_PingTime;
        private System.Windows.Forms.TextBox tb_PingTime;
        private System.Windows.Forms.Label l_PingTime;
        private System.Windows.Forms.TextBox tb_PingMax;
        private System.Windows.Forms.Label l_PingMax;
        private System.Windows.Forms.TextBox tb_PingMin;
        private System.Windows.Forms.Label l_PingMin;
        private System.Windows.Forms.Button b_Reset;
        private System.Windows.Forms.TextBox tb_InfoUpdated;
        private System.Windows.Forms.TextBox tb_Updated;
        private System.Windows.Forms.TextBox tb_DownstreamBytesReceived;
        private System.Windows.Forms.TextBox tb_DownstreamPackagesSent;
        private System.Windows.Forms.TextBox tb_DownstreamPackagesReceived;
        private System.Windows.Forms.TextBox tb_DownstreamBytesSent;
        private System.Windows.Forms.TextBox tb_UpstreamBytesReceived;
        private System.Windows.Forms.TextBox tb_UpstreamPackagesReceived;
        private System.Windows.Forms.TextBox tb_UpstreamBytesSent;
        private System.Windows.Forms.TextBox tb_UpstreamPackagesSent;
        private System.Windows.Forms.TextBox tb_GSMSignalLevel;
        private System.Windows.Forms.TextBox tb_GSMUptime;
        private System.Windows.Forms.TextBox tb_GSMStartups;
        private System.Windows.Forms.TextBox tb_Uptime;
        private System.Windows.Forms.TextBox tb_Startups;
        private System.Windows.Forms.TextBox tb_DeviceSoftware;
        private System.Windows.Forms.Label l_GSMSignalLevelLimits;

        #endregion

        #region IDetailsControl Implementation

        /// <summary>
        /// Explicit implementation that forwards to Control.Visible; unlike UpdateControls, it is
        /// not marshalled, so callers must already be on the UI thread.
        /// </summary>
        bool IDWDetailsControl.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        /// <summary>
        /// Forwards to Control.Enabled with the same threading requirement as Visible above.
        /// </summary>
        bool IDWDetailsControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        #endregion
    }
}
