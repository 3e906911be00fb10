using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// Setup panel for the built-in WebAPI server. Loaded values in m_WebApiSetup are the baseline
    /// that DirtyCheck compares the controls against, and while the panel is active the server
    /// status is polled every m_StatusCheckInterval seconds.
    /// </summary>
    public class SPWebApi : SetupPanelBase
    {
        /// <summary>
        /// In seconds.
        /// </summary>
        private const int m_StatusCheckInterval = 5;

        private System.Timers.Timer m_ServerStatusCheckTimer;
        private WebAPIStatusInformation m_WebApiServerStatusInformation;
        /// <summary>
        /// Last loaded or saved config, and the baseline for DirtyCheck. Load calls replace it.
        /// </summary>
        private WebApiSetup m_WebApiSetup = new WebApiSetup();

        /// <summary>
        /// Gets a collection of X509 certificates
        /// </summary>
        public IList<CertificateInformation> Certificates { get; private set; }

        /// <summary>
        /// Used to indicate, whether the WebAPI should be running or not. 
        /// This will start the server, when set to true, or shoutdown the server, if set to false. 
        /// </summary>
        public bool ServerStart { get; set; }

        public bool ManualShutdown { get; set; }

        public SPWebApi(UIBase host)
            : base(host, UniLockObjectType.SetupPageWebApi, null)
        {
            InitializeComponent();
            // This is the combobox data source and is always refilled in place, never replaced.
            Certificates = new ObservableCollection<CertificateInformation>();
        }

        /// <summary>
        /// The handler is added on every activation and removed on every deactivation. Calls must
        /// alternate, or each tick runs the check more than once. The timer is created once and
        /// reused.
        /// </summary>
        public override void Activating(bool active)
        {
            if (active)
            {
                if (m_ServerStatusCheckTimer == null)
                {
                    m_ServerStatusCheckTimer = SetStatusCheckTimer(m_StatusCheckInterval);
                }

                m_ServerStatusCheckTimer.Elapsed += UiOnCheckWebApiStatus;
                m_ServerStatusCheckTimer.Start();
            }
            else
            {
                m_ServerStatusCheckTimer.Elapsed -= UiOnCheckWebApiStatus;
                m_ServerStatusCheckTimer.Stop();
            }
        }

        /// <summary>
        /// Detaches the handler and drops the timer, so the next activation creates a new one.
        /// </summary>
        public override void Closing()
        {
            if (m_ServerStatusCheckTimer != null)
            {
                m_ServerStatusCheckTimer.Elapsed -= UiOnCheckWebApiStatus;
                m_ServerStatusCheckTimer = null;
            }
        }

        /// <summary>
        /// Writes only when something changed. Returns None if nothing was dirty, and Error on any
        /// exception.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            UniLockDBResult result = UniLockDBResult.None;
            try
            {
                if (IsDirty)
                {
                    m_WebApiSetup.StartServer = ServerStart;
                    m_WebApiSetup.ManualShutdown = ManualShutdown;

                    var chosenCertificate = cbChosenCertificateThumbprint.SelectedItem as CertificateInformation;
                    // The 'None' entry is saved as an empty name. With nothing selected, name and
                    // thumbprint are both null.
                    m_WebApiSetup.CertificateName = chosenCertificate?.Name != UnilockResources.DEFAULT_TEXT_NONE ? chosenCertificate?.Name : string.Empty;
                    m_WebApiSetup.CertificateThumbprint = chosenCertificate?.Thumbprint;

                    // Text that is not an integer is saved as port 9251, e.g. "abc" -> 9251.
                    m_WebApiSetup.Port = int.TryParse(tbPort.Text, out var portSetting) ? portSetting : 9251;
                    m_WebApiSetup.LogRequests = cbLogRequests.Checked;
                    // The up-down keeps whole values 1..120, so formatting and parsing gives the
                    // same number, e.g. 45m -> "45" -> 45. 30 is used only if parsing fails.
                    m_WebApiSetup.LogRollingPeriod = int.TryParse(string.Format("{0}", nud_LogRollingPeriod.Value), out var logRollingPeriod) ? logRollingPeriod : 30;

                    result = ULServiceClient.UniqueInstance.Data.SaveWebApiConfiguration(m_WebApiSetup, SessionInfo, true, true);
                }
            }
            catch
            {
                result = UniLockDBResult.Error;
            }
            return result;
        }

        public override UniLockDBResult Populate()
        {
            UniLockDBResult result;
            try
            {
                result = ULServiceClient.UniqueInstance.Data.LoadWebApiConfiguration(out m_WebApiSetup, SessionInfo);
                if (result.IsOkOrEmptyResult)
                {
                    b_JumpLicense.Visible = !ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.AccessWebApiService, true);  //Show the jump-button only when the license feature is not active
                    
                    // Control events raised by the assignments below call DirtyCheck. IsPopulating
                    // makes those calls skip, and the finally block runs a single check once
                    // everything is set.
                    IsPopulating = true;
                    ServerStart = m_WebApiSetup.StartServer;
                    ManualShutdown = m_WebApiSetup.ManualShutdown;

                    // Must run before SetServerControlButtonEnabled, because it may reload the
                    // config and change ServerStart.
                    CheckWebApiStatus();
                    tbPort.Text = m_WebApiSetup.Port.ToString();

                    SetServerControlButtonEnabled();
                    cbLogRequests.Checked = m_WebApiSetup.LogRequests;
                    // A stored 0 is shown as 30 because the up-down minimum is 1. DirtyCheck then
                    // sees 30 != 0, so the panel is dirty right after loading and the next save
                    // writes 30.
                    nud_LogRollingPeriod.Value = m_WebApiSetup.LogRollingPeriod == 0 ? 30 : m_WebApiSetup.LogRollingPeriod;
                    nud_LogRollingPeriod.Enabled = m_WebApiSetup.LogRequests;

                    PopulateCertificateCombobox();
                    SetSelectedActiveCertificate();
                    SetCertificateInformation();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");
                result = UniLockDBResult.Error;
            }
            finally
            {
                IsPopulating = false;
                DirtyCheck();
            }

            return result;
        }

        #region Private Methods

        protected override void DirtyCheck()
        {
            try
            {
                if (!IsPopulating)
                {
                    IsDirty = false;
                    // Start/Stop change ServerStart, so toggling marks the panel dirty, which
                    // Persist needs in order to save.
                    IsDirty |= !(ServerStart == m_WebApiSetup.StartServer);
                    IsDirty |= !(ManualShutdown == m_WebApiSetup.ManualShutdown);
                    IsDirty |= tbPort.Text != m_WebApiSetup.Port.ToString();
                    // The certificate counts as changed when the selected thumbprint differs from
                    // the saved one (case ignored), or when the saved thumbprint is not among the
                    // listed certificates.
                    IsDirty |= !string.Equals(((CertificateInformation)cbChosenCertificateThumbprint.SelectedItem)?.Thumbprint, m_WebApiSetup.CertificateThumbprint, StringComparison.InvariantCultureIgnoreCase) || !Certificates.Any(x => string.Equals(x.Thumbprint, m_WebApiSetup.CertificateThumbprint, StringComparison.InvariantCultureIgnoreCase));
                    IsDirty |= !(cbLogRequests.Checked == m_WebApiSetup.LogRequests);
                    IsDirty |= nud_LogRollingPeriod.Value != m_WebApiSetup.LogRollingPeriod;

                    base.DirtyCheck();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");
            }
        }

        /// <summary>
        /// Runs on the UI thread from Populate and on a timer thread from the Elapsed handler. All
        /// control updates therefore go through SafeInvoker.
        /// </summary>
        private void CheckWebApiStatus()
        {
            m_WebApiServerStatusInformation = null;
            try
            {
                ULServiceClient.UniqueInstance.Data.GetServerStatus(out m_WebApiServerStatusInformation);

               
                // Only checked while the config says the server should run. If the server reports
                // Error or Stopped, the config is reloaded and ServerStart follows what the
                // service saved, so the Start/Stop buttons match the real state.
                if(ServerStart)
                {
                    //If the server shut down unexpectedly (not by UL or manually), we need to reflect this in the UI. (Observed in rare situations)
                    if (m_WebApiServerStatusInformation.Status == WebAPIStatus.Error || m_WebApiServerStatusInformation.Status == WebAPIStatus.Stopped)
                    {
                        // This replaces the DirtyCheck baseline, so pending edits are afterwards
                        // compared against the reloaded config.
                        ULServiceClient.UniqueInstance.Data.LoadWebApiConfiguration(out m_WebApiSetup, SessionInfo);
                        ServerStart = m_WebApiSetup.StartServer;

                        SafeInvoker.Call(new Action(() =>
                        {
                            SetServerControlButtonEnabled();
                            DirtyCheck();
                        }), this);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");

                // Null when GetServerStatus failed before returning a value. SetWebApiStatus then
                // shows the stopped text.
                if (m_WebApiServerStatusInformation != null)
                {
                    m_WebApiServerStatusInformation.Status = WebAPIStatus.Undefined;
                    m_WebApiServerStatusInformation.StatusDetails = ex.Message;
                }
            }
            finally
            {
                // The status display is refreshed on every path, including failures.
                SetWebApiStatus(m_WebApiServerStatusInformation);
            }
        }

        /// <summary>
        /// Returns red, if the certificate expires today or has expired
        /// </summary>
        private Color GetTextColorFromDate(double daysTilCertificate)
        {
            //If today is the day of expiration, color the text in red
            Color result = daysTilCertificate <= 0 ? Color.Red : DefaultForeColor;

            return result;
        }

        /// <summary>
        /// Starting and Undefined both map to Uncertified.
        /// </summary>
        private IOPortStatus ConvertValidateStatus(WebAPIStatus validateStatus)
        {
            switch (validateStatus)
            {
                case WebAPIStatus.Running: return IOPortStatus.Certified;
                case WebAPIStatus.Warning: return IOPortStatus.CertifiedWithError;
                case WebAPIStatus.Error:   return IOPortStatus.NotCertified;
                case WebAPIStatus.Stopped: return IOPortStatus.NotCertified;
                default:                   return IOPortStatus.Uncertified;
            }
        }

        /// <summary>
        /// Picks the status text, or format, for the status field. No status information counts as
        /// stopped.
        /// </summary>
        private string GetConnectionDescriptionFormat(WebAPIStatusInformation statusInformation)
        {
            if (statusInformation == null) return UnilockResources.WebAPI_Status_Stopped;

            switch (statusInformation.Status)
            {
                case WebAPIStatus.Running:    return UnilockResources.WebAPI_Status_Running;
                case WebAPIStatus.Warning:    return UnilockResources.WebAPI_Status_Warning;
                case WebAPIStatus.Starting:   return "Loading...";
                case WebAPIStatus.Stopped:    return statusInformation.StatusReason == WebAPIStatusReason.ManualShutdown ? UnilockResources.WebAPI_Status_Stopped_Operator : UnilockResources.WebAPI_Status_Stopped;
                case WebAPIStatus.Error:      return UnilockResources.WebAPI_Status_Stopped_Error;
                default:                      return string.Empty;
            }
        }

        /// <summary>
        /// baseDescription may hold a placeholder that is filled with the reason. For Running,
        /// Undefined, ManualShutdown or no reason, it is returned unformatted.
        /// </summary>
        private string GetConnectionDescription(WebAPIStatusInformation statusInformation, string baseDescription)
        {
            if (statusInformation == null) return baseDescription;

            switch (statusInformation.Status)
            {
                case WebAPIStatus.Running: return baseDescription;
                    
                case WebAPIStatus.Error:
                    if (statusInformation.StatusReason.HasValue)
                    {
                        switch (statusInformation.StatusReason.Value)
                        {
                            case WebAPIStatusReason.CertificateNotFound:
                            case WebAPIStatusReason.NoCertificateAvailable:
                                // With a known certificate name the message names the missing
                                // certificate, otherwise a generic "no certificate" text is used.
                                if (!string.IsNullOrWhiteSpace(statusInformation.CertificateInformation?.Name))
                                    return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Certificate_Not_Found, statusInformation.CertificateInformation?.Name));
                                else
                                    return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_No_Certificate_Found));

                            case WebAPIStatusReason.LicenseFeatureNotActive:
                                return string.Format(baseDescription, UnilockResources.WebAPI_Status_Details_Stopped_License);

                            case WebAPIStatusReason.DemoLimitReached:
                                return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Details_Stopped_Demo, statusInformation.LicenseInformation.DemoRoundsSpent));

                            case WebAPIStatusReason.PortUnavailable:
                                return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Port_Unavailable, statusInformation.Port));

                            case WebAPIStatusReason.ManualShutdown:
                                return baseDescription;

                            case WebAPIStatusReason.UnknownError:
                                return string.Format(baseDescription, statusInformation.StatusDetails);
                        }
                    }
                    return baseDescription;

                case WebAPIStatus.Undefined:
                    return baseDescription;
                case WebAPIStatus.Stopped:

                    if (statusInformation.StatusReason.HasValue)
                    {
                        switch (statusInformation.StatusReason.Value)
                        {
                            case WebAPIStatusReason.LicenseFeatureNotActive:
                                return string.Format(baseDescription, UnilockResources.WebAPI_Status_Details_Stopped_License);

                            case WebAPIStatusReason.DemoLimitReached:
                                return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Details_Stopped_Demo, statusInformation.LicenseInformation.DemoRoundsSpent));

                            case WebAPIStatusReason.PortUnavailable:
                                return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Port_Unavailable, statusInformation.Port));
                            case WebAPIStatusReason.ManualShutdown:
                                return baseDescription;

                            case WebAPIStatusReason.UnknownError:
                                return string.Format(baseDescription, statusInformation.StatusDetails);
                        }

                    }
                    return baseDescription;

                case WebAPIStatus.Warning:
                    if (statusInformation.StatusReason.HasValue)
                    {
                        switch (statusInformation.StatusReason.Value)
                        {
                            case WebAPIStatusReason.ExpiredCertificate:
                                return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Certificate_Expired, statusInformation.CertificateInformation.Name, statusInformation.CertificateInformation.ExpireDate.ToString("yyyy-MM-dd  HH:mm:ss")));

                            case WebAPIStatusReason.CertificateExpiresSoon:
                                return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Certificate_ExpiresSoon, statusInformation.CertificateInformation.Name, statusInformation.CertificateInformation.ExpireDate.ToString("yyyy-MM-dd  HH:mm:ss")));

                            case WebAPIStatusReason.DemoRunning:
                                // The demo end time is shown in local time. If license data is
                                // missing, the placeholders become empty.
                                return string.Format(baseDescription, string.Format(UnilockResources.WebAPI_Status_Details_Running_Demo, statusInformation?.LicenseInformation?.DemoRoundsSpent, statusInformation?.LicenseInformation?.DemoRoundEnds?.ToLocalTime().ToString("yyyy-MM-dd  HH:mm:ss")));

                            case WebAPIStatusReason.UnknownError:
                                return string.Format(baseDescription, statusInformation.StatusDetails);
                        }
                    }
                    return baseDescription;

                default:
                    return baseDescription;
            }
        }

        private void UiOnCheckWebApiStatus(object sender, ElapsedEventArgs e)
        {
            CheckWebApiStatus();
        }

        private void PopulateCertificateCombobox()
        {
            
            // Unbinding first makes the combobox pick up the list after it is refilled in place.
            // An ObservableCollection does not raise the list-change notifications that WinForms
            // binding listens to.
            cbChosenCertificateThumbprint.DataSource = null;

            PopulateCertificates();

            cbChosenCertificateThumbprint.DataSource = Certificates;
            cbChosenCertificateThumbprint.ValueMember = nameof(CertificateInformation.Thumbprint);
            cbChosenCertificateThumbprint.DisplayMember = nameof(CertificateInformation.Name);

            //Clear the SelectedIndex to avoid first item selected automatically
            cbChosenCertificateThumbprint.SelectedIndex = -1;
        }

        private void PopulateCertificates()
        {
            // Index 0 is always the 'None' entry. SetSelectedActiveCertificate falls back to index
            // 0, and SetDefaultActiveCertificate treats index <= 0 as no selection.
            Certificates.Clear();
            
            //Add a 'None' field to make room for no assigned cert 
            Certificates.Add(new CertificateInformation
            {
                Name = UnilockResources.DEFAULT_TEXT_NONE,
                Issuer = string.Empty,
                Thumbprint = string.Empty
            });

            //Populate the list from the service
            ULServiceClient.UniqueInstance.Data.GetAvailableCertificates(out Dictionary<string, CertificateInformation> availableCertificates);

            foreach (CertificateInformation cert in availableCertificates.Values)
            {
                Certificates.Add(cert);
            }

            //If we have a certificateThumbprint and it is not in the list, we need to add it to visualize the cert in Combobox
            if (!Certificates.Any(x => string.Equals(x.Thumbprint, m_WebApiSetup.CertificateThumbprint, StringComparison.OrdinalIgnoreCase)))
            {
                // A saved certificate the service no longer offers gets only a name and
                // thumbprint. With no Issuer, SetCertificateInformation shows it as not found in
                // red.
                Certificates.Add(new CertificateInformation { Name = m_WebApiSetup.CertificateName , Thumbprint = m_WebApiSetup.CertificateThumbprint});
            }
        }

        /// <summary>
        /// Three cases: a real certificate (issuer present) shows its issuer and expiry, a saved
        /// but unavailable certificate shows "not found" in red, and 'None' shows blank fields.
        /// With no selection the fields keep their previous text.
        /// </summary>
        private void SetCertificateInformation()
        {
            if (cbChosenCertificateThumbprint.SelectedItem != null)
            {
                var chosenCert = (CertificateInformation)cbChosenCertificateThumbprint.SelectedItem;

                // Reset first so red from an earlier choice does not carry over.
                tb_CertIssuer.ForeColor = DefaultForeColor;
                tb_CertExpireDate.ForeColor = DefaultForeColor;

                if (!string.IsNullOrWhiteSpace(chosenCert?.Issuer))
                {
                    tb_CertIssuer.Text = chosenCert.Issuer;
                    tb_CertExpireDate.Text = chosenCert.ExpireDate.ToString("yyyy-MM-dd HH:mm:ss");

                    var expireDateTextColor = GetTextColorFromDate(chosenCert.GetDaysTilCertificateExpires());

                    tb_CertExpireDate.ForeColor = expireDateTextColor;
                }
                else if (!string.IsNullOrWhiteSpace(chosenCert?.Name) && chosenCert.Name != UnilockResources.DEFAULT_TEXT_NONE) 
                {
                    tb_CertIssuer.Text = UnilockResources.WebAPI_Status_No_Certificate_Found;
                    tb_CertExpireDate.Text = UnilockResources.WebAPI_Status_No_Certificate_Found;

                    tb_CertIssuer.ForeColor = Color.Red;
                    tb_CertExpireDate.ForeColor = Color.Red;
                }
                else
                {
                    tb_CertIssuer.Text = string.Empty;
                    tb_CertExpireDate.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Selects the saved certificate by thumbprint, ignoring case. Otherwise it falls back to
        /// 'None' only when nothing is selected, keeping any existing choice.
        /// </summary>
        private void SetSelectedActiveCertificate()
        {
            if(Certificates.Any(x=>string.Equals(x.Thumbprint, m_WebApiSetup.CertificateThumbprint,StringComparison.OrdinalIgnoreCase)))
            {
              var preferredCertificate = Certificates.FirstOrDefault(x => string.Equals(x.Thumbprint, m_WebApiSetup.CertificateThumbprint, StringComparison.OrdinalIgnoreCase));
                cbChosenCertificateThumbprint.SelectedIndex = Certificates.IndexOf(preferredCertificate);
            }
            else if (cbChosenCertificateThumbprint.SelectedItem == null)
            {
                //De default (i.e. 'None')
                cbChosenCertificateThumbprint.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Creates a timer, which will trigger every x seconds
        /// </summary>
        private System.Timers.Timer SetStatusCheckTimer(int secondInterval)
        {
            // 5 seconds -> 5000 ms. AutoReset repeats the tick, and Enabled starts the timer as
            // soon as it is created.
            var timer = new System.Timers.Timer(TimeSpan.FromSeconds(secondInterval).TotalMilliseconds)
            {
                AutoReset = true,
                Enabled = true
            };

            return timer;
        }

        private void SetWebApiStatus(WebAPIStatusInformation statusInformation)
        {
            string serverStatusDesc;

            if (statusInformation == null)
            {
                serverStatusDesc = GetConnectionDescriptionFormat(null);
            }
            else
            {
                serverStatusDesc = GetConnectionDescription(statusInformation, GetConnectionDescriptionFormat(statusInformation));
            }

            SafeInvoker.Call(new Action(() => 
            {
                // Missing status counts as Undefined, which shows as Uncertified.
                si_ServerStatus.Status = ConvertValidateStatus(statusInformation?.Status ?? WebAPIStatus.Undefined);

                lb_ServerStatusDesc.Text = serverStatusDesc;
                lb_ServerStatusDesc.Visible = true;
            }), this);
        }

        private void SetServerControlButtonEnabled()
        {
            // Exactly one of Start/Stop is enabled at a time.
            btn_StartServer.Enabled = !ServerStart;
            btn_StopServer.Enabled = ServerStart;
        }

        /// <summary>
        /// Starting clears ManualShutdown and stopping sets it. Both are saved with the config.
        /// </summary>
        private void UIOnStartClicked(object sender, EventArgs e)
        {
            ServerStart = true;
            ManualShutdown = false;
            ServerStateToggled();
        }

        private void UIOnStopClicked(object sender, EventArgs e)
        {
            ServerStart = false;
            ManualShutdown = true;
            ServerStateToggled();
        }

        /// <summary>
        /// The order matters. DirtyCheck must run first so IsDirty reflects the new ServerStart, or
        /// Persist writes nothing. Persist saves every pending edit on the panel, not only the
        /// server state, and after a successful save Populate reloads the saved config as the new baseline.
        /// </summary>
        private void ServerStateToggled()
        {
            DirtyCheck();
            UniLockDBResult result = Persist();
            if (result == UniLockDBResult.None || result.IsOkOrEmptyResult)
                Populate();
            else
                SetServerControlButtonEnabled();
        }

        private void UiOnCheckboxCheckedChanged(object sender, EventArgs e)
        {
            // The retention period can only be edited while request logging is on.
            nud_LogRollingPeriod.Enabled = cbLogRequests.Checked;
            DirtyCheck();
        }

        /// <summary>
        /// Refills the list so the generated certificate appears. It is selected only if nothing or
        /// 'None' was chosen.
        /// </summary>
        private void UiOnGenerateResetCertificate(object sender, EventArgs e)
        {
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            ULServiceClient.UniqueInstance.Data.GenerateSelfSignedCertificate();
            var previousThumbprint = (cbChosenCertificateThumbprint.SelectedItem as CertificateInformation)?.Thumbprint;
            PopulateCertificateCombobox();
            var previousCertificate = previousThumbprint == null ? null : Certificates.FirstOrDefault(x => string.Equals(x.Thumbprint, previousThumbprint, StringComparison.OrdinalIgnoreCase));
            if (previousCertificate != null)
                cbChosenCertificateThumbprint.SelectedIndex = Certificates.IndexOf(previousCertificate);
            SetDefaultActiveCertificate();
            SetCertificateInformation();
            Cursor.Current = previousCursor;
        }

        private void UiOnObjectChanged(object sender, EventArgs e)
        {
            DirtyCheck();
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted, which fires only on user choice. Code that changes
        /// the selection must call SetCertificateInformation and DirtyCheck itself.
        /// </summary>
        private void UiOnSelectedThumbprintChanged(object sender, EventArgs e)
        {
            SetCertificateInformation();
            DirtyCheck();
        }

        private void ButtonJumpLicense_Click(object sender, EventArgs e)
        {
            WindowManager.ShowObjectForm(UniLockObjectType.License, ObjectViewKind.View, 0, false);
        }

        /// <summary>
        /// Index -1 or 0 means nothing or 'None' is chosen. The first name match, ignoring case,
        /// wins, and DirtyCheck is called because no user event fires.
        /// </summary>
        private void SetDefaultActiveCertificate()
        {
            //Only set the default certificate if no certificate is selected
            //Default cert: "UniLock-WebApi"
            if (cbChosenCertificateThumbprint.SelectedIndex <= 0)
            {
                foreach (var item in cbChosenCertificateThumbprint.Items)
                {
                    if (string.Equals(((CertificateInformation)item).Name, "UniLock-WebApi", StringComparison.InvariantCultureIgnoreCase))
                    { 
                        cbChosenCertificateThumbprint.SelectedItem = item;
                        DirtyCheck();
                        break;
                    }
                }
            }
        }
        #endregion

        #region Designer generated Dispose and InitializeComponent methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPWebApi));
            this.grpLogRequests = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lb_LoggingDesc = new System.Windows.Forms.Label();
            this.lb_LogRequests = new System.Windows.Forms.Label();
            this.nud_LogRollingPeriod = new System.Windows.Forms.NumericUpDown();
            this.l_CachedPeriode = new System.Windows.Forms.Label();
            this.cbLogRequests = new Syvoto.UniLock.Common.UnilockControls.UlCheckBox();
            this.grpCertificateSetup = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_CertExpireDate = new Syvoto.UniLock.Common.UnilockControls.ULTextBox();
            this.tb_CertIssuer = new Syvoto.UniLock.Common.UnilockControls.ULTextBox();
            this.lb_CertificateDesc = new System.Windows.Forms.Label();
            this.lb_SelectCert = new System.Windows.Forms.Label();
            this.lb_ExpireDate = new System.Windows.Forms.Label();
            this.cbChosenCertificateThumbprint = new System.Windows.Forms.ComboBox();
            this.btn_GenerateCertificate = new System.Windows.Forms.Button();
            this.lb_CertProvider = new System.Windows.Forms.Label();
            this.grpWebApiInfo = new System.Windows.Forms.GroupBox();
            this.lb_EvaluationTest = new System.Windows.Forms.Label();
            this.lb_DescSecondPart = new System.Windows.Forms.Label();
            this.lb_DescFirstPart = new System.Windows.Forms.Label();
            this.pictureBox20 = new System.Windows.Forms.PictureBox();
            this.grpPortSetup = new System.Windows.Forms.GroupBox();
            this.b_JumpLicense = new System.Windows.Forms.Button();
            this.btn_StopServer = new Syvoto.SharedLibrary.Winforms.ULButton();
            this.btn_StartServer = new Syvoto.SharedLibrary.Winforms.ULButton();
            this.lb_licenseDesc = new System.Windows.Forms.Label();
            this.lb_ServerStatusDesc = new Syvoto.UniLock.Common.UnilockControls.ULTextBox();
            this.si_ServerStatus = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.lb_ServerStatus = new System.Windows.Forms.Label();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.lb_ServerPort = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpLogRequests.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_LogRollingPeriod)).BeginInit();
            this.grpCertificateSetup.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.grpWebApiInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).BeginInit();
            this.grpPortSetup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLogRequests
            // 
            this.grpLogRequests.AutoSize = true;
            this.grpLogRequests.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpLogRequests.Controls.Add(this.tableLayoutPanel5);
            this.grpLogRequests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLogRequests.Location = new System.Drawing.Point(0, 616);
            this.grpLogRequests.Margin = new System.Windows.Forms.Padding(0);
            this.grpLogRequests.Name = "grpLogRequests";
            this.grpLogRequests.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
            this.grpLogRequests.Size = new System.Drawing.Size(500, 151);
            this.grpLogRequests.TabIndex = 3;
            this.grpLogRequests.TabStop = false;
            this.grpLogRequests.Text = "Logføring af forespørgsler til WebAPI";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.lb_LoggingDesc, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.lb_LogRequests, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.nud_LogRollingPeriod, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.l_CachedPeriode, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.cbLogRequests, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(8, 25);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(484, 114);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // lb_LoggingDesc
            // 
            this.lb_LoggingDesc.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this.lb_LoggingDesc, 2);
            this.lb_LoggingDesc.Location = new System.Drawing.Point(0, 88);
            this.lb_LoggingDesc.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lb_LoggingDesc.Name = "lb_LoggingDesc";
            this.lb_LoggingDesc.Size = new System.Drawing.Size(481, 26);
            this.lb_LoggingDesc.TabIndex = 4;
            this.lb_LoggingDesc.Text = "Logninger gemmes i UniLock [History]\\[WebAPI] mappen på installations-pc.\r\nLogfor" +
    "matet er standard W3C logformat, som kan læses med programmer som fx ”Log Parser " +
    "Studio”.";
            // 
            // lb_LogRequests
            // 
            this.lb_LogRequests.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this.lb_LogRequests, 2);
            this.lb_LogRequests.Location = new System.Drawing.Point(0, 27);
            this.lb_LogRequests.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.lb_LogRequests.Name = "lb_LogRequests";
            this.lb_LogRequests.Size = new System.Drawing.Size(223, 13);
            this.lb_LogRequests.TabIndex = 1;
            this.lb_LogRequests.Text = "UniLock logfører alle forespørgsler til WebAPI.";
            // 
            // nud_LogRollingPeriod
            // 
            this.nud_LogRollingPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nud_LogRollingPeriod.Location = new System.Drawing.Point(152, 54);
            this.nud_LogRollingPeriod.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.nud_LogRollingPeriod.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nud_LogRollingPeriod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_LogRollingPeriod.MinimumSize = new System.Drawing.Size(30, 0);
            this.nud_LogRollingPeriod.Name = "nud_LogRollingPeriod";
            this.nud_LogRollingPeriod.Size = new System.Drawing.Size(56, 20);
            this.nud_LogRollingPeriod.TabIndex = 3;
            this.nud_LogRollingPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_LogRollingPeriod.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nud_LogRollingPeriod.ValueChanged += new System.EventHandler(this.UiOnObjectChanged);
            // 
            // l_CachedPeriode
            // 
            this.l_CachedPeriode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.l_CachedPeriode.AutoSize = true;
            this.l_CachedPeriode.Location = new System.Drawing.Point(0, 57);
            this.l_CachedPeriode.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.l_CachedPeriode.Name = "l_CachedPeriode";
            this.l_CachedPeriode.Size = new System.Drawing.Size(149, 13);
            this.l_CachedPeriode.TabIndex = 2;
            this.l_CachedPeriode.Text = "Antal dage logninger gemmes:";
            // 
            // cbLogRequests
            // 
            this.cbLogRequests.AutoSize = true;
            this.cbLogRequests.Location = new System.Drawing.Point(0, 0);
            this.cbLogRequests.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.cbLogRequests.Name = "cbLogRequests";
            this.cbLogRequests.OverrideDisabledStyle = true;
            this.cbLogRequests.Size = new System.Drawing.Size(63, 17);
            this.cbLogRequests.TabIndex = 0;
            this.cbLogRequests.Text = "Anvend";
            this.cbLogRequests.UseVisualStyleBackColor = true;
            this.cbLogRequests.CheckedChanged += new System.EventHandler(this.UiOnCheckboxCheckedChanged);
            // 
            // grpCertificateSetup
            // 
            this.grpCertificateSetup.AutoSize = true;
            this.grpCertificateSetup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpCertificateSetup.Controls.Add(this.tableLayoutPanel4);
            this.grpCertificateSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCertificateSetup.Location = new System.Drawing.Point(0, 339);
            this.grpCertificateSetup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.grpCertificateSetup.Name = "grpCertificateSetup";
            this.grpCertificateSetup.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
            this.grpCertificateSetup.Size = new System.Drawing.Size(500, 263);
            this.grpCertificateSetup.TabIndex = 2;
            this.grpCertificateSetup.TabStop = false;
            this.grpCertificateSetup.Text = "Certifikat til HTTPS";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label6, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.tb_CertExpireDate, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.tb_CertIssuer, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lb_CertificateDesc, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lb_SelectCert, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lb_ExpireDate, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.cbChosenCertificateThumbprint, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.btn_GenerateCertificate, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.lb_CertProvider, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(8, 25);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(484, 226);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(105, 186);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(300, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Tryk for at oprette/gendanne et UniLock SelfSigned Certifikat.";
            // 
            // tb_CertExpireDate
            // 
            this.tb_CertExpireDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_CertExpireDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tb_CertExpireDate.Location = new System.Drawing.Point(102, 135);
            this.tb_CertExpireDate.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tb_CertExpireDate.Name = "tb_CertExpireDate";
            this.tb_CertExpireDate.OverrideDisabledStyle = false;
            this.tb_CertExpireDate.OverrideReadOnlyStyle = true;
            this.tb_CertExpireDate.ReadOnly = true;
            this.tb_CertExpireDate.Size = new System.Drawing.Size(223, 20);
            this.tb_CertExpireDate.TabIndex = 6;
            // 
            // tb_CertIssuer
            // 
            this.tb_CertIssuer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tb_CertIssuer.BackColor = System.Drawing.SystemColors.Control;
            this.tb_CertIssuer.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tb_CertIssuer.Location = new System.Drawing.Point(102, 107);
            this.tb_CertIssuer.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tb_CertIssuer.Name = "tb_CertIssuer";
            this.tb_CertIssuer.OverrideDisabledStyle = false;
            this.tb_CertIssuer.OverrideReadOnlyStyle = true;
            this.tb_CertIssuer.ReadOnly = true;
            this.tb_CertIssuer.Size = new System.Drawing.Size(223, 20);
            this.tb_CertIssuer.TabIndex = 4;
            // 
            // lb_CertificateDesc
            // 
            this.lb_CertificateDesc.AutoSize = true;
            this.tableLayoutPanel4.SetColumnSpan(this.lb_CertificateDesc, 2);
            this.lb_CertificateDesc.Location = new System.Drawing.Point(0, 0);
            this.lb_CertificateDesc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.lb_CertificateDesc.MaximumSize = new System.Drawing.Size(484, 0);
            this.lb_CertificateDesc.Name = "lb_CertificateDesc";
            this.lb_CertificateDesc.Size = new System.Drawing.Size(477, 65);
            this.lb_CertificateDesc.TabIndex = 0;
            this.lb_CertificateDesc.Text = resources.GetString("lb_CertificateDesc.Text");
            // 
            // lb_SelectCert
            // 
            this.lb_SelectCert.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_SelectCert.AutoSize = true;
            this.lb_SelectCert.Location = new System.Drawing.Point(0, 82);
            this.lb_SelectCert.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lb_SelectCert.Name = "lb_SelectCert";
            this.lb_SelectCert.Size = new System.Drawing.Size(78, 13);
            this.lb_SelectCert.TabIndex = 1;
            this.lb_SelectCert.Text = "Vælg certifikat:";
            // 
            // lb_ExpireDate
            // 
            this.lb_ExpireDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_ExpireDate.AutoSize = true;
            this.lb_ExpireDate.Location = new System.Drawing.Point(0, 138);
            this.lb_ExpireDate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lb_ExpireDate.Name = "lb_ExpireDate";
            this.lb_ExpireDate.Size = new System.Drawing.Size(64, 13);
            this.lb_ExpireDate.TabIndex = 5;
            this.lb_ExpireDate.Text = "Udløbsdato:";
            // 
            // cbChosenCertificateThumbprint
            // 
            this.cbChosenCertificateThumbprint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbChosenCertificateThumbprint.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbChosenCertificateThumbprint.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbChosenCertificateThumbprint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChosenCertificateThumbprint.FormattingEnabled = true;
            this.cbChosenCertificateThumbprint.Location = new System.Drawing.Point(102, 78);
            this.cbChosenCertificateThumbprint.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cbChosenCertificateThumbprint.Name = "cbChosenCertificateThumbprint";
            this.cbChosenCertificateThumbprint.Size = new System.Drawing.Size(223, 21);
            this.cbChosenCertificateThumbprint.TabIndex = 2;
            this.cbChosenCertificateThumbprint.SelectionChangeCommitted += new System.EventHandler(this.UiOnSelectedThumbprintChanged);
            // 
            // btn_GenerateCertificate
            // 
            this.btn_GenerateCertificate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btn_GenerateCertificate.Location = new System.Drawing.Point(3, 182);
            this.btn_GenerateCertificate.Name = "btn_GenerateCertificate";
            this.btn_GenerateCertificate.Size = new System.Drawing.Size(96, 21);
            this.btn_GenerateCertificate.TabIndex = 7;
            this.btn_GenerateCertificate.Text = "Opret/Gendan";
            this.btn_GenerateCertificate.UseVisualStyleBackColor = true;
            this.btn_GenerateCertificate.Click += new System.EventHandler(this.UiOnGenerateResetCertificate);
            // 
            // lb_CertProvider
            // 
            this.lb_CertProvider.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb_CertProvider.AutoSize = true;
            this.lb_CertProvider.Location = new System.Drawing.Point(0, 110);
            this.lb_CertProvider.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lb_CertProvider.Name = "lb_CertProvider";
            this.lb_CertProvider.Size = new System.Drawing.Size(53, 13);
            this.lb_CertProvider.TabIndex = 3;
            this.lb_CertProvider.Text = "Udsteder:";
            // 
            // grpWebApiInfo
            // 
            this.grpWebApiInfo.AutoSize = true;
            this.grpWebApiInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpWebApiInfo.Controls.Add(this.lb_EvaluationTest);
            this.grpWebApiInfo.Controls.Add(this.lb_DescSecondPart);
            this.grpWebApiInfo.Controls.Add(this.lb_DescFirstPart);
            this.grpWebApiInfo.Controls.Add(this.pictureBox20);
            this.grpWebApiInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWebApiInfo.Location = new System.Drawing.Point(0, 0);
            this.grpWebApiInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.grpWebApiInfo.Name = "grpWebApiInfo";
            this.grpWebApiInfo.Size = new System.Drawing.Size(500, 151);
            this.grpWebApiInfo.TabIndex = 0;
            this.grpWebApiInfo.TabStop = false;
            this.grpWebApiInfo.Text = "WebAPI";
            // 
            // lb_EvaluationTest
            // 
            this.lb_EvaluationTest.AutoSize = true;
            this.lb_EvaluationTest.Location = new System.Drawing.Point(198, 0);
            this.lb_EvaluationTest.Name = "lb_EvaluationTest";
            this.lb_EvaluationTest.Size = new System.Drawing.Size(123, 13);
            this.lb_EvaluationTest.TabIndex = 0;
            this.lb_EvaluationTest.Text = "Kun til evaluering og test";
            // 
            // lb_DescSecondPart
            // 
            this.lb_DescSecondPart.Location = new System.Drawing.Point(10, 77);
            this.lb_DescSecondPart.Name = "lb_DescSecondPart";
            this.lb_DescSecondPart.Size = new System.Drawing.Size(484, 58);
            this.lb_DescSecondPart.TabIndex = 2;
            this.lb_DescSecondPart.Text = "Til login anvendes et operatørlogin oprettet i UniLock operatørmodul, hvor dette " +
    "login også afgør adgangsrettighederne i UniLock.\r\n\r\nForbindelsen til WebAPI er si" +
    "kret med HTTPS.";
            // 
            // lb_DescFirstPart
            // 
            this.lb_DescFirstPart.Location = new System.Drawing.Point(60, 27);
            this.lb_DescFirstPart.Name = "lb_DescFirstPart";
            this.lb_DescFirstPart.Size = new System.Drawing.Size(434, 41);
            this.lb_DescFirstPart.TabIndex = 1;
            this.lb_DescFirstPart.Text = "Dette indbyggede API gør det muligt for tredjepart at driftsovervåge, fjernkontro" +
    "llere og fjernadministrere en række funktioner i UniLock gennem en Webforbindels" +
    "e.";
            // 
            // pictureBox20
            // 
            this.pictureBox20.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox20.Image")));
            this.pictureBox20.Location = new System.Drawing.Point(10, 25);
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.Size = new System.Drawing.Size(32, 32);
            this.pictureBox20.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox20.TabIndex = 0;
            this.pictureBox20.TabStop = false;
            // 
            // grpPortSetup
            // 
            this.grpPortSetup.AutoSize = true;
            this.grpPortSetup.Controls.Add(this.b_JumpLicense);
            this.grpPortSetup.Controls.Add(this.btn_StopServer);
            this.grpPortSetup.Controls.Add(this.btn_StartServer);
            this.grpPortSetup.Controls.Add(this.lb_licenseDesc);
            this.grpPortSetup.Controls.Add(this.lb_ServerStatusDesc);
            this.grpPortSetup.Controls.Add(this.si_ServerStatus);
            this.grpPortSetup.Controls.Add(this.lb_ServerStatus);
            this.grpPortSetup.Controls.Add(this.tbPort);
            this.grpPortSetup.Controls.Add(this.lb_ServerPort);
            this.grpPortSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPortSetup.Location = new System.Drawing.Point(0, 165);
            this.grpPortSetup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.grpPortSetup.Name = "grpPortSetup";
            this.grpPortSetup.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
            this.grpPortSetup.Size = new System.Drawing.Size(500, 160);
            this.grpPortSetup.TabIndex = 1;
            this.grpPortSetup.TabStop = false;
            this.grpPortSetup.Text = "WebAPI server";
            // 
            // b_JumpLicense
            // 
            this.b_JumpLicense.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.b_JumpLicense.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_License_16;
            this.b_JumpLicense.Location = new System.Drawing.Point(461, 111);
            this.b_JumpLicense.Margin = new System.Windows.Forms.Padding(0);
            this.b_JumpLicense.Name = "b_JumpLicense";
            this.b_JumpLicense.Size = new System.Drawing.Size(24, 24);
            this.b_JumpLicense.TabIndex = 33;
            this.b_JumpLicense.UseVisualStyleBackColor = true;
            this.b_JumpLicense.Click += new System.EventHandler(this.ButtonJumpLicense_Click);
            // 
            // btn_StopServer
            // 
            this.btn_StopServer.EnableKey = new System.Nullable<System.Windows.Forms.Keys>();
            this.btn_StopServer.Location = new System.Drawing.Point(113, 76);
            this.btn_StopServer.Name = "btn_StopServer";
            this.btn_StopServer.Size = new System.Drawing.Size(41, 23);
            this.btn_StopServer.TabIndex = 8;
            this.btn_StopServer.Text = "Stop";
            this.btn_StopServer.UseVisualStyleBackColor = true;
            this.btn_StopServer.Click += new System.EventHandler(this.UIOnStopClicked);
            // 
            // btn_StartServer
            // 
            this.btn_StartServer.EnableKey = new System.Nullable<System.Windows.Forms.Keys>();
            this.btn_StartServer.Location = new System.Drawing.Point(69, 76);
            this.btn_StartServer.Name = "btn_StartServer";
            this.btn_StartServer.Size = new System.Drawing.Size(38, 23);
            this.btn_StartServer.TabIndex = 7;
            this.btn_StartServer.Text = "Start";
            this.btn_StartServer.UseVisualStyleBackColor = true;
            this.btn_StartServer.Click += new System.EventHandler(this.UIOnStartClicked);
            // 
            // lb_licenseDesc
            // 
            this.lb_licenseDesc.AutoSize = true;
            this.lb_licenseDesc.Location = new System.Drawing.Point(66, 109);
            this.lb_licenseDesc.Name = "lb_licenseDesc";
            this.lb_licenseDesc.Size = new System.Drawing.Size(382, 26);
            this.lb_licenseDesc.TabIndex = 6;
            this.lb_licenseDesc.Text = "Til test og udvikling kan WebAPI serveren køre tidsbegrænset, når programmet \r\ner" +
    " sat i demo-mode.";
            // 
            // lb_ServerStatusDesc
            // 
            this.lb_ServerStatusDesc.BackColor = System.Drawing.SystemColors.Control;
            this.lb_ServerStatusDesc.Location = new System.Drawing.Point(69, 53);
            this.lb_ServerStatusDesc.Margin = new System.Windows.Forms.Padding(0);
            this.lb_ServerStatusDesc.Name = "lb_ServerStatusDesc";
            this.lb_ServerStatusDesc.OverrideDisabledStyle = false;
            this.lb_ServerStatusDesc.OverrideReadOnlyStyle = true;
            this.lb_ServerStatusDesc.ReadOnly = true;
            this.lb_ServerStatusDesc.Size = new System.Drawing.Size(416, 20);
            this.lb_ServerStatusDesc.TabIndex = 4;
            this.lb_ServerStatusDesc.Text = "Stoppet";
            // 
            // si_ServerStatus
            // 
            this.si_ServerStatus.ColorOffline = System.Drawing.Color.Red;
            this.si_ServerStatus.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_ServerStatus.ColorOnline = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(0)));
            this.si_ServerStatus.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_ServerStatus.ColorUnknown = System.Drawing.SystemColors.Control;
            this.si_ServerStatus.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_ServerStatus.ColorWaiting = System.Drawing.Color.Yellow;
            this.si_ServerStatus.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_ServerStatus.Location = new System.Drawing.Point(54, 60);
            this.si_ServerStatus.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.si_ServerStatus.Name = "si_ServerStatus";
            this.si_ServerStatus.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.WriteBad;
            this.si_ServerStatus.Size = new System.Drawing.Size(9, 9);
            this.si_ServerStatus.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Uncertified;
            this.si_ServerStatus.TabIndex = 3;
            this.si_ServerStatus.Tag = "1";
            this.si_ServerStatus.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Bullet;
            this.si_ServerStatus.Waiting = false;
            // 
            // lb_ServerStatus
            // 
            this.lb_ServerStatus.AutoSize = true;
            this.lb_ServerStatus.Location = new System.Drawing.Point(8, 56);
            this.lb_ServerStatus.Name = "lb_ServerStatus";
            this.lb_ServerStatus.Size = new System.Drawing.Size(40, 13);
            this.lb_ServerStatus.TabIndex = 5;
            this.lb_ServerStatus.Text = "Status:";
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(123, 22);
            this.tbPort.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(42, 20);
            this.tbPort.TabIndex = 2;
            this.tbPort.Text = "8080";
            this.tbPort.TextChanged += new System.EventHandler(this.UiOnObjectChanged);
            // 
            // lb_ServerPort
            // 
            this.lb_ServerPort.AutoSize = true;
            this.lb_ServerPort.Location = new System.Drawing.Point(7, 25);
            this.lb_ServerPort.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lb_ServerPort.Name = "lb_ServerPort";
            this.lb_ServerPort.Size = new System.Drawing.Size(113, 13);
            this.lb_ServerPort.TabIndex = 1;
            this.lb_ServerPort.Text = "WebAPI kører på port:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grpWebApiInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpLogRequests, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.grpPortSetup, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpCertificateSetup, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(17, 35);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 767);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // SPWebApi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SPWebApi";
            this.Padding = new System.Windows.Forms.Padding(17, 35, 14, 15);
            this.Size = new System.Drawing.Size(531, 817);
            this.grpLogRequests.ResumeLayout(false);
            this.grpLogRequests.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_LogRollingPeriod)).EndInit();
            this.grpCertificateSetup.ResumeLayout(false);
            this.grpCertificateSetup.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.grpWebApiInfo.ResumeLayout(false);
            this.grpWebApiInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox20)).EndInit();
            this.grpPortSetup.ResumeLayout(false);
            this.grpPortSetup.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private Syvoto.SharedLibrary.Winforms.ULButton btn_StopServer;
        private Syvoto.SharedLibrary.Winforms.ULButton btn_StartServer;
        private Label lb_licenseDesc;
        private ULTextBox lb_ServerStatusDesc;
        private StatusIndicator si_ServerStatus;
        private Label lb_ServerStatus;
        private TextBox tbPort;
        private Label lb_ServerPort;
        private GroupBox grpPortSetup;
        private GroupBox grpWebApiInfo;
        private Label lb_EvaluationTest;
        private Label lb_DescSecondPart;
        private Label lb_DescFirstPart;
        private PictureBox pictureBox20;
        private GroupBox grpCertificateSetup;
        private ComboBox cbChosenCertificateThumbprint;
        private Label lb_SelectCert;
        private GroupBox grpLogRequests;
        private Label lb_CertificateDesc;
        protected Label l_CachedPeriode;
        private NumericUpDown nud_LogRollingPeriod;
        private Label lb_LoggingDesc;
        private Label label6;
        private Button btn_GenerateCertificate;
        private Label lb_ExpireDate;
        private Label lb_CertProvider;
        private ULTextBox tb_CertIssuer;
        private ULTextBox tb_CertExpireDate;
        private Label lb_LogRequests;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel4;
        private TableLayoutPanel tableLayoutPanel5;
        private UlCheckBox cbLogRequests;
        private Button b_JumpLicense;

        #endregion
    }
}
