/*
 * Collects an operator's user name, password and sign-in method and passes them to
 * OperatorSession.Logon, closing with OK only when that call returns true. The constructor lays
 * out the controls and restores the method and the automatic sign-in choice from Settings.Default.
 * The combo box index is cast straight to OperatorAuthenticationType, so the item order must
 * follow the enum's values. Failure details come from OperatorSession.LogonFailure, which is
 * subscribed only while Logon runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Login
{
    /// <summary>
    /// The operator's sign-in: user name and password checked against the operators in the
    /// database (or the Windows account), as the editor asks for when the operator module is on.
    /// The chosen way of signing in and the automatic sign-in are kept in the user's settings.
    /// </summary>
    public class Login : Form
    {
        private readonly Label m_UserNameLabel;
        private readonly TextBox m_UserName;
        private readonly Label m_PasswordLabel;
        private readonly TextBox m_Password;
        private readonly Label m_AuthenticationLabel;
        private readonly ComboBox m_Authentication;
        private readonly CheckBox m_AutoLogon;
        private readonly Label m_Error;
        private readonly Button m_OkButton;
        private readonly Button m_CancelButton;

        public Login()
        {
            m_UserNameLabel = new Label { Text = "Brugernavn", Location = new Point(12, 15), AutoSize = true };
            m_UserName = new TextBox { Location = new Point(120, 12), Size = new Size(220, 20), TabIndex = 0 };
            m_PasswordLabel = new Label { Text = "Adgangskode", Location = new Point(12, 41), AutoSize = true };
            m_Password = new TextBox { Location = new Point(120, 38), Size = new Size(220, 20), UseSystemPasswordChar = true, TabIndex = 1 };
            m_AuthenticationLabel = new Label { Text = "Log ind med", Location = new Point(12, 67), AutoSize = true };
            m_Authentication = new ComboBox { Location = new Point(120, 64), Size = new Size(220, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 2 };
            m_Authentication.Items.AddRange(new object[] { "UniLock-bruger", "Windows-bruger", "Aktuel Windows-bruger" });
            // Hooked up before the saved index is set, so setting SelectedIndex from its initial
            // -1 runs ShowFieldsForAuthentication and the name and password boxes start in the
            // right enabled state.
            m_Authentication.SelectedIndexChanged += (sender, e) => ShowFieldsForAuthentication();
            m_AutoLogon = new CheckBox { Text = "Log automatisk ind", Location = new Point(120, 91), AutoSize = true, TabIndex = 3 };
            m_Error = new Label { Location = new Point(12, 116), Size = new Size(328, 30), ForeColor = Color.Red };
            m_OkButton = new Button { Text = "OK", Location = new Point(184, 152), Size = new Size(75, 23), TabIndex = 4 };
            m_OkButton.Click += OnOkClick;
            m_CancelButton = new Button { Text = "Annuller", Location = new Point(265, 152), Size = new Size(75, 23), DialogResult = DialogResult.Cancel, TabIndex = 5 };

            Text = UnilockResources.Global_UniLockNetTitle;
            ClientSize = new Size(352, 187);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = m_OkButton;
            CancelButton = m_CancelButton;
            Controls.AddRange(new Control[] { m_UserNameLabel, m_UserName, m_PasswordLabel, m_Password, m_AuthenticationLabel, m_Authentication, m_AutoLogon, m_Error, m_OkButton, m_CancelButton });

            var authType = Settings.Default.SelectedLogonAuthenticationType;
            // A stored value outside the three items' range of 0 to 2 falls back to index 0, the
            // first item.
            m_Authentication.SelectedIndex = (int)authType >= 0 && (int)authType < m_Authentication.Items.Count ? (int)authType : 0;
            m_AutoLogon.Checked = Settings.Default.AutoLogonEnabled;
        }

        private OperatorAuthenticationType SelectedAuthentication
        {
            get { return (OperatorAuthenticationType)m_Authentication.SelectedIndex; }
        }

        /// <summary>The current Windows user signs in without a name or password.</summary>
        private void ShowFieldsForAuthentication()
        {
            var askForCredentials = SelectedAuthentication != OperatorAuthenticationType.WindowsCurrentUser;
            m_UserName.Enabled = m_Password.Enabled = askForCredentials;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            m_Error.Text = string.Empty;
            var authType = SelectedAuthentication;
            // The name is trimmed, so an entry of only spaces becomes empty and is rejected below
            // without calling Logon.
            var userName = authType == OperatorAuthenticationType.WindowsCurrentUser ? Environment.UserName : m_UserName.Text.Trim();
            if (authType != OperatorAuthenticationType.WindowsCurrentUser && userName.Length == 0)
            {
                m_Error.Text = AdgangsEditorResources.ObjectOperators_NoLoginName;
                m_UserName.Focus();
                return;
            }

            UException failure = null;
            // Keeps the last failure reported, if the event is raised more than once during one
            // Logon call.
            Action<UException> onFailure = details => failure = details;
            OperatorSession.LogonFailure += onFailure;
            bool loggedOn;
            try
            {
                loggedOn = OperatorSession.Logon(userName, authType == OperatorAuthenticationType.WindowsCurrentUser ? string.Empty : m_Password.Text, authType);
            }
            finally
            {
                // Removed in finally so the handler does not stay on the event after Logon returns
                // or throws.
                OperatorSession.LogonFailure -= onFailure;
            }

            if (!loggedOn)
            {
                // Falls back to the general error text when Logon returns false without reporting
                // a failure.
                m_Error.Text = failure?.Message ?? UnilockResources.ERROR_DURING_OPERATION;
                // Selecting the password means the next typing replaces it, while the user name is
                // kept.
                m_Password.SelectAll();
                m_Password.Focus();
                return;
            }

            // The settings are saved only after a successful sign-in. Cancelling or a failed
            // attempt leaves the earlier choices stored.
            Settings.Default.SelectedLogonAuthenticationType = authType;
            Settings.Default.AutoLogonEnabled = m_AutoLogon.Checked;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
