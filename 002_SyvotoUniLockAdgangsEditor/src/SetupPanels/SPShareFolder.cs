using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels;

/// <summary>
/// Make the AE program folder be shared.
/// </summary>
public class SPShareFolder : SetupPanelBase
{
	private IContainer components;
	private GroupBox groupBox13;
	private Label label49;
	private TextBox tbSharedFolder;
	private Label label48;
	private Button btnStopSharefolder;
	private Button btnSharefolder;
	private StatusIndicator stIsFolderShared;
	private TextBox tbInstallFolder;
	private Label label47;
	private Label label45;
	private Label label44;
	private PictureBox pictureBox27;

	/// <summary>
	/// Initializes a new instance of the <see cref="SPShareFolder" /> class.
	/// </summary>
	/// <param name="host">The host.</param>
	public SPShareFolder(UIBase host)
		: base(host, UniLockObjectType.SetupPageShare)
	{
		InitializeComponent();
	}

	/// <summary>
	/// Called when the panel is either shown or hidden.
	/// </summary>
	/// <param name="active">If set to <c>true</c>, the panel is shown.</param>
	/// <remarks>Override this method to execute special code on activation.</remarks>
	public override void Activating(bool active)
	{
	}

	/// <summary>
	/// Called when the panel is either enabled or disabled.
	/// </summary>
	/// <param name="enable">If set to <c>true</c> this panel is enabled.</param>
	/// <remarks>Override this method to execute special code on enabling.</remarks>
	public override void Enabling(bool enable = true)
	{
	}

	/// <summary>
	/// Populates this panel
	/// </summary>
	/// <remarks>This method is virtual and should be overriden.</remarks>
	public override UniLockDBResult Populate()
	{
		// Any exception while reading the share state is reported as Error; controls updated
		// before the throw keep their new values.
		UniLockDBResult result = UniLockDBResult.OK;
		try
		{
			ReadShareInformation();
		}
		catch
		{
			result = UniLockDBResult.Error;
		}

		return result;
	}

	/// <summary>
	/// Saves changes to the database connected with this panel
	/// </summary>
	/// <returns></returns>
	public override UniLockDBResult Persist()
	{
		return UniLockDBResult.OK;
	}

	/// <summary>
	/// Called when the panel is closing.
	/// </summary>
	/// <remarks>override this method to execute special code on closing.
	/// </remarks>
	public override void Closing()
	{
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
		// Only ShareFolder changes are handled, and only while the panel is not dirty, so a remote
		// change cannot overwrite pending edits.
		if (objectType == UniLockObjectType.ShareFolder && !IsDirty) // ignore events if the panel is busy
		{
			Populate();
		}
	}

	/// <summary>
	/// User has either selected to share the filder or not.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
	private void UiOnChangeFolderSharing(object? sender, EventArgs e)
	{
		//First make the local process share the folder
		if (sender == btnSharefolder)
		{
			// Both 0 and 1 count as success. 2 is handled as the share name being in use, and any
			// other value as a failure.
			ushort result = ULServiceAdmin.Instance.ShareProgramFolder();
			switch (result)
			{
				//Success - try to mark the folder for persistent sharing
				case 0:
				case 1:
					//Try to do so
					string? sharePath;
					// When the session asks for simple file sharing to be removed, an elevated
					// task does this. Otherwise the share is only checked, and if it is not
					// correct the existing share name and path are shown.
					if (AESession.CurrentSession.SimpleFileShareShouldBeRemoved)
					{
						UACSimpleFileSharing taskToStart = new();
						bool result2 = RunElevatedTask(taskToStart);

						//Inform the user
						if (!result2)
						{
							UMessageBox.Show(string.Format(AdgangsEditorResources.Setup_CouldNotSetAdvancedFileSharing), "", icon: MessageBoxIcon.Warning);
						}
					}
					else
					{
						if (!ULServiceAdmin.Instance.IsProgramFolderShareCorrect())
						{
							ULServiceAdmin.Instance.IsFolderShared(out string? existingShareName, out sharePath);
							UMessageBox.Show(string.Format(AdgangsEditorResources.Setup_ShareNameTaken, existingShareName, sharePath), "", icon: MessageBoxIcon.Warning);
						}
					}

					break;

				case 2:
					// sharePath is declared in the case above because switch cases share one
					// scope. Here it receives the path of the share that already holds the name.
					ULServiceAdmin.Instance.GetShareInfo("UniLock 2.0", out sharePath);
					UMessageBox.Show(string.Format(AdgangsEditorResources.Setup_ShareNameTaken, "UniLock 2.0", sharePath), "", icon: MessageBoxIcon.Warning);
					break;

				default:
					UMessageBox.Show(string.Format(AdgangsEditorResources.Setup_FailedSharingFolder, "UniLock 2.0"), "", icon: MessageBoxIcon.Error);
					break;
			}
		}
		else
		{
			ULServiceAdmin.Instance.DeleteSharedProgramFolder();
		}

		// The share state is read back after every click, including failed ones, so the indicator
		// and buttons show the actual state rather than the requested one.
		ReadShareInformation();

		//Log it
		dbLogEntry logEntry = new dbLogEntry(PollingLogNumber.OperatorSessionInfo, SessionInfo);
		// The log text comes from the refreshed text box. It records either the share path or the
		// not-shared text, whichever was the outcome.
		logEntry.SetStringValue(ElementStringValues.OperatorLogText, tbSharedFolder.Text);
		ULServiceClient.UniqueInstance.Data.SaveOperatorLog(logEntry);
		// Other sessions receive a ShareFolder change; their ObjectHasChanged calls Populate.
		ULServiceClient.UniqueInstance.Data.SendAllObjectsChanged(UniLockObjectType.ShareFolder, ObjectChangedEvent.ElementEdited);
	}

	/// <summary>
	/// Run the given task elevated.
	/// </summary>
	/// <param name="taskToStart">The task to start as an elevated process.</param>
	/// <returns><c>true</c> if the task was run.</returns>
	private bool RunElevatedTask(ULElevatedProcessInstallerStartInfo taskToStart)
	{
		// Only Result.OK counts as success; every other result returns false.
		return new ULElevatedProcessInstaller(taskToStart).Run() == DatabaseOperation.Result.OK;
	}

	/// <summary>
	/// Reads the share information.
	/// </summary>
	private void ReadShareInformation()
	{
		PollerIntallInfo.Update();
		PollerIntallInfo pollerIntallInfo = new();

		tbInstallFolder.Text = pollerIntallInfo.InstallDirecotry;

		bool isProgramFolderShareCorrect = false;

		// An empty share name skips the service query and is treated as not shared.
		if (!string.IsNullOrEmpty(pollerIntallInfo.Share))
		{
			isProgramFolderShareCorrect = ULServiceAdmin.Instance.IsProgramFolderShareCorrect();
		}

		if (isProgramFolderShareCorrect)
		{
			tbSharedFolder.Text = pollerIntallInfo.Share;

			stIsFolderShared.NodeStatus = ULNodeStatus.Connected;

			// Only the install PC may change sharing; on other PCs both buttons stay disabled.
			if (AESession.CurrentSession.IsInstallPc)
			{
				// Focus is read before disabling the button, because a disabled control loses
				// focus. Focus then moves to the button that is still enabled.
				bool hasFocus = btnSharefolder.Focused;
				btnSharefolder.Enabled = false;
				btnStopSharefolder.Enabled = true;
				if (hasFocus)
				{
					btnStopSharefolder.Focus();
				}
			}
			else
			{
				btnSharefolder.Enabled = false;
				btnStopSharefolder.Enabled = false;
			}
		}
		else
		{
			tbSharedFolder.Text = AdgangsEditorResources.Global_FolderNotShared;

			stIsFolderShared.NodeStatus = ULNodeStatus.Disconnected;

			if (AESession.CurrentSession.IsInstallPc)
			{
				// This mirrors the shared branch: focus moves off the stop button before it is
				// disabled.
				bool hasFocus = btnStopSharefolder.Focused;
				btnSharefolder.Enabled = true;
				btnStopSharefolder.Enabled = false;
				if (hasFocus)
				{
					btnSharefolder.Focus();
				}
			}
			else
			{
				btnSharefolder.Enabled = false;
				btnStopSharefolder.Enabled = false;
			}
		}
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

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SPShareFolder));
		groupBox13 = new GroupBox();
		label49 = new Label();
		tbSharedFolder = new TextBox();
		label48 = new Label();
		btnStopSharefolder = new Button();
		btnSharefolder = new Button();
		stIsFolderShared = new StatusIndicator();
		tbInstallFolder = new TextBox();
		label47 = new Label();
		label45 = new Label();
		label44 = new Label();
		pictureBox27 = new PictureBox();
		groupBox13.SuspendLayout();
		((ISupportInitialize)pictureBox27).BeginInit();
		SuspendLayout();
		// 
		// groupBox13
		// 
		groupBox13.Controls.Add(label49);
		groupBox13.Controls.Add(tbSharedFolder);
		groupBox13.Controls.Add(label48);
		groupBox13.Controls.Add(btnStopSharefolder);
		groupBox13.Controls.Add(btnSharefolder);
		groupBox13.Controls.Add(stIsFolderShared);
		groupBox13.Controls.Add(tbInstallFolder);
		groupBox13.Controls.Add(label47);
		groupBox13.Controls.Add(label45);
		groupBox13.Controls.Add(label44);
		groupBox13.Controls.Add(pictureBox27);
		groupBox13.Location = new Point(17, 35);
		groupBox13.Name = "groupBox13";
		groupBox13.Size = new Size(500, 498);
		groupBox13.TabIndex = 0;
		groupBox13.TabStop = false;
		groupBox13.Text = "Ekstra arbejdsstationer";
		// 
		// label49
		// 
		label49.Location = new Point(10, 307);
		label49.Name = "label49";
		label49.Size = new Size(484, 180);
		label49.TabIndex = 10;
		label49.Text = resources.GetString("label49.Text");
		// 
		// tbSharedFolder
		// 
		tbSharedFolder.Location = new Point(122, 229);
		tbSharedFolder.Name = "tbSharedFolder";
		tbSharedFolder.ReadOnly = true;
		tbSharedFolder.Size = new Size(314, 20);
		tbSharedFolder.TabIndex = 7;
		// 
		// label48
		// 
		label48.AutoSize = true;
		label48.Location = new Point(10, 231);
		label48.Name = "label48";
		label48.Size = new Size(64, 13);
		label48.TabIndex = 5;
		label48.Text = "Delt mappe:";
		// 
		// btnStopSharefolder
		// 
		btnStopSharefolder.Location = new Point(208, 261);
		btnStopSharefolder.Name = "btnStopSharefolder";
		btnStopSharefolder.Size = new Size(75, 23);
		btnStopSharefolder.TabIndex = 9;
		btnStopSharefolder.Text = "Del &ikke";
		btnStopSharefolder.UseVisualStyleBackColor = true;
		btnStopSharefolder.Click += UiOnChangeFolderSharing;
		// 
		// btnSharefolder
		// 
		btnSharefolder.Location = new Point(122, 261);
		btnSharefolder.Name = "btnSharefolder";
		btnSharefolder.Size = new Size(75, 23);
		btnSharefolder.TabIndex = 8;
		btnSharefolder.Text = "&Del";
		btnSharefolder.UseVisualStyleBackColor = true;
		btnSharefolder.Click += UiOnChangeFolderSharing;
		// 
		// stIsFolderShared
		// 
		stIsFolderShared.ColorOffline = Color.Red;
		stIsFolderShared.ColorOfflineGradient = Color.Red;
		stIsFolderShared.ColorOnline = Color.FromArgb(0, 192, 0);
		stIsFolderShared.ColorOnlineGradient = Color.LimeGreen;
		stIsFolderShared.ColorUnknown = SystemColors.Control;
		stIsFolderShared.ColorUnknownGradient = SystemColors.ControlLightLight;
		stIsFolderShared.ColorWaiting = Color.Yellow;
		stIsFolderShared.ColorWaitingGradient = Color.White;
		stIsFolderShared.Location = new Point(109, 235);
		stIsFolderShared.Name = "stIsFolderShared";
		stIsFolderShared.NodeStatus = ULNodeStatus.Unknown;
		stIsFolderShared.Size = new Size(9, 9);
		stIsFolderShared.Status = IOPortStatus.Off;
		stIsFolderShared.TabIndex = 6;
		stIsFolderShared.TabStop = false;
		stIsFolderShared.Type = IndicatorType.Circle;
		stIsFolderShared.Waiting = false;
		// 
		// tbInstallFolder
		// 
		tbInstallFolder.Location = new Point(122, 197);
		tbInstallFolder.Name = "tbInstallFolder";
		tbInstallFolder.ReadOnly = true;
		tbInstallFolder.Size = new Size(314, 20);
		tbInstallFolder.TabIndex = 4;
		// 
		// label47
		// 
		label47.AutoSize = true;
		label47.Location = new Point(10, 200);
		label47.Name = "label47";
		label47.Size = new Size(97, 13);
		label47.TabIndex = 3;
		label47.Text = "Installationsmappe:";
		// 
		// label45
		// 
		label45.Location = new Point(10, 66);
		label45.Name = "label45";
		label45.Size = new Size(484, 110);
		label45.TabIndex = 2;
		label45.Text = resources.GetString("label45.Text");
		// 
		// label44
		// 
		label44.AutoSize = true;
		label44.Location = new Point(60, 33);
		label44.Name = "label44";
		label44.Size = new Size(295, 13);
		label44.TabIndex = 1;
		label44.Text = "UniLock kan afvikles på alle pc’er som er tilsluttet netværket.";
		// 
		// pictureBox27
		// 
		pictureBox27.Image = Resources.IMG153_Station32;
		pictureBox27.Location = new Point(10, 25);
		pictureBox27.Name = "pictureBox27";
		pictureBox27.Size = new Size(32, 32);
		pictureBox27.TabIndex = 0;
		pictureBox27.TabStop = false;
		// 
		// SPShareFolder
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(groupBox13);
		Name = "SPShareFolder";
		Size = new Size(531, 548);
		groupBox13.ResumeLayout(false);
		groupBox13.PerformLayout();
		((ISupportInitialize)pictureBox27).EndInit();
		ResumeLayout(false);
	}
}
