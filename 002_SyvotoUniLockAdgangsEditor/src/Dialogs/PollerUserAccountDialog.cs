/*
 * Edits the poller service's account for external folders for one program function, and can check
 * the typed credentials against a domain. When the form is shown, LoadData fetches or creates the
 * account, and PopulateData copies it into the controls. The validate button starts a blinking
 * timer and runs the credential check on a background task. That task raises UserFound and then
 * SearchDone, and both update the indicator through SafeInvoker. OK saves the account with the
 * username and password encrypted and cut to 50 characters.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Security.Authentication;
using System.Threading;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using System.Security;

namespace Syvoto.UniLock.AdgangsEditor.Dialogs
{
	public class PollerUserAccountDialog : System.Windows.Forms.Form
	{
		readonly IDataService m_SeviceProvider;
		readonly PollerProgramFunction m_ProgramFunction;
		/// <summary>
		/// Filled by LoadData. SaveData reuses only its AccountOid and builds every other value
		/// from the controls.
		/// </summary>
		dbPollerUserAccount m_EditPollerUserAccount;
		/// <summary>
		/// Created by each validation click and released by StopTimer when SearchDone fires.
		/// </summary>
		System.Threading.Timer m_Timer;
		/// <summary>
		/// Written by the background task and read by SPPollerUserAccount_SearchDone on whatever
		/// thread raises SearchDone.
		/// </summary>
		bool m_UserFound;
		string m_ComputerName;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbValidateUser;
		private System.Windows.Forms.TextBox tbThisDomain;
		private StatusIndicator siValidateUser;
		private System.Windows.Forms.Label lbThisDomain;
		private System.Windows.Forms.Label lbValidateUserResult;
		private System.Windows.Forms.Button btnValidateUser;
		private System.Windows.Forms.Label lbInfo;
		private System.Windows.Forms.PictureBox pbWarning;
		private System.Windows.Forms.TextBox tbDomainName;
		private System.Windows.Forms.CheckBox cbExternalFolder;
		private System.Windows.Forms.Label lbUseOtherDomain;
		private System.Windows.Forms.Label lbInfoDetails;
		private System.Windows.Forms.Label lbDescription;
		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.TextBox tbUserName;
		private System.Windows.Forms.Label lbUserName;
		private System.Windows.Forms.Label lbUserAccountHead;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private UlPasswordTextBox tbPassword;

		/// <summary>
		/// Each validation click subscribes these events, and the task's finally block removes them
		/// again, so handlers never pile up across clicks.
		/// </summary>
		private event Action<bool> UserFound;
		private event Action SearchDone;

		#region Constructs a new instance of the PollerUserAccountDialog class
		private PollerUserAccountDialog()
		{
			InitializeComponent();
		}

		public PollerUserAccountDialog(IDataService seviceProvider, PollerProgramFunction programFunction)
			:this()
		{
			m_SeviceProvider = seviceProvider;
			m_ProgramFunction = programFunction;
		}
		#endregion Constructs a new instance of the PollerUserAccountDialog class

		#region Dialog buttons 
		/// <summary>
		/// If the save fails, an error is shown and the dialog stays open so the input is kept.
		/// </summary>
		void btnOK_Click(object sender, System.EventArgs e)
		{
			if (!SaveData())
			{
				UMessageBox.Show("Kunne ikke gemme ændringer for poller brugerkonto", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Close();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnValidateUser_Click(object sender, EventArgs e)
		{
			m_UserFound = false;

			btnValidateUser.Enabled = false;
			SetValidationStatus(IOPortStatus.Inprogress);

			// Fires first after 500 ms and then every 500 ms, swapping the indicator between
			// Neutral and Inprogress to make it blink.
			m_Timer = new System.Threading.Timer(OnTimerTick, null, 500, 500);
			UserFound += SPPollerUserAccount_UserFound;
			SearchDone += SPPollerUserAccount_SearchDone;

			string domain = tbDomainName.Text.Trim();
			string password = tbPassword.Password.Trim();

			// A blank domain field falls back to the signed-in user's domain. For example, an
			// empty field validates against Environment.UserDomainName.
			if (domain.Length == 0)
				domain = Environment.UserDomainName;

			m_ComputerName = domain;

			domain = string.Format("WinNT://{0}", domain);

			var userName = tbUserName.Text.Trim().ToLower();

			var de2 = new System.DirectoryServices.DirectoryEntry(domain);
			// The credential check runs off the UI thread, so the handlers it raises must marshal
			// through SafeInvoker.
			System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					var bOk = AuthenticateUsingPrincipalcontext(m_ComputerName, userName, password);

					m_UserFound = bOk;
					UserFound?.Invoke(bOk);
				}
				catch (Exception ex)
				{
					// Any failure, including the AuthenticationException thrown by the helper, is
					// reported as user not found.
					SyvotoTrace.Tracer.TraceError("SPPollerUserAccount::btnValidateUser_Click  Exception  {0}", ex.ToString());
					UserFound?.Invoke(false);
				}
				finally
				{
					// Raised after UserFound so the final status is applied again and the timer
					// stops before the handlers are removed.
					SearchDone?.Invoke();

					UserFound -= SPPollerUserAccount_UserFound;
					SearchDone -= SPPollerUserAccount_SearchDone;
				}

			});
		}

		/// <summary>
		/// Wrong credentials return false. Errors from contacting the domain are rethrown as
		/// AuthenticationException carrying the inner message. The context is disposed whether the
		/// call succeeds or throws.
		/// </summary>
		private bool AuthenticateUsingPrincipalcontext(string strDomain, string strUserName, string strPassword)
		{
			PrincipalContext principalContext = new PrincipalContext(ContextType.Domain, strDomain);
			try
			{
				// Validate the credentials.
				return principalContext.ValidateCredentials(strUserName, strPassword);
				
			}
			catch (Exception ex)
			{
				throw new AuthenticationException(
				   "Authentication Error in PrincipalContext.Message: " + ex.Message);
			}
			finally
			{
				principalContext.Dispose();
			}
		}

		/// <summary>
		/// Reapplies the stored result to the indicator, then stops the blinking timer.
		/// </summary>
		void SPPollerUserAccount_SearchDone()
		{
			SPPollerUserAccount_UserFound(m_UserFound);
			StopTimer();
		}

		void OnTimerTick(object state)
		{
			// Ticks arrive on a thread-pool thread. Only Neutral and Inprogress are toggled, so an
			// Ok or GrantDenied result stays visible.
			SafeInvoker.Call(new Action(() =>
				{
					if (siValidateUser.Status == IOPortStatus.Neutral)
						siValidateUser.Status = IOPortStatus.Inprogress;
					else if (siValidateUser.Status == IOPortStatus.Inprogress)
						siValidateUser.Status = IOPortStatus.Neutral;
				}), this);
		}

		void StopTimer()
		{
			// Nulling the field makes any later call do nothing.
			if (null != m_Timer)
			{
				m_Timer.Dispose();
				m_Timer = null;
			}
		}

		void SPPollerUserAccount_UserFound(bool obj)
		{
			SetValidationStatus(obj ? IOPortStatus.Ok : IOPortStatus.GrantDenied);
		}

		void SetValidationStatus(IOPortStatus status)
		{
			// Only Ok and GrantDenied re-enable the validate button, which ends the lock set by a
			// click. Every case also sets the indicator status after the switch.
			SafeInvoker.Call(new Action(() =>
				{
					switch (status)
					{
						case IOPortStatus.Neutral:
							siValidateUser.Visible = true;
							lbValidateUserResult.Visible = false;
							break;
						case IOPortStatus.GrantDenied:
							siValidateUser.Visible = true;
							lbValidateUserResult.Visible = true;
							lbValidateUserResult.Text = "Bruger ikke fundet på '" + m_ComputerName + "', eller adgangskode er forkert.";
							btnValidateUser.Enabled = true;
							break;
						case IOPortStatus.Ok:
							siValidateUser.Visible = true;
							lbValidateUserResult.Visible = true;
							lbValidateUserResult.Text = "Bruger er fundet på '" + m_ComputerName + "'. De aktuelle rettigheder til mappen er ikke tjekket.";
							btnValidateUser.Enabled = true;
							break;
						case IOPortStatus.Inprogress:
							lbValidateUserResult.Visible = true;
							siValidateUser.Visible = true;
							lbValidateUserResult.Text = "Validerer bruger...";
							break;
					}
					siValidateUser.Status = status;
				}), this);
		}

		void LoadData()
		{
			// A failed load or a null result yields a new account bound to this program function,
			// so PopulateData always has an object to read.
			if (m_SeviceProvider.LoadForEdit_PollerUserAccount(m_ProgramFunction, out dbPollerUserAccount dbObj).IsOk && null != dbObj)
			{
				m_EditPollerUserAccount = dbObj;
			}
			else
			{
				dbObj = new dbPollerUserAccount();
				dbObj.ProgramFunction = m_ProgramFunction;
				m_EditPollerUserAccount = dbObj;
			}

			PopulateData();
		}

		bool SaveData()
		{
			// Keeps at most 50 characters, matching MaxLength on both boxes; a 60-character entry
			// keeps its first 50. Unlike validation, the text here is neither trimmed nor
			// lowercased.
			string username = tbUserName.Text.Substring(0, Math.Min(50, tbUserName.Text.Length));
			string password = tbPassword.Password.Substring(0, Math.Min(50, tbPassword.Password.Length));


			var dbAccount = new dbPollerUserAccount
			{
				AccountOid = m_EditPollerUserAccount.AccountOid,
				ProgramFunction = m_ProgramFunction,
				ExternalFolderEnabled = cbExternalFolder.Checked,
				DomainName = tbDomainName.Text,
				EncryptedUsername = ULEncryption.EncryptWithUniLockKey(username, true),
				EncryptedPassword = ULEncryption.EncryptWithUniLockKey(password, true)
			};

			// Success means exactly UniLockDBResult.OK; any other result makes btnOK_Click report
			// failure.
			return  m_SeviceProvider.SaveResultFromEdit_PollerUserAccount(dbAccount, OperatorSession.SessionInfo, true, true) == Syvoto.UniLock.Common.Types.UniLockDBResult.OK;
		}

		void PopulateData()
		{
			cbExternalFolder.Checked = m_EditPollerUserAccount.ExternalFolderEnabled;
			tbDomainName.Text = m_EditPollerUserAccount.DomainName;
			tbUserName.Text = m_EditPollerUserAccount.Username;
			tbPassword.Password = m_EditPollerUserAccount.Password;
			// Called directly because CheckedChanged does not fire when Checked is set to the
			// value it already has, which would leave the controls' enabled state out of sync.
			cbExternalFolder_CheckedChanged(null, new EventArgs());
		}
		#endregion Dialog buttons

		#region Form events
		private void PollerUserAccountDialog_Shown(object sender, EventArgs e)
		{
			// Filling the text boxes raises TextChanged, which already resets validation; the
			// Neutral call below then sets the final state.
			LoadData();

			tbThisDomain.Text = System.Environment.UserDomainName;

			SetValidationStatus(IOPortStatus.Neutral);
		}
		#endregion Form events

		private void cbExternalFolder_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking greys out every account control and hides any old validation result; the
			// OK and Cancel buttons stay usable.
			bool enable = cbExternalFolder.Checked;

			lbDescription.Enabled = enable;
			lbUserAccountHead.Enabled = enable;
			lbThisDomain.Enabled = enable;
			lbUseOtherDomain.Enabled = enable;
			lbUserName.Enabled = enable;
			lbPassword.Enabled = enable;
			lbValidateUser.Enabled = enable;
			lbInfo.Enabled = enable;
			lbInfoDetails.Enabled = enable;

			tbThisDomain.Enabled = enable;
			tbDomainName.Enabled = enable;
			tbUserName.Enabled = enable;
			tbPassword.Enabled = enable;
			btnValidateUser.Enabled = enable;

			if(!enable)
			{
	            lbValidateUserResult.Visible = false;
			}
		}

		private void tbUserName_TextChanged(object sender, EventArgs e)
		{
			DomainOrUsernameChanged();
		}

		private void tbDomainName_TextChanged(object sender, EventArgs e)
		{
			DomainOrUsernameChanged();
		}

		/// <summary>
		/// Any edit to the domain or username makes an earlier validation result stale, so it is
		/// hidden.
		/// </summary>
		private void DomainOrUsernameChanged()
		{
            lbValidateUserResult.Visible = false;
            SetValidationStatus(IOPortStatus.Neutral);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout, caps the username and password boxes at 50 characters, and wires the
		/// click, text-change, checkbox and Shown handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PollerUserAccountDialog));
			this.lbValidateUser = new System.Windows.Forms.Label();
			this.tbThisDomain = new System.Windows.Forms.TextBox();
			this.siValidateUser = new StatusIndicator();
			this.lbThisDomain = new System.Windows.Forms.Label();
			this.lbValidateUserResult = new System.Windows.Forms.Label();
			this.btnValidateUser = new System.Windows.Forms.Button();
			this.lbInfo = new System.Windows.Forms.Label();
			this.pbWarning = new System.Windows.Forms.PictureBox();
			this.tbDomainName = new System.Windows.Forms.TextBox();
			this.cbExternalFolder = new System.Windows.Forms.CheckBox();
			this.lbUseOtherDomain = new System.Windows.Forms.Label();
			this.lbInfoDetails = new System.Windows.Forms.Label();
			this.lbDescription = new System.Windows.Forms.Label();
			this.lbPassword = new System.Windows.Forms.Label();
			this.tbUserName = new System.Windows.Forms.TextBox();
			this.lbUserName = new System.Windows.Forms.Label();
			this.lbUserAccountHead = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tbPassword = new UlPasswordTextBox();
			((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
			this.SuspendLayout();
			// 
			// lbValidateUser
			// 
			this.lbValidateUser.AutoSize = true;
			this.lbValidateUser.Location = new System.Drawing.Point(13, 256);
			this.lbValidateUser.Name = "lbValidateUser";
			this.lbValidateUser.Size = new System.Drawing.Size(102, 13);
			this.lbValidateUser.TabIndex = 11;
			this.lbValidateUser.Text = "Valider brugerkonto:";
			// 
			// tbThisDomain
			// 
			this.tbThisDomain.Location = new System.Drawing.Point(136, 140);
			this.tbThisDomain.Name = "tbThisDomain";
			this.tbThisDomain.ReadOnly = true;
			this.tbThisDomain.Size = new System.Drawing.Size(221, 20);
			this.tbThisDomain.TabIndex = 4;
			// 
			// siValidateUser
			// 
			this.siValidateUser.ColorOffline = System.Drawing.Color.Red;
			this.siValidateUser.ColorOfflineGradient = System.Drawing.Color.Red;
			this.siValidateUser.ColorOnline = System.Drawing.Color.FromArgb(0, 192, 0);
			this.siValidateUser.ColorOnlineGradient = System.Drawing.Color.LimeGreen;
			this.siValidateUser.ColorUnknown = System.Drawing.SystemColors.Control;
			this.siValidateUser.ColorUnknownGradient = System.Drawing.SystemColors.ControlLightLight;
			this.siValidateUser.ColorWaiting = System.Drawing.Color.Yellow;
			this.siValidateUser.ColorWaitingGradient = System.Drawing.Color.White;
			this.siValidateUser.Location = new System.Drawing.Point(224, 258);
			this.siValidateUser.Name = "siValidateUser";
			this.siValidateUser.NodeStatus = ULNodeStatus.Online;
			this.siValidateUser.Size = new System.Drawing.Size(9, 9);
			this.siValidateUser.Status = IOPortStatus.GrantDenied;
			this.siValidateUser.TabIndex = 13;
			this.siValidateUser.Text = "statusIndicator1";
			this.siValidateUser.Type = IndicatorType.Circle;
			this.siValidateUser.Waiting = false;
			// 
			// lbThisDomain
			// 
			this.lbThisDomain.AutoSize = true;
			this.lbThisDomain.Location = new System.Drawing.Point(13, 143);
			this.lbThisDomain.Name = "lbThisDomain";
			this.lbThisDomain.Size = new System.Drawing.Size(117, 13);
			this.lbThisDomain.TabIndex = 3;
			this.lbThisDomain.Text = "Domæne for denne pc;";
			// 
			// lbValidateUserResult
			// 
			this.lbValidateUserResult.Location = new System.Drawing.Point(136, 286);
			this.lbValidateUserResult.Name = "lbValidateUserResult";
			this.lbValidateUserResult.Size = new System.Drawing.Size(361, 40);
			this.lbValidateUserResult.TabIndex = 14;
			this.lbValidateUserResult.Text = "Undersøger bruger";
			// 
			// btnValidateUser
			// 
			this.btnValidateUser.Location = new System.Drawing.Point(136, 251);
			this.btnValidateUser.Name = "btnValidateUser";
			this.btnValidateUser.Size = new System.Drawing.Size(71, 23);
			this.btnValidateUser.TabIndex = 12;
			this.btnValidateUser.Text = "Valider";
			this.btnValidateUser.UseVisualStyleBackColor = true;
			this.btnValidateUser.Click += new System.EventHandler(this.btnValidateUser_Click);
			// 
			// lbInfo
			// 
			this.lbInfo.AutoSize = true;
			this.lbInfo.Location = new System.Drawing.Point(38, 341);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(28, 13);
			this.lbInfo.TabIndex = 15;
			this.lbInfo.Text = "Info:";
			// 
			// pbWarning
			// 
			this.pbWarning.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Info_Round_Blue_16_n_p_16x16;
			this.pbWarning.Location = new System.Drawing.Point(13, 339);
			this.pbWarning.Name = "pbWarning";
			this.pbWarning.Size = new System.Drawing.Size(16, 16);
			this.pbWarning.TabIndex = 50;
			this.pbWarning.TabStop = false;
			// 
			// tbDomainName
			// 
			this.tbDomainName.Location = new System.Drawing.Point(136, 166);
			this.tbDomainName.Name = "tbDomainName";
			this.tbDomainName.Size = new System.Drawing.Size(221, 20);
			this.tbDomainName.TabIndex = 6;
			this.tbDomainName.TextChanged += new System.EventHandler(this.tbDomainName_TextChanged);
			// 
			// cbExternalFolder
			// 
			this.cbExternalFolder.AutoSize = true;
			this.cbExternalFolder.Location = new System.Drawing.Point(12, 12);
			this.cbExternalFolder.Name = "cbExternalFolder";
			this.cbExternalFolder.Size = new System.Drawing.Size(106, 17);
			this.cbExternalFolder.TabIndex = 0;
			this.cbExternalFolder.Text = "Eksterne mapper";
			this.cbExternalFolder.UseVisualStyleBackColor = true;
			this.cbExternalFolder.CheckedChanged += new System.EventHandler(this.cbExternalFolder_CheckedChanged);
			// 
			// lbUseOtherDomain
			// 
			this.lbUseOtherDomain.AutoSize = true;
			this.lbUseOtherDomain.Location = new System.Drawing.Point(13, 169);
			this.lbUseOtherDomain.Name = "lbUseOtherDomain";
			this.lbUseOtherDomain.Size = new System.Drawing.Size(107, 13);
			this.lbUseOtherDomain.TabIndex = 5;
			this.lbUseOtherDomain.Text = "Brug andet domæne:";
			// 
			// lbInfoDetails
			// 
			this.lbInfoDetails.Location = new System.Drawing.Point(13, 363);
			this.lbInfoDetails.Name = "lbInfoDetails";
			this.lbInfoDetails.Size = new System.Drawing.Size(484, 39);
			this.lbInfoDetails.TabIndex = 16;
			this.lbInfoDetails.Text = "Kører der andre programmer under SYSTEM-kontoen, og disse programmer skal tilgå mapper på den samme computer som PollerServicen skal tilgå, så skal programmerne anvende samme brugerkonto.";
			// 
			// lbDescription
			// 
			this.lbDescription.Location = new System.Drawing.Point(13, 44);
			this.lbDescription.Name = "lbDescription";
			this.lbDescription.Size = new System.Drawing.Size(484, 48);
			this.lbDescription.TabIndex = 1;
			this.lbDescription.Text = resources.GetString("lbDescription.Text");
			// 
			// lbPassword
			// 
			this.lbPassword.AutoSize = true;
			this.lbPassword.Location = new System.Drawing.Point(13, 221);
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Size = new System.Drawing.Size(76, 13);
			this.lbPassword.TabIndex = 9;
			this.lbPassword.Text = "Adgangskode:";
			// 
			// tbUserName
			// 
			this.tbUserName.Location = new System.Drawing.Point(136, 192);
			this.tbUserName.MaxLength = 50;
			this.tbUserName.Name = "tbUserName";
			this.tbUserName.Size = new System.Drawing.Size(221, 20);
			this.tbUserName.TabIndex = 8;
			this.tbUserName.TextChanged += new System.EventHandler(this.tbUserName_TextChanged);
			// 
			// lbUserName
			// 
			this.lbUserName.AutoSize = true;
			this.lbUserName.Location = new System.Drawing.Point(13, 195);
			this.lbUserName.Name = "lbUserName";
			this.lbUserName.Size = new System.Drawing.Size(65, 13);
			this.lbUserName.TabIndex = 7;
			this.lbUserName.Text = "Brugernavn:";
			// 
			// lbUserAccountHead
			// 
			this.lbUserAccountHead.AutoSize = true;
			this.lbUserAccountHead.Location = new System.Drawing.Point(13, 107);
			this.lbUserAccountHead.Name = "lbUserAccountHead";
			this.lbUserAccountHead.Size = new System.Drawing.Size(160, 13);
			this.lbUserAccountHead.TabIndex = 2;
			this.lbUserAccountHead.Text = "Brugerkonto til eksterne mapper:";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOK.Location = new System.Drawing.Point(178, 418);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 17;
			this.btnOK.Text = "&Gem";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.Location = new System.Drawing.Point(259, 418);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "&Annuller";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tbPassword
			// 
			this.tbPassword.Encrypt = false;
			this.tbPassword.EncryptEmpty = false;
			this.tbPassword.Location = new System.Drawing.Point(136, 218);
			this.tbPassword.MaxLength = 50;
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.ObfuscateLength = 12U;
			this.tbPassword.Password = "";
			this.tbPassword.Size = new System.Drawing.Size(221, 20);
			this.tbPassword.TabIndex = 10;
			this.tbPassword.UseHashing = false;
			// 
			// PollerUserAccountDialog
			// 
			this.ClientSize = new System.Drawing.Size(512, 453);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lbValidateUser);
			this.Controls.Add(this.tbThisDomain);
			this.Controls.Add(this.siValidateUser);
			this.Controls.Add(this.lbThisDomain);
			this.Controls.Add(this.lbValidateUserResult);
			this.Controls.Add(this.btnValidateUser);
			this.Controls.Add(this.lbInfo);
			this.Controls.Add(this.pbWarning);
			this.Controls.Add(this.tbDomainName);
			this.Controls.Add(this.cbExternalFolder);
			this.Controls.Add(this.lbUseOtherDomain);
			this.Controls.Add(this.lbInfoDetails);
			this.Controls.Add(this.lbDescription);
			this.Controls.Add(this.lbPassword);
			this.Controls.Add(this.tbUserName);
			this.Controls.Add(this.lbUserName);
			this.Controls.Add(this.lbUserAccountHead);
			this.Name = "PollerUserAccountDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Brugerkonto for Pollerservice";
			this.Shown += new System.EventHandler(this.PollerUserAccountDialog_Shown);
			((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
