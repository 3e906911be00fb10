/*
 * Lets the user edit and submit the login settings for a video server: host, port, authentication
 * mode, username and password. The control does not connect on its own. It raises events that
 * carry a VideoServerLoginMilestone built from the current field values, and its owner acts on
 * them. Populate and ClearAllControls write to the fields while m_Populate is set, so the change
 * handlers stay silent during those writes. LoginEnableSetting switches the editable fields and
 * the login button one way and the logout button the other way, following the connection state.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;
using Syvoto.UniLock.DalvaZo.Milestone;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    public partial class LoginMilestone : UserControl
    {
        #region Events

        /// <summary>
        /// Raised after the fields have been re-enabled for editing.
        /// </summary>
        public event Action LogoutServer;
        public event Action<string> VideoServerWeb;
        /// <summary>
        /// Raised only when the host text passes domain-name validation.
        /// </summary>
        public event Action<IVideoServerLogin> LoginServer;
        /// <summary>
        /// Raised on user edits of host, port, username or password, without validating the host.
        /// </summary>
        public event Action<IVideoServerLogin> LoginServerChanged;
        public event Action<IVideoServerLogin> AuthenticateChanged;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// True while code, not the user, writes to the controls. The handlers return early while
        /// it is set. Each writer clears it in a finally block, so an exception does not leave the
        /// events muted.
        /// </summary>
        private bool m_Populate;

        #endregion

        #region Constructor/destructor

        public LoginMilestone()
        {
            InitializeComponent();

            // Filling the list here gives the combo box a selection before any handler runs. This
            // matters because CollectMilestoneLogin reads Items at SelectedIndex.
            PopulateAuthenticateList();
        }

        #endregion

        #region Public Member Functions

        public void Populate(IVideoServerViewModel viewModel)
        {
            // Null when LoginInfo is not a VideoServerLoginMilestone. The fields then keep their
            // text, but the indicators and the enable state are still updated.
            VideoServerLoginMilestone loginInfo = viewModel.SelectedVideoServer.LoginInfo as VideoServerLoginMilestone;

            try
            {
                m_Populate = true;
                SafeInvoker.Call(new Action(() =>
                {

                if (loginInfo != null)
                {
                    // Video server tab
                    tbServerHost.Text = loginInfo.ServerAddress;
                    tbServerPort.Text = loginInfo.ServerPort;

                    // Relies on m_Populate to stop AuthenticateSelectedIndexChanged from raising
                    // AuthenticateChanged during this selection.
                    SelectItemInComboBox(loginInfo.AuthenticateType);

                    switch (loginInfo.AuthenticateType)
                    {
                        // Both credential modes take the username and password from the stored
                        // login.
                        case WindowsAuthenticate.UsernamePassword:
                        case WindowsAuthenticate.Windows:
                            //enable username and password controls IF user is not logged in
                            if (!viewModel.SelectedVideoServer.Connected)
                                this.tbUsername.Enabled = this.ptbPassword.Enabled = true;

                            // Override the username and password
                            tbUsername.Text = loginInfo.Username;
                            // The stored password is put in Tag as well as in the visible field.
                            ptbPassword.Tag = ptbPassword.Password = loginInfo.Password;
                            break;

                        // The account of the running process is shown as the username, for example
                        // "DOMAIN\USER" from Environment.UserDomainName and Environment.UserName.
                        case WindowsAuthenticate.CurrentWindowsAccount:
                            this.tbUsername.Enabled = this.ptbPassword.Enabled = false;

                            // Override the username and password
                            tbUsername.Text = String.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName);
                            ptbPassword.Tag = ptbPassword.Password = loginInfo.Password;
                            break;
                    }
                }

                if (viewModel.SelectedVideoServerViewInfo != null)
                {
                    // Each indicator shows Online or Offline from a boolean in the view info.
                    // Without view info, both indicators show Offline.
                    siServer.Status = viewModel.SelectedVideoServerViewInfo.ServerAddressStatus ? IOPortStatus.Online : IOPortStatus.Offline;
                    siUserAndCode.Status = viewModel.SelectedVideoServerViewInfo.UsernamePasswordStatus ? IOPortStatus.Online : IOPortStatus.Offline;
                }
                else
                    siServer.Status = siUserAndCode.Status = IOPortStatus.Offline;

                bool bConnected = viewModel.SelectedVideoServer.Connected;
                // When connected, the login fields and button are disabled and logout is enabled.
                // When disconnected, it is the reverse.
                LoginEnableSetting(!bConnected); //(video server tab control disable according login)

                // Processes pending window messages so the new values repaint at once.
                Application.DoEvents();
                }), this);
            }
            catch (Exception e)
            {
                // The error is traced and not rethrown.
                SyvotoTrace.Tracer.TraceError("LoginMilestone::Populate  Exception  {0}",
                                              e.ToString());
            }
            finally
            {
                m_Populate = false;
            }
        }

        #endregion

        #region Private Member Functions

        private void AuthenticateSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Populate) { return; }

            if (AuthenticateChanged != null)
                AuthenticateChanged(CollectMilestoneLogin());
        }

        private void OnChangedObject(object sender, EventArgs e)
        {
            // If populating, exit.
            if (m_Populate == true)
                return;

            // Fire a login changed event.
            if (LoginServerChanged != null)
                LoginServerChanged(CollectMilestoneLogin());
        }

        /// <summary>
        /// Lets only digits and backspace into the port box, up to five characters. A digit is
        /// refused once the text is longer than four characters. For example, "8080" still accepts
        /// a fifth digit, but "80800" refuses a sixth.
        /// </summary>
        private void ServerPortKeyPress(object Sender, KeyPressEventArgs E)
        {
            if (E.KeyChar == '\b') // Allow backspace
            {
                E.Handled = false;
                return;
            }

            if (E.KeyChar < '0' || E.KeyChar > '9')
            {
                // Do not allow the key press
                E.Handled = true;
                return;
            }

            TextBox txtTextBox = Sender as TextBox;
            if (txtTextBox.Text.Length > 4)
            {
                E.Handled = true;
            }
        }

        private void VideoServerWebClick(object sender, EventArgs e)
        {
            if (VideoServerWeb != null && !String.IsNullOrEmpty(this.tbServerHost.Text))
            {
                string url = this.tbServerHost.Text.StartsWith("http://") ? this.tbServerHost.Text : this.tbServerHost.Text.Insert(0, "http://");
                VideoServerWeb(String.Format("{0}:{1}", url, this.tbServerPort.Text));
            }
        }

        private void Login(object sender, EventArgs e)
        {
            // The fields are disabled and repainted before the event is raised. If validation
            // fails, they are re-enabled so the user can correct the input.
            LoginEnableSetting(false);
            Application.DoEvents();

            if (LoginServer != null)
            {
                VideoServerLoginMilestone loginInfo;
                if (CollectMilestoneLogin(out loginInfo))
                {
                    LoginServer(loginInfo);
                }
                else
                {
                    LoginEnableSetting(true);
                    Application.DoEvents();
                }
            }
        }

        private void Logout(object sender, EventArgs e)
        {
            // The fields are re-enabled before subscribers are told to log out.
            LoginEnableSetting(true);
            Application.DoEvents();

            if (LogoutServer != null)
            {
                LogoutServer();
            }
        }

        private bool PopulateAuthenticateList()
        {
            bool bOk = true;

            try
            {
                m_Populate = true;
                // The order of the items fixes their indexes. UsernamePassword is index 0, which
                // is selected by default.
                cbAuthenticate.Items.Add(new ComboBoxElement<WindowsAuthenticate>(WindowsAuthenticate.UsernamePassword, "Basisgodkendelse"));
                cbAuthenticate.Items.Add(new ComboBoxElement<WindowsAuthenticate>(WindowsAuthenticate.Windows, "Windows-godkendelse"));
                cbAuthenticate.Items.Add(new ComboBoxElement<WindowsAuthenticate>(WindowsAuthenticate.CurrentWindowsAccount, "Windows-godkendelse (aktuelle bruger)"));

                // The chained assignment stores the selected index 0 in Tag.
                cbAuthenticate.Tag = cbAuthenticate.SelectedIndex = 0;           
            }
                catch(Exception e)
            {
                // The failure is traced and reported as false. The finally block still clears
                // m_Populate.
                SyvotoTrace.Tracer.TraceError("LoginMilestone::PopulateAuthenticateList  Exception  {0}", e.ToString());
                bOk = false;
            }
            finally
            {
                m_Populate = false;
            }

            return bOk;
        }

        /// <summary>
        /// Validates the host before building the login. On failure, the user sees a message box,
        /// the out value is null and the result is false.
        /// </summary>
        private bool CollectMilestoneLogin(out VideoServerLoginMilestone videoServerLogin)
        {
            videoServerLogin = null; // Ensures the login is null when an invalid server address is entered

            // Confirm the validity of the server address
            if (!ValidateDomain.IsValidDomainName(this.tbServerHost.Text))
            {
                MessageBox.Show(AdgangsEditorResources.Login_WrongURLFormat, Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle);
                return false;
            }

            videoServerLogin = new VideoServerLoginMilestone(this.tbServerHost.Text, this.tbServerPort.Text,
                                                             this.tbUsername.Text, this.ptbPassword.Password, ((ComboBoxElement<WindowsAuthenticate>)cbAuthenticate.Items[cbAuthenticate.SelectedIndex]).OID);
            return true;
        }

        /// <summary>
        /// Builds the login without validation. Change events can therefore pass along a host that
        /// Login would reject.
        /// </summary>
        private VideoServerLoginMilestone CollectMilestoneLogin()
        {
            return new VideoServerLoginMilestone(this.tbServerHost.Text, this.tbServerPort.Text,
                                                 this.tbUsername.Text, this.ptbPassword.Password, ((ComboBoxElement<WindowsAuthenticate>)cbAuthenticate.Items[cbAuthenticate.SelectedIndex]).OID);
        }

        /// <summary>
        /// When includeUsernameAndPw is false, the enabled state of the username and password
        /// fields is left as it was.
        /// </summary>
        private void LoginEnableSetting(bool enable, bool includeUsernameAndPw = true)
        {
            cbAuthenticate.Enabled = this.btLogin.Enabled = this.tbServerPort.Enabled = this.tbServerHost.Enabled = enable;
            this.btLogout.Enabled = !enable; //always the opposite of the above

            if (includeUsernameAndPw)
                this.tbUsername.Enabled = this.ptbPassword.Enabled = enable;
        }

        /// <summary>
        /// Selects the first item whose OID matches. If nothing matches, the current selection
        /// stays.
        /// </summary>
        private void SelectItemInComboBox(WindowsAuthenticate windowsAuthenticateType)
        {
            if (cbAuthenticate.Items.Count == 0)
                return;

            for (int idx = 0; idx < cbAuthenticate.Items.Count; idx++)
            {
                if (((ComboBoxElement<WindowsAuthenticate>)cbAuthenticate.Items[idx]).OID == windowsAuthenticateType)
                {
                    cbAuthenticate.SelectedIndex = idx;
                    break;
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Resets the fields to empty, sets the basic authentication mode and sets both indicators
        /// to Offline, all without raising change events. The enabled state of the controls is not
        /// changed.
        /// </summary>
        public void ClearAllControls()
        {
            try
            {
                m_Populate = true;
                tbServerHost.Text = String.Empty;
                tbServerPort.Text = String.Empty;
                SelectItemInComboBox(WindowsAuthenticate.UsernamePassword);
                tbUsername.Text = String.Empty;
                ptbPassword.Password = String.Empty;

                // Clear status indicators
                siServer.Status = IOPortStatus.Offline;
                siUserAndCode.Status = IOPortStatus.Offline;

                Application.DoEvents();

            }
            catch (Exception)
            {
            }
            finally
            {
                m_Populate = false;
            }
        }

        /// <summary>
        /// Enables or disable all controls in the login control
        /// </summary>
        /// <param name="enable">value that indicates enabling or disable of controls</param>
        public void EnableAllControls(bool enable)
        {
            // Disabling the group box disables every child control, whatever their own Enabled
            // value.
            this.gbLogin.Enabled = enable;
        }

        #endregion
    }
}
