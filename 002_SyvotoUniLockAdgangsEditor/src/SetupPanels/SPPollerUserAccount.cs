/*
 * A setup panel that shows, read-only, the Windows account the poller service runs under. Populate
 * builds a PollerServiceClientInfo, walks its client list and copies the Windows username of every
 * poller-service entry into the text box, turning any exception into an Error result.
 * ObjectHasChanged reruns Populate when a poller-user-account change arrives and the panel holds
 * no unsaved edits.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels;

/// <summary>
/// Define the user account that the PollerService will run as.
/// </summary>
public class SPPollerUserAccount : SetupPanelBase
{
	private IContainer components;
	private GroupBox gbPollerServiceUserAccount;
	private Label label28;
	private PictureBox pictureBox17;
	private Label label1;
	private TextBox tbUserAccountForPoller;
	private Label label9;
	private GroupBox gbLocalFolder;
	private Label label8;
	private Label label5;

	/// <summary>
	/// Builds only the controls; unlike the other constructor it passes no host or page type to the
	/// base class.
	/// </summary>
	public SPPollerUserAccount()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SPPollerUserAccount" /> class.
	/// </summary>
	/// <param name="host">The host.</param>
	public SPPollerUserAccount(UIBase host)
		: base(host, UniLockObjectType.SetupPageOperatorRights)
	{
		InitializeComponent();
	}

	public override UniLockDBResult Populate()
	{
		UniLockDBResult result = UniLockDBResult.OK;
		try
		{
			PollerServiceClientInfo clientInfo = new();

			// With several poller-service entries the last username wins; with none the text box
			// keeps whatever text it had.
			foreach (AEClientSessionInfo info in clientInfo.ClientList)
			{
				switch (info.SwClientType)
				{
					case SwClientType.PollerService:
						tbUserAccountForPoller.Text = info.WindowsUsername;
						break;
				}
			}
		}
		catch
		{
			// The caller only learns that it failed; the text box may still show an older value.
			result = UniLockDBResult.Error;
		}
		return result;
	}

	/// <summary>
	/// Called when an object has been changed remotely.
	/// </summary>
	/// <param name="changeType">The type of change</param>
	/// <param name="objectType">The changed object type</param>
	/// <param name="objectOid"></param>
	/// <param name="objectName"></param>
	/// <remarks>override this method to execute special code when an object is changed remotely
	///</remarks>
	public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
	{
		if (objectType == UniLockObjectType.PollerUserAccount && !IsDirty) // ignore events if the panel is busy
		{
			// The returned result is discarded, so a failed refresh leaves the previous text
			// silently.
			Populate();
		}
	}

	/// <summary>
	/// Nothing to release or save, since the panel only displays data.
	/// </summary>
	public override void Closing()
	{
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The account text box is read-only, takes no tab stop and sits inside the local-folder group;
	/// the longer label texts come from the resource file.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SPPollerUserAccount));
		gbPollerServiceUserAccount = new GroupBox();
		label9 = new Label();
		label28 = new Label();
		pictureBox17 = new PictureBox();
		label1 = new Label();
		tbUserAccountForPoller = new TextBox();
		gbLocalFolder = new GroupBox();
		label8 = new Label();
		label5 = new Label();
		gbPollerServiceUserAccount.SuspendLayout();
		((ISupportInitialize)pictureBox17).BeginInit();
		gbLocalFolder.SuspendLayout();
		SuspendLayout();
		// 
		// gbPollerServiceUserAccount
		// 
		gbPollerServiceUserAccount.Controls.Add(label9);
		gbPollerServiceUserAccount.Controls.Add(label28);
		gbPollerServiceUserAccount.Controls.Add(pictureBox17);
		gbPollerServiceUserAccount.Location = new Point(17, 35);
		gbPollerServiceUserAccount.Name = "gbPollerServiceUserAccount";
		gbPollerServiceUserAccount.Size = new Size(500, 152);
		gbPollerServiceUserAccount.TabIndex = 0;
		gbPollerServiceUserAccount.TabStop = false;
		gbPollerServiceUserAccount.Text = "Brugerkonto til eksterne mapper";
		// 
		// label9
		// 
		label9.Location = new Point(10, 70);
		label9.Name = "label9";
		label9.Size = new Size(484, 76);
		label9.TabIndex = 1;
		label9.Text = resources.GetString("label9.Text");
		// 
		// label28
		// 
		label28.AutoSize = true;
		label28.Location = new Point(60, 27);
		label28.Name = "label28";
		label28.Size = new Size(373, 26);
		label28.TabIndex = 0;
		label28.Text = "Normalt kører PollerServicen på SYSTEM kontoen, og denne konto kan ikke \r\ntildeles rettigheder uden for installations-pc’en.";
		// 
		// pictureBox17
		// 
		pictureBox17.Image = Resources.userAccount32x32;
		pictureBox17.Location = new Point(10, 25);
		pictureBox17.Name = "pictureBox17";
		pictureBox17.Size = new Size(32, 32);
		pictureBox17.TabIndex = 3;
		pictureBox17.TabStop = false;
		// 
		// label1
		// 
		label1.AutoSize = true;
		label1.Location = new Point(10, 94);
		label1.Name = "label1";
		label1.Size = new Size(148, 13);
		label1.TabIndex = 1;
		label1.Text = "Brugerkonto for PollerService:";
		// 
		// tbUserAccountForPoller
		// 
		tbUserAccountForPoller.Location = new Point(163, 91);
		tbUserAccountForPoller.Name = "tbUserAccountForPoller";
		tbUserAccountForPoller.ReadOnly = true;
		tbUserAccountForPoller.Size = new Size(191, 20);
		tbUserAccountForPoller.TabIndex = 2;
		tbUserAccountForPoller.TabStop = false;
		// 
		// gbLocalFolder
		// 
		gbLocalFolder.Controls.Add(label8);
		gbLocalFolder.Controls.Add(label1);
		gbLocalFolder.Controls.Add(tbUserAccountForPoller);
		gbLocalFolder.Controls.Add(label5);
		gbLocalFolder.Location = new Point(17, 193);
		gbLocalFolder.Name = "gbLocalFolder";
		gbLocalFolder.Size = new Size(500, 153);
		gbLocalFolder.TabIndex = 1;
		gbLocalFolder.TabStop = false;
		gbLocalFolder.Text = "Lokale mapper";
		// 
		// label8
		// 
		label8.AutoSize = true;
		label8.Location = new Point(10, 126);
		label8.Name = "label8";
		label8.Size = new Size(272, 13);
		label8.TabIndex = 3;
		label8.Text = "Det frarådes at ændre brugerkontoen for PollerServicen.";
		// 
		// label5
		// 
		label5.Location = new Point(10, 27);
		label5.Name = "label5";
		label5.Size = new Size(484, 48);
		label5.TabIndex = 0;
		label5.Text = resources.GetString("label5.Text");
		// 
		// SPPollerUserAccount
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(gbLocalFolder);
		Controls.Add(gbPollerServiceUserAccount);
		Name = "SPPollerUserAccount";
		Size = new Size(531, 359);
		gbPollerServiceUserAccount.ResumeLayout(false);
		gbPollerServiceUserAccount.PerformLayout();
		((ISupportInitialize)pictureBox17).EndInit();
		gbLocalFolder.ResumeLayout(false);
		gbLocalFolder.PerformLayout();
		ResumeLayout(false);
	}
}
