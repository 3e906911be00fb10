#region Using directives

// System
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;

// Unilock Common
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

// SharedLibrary
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.TypeExtensions;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
    /// <summary>Display panel for IP units.</summary>
    public sealed partial class dcIPDeviceInfo : UserControl, IDWDetailsControl
    {
        /// <summary>Firmware version for CV72 ver 1.</summary>
        private const string FIRMWARE_CV72V1 = "TOT101";
        /// <summary>Firmware version for CV72 ver 2.</summary>
        private const string FIRMWARE_CV72V2 = "PIC135";
        /// <summary>Software version for CV17.</summary>
        private const string SOFTWARE_CV17 = "PIC136";
        /// <summary>Software file for CV72 ver 2.</summary>
        private const string SOFTWARE_CV72V2_FILE = "PIC135.HEX";
        /// <summary>Software file for CV17.</summary>
        private const string SOFTWARE_CV17_FILE = "PIC136.HEX";

        /// <summary><see cref="Locality"/> object ID of the device which information is currently active on the display</summary>
        private long m_LocalityOID;
        /// <summary>The type of the IP device.</summary>
        private IPDeviceType m_DeviceType;
        /// <summary>
        /// Holds the update state the device reported in the last poll.
        /// UpdateIpDeviceInfoProtocolV2 may lower it to NoUpdate, and UiOnUpdate picks its dialog
        /// from this cached value.
        /// </summary>
        private SoftwareUpdateNumber m_SoftwareUpdateStatus = SoftwareUpdateNumber.NoUpdate;
        /// <summary>
        /// Revision date of the software now on the device. It is compared with
        /// m_NewSoftwareRevision to choose the software text and colour, and to decide whether the
        /// update prompts carry the older-version warning.
        /// </summary>
        private DateTime m_DeviceSoftwareRevision = DateTime.MinValue;
        /// <summary>
        /// Revision date of the software on offer. A poll that reports DateTime.MinValue keeps the
        /// date from an earlier poll. A year above 2200 resets it to MinValue.
        /// </summary>
        private DateTime m_NewSoftwareRevision = DateTime.MinValue;
        /// <summary>
        /// Copied from each protocol V2 poll. During UpdateStarted a true value disables the update
        /// button and marks the software text "Fast+Inst." instead of "Slow".
        /// </summary>
        private bool m_QuickFirmwareUploadInProgress;

        #region Ctor

        /// <summary>Initializes a new instance of the dcIPDeviceInfo class.</summary>
        public dcIPDeviceInfo()
        {
            // Must come before the DeviceType assignment below, because the setter writes to
            // labels and the group box created here.
            InitializeComponent();

            // Performance tweaks
            DoubleBuffered = true;

            // Unknown matches no case in the setter's switch, so the designer captions stay as
            // they are. Whether the setter gets past its equality check depends on Unknown's value
            // compared with the field's default.
            DeviceType = IPDeviceType.Unknown;
        }

        #endregion

        #region Events
        /// <summary>Use to subscribe to the reset button pressed event.</summary>
        public event Action ResetPingTimes;

        /// <summary>Use to subscribe to the show webpage button pressed event.</summary>
        public event Action OnShowWebPage;
        #endregion


        #region Public properties
        /// <summary>Gets or sets the device type as <see cref="IPDeviceType"/>.</summary>
        public IPDeviceType DeviceType
        {
            get { return m_DeviceType; }

            set
            {
                // An unchanged type returns at once, so the captions are rewritten only when the
                // type actually changes.
                if (m_DeviceType == value)
                    return;

                // GetHexFileName later reads this field to pick the expected software file name
                // for the no-file and up-to-date messages.
                m_DeviceType = value;

                // Only CV72 and CV17 set captions. Any other type leaves the texts set by the
                // previous type or by the designer.
                switch (m_DeviceType)
                {
                    // CV72 labels the upstream counters as Ethernet and the downstream counters as
                    // RS485. It also renames the group box and the time label.
                    case IPDeviceType.CV72:
                        gb_DeviceInfo.Text = "COM Server CV72";
                        l_Time.Text = "Tid i CV72:";
                        l_UpstreamSent.Text = "Ethernet sendt:";
                        l_UpstreamReceived.Text = "Ethernet modtaget:";
                        l_DownstreamSent.Text = "RS485 sendt:";
                        l_DownstreamReceived.Text = "RS485 modtaget:";
                        break;
                    // CV17 shares the Ethernet upstream captions with CV72 but labels the
                    // downstream counters as GSM data.
                    case IPDeviceType.CV17:
                        gb_DeviceInfo.Text = "Modem CV17";
                        l_Time.Text = "Tid i CV17:";
                        l_UpstreamSent.Text = "Ethernet sendt:";
                        l_UpstreamReceived.Text = "Ethernet modtaget:";
                        l_DownstreamSent.Text = "GSM data sendt:";
                        l_DownstreamReceived.Text = "GSM data modtaget:";
                        break;
                }
            }
        }
        #endregion

        #region IDWDetailsControl
        /// <summary>
        /// (See: <see cref="IDWDetailsControl.UpdateControls"/>)<br></br>
        /// Passes the general polling information from the server to all controls.<br></br>
        /// Populates the control with data contained in the <paramref name="pollingObject"/> object.
        /// </summary>
        /// <param name="pollingObject">(See: <see cref="IDWDetailsControl.UpdateControls"/>)</param>
        public void UpdateControls(PLPollerObject pollingObject)
        {
            // An exception from the cast or the dispatch is traced here and does not reach the
            // caller.
            try
            {
                // A polling object of any other type gives null. The method then does nothing, and
                // the previous values stay on screen.
                var ipDeviceInfo = pollingObject as IPLIPDeviceInfo;

                if (ipDeviceInfo != null)
                {
                    // Saved before the display update, because the update handlers and
                    // CheckForNewSoftwareRequest send this OID to the poller.
                    m_LocalityOID = ipDeviceInfo.OID;
                    // The three updates go as one delegate to SafeInvoker.Call with this control.
                    // They run in the order shown: network info, then counters, then ping times.
                    SafeInvoker.Call(
                        new Action(delegate
                        {
                            // Picks one of three field layouts from the device's software string.
                            // It also refreshes the cached update state that the update button
                            // relies on.
                            UpdateIpDeviceInfo(ipDeviceInfo.IPDeviceInfo);
                            // Fills the four upstream and four downstream counter boxes.
                            UpdateDataCounters(ipDeviceInfo.DataCounters);
                            // Fills the current, minimum and maximum ping time boxes.
                            UpdatePingTimes(ipDeviceInfo.PingTimes);
                        }), this);
                }
            }
            catch (Exception ex)
            {
                // Traced only. The display keeps whatever state it reached before the failure.
                SyvotoTrace.Tracer.TraceError("Exception  {0}", ex.ToString());
            }
        }

        /// <summary>(See: <see cref="IDWDetailsControl.ClearControls"/>)<br></br>Clears all controls.</summary>
        public void ClearControls()
        {
            // Exceptions are traced, as in UpdateControls.
            try
            {
                // The three clear steps run in one delegate, in the same grouping as
                // UpdateControls.
                SafeInvoker.Call(
                    new Action(delegate
                    {
                        // Clears only the nine text fields listed in ClearIpDeviceInfo. Type,
                        // hostname, domain, registered and DNS fields, update status and radio
                        // buttons keep their last values.
                        ClearIpDeviceInfo();
                        ClearDataCounters();
                        ClearPingTimes();
                    }), this);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("Exception  {0}", ex.ToString());
            }
        }

        /// <summary>Gets or sets whether the control is visible.</summary>
        bool IDWDetailsControl.Visible
        {
            // This explicit interface property forwards to the UserControl's own Visible, so both
            // views report the same state.
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>Gets or sets whether the control is enabled.</summary>
        bool IDWDetailsControl.Enabled
        {
            // Forwards to the UserControl's own Enabled, in the same way as Visible.
            get { return Enabled; }
            set { Enabled = value; }
        }

        #endregion

        #region UI Handling

        /// <summary>Handles the reset button click event.</summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Data associated with the event.</param>
        private void UiOnReset(object sender, EventArgs e)
        {
            // Exceptions thrown by a subscriber are traced rather than passed back into the button
            // click.
            try
            {
                // The null check skips the call when nobody has subscribed. Any ping reset is left
                // to the subscriber.
                if (ResetPingTimes != null)
                    ResetPingTimes();
            }
            catch (Exception ex)
            {
                // Traced only. The user sees no message.
                SyvotoTrace.Tracer.TraceError("Exception  {0}", ex.ToString());
            }
        }

        /// <summary>Handles the update button click event.</summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Data associated with the event.</param>
        private void UiOnUpdate(object sender, EventArgs e)
        {
            // Only starts a background request and returns at once. The switch below works on the
            // status cached from the last UpdateControls, not on the reply to this request.
            CheckForNewSoftwareRequest();

            // ValidatingUpdate, UpdatingImage and any value not listed show no dialog. In
            // ValidatingUpdate and UpdatingImage the protocol V2 layout disables the button
            // anyway.
            switch (m_SoftwareUpdateStatus)
            {
                // Shows the current revision and where the software file is expected.
                case SoftwareUpdateNumber.NoUpdate:
                    HandleNoUpdate();
                    break;
                // Prompts and, on Yes, asks the poller for the quick firmware update for this
                // locality.
                case SoftwareUpdateNumber.UpdateStarted:
                    HandleUpdateStarted();
                    break;
                // Prompts and, on Yes, asks the poller to install the device firmware for this
                // locality.
                case SoftwareUpdateNumber.Valid:
                    HandleImageValid();
                    break;
                // Explains that no software file was found and where it should be placed.
                case SoftwareUpdateNumber.FileNotFound:
                    HandleFileNotFound();
                    break;
                // Shows a plain message, with no action sent to the poller.
                case SoftwareUpdateNumber.Unknown:
                    UMessageBox.Show("Status på software opdatering er ukendt", "Ukendt status");
                    break;
            }
        }

        /// <summary>Handles the show webpage button click event.</summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Data associated with the event.</param>
        private void UiOnShowWebPage(object sender, EventArgs e)
        {
            // Raised without arguments. What to open is up to the subscriber.
            if (OnShowWebPage != null)
                OnShowWebPage();
        }
        #endregion

        #region IP Device Info

        /// <summary>
        /// Updates the IP device information fields.
        /// </summary>
        /// <param name="deviceNetInfo">The device network infomation object.</param>
        private void UpdateIpDeviceInfo(IPDeviceNetworkInfomation deviceNetInfo)
        {
            // Check if this is a CV72 ver 1
            if (deviceNetInfo.Software.ToString().Contains(FIRMWARE_CV72V1))
            {
                // Checked first, so a software string that contains both firmware markers is
                // treated as version 1.
                UpdateIpDeviceInfoCv72V1(deviceNetInfo);
                return;
            }

            // Check if this is a CV72 ver 2
            if (deviceNetInfo.Software.ToString().Contains(FIRMWARE_CV72V2) ||
                deviceNetInfo.Software.DeviceType == ULDeviceType.V2_IPUnit)
            {
                // Either the version 2 firmware marker in the software string or a V2_IPUnit
                // device type selects the protocol V2 layout.
                UpdateIpDeviceInfoProtocolV2(deviceNetInfo);
                return;
            }

            // Any other software blanks every field and hides the update button.
            UpdateIpDeviceInfoEmpty();
        }

        /// <summary>Update all controls with an empty string.</summary>
        private void UpdateIpDeviceInfoEmpty()
        {
            // The same empty string goes to every text field below.
            var s = string.Empty;

            PollerControlsUpdater.UpdateText(tb_ComLastUpdate, s);
            PollerControlsUpdater.UpdateText(tb_DeviceType, s);
            PollerControlsUpdater.UpdateText(tb_DeviceSoftware, s);
            PollerControlsUpdater.UpdateText(tb_ServerName, s);
            PollerControlsUpdater.UpdateText(tb_Hostname, s);
            PollerControlsUpdater.UpdateText(tb_Domain, s);
            PollerControlsUpdater.UpdateText(tb_RegisteredAddress, s);
            PollerControlsUpdater.UpdateText(tb_RegisteredDNSName, s);

            // Both IP radio buttons are set to false, so neither addressing mode appears selected.
            PollerControlsUpdater.UpdateRadioButton(rb_StaticIP, false);
            PollerControlsUpdater.UpdateRadioButton(rb_DynamicIP, false);
            PollerControlsUpdater.UpdateText(tb_IPAddress, s);
            PollerControlsUpdater.UpdateText(tb_IPPort, s);
            PollerControlsUpdater.UpdateText(tb_IPNetmask, s);
            PollerControlsUpdater.UpdateText(tb_IPGateway, s);

            // Both DNS radio buttons are cleared, in the same way.
            PollerControlsUpdater.UpdateRadioButton(rb_StaticDNS, false);
            PollerControlsUpdater.UpdateRadioButton(rb_DynamicDNS, false);
            PollerControlsUpdater.UpdateText(tb_DNSAddress, s);

            PollerControlsUpdater.UpdateText(tb_Time, s);
            PollerControlsUpdater.UpdateText(tb_Uptime, s);
            // The status text is emptied, but unlike the button the status box stays visible.
            PollerControlsUpdater.UpdateText(tb_UpdateStatus, s);

            // Enables again the fields that the version 1 layout disables, so a device switch does
            // not leave them greyed out.
            PollerControlsUpdater.EnableControl(tb_Hostname, true);
            PollerControlsUpdater.EnableControl(l_Hostname, true);
            PollerControlsUpdater.EnableControl(tb_Domain, true);
            PollerControlsUpdater.EnableControl(l_Domain, true);
            PollerControlsUpdater.EnableControl(tb_RegisteredAddress, true);
            PollerControlsUpdater.EnableControl(l_RegisteredAddress, true);
            PollerControlsUpdater.EnableControl(tb_RegisteredDNSName, true);
            PollerControlsUpdater.EnableControl(l_RegisteredDNSName, true);
            PollerControlsUpdater.EnableControl(tb_DNSAddress, true);
            PollerControlsUpdater.EnableControl(l_DNSAddress, true);

            // Hidden because this layout has no update state to act on.
            b_Update.Visible = false;
        }

        /// <summary>
        /// Updates the IP device information fields for protocol V2.
        /// </summary>
        /// <param name="deviceNetInfo">The device network infomation object.</param>
        private void UpdateIpDeviceInfoProtocolV2(IPDeviceNetworkInfomation deviceNetInfo)
        {
            #region IP
            // Data maintable
            PollerControlsUpdater.UpdateText(tb_ComLastUpdate, deviceNetInfo.LastUpdate.FormatWithEmptyConstantValues(true));
            // GetDeviceType gives an empty string when the software string is null or empty.
            PollerControlsUpdater.UpdateText(tb_DeviceType, GetDeviceType(deviceNetInfo));
            PollerControlsUpdater.UpdateText(tb_ServerName, deviceNetInfo.Servername);
            PollerControlsUpdater.UpdateText(tb_Hostname, deviceNetInfo.Hostname);
            PollerControlsUpdater.UpdateText(tb_Domain, deviceNetInfo.Domain);
            PollerControlsUpdater.UpdateText(tb_RegisteredAddress, deviceNetInfo.RegisteredAddress);
            PollerControlsUpdater.UpdateText(tb_RegisteredDNSName, deviceNetInfo.RegisteredDnsName);

            // IP info
            PollerControlsUpdater.UpdateRadioButton(rb_StaticIP, deviceNetInfo.StaticIP);
            PollerControlsUpdater.UpdateRadioButton(rb_DynamicIP, deviceNetInfo.DynamicIP);
            PollerControlsUpdater.UpdateText(tb_IPAddress, deviceNetInfo.IP == "255.255.255.255" ? string.Empty : deviceNetInfo.IP);
            // The port is shown exactly as the device reported it.
            PollerControlsUpdater.UpdateText(tb_IPPort, deviceNetInfo.Port);
            PollerControlsUpdater.UpdateText(tb_IPNetmask, deviceNetInfo.SubnetMask == "255.255.255.255" ? string.Empty : deviceNetInfo.SubnetMask);
            PollerControlsUpdater.UpdateText(tb_IPGateway, deviceNetInfo.Gateway == "255.255.255.255" ? string.Empty : deviceNetInfo.Gateway);

            // DNS
            PollerControlsUpdater.UpdateRadioButton(rb_StaticDNS, deviceNetInfo.StaticDNS);
            PollerControlsUpdater.UpdateRadioButton(rb_DynamicDNS, deviceNetInfo.DynamicDNS);
            PollerControlsUpdater.UpdateText(tb_DNSAddress, deviceNetInfo.DnsAddress);

            // Lower
            PollerControlsUpdater.UpdateText(tb_Time, deviceNetInfo.DeviceTime.FormatWithEmptyConstantValues(true));
            // Uptime is formatted with ToStringUTFormat, and both times with
            // FormatWithEmptyConstantValues.
            PollerControlsUpdater.UpdateText(tb_Uptime, deviceNetInfo.Uptime.ToStringUTFormat());
            #endregion

            #region Update Software
            // Starts from the device's own status. The two checks below may lower it to NoUpdate
            // before it is displayed.
            m_SoftwareUpdateStatus = deviceNetInfo.FirmwareUpdateStatus;
            // Taken from the software info on every poll, unlike the new revision, which keeps its
            // earlier value.
            m_DeviceSoftwareRevision = deviceNetInfo.Software.RevisionDate;
            // A MinValue revision in this poll does not overwrite a date kept from an earlier
            // poll.
            if (deviceNetInfo.NewSoftwareRevision != DateTime.MinValue)
                m_NewSoftwareRevision = deviceNetInfo.NewSoftwareRevision;

            // If someone uses 2xx for future years, then we disable update checking ... 
            if (m_NewSoftwareRevision.Year > 2200)
                m_NewSoftwareRevision = DateTime.MinValue;
            
            // Read below only in the UpdateStarted case, where it sets both the button state and
            // the text suffix.
            m_QuickFirmwareUploadInProgress = deviceNetInfo.QuickFirmwareUploadInProgress;

            // Both are shown again here because the version 1 layout hides them.
            b_Update.Visible = true;
            tb_UpdateStatus.Visible = true;

            // Black unless an update state below selects red or orange.
            var swForeColor = Color.Black;

            // Equal revision dates mean there is nothing to install, so Valid or UpdateStarted
            // becomes NoUpdate and shows OK. FileNotFound is kept, so the missing file is still
            // reported.
            if (m_DeviceSoftwareRevision == m_NewSoftwareRevision && m_SoftwareUpdateStatus != SoftwareUpdateNumber.FileNotFound)
                m_SoftwareUpdateStatus = SoftwareUpdateNumber.NoUpdate;

            // If the new software revision is unset or implausibly old, ignore
            if (m_NewSoftwareRevision.Year < 2010 && m_SoftwareUpdateStatus != SoftwareUpdateNumber.FileNotFound)
                m_SoftwareUpdateStatus = SoftwareUpdateNumber.NoUpdate;

            // The default text is the raw software string. The update cases replace it with "old
            // --> new (state)".
            var swText = deviceNetInfo.Software.ToString();

            switch (m_SoftwareUpdateStatus)
            {
                // OK with the button enabled, so a click shows the up-to-date message.
                case SoftwareUpdateNumber.NoUpdate:
                    tb_UpdateStatus.Text = "OK";
                    b_Update.Enabled = true;
                    break;

                case SoftwareUpdateNumber.UpdateStarted:
                    // The reported progress is shown with a percent sign. For example, 42 shows
                    // "42 %".
                    tb_UpdateStatus.Text = $"{deviceNetInfo.SoftwareUpdatePercentage} %";
                    // Shows the current revision, then the offered one, then "Fast+Inst." for a
                    // quick upload or "Slow" otherwise.
                    swText = $"{deviceNetInfo.Software.RevisionDate.FormatTime_YMD_Compact()} --> {m_NewSoftwareRevision.FormatTime_YMD_Compact()} ({(m_QuickFirmwareUploadInProgress ? "Fast+Inst." : "Slow")})";
                    // A quick upload in progress disables the button. During a slow upload the
                    // button stays enabled, so the user can request the quick path.
                    b_Update.Enabled = !m_QuickFirmwareUploadInProgress;

                    // Red when the offer is newer. Otherwise orange, since equal revisions were
                    // already turned into NoUpdate above.
                    if (m_DeviceSoftwareRevision < m_NewSoftwareRevision)
                        swForeColor = Color.Red;
                    else
                        swForeColor = Color.Orange;

                    break;

                case SoftwareUpdateNumber.ValidatingUpdate:
                // Both states show 100 %, but only Valid enables the button. ValidatingUpdate
                // keeps it disabled until validation ends.
                case SoftwareUpdateNumber.Valid:
                    tb_UpdateStatus.Text = "100 %";
                    b_Update.Enabled = (m_SoftwareUpdateStatus == SoftwareUpdateNumber.Valid);

                    // A newer offer is shown in red and marked Ready. An older one is shown in
                    // orange and marked Downgrade.
                    if (m_DeviceSoftwareRevision < m_NewSoftwareRevision)
                    {
                        swForeColor = Color.Red;
                        swText = $"{deviceNetInfo.Software.RevisionDate.FormatTime_YMD_Compact()} --> {m_NewSoftwareRevision.FormatTime_YMD_Compact()} (Ready)";
                    }
                    else
                    {
                        swForeColor = Color.Orange;
                        swText = $"{deviceNetInfo.Software.RevisionDate.FormatTime_YMD_Compact()} --> {m_NewSoftwareRevision.FormatTime_YMD_Compact()} (Downgrade)";
                    }

                    break;

                // The image is being installed, so the button is disabled and the text is marked
                // Install.
                case SoftwareUpdateNumber.UpdatingImage:
                    tb_UpdateStatus.Text = "100 %";
                    b_Update.Enabled = false;
                    swText = $"{deviceNetInfo.Software.RevisionDate.FormatTime_YMD_Compact()} --> {m_NewSoftwareRevision.FormatTime_YMD_Compact()} (Install)";

                    // Uses the same colour rule as the other update states: red for a newer offer,
                    // orange otherwise.
                    if (m_DeviceSoftwareRevision < m_NewSoftwareRevision)
                        swForeColor = Color.Red;
                    else
                        swForeColor = Color.Orange;

                    break;

                // NoFile keeps the button enabled, so a click explains where the file is expected.
                case SoftwareUpdateNumber.FileNotFound:
                    tb_UpdateStatus.Text = "NoFile";
                    b_Update.Enabled = true;
                    break;
            }

            // Written once after the switch, so text and colour always change together. NoUpdate
            // and FileNotFound keep the raw software string in black.
            PollerControlsUpdater.UpdateTextWithForeColor(tb_DeviceSoftware, swText, swForeColor);
            #endregion

            #region Enable/Disable specific fields
            // Re-enables the fields that the version 1 layout disables.
            PollerControlsUpdater.EnableControl(tb_Hostname, true);
            PollerControlsUpdater.EnableControl(l_Hostname, true);
            PollerControlsUpdater.EnableControl(tb_Domain, true);
            PollerControlsUpdater.EnableControl(l_Domain, true);
            PollerControlsUpdater.EnableControl(tb_RegisteredAddress, true);
            PollerControlsUpdater.EnableControl(l_RegisteredAddress, true);
            PollerControlsUpdater.EnableControl(tb_RegisteredDNSName, true);
            PollerControlsUpdater.EnableControl(l_RegisteredDNSName, true);
            PollerControlsUpdater.EnableControl(tb_DNSAddress, true);
            PollerControlsUpdater.EnableControl(l_DNSAddress, true);
            #endregion
        }

        /// <summary>Updates the IP device information fields for CV72 version 1.</summary>
        /// <param name="deviceNetInfo">The device network infomation object.</param>
        private void UpdateIpDeviceInfoCv72V1(IPDeviceNetworkInfomation deviceNetInfo)
        {
            #region IP
            // Data maintable
            PollerControlsUpdater.UpdateText(tb_ComLastUpdate, deviceNetInfo.LastUpdate.FormatWithEmptyConstantValues(true));
            // Version 1 shows a fixed type string instead of the name derived from the software
            // type.
            PollerControlsUpdater.UpdateText(tb_DeviceType, "CV72 v1");
            // Always black, since version 1 shows no update state.
            PollerControlsUpdater.UpdateTextWithForeColor(tb_DeviceSoftware, deviceNetInfo.Software.ToString(), Color.Black);
            PollerControlsUpdater.UpdateText(tb_ServerName, deviceNetInfo.Servername);
            // Fields this layout has no data for get a fixed placeholder text and are disabled
            // further down.
            PollerControlsUpdater.UpdateText(tb_Hostname, "Ikke muligt");
            PollerControlsUpdater.UpdateText(tb_Domain, "Ikke muligt");
            PollerControlsUpdater.UpdateText(tb_RegisteredAddress, "Ikke muligt");
            PollerControlsUpdater.UpdateText(tb_RegisteredDNSName, "Ikke muligt");
            // IP info
            PollerControlsUpdater.UpdateRadioButton(rb_StaticIP, true);
            PollerControlsUpdater.UpdateRadioButton(rb_DynamicIP, false);
            PollerControlsUpdater.UpdateText(tb_IPAddress, deviceNetInfo.IP == "255.255.255.255" ? string.Empty : deviceNetInfo.IP);
            PollerControlsUpdater.UpdateText(tb_IPPort, deviceNetInfo.Port);
            PollerControlsUpdater.UpdateText(tb_IPNetmask, deviceNetInfo.SubnetMask == "255.255.255.255" ? string.Empty : deviceNetInfo.SubnetMask);
            PollerControlsUpdater.UpdateText(tb_IPGateway, deviceNetInfo.Gateway == "255.255.255.255" ? string.Empty : deviceNetInfo.Gateway);
            // DNS
            PollerControlsUpdater.UpdateRadioButton(rb_StaticDNS, false);
            PollerControlsUpdater.UpdateRadioButton(rb_DynamicDNS, false);
            PollerControlsUpdater.UpdateText(tb_DNSAddress, "Ikke muligt");
            // Lower
            PollerControlsUpdater.UpdateText(tb_Time, deviceNetInfo.DeviceTime.FormatWithEmptyConstantValues(true));
            PollerControlsUpdater.UpdateText(tb_Uptime, deviceNetInfo.Uptime.ToStringUTFormat());
            #endregion

            #region Enable/Disable specific fields
            // Hostname, domain, registered address, registered DNS name and DNS address are
            // disabled together with their labels.
            PollerControlsUpdater.EnableControl(tb_Hostname, false);
            PollerControlsUpdater.EnableControl(l_Hostname, false);
            PollerControlsUpdater.EnableControl(tb_Domain, false);
            PollerControlsUpdater.EnableControl(l_Domain, false);
            PollerControlsUpdater.EnableControl(tb_RegisteredAddress, false);
            PollerControlsUpdater.EnableControl(l_RegisteredAddress, false);
            PollerControlsUpdater.EnableControl(tb_RegisteredDNSName, false);
            PollerControlsUpdater.EnableControl(l_RegisteredDNSName, false);
            PollerControlsUpdater.EnableControl(tb_DNSAddress, false);
            PollerControlsUpdater.EnableControl(l_DNSAddress, false);

            // The update button and status box are hidden for version 1. The protocol V2 layout
            // makes them visible again.
            b_Update.Visible = false;
            tb_UpdateStatus.Visible = false;

            #endregion
        }

        /// <summary>Determine the device type.</summary>
        /// <param name="deviceNetInfo">The device network infomation object.</param>
        /// <returns>Returns a string with the device type.</returns>
        private static string GetDeviceType(IPDeviceNetworkInfomation deviceNetInfo)
        {
            // Casts Software to string for the check. A null or empty string gives an empty type
            // instead of a display name.
            if (string.IsNullOrEmpty((string)deviceNetInfo.Software))
                return string.Empty;

            // The display name comes from the software's device type through ToDisplayString.
            return deviceNetInfo.Software.DeviceType.ToDisplayString();
        }
        #endregion

        #region Data Counters
        /// <summary>Updates data counters.</summary>
        /// <param name="dataCounters">The data counters object.</param>
        private void UpdateDataCounters(DataCounters dataCounters)
        {
            #region Upstream
            // The ToPc counters fill the upstream rows and the ToDevices counters the downstream
            // rows. Each box shows the number's ToString, with no formatting.
            PollerControlsUpdater.UpdateText(tb_UpstreamPackagesSent, dataCounters.ToPc.Sent.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_UpstreamPackagesReceived, dataCounters.ToPc.Received.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_UpstreamBytesSent, dataCounters.ToPc.Sent.Bytes.ToString());
            PollerControlsUpdater.UpdateText(tb_UpstreamBytesReceived, dataCounters.ToPc.Received.Bytes.ToString());
            #endregion

            #region Downstream
            // The downstream captions depend on DeviceType: RS485 for CV72 and GSM data for CV17.
            PollerControlsUpdater.UpdateText(tb_DownstreamPackagesSent, dataCounters.ToDevices.Sent.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_DownstreamPackagesReceived, dataCounters.ToDevices.Received.Packets.ToString());
            PollerControlsUpdater.UpdateText(tb_DownstreamBytesSent, dataCounters.ToDevices.Sent.Bytes.ToString());
            PollerControlsUpdater.UpdateText(tb_DownstreamBytesReceived, dataCounters.ToDevices.Received.Bytes.ToString());
            #endregion
        }
        #endregion

        #region PingTimes
        /// <summary>Updates ping times.</summary>
        /// <param name="pingTimes">The ping times object.</param>
        private void UpdatePingTimes(PingTimes pingTimes)
        {
            // Shown as plain ToString values. The millisecond unit appears only in the label.
            PollerControlsUpdater.UpdateText(tb_PingMax, pingTimes.Max.ToString());
            PollerControlsUpdater.UpdateText(tb_PingMin, pingTimes.Min.ToString());
            PollerControlsUpdater.UpdateText(tb_PingTime, pingTimes.Current.ToString());
        }
        #endregion

        /// <summary>Clears the IP device information fields.</summary>
        private void ClearIpDeviceInfo()
        {
            // Empties nine fields. Radio buttons, update status, type and the hostname, domain,
            // registered and DNS fields are not touched.
            PollerControlsUpdater.UpdateText(tb_ComLastUpdate, string.Empty);
            PollerControlsUpdater.UpdateText(tb_ServerName, string.Empty);
            PollerControlsUpdater.UpdateText(tb_IPGateway, string.Empty);
            PollerControlsUpdater.UpdateText(tb_IPAddress, string.Empty);
            PollerControlsUpdater.UpdateText(tb_IPNetmask, string.Empty);
            PollerControlsUpdater.UpdateText(tb_IPPort, string.Empty);
            PollerControlsUpdater.UpdateText(tb_Time, string.Empty);
            PollerControlsUpdater.UpdateText(tb_DeviceSoftware, string.Empty);
            PollerControlsUpdater.UpdateText(tb_Uptime, string.Empty);
        }

        /// <summary>Clears the data counter fields.</summary>
        private void ClearDataCounters()
        {
            // Empties all eight counter boxes.
            PollerControlsUpdater.UpdateText(tb_UpstreamBytesReceived, string.Empty);
            PollerControlsUpdater.UpdateText(tb_UpstreamPackagesReceived, string.Empty);
            PollerControlsUpdater.UpdateText(tb_UpstreamPackagesSent, string.Empty);
            PollerControlsUpdater.UpdateText(tb_UpstreamBytesSent, string.Empty);
            PollerControlsUpdater.UpdateText(tb_DownstreamBytesReceived, string.Empty);
            PollerControlsUpdater.UpdateText(tb_DownstreamPackagesReceived, string.Empty);
            PollerControlsUpdater.UpdateText(tb_DownstreamPackagesSent, string.Empty);
            PollerControlsUpdater.UpdateText(tb_DownstreamBytesSent, string.Empty);
        }

        /// <summary>Clears the PingTimes information fields.</summary>
        private void ClearPingTimes()
        {
            // Empties all three ping boxes.
            PollerControlsUpdater.UpdateText(tb_PingMax, string.Empty);
            PollerControlsUpdater.UpdateText(tb_PingMin, string.Empty);
            PollerControlsUpdater.UpdateText(tb_PingTime, string.Empty);
        }

        #region Software Update
        /// <summary>Handles the situation that there is no software file.</summary>
        private void HandleFileNotFound()
        {
            // Fills the file hint with the update folder and the expected file name. It then puts
            // the no-file message in front, followed by a blank line.
            var info = string.Format(UnilockResources.SoftwareUpdateFileInfo, UnilockFolders.GetFolder(FolderType.AppUpdateLocation), GetHexFileName());
            info = string.Format("{0}\n\n{1}", UnilockResources.SoftwareUpdateNoFile, info);
            UMessageBox.Show(info, "Fil ikke fundet");
        }

        /// <summary>Gets the software file name.</summary>
        /// <returns>Returns a the software file name.</returns>
        private string GetHexFileName()
        {
            // Chooses from DeviceType, not from the software string. CV72 maps to the version 2
            // file, CV17 to its own file, and any other type to a placeholder name.
            switch (m_DeviceType)
            {
                case IPDeviceType.CV72:
                    return SOFTWARE_CV72V2_FILE;
                case IPDeviceType.CV17:
                    return SOFTWARE_CV17_FILE;
            }

            return "Ukendt filnavn";
        }

        /// <summary>Handles the situation that there is an image valid.</summary>
        private void HandleImageValid()
        {
            // Starts as true and is cleared by any answer other than Yes.
            var answerIsYes = true;
            var sb = new StringBuilder();
            var icon = MessageBoxIcon.Information;

            // Seems like manual software updates sometime cause is to be able to downgrade
            if (m_DeviceSoftwareRevision > m_NewSoftwareRevision)
            {
                // Added before the prompt when the device is newer than the offer. The icon also
                // becomes a warning.
                sb.AppendFormat("{0}\n\n", UnilockResources.SoftwareUpdateOlderWarning);
                icon = MessageBoxIcon.Warning;
            }

            // The prompt shows the device's revision first and the offered revision second.
            sb.AppendFormat(UnilockResources.SoftwareUpdatePrompt, m_DeviceSoftwareRevision.FormatTime_YMD_Compact(), m_NewSoftwareRevision.FormatTime_YMD_Compact());
            sb.AppendFormat("\n\n{0}", UnilockResources.SoftwareUpdateOlderAdditionalInfo);
            // Any answer other than Yes leaves the button and the poller untouched.
            var dr = UMessageBox.Show(sb.ToString(), UnilockResources.SoftwareUpdateCaption, MessageBoxButtons.YesNo, icon);
            if (dr != DialogResult.Yes)
                answerIsYes = false;

            if (answerIsYes)
            {
                // Disabled before sending, so a second click cannot repeat the request. The next
                // protocol V2 poll sets Enabled again from the reported status.
                b_Update.Enabled = false;
                // Uses the locality OID saved by the last UpdateControls that received an IP
                // device object.
                ULServiceClient.UniqueInstance.Data.MessageToPoller(OperatorSession.SessionInfo, ClientToServerMessageType.UpdateDeviceFirmware, m_LocalityOID, 0);
            }
        }

        /// <summary>Handles the situation that where an update is started already.</summary>
        private void HandleUpdateStarted()
        {
            // The same prompt flow as HandleImageValid, but Yes sends a different request.
            var answerIsYes = true;
            var sb = new StringBuilder();
            var icon = MessageBoxIcon.Information;

            // Seems like manual software updates sometime cause is to be able to downgrade
            if (m_DeviceSoftwareRevision > m_NewSoftwareRevision)
            {
                // The same downgrade warning and warning icon as in HandleImageValid.
                sb.AppendFormat("{0}\n\n", UnilockResources.SoftwareUpdateOlderWarning);
                icon = MessageBoxIcon.Warning;
            }

            sb.AppendFormat(UnilockResources.SoftwareUpdatePrompt, m_DeviceSoftwareRevision.FormatTime_YMD_Compact(), m_NewSoftwareRevision.FormatTime_YMD_Compact());
            sb.AppendFormat("\n\n{0}", UnilockResources.SoftwareUpdateOlderAdditionalInfo);
            // Only Yes goes on to disable the button and send the request.
            var dr = UMessageBox.Show(sb.ToString(), UnilockResources.SoftwareUpdateCaption, MessageBoxButtons.YesNo, icon);
            if (dr != DialogResult.Yes)
                answerIsYes = false;

            if (answerIsYes)
            {
                // Disabled until the next poll, which re-evaluates it from the quick-upload flag.
                b_Update.Enabled = false;
                // Asks the poller for the quick firmware update of this locality's device.
                ULServiceClient.UniqueInstance.Data.MessageToPoller(OperatorSession.SessionInfo, ClientToServerMessageType.UpdateQuickFirmware, m_LocalityOID, 0);
            }
        }

        /// <summary>Handles the situation that where software is up to date.</summary>
        private void HandleNoUpdate()
        {
            // The up-to-date text shows the current revision. The file hint follows after a blank
            // line.
            var sb = new StringBuilder();
            sb.AppendFormat(UnilockResources.SoftwareUpdateIsUpdated, m_DeviceSoftwareRevision.FormatTime_YMD_Compact());
            sb.Append("\n\n");
            // The file name comes from GetHexFileName and so depends on DeviceType.
            sb.AppendFormat(UnilockResources.SoftwareUpdateFileInfo, UnilockFolders.GetFolder(FolderType.AppUpdateLocation), GetHexFileName());
            UMessageBox.Show(sb.ToString(), UnilockResources.SoftwareUpdateCaption);
        }

        /// <summary>Checks if there is a new software revision.</summary>
        private void CheckForNewSoftwareRequest()
        {
            // Runs as a task, so the click handler does not wait for the service call.
            // m_LocalityOID is read when the task runs, which may be after a later UpdateControls
            // has changed it.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The poller's reply is not read here. It can reach the display only through
                    // later polls handled by UpdateControls.
                    ULServiceClient.UniqueInstance.Data.MessageToPoller(OperatorSession.SessionInfo,
                        ClientToServerMessageType.GetNewSoftwareInfo, m_LocalityOID, 0);
                }
                catch (Exception ex)
                {
                    // Failures are only traced. The user is not told that the request failed.
                    SyvotoTrace.Tracer.TraceError("Exception  {0}", ex.ToString());
                }
            });
        }
        #endregion
    }
}
