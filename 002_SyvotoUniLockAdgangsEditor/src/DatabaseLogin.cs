/*
 * Collects database login details in a modal dialog whose fields and checks depend on LoginMode,
 * which callers must set before showing it because OnLoad reads it to pick the explanatory text
 * and show or hide the domain box. OnOk checks the inputs and, only if all pass, builds an
 * SQLLoginCredentials object. After the dialog closes, callers read DialogResult, DbUsername,
 * DbPassword and LoginObject.
 */
using System;
using System.Windows.Forms;
using Syvoto.General.Management.SqlServer;
using Syvoto.UniLock.Common.CommonClassLib;

namespace Syvoto.UniLock.AdgangsEditor
{
	public partial class DatabaseLogin : UIBase
	{
		public SQLLoginMode LoginMode { get; set; }
		public bool         DbAuthenticationSet { get; private set; }
		public string       DbUsername { get; set; }
		public string       DbPassword { get; set; }

		/// <summary>
		/// Stays null unless OK passes validation; a LoginMode matching neither branch in OnOk also
		/// leaves it null.
		/// </summary>
		private SQLLoginCredentials m_loginCredentials;

		public SQLLoginCredentials LoginObject
		{
			get { return m_loginCredentials; }
		}

		public DatabaseLogin()
		{
			InitializeComponent();
			DbAuthenticationSet = false;
			DbUsername = null;
			DbPassword = null;
			LoginMode = SQLLoginMode.AdapterAccount_LocalMachineIntegratedSSPI;
			m_loginCredentials = null;
		}

		protected override void OnLoad(EventArgs e)
		{
			if (LoginMode == SQLLoginMode.AdapterAccount_LocalMachineIntegratedSSPI || LoginMode == SQLLoginMode.AdapterAccount_ADAccount)
			{
				// Login af typen AdapterAccount: Indsæt AESessionens domæne
				tbDomain.Text = AESession.CurrentSession.DomainName;
			}

			lbDbSetupAuthInfo.Visible = (LoginMode == SQLLoginMode.AdapterAccount_LocalMachineIntegratedSSPI || LoginMode == SQLLoginMode.AdapterAccount_ADAccount);
			lbSQLLoginInfo.Visible = LoginMode == SQLLoginMode.SQLLogin;

			// The domain box is only visible in adapter-account modes, and OnOk only checks it in
			// those modes.
			tbDomain.Visible = lbDbSetupAuthInfo.Visible;

			base.OnLoad(e);
		}

		private void OnOk(object sender, EventArgs e)
		{
			// Brugernavn - password skal være udfyldt i alle tilfælde
			bool ok = true;

			if (string.IsNullOrEmpty(tbDbSetupUsername.Text))
			{
				tbDbSetupUsername.Focus();
				ok = false;
			}

			// When both fields are empty, this later Focus call wins, so the password box ends up
			// focused.
			if (string.IsNullOrEmpty(tbDbSetupPassword.Text))
			{
				tbDbSetupPassword.Focus();
				ok = false;
			}

			if (LoginMode == SQLLoginMode.AdapterAccount_LocalMachineIntegratedSSPI  || LoginMode == SQLLoginMode.AdapterAccount_ADAccount)
			{
				// domæne skal være indsat
				if (tbDomain.Text == string.Empty)
				{
					ShowMessageBox("Angiv venligst det domæne din brugerprofil er oprettet i.", "Domæne skal angives", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					tbDomain.Focus();
					ok = false;
				}
			}

			// On failure the dialog stays open with DialogResult unchanged, so the user can
			// correct the fields.
			if (ok)
			{
				DialogResult   = DialogResult.OK;
				DbAuthenticationSet = true;
				// In adapter modes the stored username is the value GetUsernameForDomain builds
				// from the typed name and domain, not the raw text.
				DbUsername = LoginMode == SQLLoginMode.SQLLogin ? tbDbSetupUsername.Text : SQLLoginCredentials.GetUsernameForDomain(tbDbSetupUsername.Text, tbDomain.Text);
				DbPassword = tbDbSetupPassword.Text;
				if (LoginMode == SQLLoginMode.SQLLogin)
				{
					m_loginCredentials = SQLLoginCredentials.CreateSqlLoginCredentials("", false, DbUsername, DbPassword);
				}
				else if (LoginMode == SQLLoginMode.AdapterAccount_LocalMachineIntegratedSSPI || LoginMode == SQLLoginMode.AdapterAccount_ADAccount)
				{
					m_loginCredentials = SQLLoginCredentials.CreateWindowsAuthentication("", false, DbUsername, DbPassword);
					/* Angiv Impersonate */
					m_loginCredentials.Impersonate = true;
				}
				Close();
			}
		}

		private void OnCancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

	}
}
