/*
 * Loads a locality's connection, polling, modem, security and note data into the editor's WinForms
 * controls, and later writes the edited control values back onto the same objects. The populate
 * methods store each loaded value in the control's Tag as well, and PopulateDirtyCheckValues
 * refreshes that baseline for the dirty check. The collect methods write into m_EditLocality,
 * LocalityConnection, m_EditModemSettings and m_Security, and return false after showing a warning
 * when a port is out of range. PopulateModemDevice saves m_EditModemSettingsOID for
 * CollectModemSettings to reuse, and the event handlers do nothing while m_Populating is set. The
 * ShowEditControls and PositionControls helpers keep only the selected connection type's controls
 * enabled and visible.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.AdgangsEditor.Search;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectLocations : ObjectBase
    {
        #region Populate methods

        /// <summary>
        /// Populate the Locality presentation.
        /// </summary>
        /// <returns>True if OK, otherwise false.</returns>
        private bool PopulateLocality()
        {
            // Any exception below is traced and turns the result into false, so a partly filled
            // form is reported rather than thrown.
            var resurlt = true;
            try
            {
                // The chained assignment puts the same boolean into Tag, where it serves as the
                // loaded baseline.
                cb_LocalityPolled.Tag = cb_LocalityPolled.Checked = m_EditLocality.PollingActive;

                // Only the hour and minute matter, so each time is rebuilt on a fixed calendar day
                // with zero seconds. The same value goes into both the IP and the modem pickers,
                // because the locality keeps one set of polling times for either connection type.
                var d = new DateTime(2200, 1, 1, m_EditLocality.PollingStartTime.Hour, m_EditLocality.PollingStartTime.Minute, 0);
                dtp_IPPollingTimeLimitedFrom.Tag = dtp_IPPollingTimeLimitedFrom.Value = d;
				dtp_ModemPollingTimeLimitedFrom.Tag = dtp_ModemPollingTimeLimitedFrom.Value = d;

                d = new DateTime(2200, 1, 1, m_EditLocality.PollingEndTime.Hour, m_EditLocality.PollingEndTime.Minute, 0);
                dtp_IPPollingTimeLimitedTo.Tag = dtp_IPPollingTimeLimitedTo.Value = d;
				dtp_ModemPollingTimeLimitedTo.Tag = dtp_ModemPollingTimeLimitedTo.Value = d;

                d = new DateTime(2200, 1, 1, m_EditLocality.PollingIntervalTime.Hour, m_EditLocality.PollingIntervalTime.Minute, 0);
                dtp_IPPollingTimeLimitedInterval.Tag = dtp_IPPollingTimeLimitedInterval.Value = d;
				dtp_ModemPollingTimeLimitedInterval.Tag = dtp_ModemPollingTimeLimitedInterval.Value = d;

                // Exactly one polling radio is checked when PollingMethod is Continuous or
                // TimeLimited. Any other value leaves both unchecked.
                rb_IPPollingContinuous.Tag = rb_IPPollingContinuous.Checked = LocalityConnection.PollingMethod == PollingMethod.Continuous;
                rb_IPPollingTimeLimited.Tag = rb_IPPollingTimeLimited.Checked = LocalityConnection.PollingMethod == PollingMethod.TimeLimited;

                // Both port boxes start at DefaultIPPort. Lines further down overwrite them only
                // when the stored port is above zero.
                tb_ModemDeviceCV17Ipport.Text = tb_IPDeviceCV72Ipport.Text = DefaultIPPort.ToString();

                // Each connection method selects its connection-type radio and the device radio
                // within that group. Local and LocalDialByLocalityID share the local group, and
                // Modem and ModemDialByLocalityID share the modem group. A method not listed here
                // leaves the radios as they were.
                switch (LocalityConnection.ConnectionMethod)
                {
                    case LocalityConnectionType.Local:
                        rb_ConnectionTypeLocal.Checked = true;
                        rb_ConnectionTypeModem.Checked = false;
                        rb_ConnectionTypeIP.Checked = false;
                        rb_LocalDeviceCV10.Checked = true;
                        rb_LocalDeviceCV12.Checked = false;
                        break;
                    case LocalityConnectionType.LocalDialByLocalityID:
                        rb_ConnectionTypeLocal.Checked = true;
                        rb_ConnectionTypeModem.Checked = false;
                        rb_ConnectionTypeIP.Checked = false;
                        rb_LocalDeviceCV10.Checked = false;
                        rb_LocalDeviceCV12.Checked = true;
                        break;
                    case LocalityConnectionType.Modem:
                        rb_ConnectionTypeLocal.Checked = false;
                        rb_ConnectionTypeModem.Checked = true;
                        rb_ConnectionTypeIP.Checked = false;
                        rb_ModemDeviceCV61.Checked = true;
                        rb_ModemDeviceCV17.Checked = false;
                        break;
                    case LocalityConnectionType.ModemDialByLocalityID:
                        rb_ConnectionTypeLocal.Checked = false;
                        rb_ConnectionTypeModem.Checked = true;
                        rb_ConnectionTypeIP.Checked = false;
                        rb_ModemDeviceCV61.Checked = false;
                        rb_ModemDeviceCV17.Checked = true;
                        break;
                    case LocalityConnectionType.IP:
                        rb_ConnectionTypeLocal.Checked = false;
                        rb_ConnectionTypeModem.Checked = false;
                        rb_ConnectionTypeIP.Checked = true;
                        // Any CV72Version other than V2 shows as the v1 device.
                        if (m_EditLocality.CV72Version == CV72Version.V2)
                        {
                            rb_IPDeviceCV72v1.Checked = false;
                            rb_IPDeviceCV72v2.Checked = true;
                        }
                        else
                        {
                            rb_IPDeviceCV72v1.Checked = true;
                            rb_IPDeviceCV72v2.Checked = false;
                        }
                        break;
                }
                PopulateModemDevice(m_EditModemSettings, m_Security);
                tb_IPDeviceCV72Iphostname.Text = m_EditLocality.Hostname;
                if (m_EditLocality.IPPort > 0)
                {
                    tb_IPDeviceCV72Ipport.Text = m_EditLocality.IPPort.ToString();
                }
                tb_IPDeviceCV72v1Encryptionkey.Text = m_EditLocality.IPEncryptionKey;
                // A missing security object shows an empty access code instead of throwing.
                tb_IPDeviceCV72v2Accesscode.Text = m_Security != null ? m_Security.AccessCode : string.Empty;
                cb_IPPolling247.Checked = m_EditLocality.PollingAllDay;
                // When all-day polling is on, the end time has no meaning, so its picker is
                // disabled. The same rule is applied to the modem picker below.
                dtp_IPPollingTimeLimitedTo.Enabled = !cb_IPPolling247.Checked;

                tb_ModemDeviceRemoteDialnumber.Text = m_EditLocality.ModemPhoneNumber;
                tb_ModemDeviceRemoteAccesscode.Text = m_EditLocality.ModemRemoteAccessCode;
                cb_ModemPolling247.Checked = m_EditLocality.PollingAllDay;
                dtp_ModemPollingTimeLimitedTo.Enabled = !cb_ModemPolling247.Checked;

                PopulateModemDevice(m_EditModemSettings, m_Security);

                // Runs last so that the enabled state reflects the radios and the 24/7 box set
                // above.
                ShowIPPollingTimeLimitedControls();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                resurlt = false;
            }
            return resurlt;
        }

        /// <summary>
        /// modemSettings is used without a null check. A null throws here, and PopulateLocality's
        /// catch turns that into a false result.
        /// </summary>
        private void PopulateModemDevice(ModemSetup modemSettings, DomainEncryptionAccessCode encryptionAccessCode)
        {
            // A port of zero keeps the DefaultIPPort text already placed in the box.
            if (modemSettings.IPPort > 0)
            {
                tb_ModemDeviceCV17Ipport.Text = modemSettings.IPPort.ToString();
            }
            tb_ModemDeviceCV17Iphostname.Text = modemSettings.Hostname;

            tb_ModemDeviceCV17Accesscode.Text = encryptionAccessCode != null ? encryptionAccessCode.AccessCode : string.Empty;

            //remember
            m_EditModemSettingsOID = modemSettings.OID;
        }


        /// <summary>
        /// LocalityConnection.PortNumber holds either a port number or an ID number, depending on
        /// the method. It is copied into the numeric field of that method only when
        /// populateFromNavigationControl is true. IP has no numeric field, so it only changes which
        /// controls are enabled. A NumericUpDown throws when given a value outside its
        /// Minimum/Maximum range, and the catch reports that as false.
        /// </summary>
        private bool PopulateConnectionType(LocalityConnectionType conMetode, bool populateFromNavigationControl = false)
        {
            var resurlt = true;
            try
            {
                switch (conMetode)
                {
                    case LocalityConnectionType.Local:
                        if (populateFromNavigationControl)
                        {
                            nud_LocalDeviceCV10Portnumber.Value = LocalityConnection.PortNumber;
                        }
                        break;
                    case LocalityConnectionType.LocalDialByLocalityID:
                        if (populateFromNavigationControl)
                        {
                            nud_LocalDeviceCV12Idnumber.Value = LocalityConnection.PortNumber;
                        }
                        break;
                    case LocalityConnectionType.Modem:
                        if (populateFromNavigationControl)
                        {
                            nud_ModemDeviceCV61Portnumber.Value = LocalityConnection.PortNumber;
                        }
                        break;
                    case LocalityConnectionType.ModemDialByLocalityID:
                        if (populateFromNavigationControl)
                        {
                            nud_ModemDeviceCV17Idnumber.Value = LocalityConnection.PortNumber;
                        }
                        break;
                }
                ShowEditControls(conMetode);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                resurlt = false;
            }
            return resurlt;
        }

        /// <summary>
        /// Refills only the credential box of the chosen CV72 version, and only when
        /// populateFromNavigationControl is true. Exceptions are traced and swallowed, so the
        /// caller gets no failure signal.
        /// </summary>
        private void PopulateIPDevice(CV72Version version, bool populateFromNavigationControl)
        {
            try
            {
                if (version == CV72Version.V2)
                {
                    if (populateFromNavigationControl)
                    {
                        tb_IPDeviceCV72v2Accesscode.Text = m_Security.AccessCode;
                    }
                }
                else
                {
                    if (populateFromNavigationControl)
                    {
                        tb_IPDeviceCV72v1Encryptionkey.Text = m_EditLocality.IPEncryptionKey;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Copies each connection control's current value into its Tag, making that value the new
        /// baseline for the dirty check. Call it after the controls are filled, or every field will
        /// look changed.
        /// </summary>
        private void PopulateDirtyCheckValues()
        {
            rb_ConnectionTypeLocal.Tag = rb_ConnectionTypeLocal.Checked;
            rb_ConnectionTypeModem.Tag = rb_ConnectionTypeModem.Checked;
            rb_ConnectionTypeIP.Tag = rb_ConnectionTypeIP.Checked;
            rb_LocalDeviceCV10.Tag = rb_LocalDeviceCV10.Checked;
            rb_LocalDeviceCV12.Tag = rb_LocalDeviceCV12.Checked;

            nud_LocalDeviceCV10Portnumber.Tag = nud_LocalDeviceCV10Portnumber.Value;
            nud_LocalDeviceCV12Idnumber.Tag = nud_LocalDeviceCV12Idnumber.Value;

            tb_ModemDeviceRemoteDialnumber.Tag = tb_ModemDeviceRemoteDialnumber.Text;
            tb_ModemDeviceRemoteAccesscode.Tag = tb_ModemDeviceRemoteAccesscode.Text;
            cb_ModemPolling247.Tag = cb_ModemPolling247.Checked;

            rb_ModemDeviceCV61.Tag = rb_ModemDeviceCV61.Checked;
            rb_ModemDeviceCV17.Tag = rb_ModemDeviceCV17.Checked;

            nud_ModemDeviceCV61Portnumber.Tag = nud_ModemDeviceCV61Portnumber.Value;
            nud_ModemDeviceCV17Idnumber.Tag = nud_ModemDeviceCV17Idnumber.Value;
            tb_ModemDeviceCV17Iphostname.Tag = tb_ModemDeviceCV17Iphostname.Text;
            tb_ModemDeviceCV17Ipport.Tag = tb_ModemDeviceCV17Ipport.Text;
            tb_ModemDeviceCV17Accesscode.Tag = tb_ModemDeviceCV17Accesscode.Text;

            tb_IPDeviceCV72Iphostname.Tag = tb_IPDeviceCV72Iphostname.Text;
            tb_IPDeviceCV72Ipport.Tag = tb_IPDeviceCV72Ipport.Text;
            tb_IPDeviceCV72v1Encryptionkey.Tag = tb_IPDeviceCV72v1Encryptionkey.Text;
            tb_IPDeviceCV72v2Accesscode.Tag = tb_IPDeviceCV72v2Accesscode.Text;

            cb_IPPolling247.Tag = cb_IPPolling247.Checked;

            rb_IPDeviceCV72v1.Tag = rb_IPDeviceCV72v1.Checked;
            rb_IPDeviceCV72v2.Tag = rb_IPDeviceCV72v2.Checked;
        }

        /// <summary>
        /// Ignores the control values and reports the editor as changed whenever
        /// m_ErrorLoadingConnection is set.
        /// </summary>
        protected override bool DirtyCheck_OtherControls()
        {
            return m_ErrorLoadingConnection;
        }

        /// <summary>
        /// Returns whatever TryGetValue leaves in the out value for an unknown OID. The caller
        /// treats null or empty as a missing name.
        /// </summary>
        private string GetControlPointName(long oid)
        {
            string controlPointName;
            m_ControlPointDictionary.Elements.TryGetValue(oid, out controlPointName);
            return controlPointName;
        }

        /// <summary>
        /// Rebuilds the control-point grid from m_EditControlPoints. Every row uses the
        /// control-point image, and when one or more rows exist, the first row in the grid's sorted
        /// order is selected.
        /// </summary>
        private bool PopulateControlPoints()
        {
            var result = true;
            try
            {
                xg_ControlPointList.RemoveAllRows();
                var i = ImageIndexFromType(UniLockObjectType.ControlPoint);
                var image = ImageListBase.Images[i];
                foreach (var bookmarkItem in m_EditControlPoints)
                {
                    var controlPointName = GetControlPointName(bookmarkItem.ControlPointOID);
                    // A control point with no known name is still listed, under a fallback label
                    // built from its OID in hex, so it stays visible and selectable.
                    if (string.IsNullOrEmpty(controlPointName))
                    {
                        controlPointName = "_K-punkt_" + bookmarkItem.ControlPointOID.ToHex();
                    }
                    xg_ControlPointList.CreateAndAddRow(new DataRowValues(new DataCellValues(bookmarkItem.ControlPointOID, image, controlPointName, bookmarkItem.CustomData)));
                }
                // Clearing the selection first leaves exactly one selected row.
                if (xg_ControlPointList.NumberOfRows > 0)
                {
                    xg_ControlPointList.ClearSelection();
                    var lr = xg_ControlPointList.GetSortedDataRows(false);
                    lr[0].IsSelected = true;
                }

            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                result = false;
            }
            return result;
        }

        #region Note
        private bool PopulateNote()
        {
            var resurlt = true;
            try
            {
                // The note text also becomes the Tag baseline for the dirty check.
                tb_Note.Tag = tb_Note.Text = m_EditLocality.Note;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                resurlt = false;
            }
            return resurlt;
        }
        #endregion


        #region Collect

        /// <summary>
        /// Hands the base class the locality being edited.
        /// </summary>
        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditLocality;
        }

        /// <summary>
        /// Runs all three group updates, so whichever group matches the method is enabled and the
        /// other two are disabled.
        /// </summary>
        private void ShowEditControls(LocalityConnectionType metode)
        {
            try
            {
                ShowEditControlsLocal(metode);
                ShowEditControlsModem(metode);
                ShowEditControlsIP(metode);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        private void ShowEditControlsIP(LocalityConnectionType metode)
        {
            foreach (Control c in gb_IPDevice.Controls)
            {
                // The group's own connection-type radio is skipped so it stays clickable, and the
                // user can always switch to this connection type.
                if (c != rb_ConnectionTypeIP)
                {
                    c.Enabled = metode == LocalityConnectionType.IP;
                }
            }
        }

        private void ShowEditControlsModem(LocalityConnectionType metode)
        {
            foreach (Control c in gb_ModemDevice.Controls)
            {
                if (c != rb_ConnectionTypeModem)
                {
                    c.Enabled = metode == LocalityConnectionType.Modem || metode == LocalityConnectionType.ModemDialByLocalityID;
                }
            }
        }

        private void ShowEditControlsLocal(LocalityConnectionType metode)
        {
            foreach (Control c in gb_LocalDevice.Controls)
            {
                if (c != rb_ConnectionTypeLocal)
                {
                    c.Enabled = metode == LocalityConnectionType.Local || metode == LocalityConnectionType.LocalDialByLocalityID;
                }
            }
        }

        /// <summary>
        /// The polling window controls are active only for time-limited polling. The end-time
        /// picker also needs 24/7 to be unchecked: for example, time-limited with 24/7 checked
        /// enables the start and interval pickers but not the end picker.
        /// </summary>
        private void ShowIPPollingTimeLimitedControls()
        {
            var ena = rb_IPPollingTimeLimited.Checked;

            l_IPPollingTimeLimited.Enabled = ena;
            l_IPPollingTimeLimitedFrom.Enabled = ena;
            dtp_IPPollingTimeLimitedFrom.Enabled = ena;
            l_IPPollingTimeLimitedTo.Enabled = ena;
            l_IPPollingTimeLimitedInterval.Enabled = ena;
            dtp_IPPollingTimeLimitedInterval.Enabled = ena;
            cb_IPPolling247.Enabled = ena;
            dtp_IPPollingTimeLimitedTo.Enabled = ena && !cb_IPPolling247.Checked;
        }
        #endregion


        #region Collect
        /// <summary>
        /// Polling times come from the modem or IP pickers, depending on the connection type. A
        /// local connection leaves the stored polling values and hostname unchanged.
        /// </summary>
        private bool CollectLocality()
        {
            m_EditLocality.ObjectName = tbObjectName.Text;
            m_EditLocality.PollingActive = cb_LocalityPolled.Checked;
            if (!rb_ConnectionTypeLocal.Checked)
            {
                if (rb_ConnectionTypeModem.Checked)
                {
                    m_EditLocality.PollingStartTime = dtp_ModemPollingTimeLimitedFrom.Value;
                    m_EditLocality.PollingEndTime = dtp_ModemPollingTimeLimitedTo.Value;
                    m_EditLocality.PollingIntervalTime = dtp_ModemPollingTimeLimitedInterval.Value;
                    m_EditLocality.PollingAllDay = cb_ModemPolling247.Checked;

                    m_EditLocality.ModemPhoneNumber = tb_ModemDeviceRemoteDialnumber.Text;
                    m_EditLocality.ModemRemoteAccessCode = tb_ModemDeviceRemoteAccesscode.Text;
                }
                else if (rb_ConnectionTypeIP.Checked)
                {
                    m_EditLocality.PollingStartTime = dtp_IPPollingTimeLimitedFrom.Value;
                    m_EditLocality.PollingEndTime = dtp_IPPollingTimeLimitedTo.Value;
                    m_EditLocality.PollingIntervalTime = dtp_IPPollingTimeLimitedInterval.Value;
                    m_EditLocality.PollingAllDay = cb_IPPolling247.Checked;
                    m_EditLocality.Hostname = tb_IPDeviceCV72Iphostname.Text;
                }
            }
            // The IP port is validated whatever the connection type. For example, "" or "0"
            // becomes DefaultIPPort, "80" shows the warning and returns false, and "8080" is
            // stored. Any value from 1024 to 65535 fits the ushort cast.
            int ipLocal;
            if (!int.TryParse(tb_IPDeviceCV72Ipport.Text, out ipLocal))
            {
                ipLocal = DefaultIPPort;
            }
            if (ipLocal == 0)
            {
                ipLocal = DefaultIPPort;
            }
            if (ipLocal < 1024 || ipLocal > 65535)
            {
                ShowMessageBox(AdgangsEditorResources.ObjectLocations_IPPortError, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                m_EditLocality.IPPort = (ushort)ipLocal;
            }
            return true;
        }

        /// <summary>
        /// Builds the method and port in a temporary GatewayConnector whose PortNumber starts at 1.
        /// The IP branch never sets a port, so IP always saves port 1. Only ConnectionMethod and
        /// PortNumber are copied back, while the helpers write PollingMethod onto
        /// LocalityConnection directly.
        /// </summary>
        private bool CollectLocalityConnection()
        {
            var lct = new GatewayConnector {PortNumber = 0x01}; //defaults;
            
            if (rb_ConnectionTypeLocal.Checked)
            {
                CollectLocalityConnectionLocal(lct);
            }
            else if (rb_ConnectionTypeModem.Checked)
            {
                CollectLocalityConnectionModem(lct);
            }
            else if (rb_ConnectionTypeIP.Checked)
            {
                CollectLocalityConnectionIPLocality(lct);
            }

            LocalityConnection.ConnectionMethod = lct.ConnectionMethod;
            LocalityConnection.PortNumber = lct.PortNumber;

            return true;
        }

        private void CollectLocalityConnectionIPLocality(GatewayConnector localityConnectionType)
        {
            // IP is the only connection type whose polling method comes from the user's choice.
            LocalityConnection.PollingMethod = rb_IPPollingContinuous.Checked ? PollingMethod.Continuous : PollingMethod.TimeLimited;
            localityConnectionType.ConnectionMethod = LocalityConnectionType.IP;
        }

        /// <summary>
        /// Modem connections are always saved as time-limited polling.
        /// </summary>
        private void CollectLocalityConnectionModem(GatewayConnector localityConnectionType)
        {
            LocalityConnection.PollingMethod = PollingMethod.TimeLimited;
            if (rb_ModemDeviceCV61.Checked)
            {
                localityConnectionType.ConnectionMethod = LocalityConnectionType.Modem;
                // Converting the decimal to byte drops any fraction and throws OverflowException
                // for values outside 0 to 255.
                localityConnectionType.PortNumber = (byte)nud_ModemDeviceCV61Portnumber.Value;
            }
            else if (rb_ModemDeviceCV17.Checked)
            {
                localityConnectionType.ConnectionMethod = LocalityConnectionType.ModemDialByLocalityID;
                localityConnectionType.PortNumber = (byte)nud_ModemDeviceCV17Idnumber.Value;
            }
        }

        /// <summary>
        /// Local connections are always saved as continuous polling.
        /// </summary>
        private void CollectLocalityConnectionLocal(GatewayConnector localityConnectionType)
        {
            LocalityConnection.PollingMethod = PollingMethod.Continuous;
            if (rb_LocalDeviceCV10.Checked)
            {
                localityConnectionType.ConnectionMethod = LocalityConnectionType.Local;
                localityConnectionType.PortNumber = (byte)nud_LocalDeviceCV10Portnumber.Value;
            }
            else if (rb_LocalDeviceCV12.Checked)
            {
                localityConnectionType.ConnectionMethod = LocalityConnectionType.LocalDialByLocalityID;
                localityConnectionType.PortNumber = (byte)nud_LocalDeviceCV12Idnumber.Value;
            }
        }

        /// <summary>
        /// Non-modem connections clear m_EditModemSettings. A CV61 modem gets a fresh ModemSetup
        /// carrying only the remembered OID. A CV17 modem also copies its access code into
        /// m_Security, its hostname and its port.
        /// </summary>
        private bool CollectModemSettings()
        {
            if (!rb_ConnectionTypeModem.Checked) //modemSetup kun hvis forbindelsen er modemet CV17/CV61
            {
                m_EditModemSettings = null;
            }
            else
            {
                var modemSetup = new ModemSetup();

                if (rb_ModemDeviceCV17.Checked)
                {
                    // Updates m_Security before the port is checked, so a rejected port still
                    // leaves the new access code in m_Security.
                    GetSecurityCV17();

                    modemSetup.Hostname = tb_ModemDeviceCV17Iphostname.Text;

                    var ipPort = GetIPPortCV17();
                    // A true result means rejection. For example, 1024 and 70000 show the warning
                    // and return false, while 1025 is stored.
                    if (IsIpPortRangeValid(ipPort))
                    {
                        ShowMessageBox(AdgangsEditorResources.ObjectLocations_IPPortError, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    else
                    {
                        modemSetup.IPPort = (ushort)ipPort;
                    }
                }

                // The OID saved by PopulateModemDevice keeps the rebuilt settings tied to the
                // record that was loaded.
                modemSetup.OID = m_EditModemSettingsOID;
                m_EditModemSettings = modemSetup;
            }
            return true;
        }

        /// <summary>
        /// Returns true for ports at or below 1024 or above 65535, and CollectModemSettings treats
        /// true as a failure.
        /// </summary>
        private static bool IsIpPortRangeValid(int ipPort)
        {
            return ipPort <= 1024 || ipPort > 65535;
        }

        /// <summary>
        /// Empty, non-numeric or zero text becomes DefaultIPPort. Any other number is returned
        /// unchecked.
        /// </summary>
        private int GetIPPortCV17()
        {
            int ipLocal;
            if (!int.TryParse(tb_ModemDeviceCV17Ipport.Text, out ipLocal))
            {
                ipLocal = DefaultIPPort;
            }
            if (ipLocal == 0)
            {
                ipLocal = DefaultIPPort;
            }
            return ipLocal;
        }

        /// <summary>
        /// Creates the security object on first use and marks it as belonging to ModemConfigV16.
        /// </summary>
        private void GetSecurityCV17()
        {
            if (m_Security == null)
            {
                m_Security = new DomainEncryptionAccessCode();
            }
            m_Security.ParentType = UniLockObjectType.ModemConfigV16;
            m_Security.AccessCode = tb_ModemDeviceCV17Accesscode.Text;
        }

        /// <summary>
        /// Runs only for IP connections. It stores both the v1 encryption key and the v2 access
        /// code whichever version is selected, and marks m_Security as belonging to CV72.
        /// </summary>
        private bool CollectLocalityCV72Info()
        {
            if (rb_ConnectionTypeIP.Checked)
            {
                if (m_Security == null)
                {
                    m_Security = new DomainEncryptionAccessCode();
                }

                m_Security.ParentType = UniLockObjectType.CV72;
                if (rb_IPDeviceCV72v1.Checked)
                {
                    m_EditLocality.CV72Version = CV72Version.V1;
                }
                else if (rb_IPDeviceCV72v2.Checked)
                {
                    m_EditLocality.CV72Version = CV72Version.V2;
                }
                m_EditLocality.IPEncryptionKey = tb_IPDeviceCV72v1Encryptionkey.Text;
                m_Security.AccessCode = tb_IPDeviceCV72v2Accesscode.Text;
            }

            return true;
        }
        private bool CollectNote()
        {
            m_EditLocality.Note = tb_Note.Text;
            return true;
        }

        #endregion

        #region Events
        /// <summary>
        /// Closes any open search window before opening a new one owned by this form.
        /// </summary>
        protected override void OnSearch(object sender, EventArgs e)
        {
            CloseSearchWindow();
            var osb = new ObjectSearchBase(
                this,
                "Søgenavn, Hostnavn og Noter",
                Icon);
            osb.Show(this);
        }

        private void OnIPPollingCheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            // Both radios raise CheckedChanged during a switch. Ignoring the one being unchecked
            // makes the refresh run once.
            if (!((RadioButton)sender).Checked) return;
            ShowIPPollingTimeLimitedControls();
        }

        private void OnLocalityPolledCheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            ShowIPPollingTimeLimitedControls();
        }

        /// <summary>
        /// Resets the picked value to the fixed day with zero seconds, the same form
        /// PopulateLocality uses. The reassignment raises this handler again, but that pass
        /// computes an equal value, so it settles.
        /// </summary>
        private void OnDateTimePickerValueChanged(object sender, EventArgs e)
        {
            if (m_Populating)
            {
                return;
            }
            var d = ((DateTimePicker)sender).Value;
            var dt = new DateTime(2200, 1, 1, d.Hour, d.Minute, 0);
            ((DateTimePicker)sender).Value = dt;
        }

        /// <summary>
        /// Allows backspace and digits only, and blocks further digits once the box already holds
        /// five characters. For example, "6553" accepts one more digit, but "65535" accepts none,
        /// which is enough for any port up to 65535.
        /// </summary>
        private void OnIPPortKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 0x08)
            {
                e.Handled = false;
                return;
            }
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                e.Handled = true;
                return;
            }
            if (((TextBox)sender).Text.Length > 4) e.Handled = true;
        }

        private void OnControlPointsClick(object sender, EventArgs e)
        {
            // Opens the control point selected in the grid.
            JumpToSelectedObject(xg_ControlPointList, UniLockObjectType.ControlPoint);
        }

        #endregion


        #region Events2
        private void OnModemDeviceCV17IdnumberChanged(object sender, EventArgs e)
        {
        }

        private void OnModemDeviceComPortChanged(object sender, EventArgs e)
        {
        }

        private void OnLocalDeviceCV12IDChanged(object sender, EventArgs e)
        {
        }

        private void OnLocalDeviceComportChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Shows only the panel of the checked connection type, then shows the rows that belong to
        /// the chosen device inside that panel. The try/finally resumes layout even if a visibility
        /// change throws. When no connection radio is checked, nothing changes.
        /// </summary>
        private void PositionControls()
        {
            if (rb_ConnectionTypeLocal.Checked)
            {
                tlp_Modem.Visible = tlp_IP.Visible = false;
                {
                    tlp_Local.Visible = true;
                    try
                    {
                        tlp_LocalDevice.SuspendLayout();
                        {
                            if (rb_LocalDeviceCV10.Checked)
                            {
                                tlp_LocalDeviceCV12Idnumber.Visible = false;
                                tlp_LocalDeviceCV10Portnumber.Visible = true;
                            }
                            else if (rb_LocalDeviceCV12.Checked)
                            {
                                tlp_LocalDeviceCV10Portnumber.Visible = false;
                                tlp_LocalDeviceCV12Idnumber.Visible = true;
                            }
                        }
                    }
                    finally
                    {
                        tlp_LocalDevice.ResumeLayout();
                    }
                }
            }
            else if (rb_ConnectionTypeModem.Checked)
            {
                tlp_Local.Visible = tlp_IP.Visible = false;
                {
                    tlp_Modem.Visible = true;
                    try
                    {
                        tlp_ModemDevice.SuspendLayout();
                        {
                            // A CV61 modem needs only a port number, while a CV17 modem needs an
                            // ID number, an IP address and an access code.
                            if (rb_ModemDeviceCV61.Checked)
                            {
                                tlp_ModemDeviceCV17Idnumber.Visible = false;
                                tlp_ModemDeviceCV17Ipaddress.Visible = false;
                                tlp_ModemDeviceCV17Accesscode.Visible = false;
                                tlp_ModemDeviceCV61Portnumber.Visible = true;
                            }
                            else if (rb_ModemDeviceCV17.Checked)
                            {
                                tlp_ModemDeviceCV61Portnumber.Visible = false;
                                tlp_ModemDeviceCV17Idnumber.Visible = true;
                                tlp_ModemDeviceCV17Ipaddress.Visible = true;
                                tlp_ModemDeviceCV17Accesscode.Visible = true;
                            }
                        }
                    }
                    finally
                    {
                        tlp_ModemDevice.ResumeLayout();
                    }
                }
            }
            else if (rb_ConnectionTypeIP.Checked)
            {
                tlp_Local.Visible = tlp_Modem.Visible = false;
                {
                    tlp_IP.Visible = true;
                    try
                    {
                        tlp_IPDevice.SuspendLayout();
                        {
                            // Version 1 shows only the encryption key, and version 2 shows only
                            // the access code.
                            if (rb_IPDeviceCV72v1.Checked)
                            {
                                tlp_IPDeviceCV72v2Accesscode.Visible = false;
                                tlp_IPDeviceCV72v1Encryptionkey.Visible = true;
                            }
                            else if (rb_IPDeviceCV72v2.Checked)
                            {
                                tlp_IPDeviceCV72v1Encryptionkey.Visible = false;
                                tlp_IPDeviceCV72v2Accesscode.Visible = true;
                            }
                        }
                    }
                    finally
                    {
                        tlp_IPDevice.ResumeLayout();
                    }
                }
            }
        }
    }
}
