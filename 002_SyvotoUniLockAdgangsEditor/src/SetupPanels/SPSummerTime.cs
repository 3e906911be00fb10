using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels;

/// <summary>
/// SPSummerTime
/// </summary>
public class SPSummerTime : SetupPanelBase
{
	private IContainer components;
	private GroupBox groupBox14;
	private Label label58;
	private TextBox tbSommertimeStop;
	private TextBox tbSommertimeStart;
	private Label label55;
	private Label label54;
	private Label label53;
	private PictureBox pictureBox28;

	/// <summary>
	/// Initializes a new instance of the <see cref="SPSummerTime"/> class.
	/// </summary>
	/// <param name="host">The host.</param>
	public SPSummerTime(UIBase host)
		: base(host, UniLockObjectType.SetupPageSummerTime)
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
		UniLockDBResult result = UniLockDBResult.OK;
		try
		{
			// Both boxes start with the no-DST text. Without DST, each box shows that text
			// followed by three spaces, because the suffixes stay empty.
			string textSommerTimeRange = @"Ingen sommertid";
			string textSommerTimeStart = textSommerTimeRange;
			string laterStart = "";
			string laterEnd = "";
			TimeZoneCalculator myTZ = TimeZoneCalculator.CreateLocalTimeZone();
			if (myTZ.SupportsDaylightSavingTime)
			{
				// Avoid displaying obsolete date
				if (DateTime.Now >= myTZ.DstEndTime)
				{
					myTZ = TimeZoneCalculator.CreateLocalTimeZone(DateTime.Now.AddYears(1));
				}
				// This is checked again because the zone built for next year may have no DST.
				if (myTZ.SupportsDaylightSavingTime)
				{
					textSommerTimeStart = FormatUtils.FormatTime_YMD(myTZ.DstStartTime);
					textSommerTimeRange = FormatUtils.FormatTime_YMD(myTZ.DstEndTime);
					// The minutes are padded to two digits and the hours are not. A 1 h 0 min
					// delta gives a suffix ending "+ 1:00", and 1 h 30 min gives "+ 1:30".
					laterStart = $"kl. {FormatUtils.FormatTime_HM(myTZ.DstStartTime)} + {myTZ.DeltaTimeSpan.Hours}:{myTZ.DeltaTimeSpan.Minutes:d2}";
					laterEnd = $"kl. {FormatUtils.FormatTime_HM(myTZ.DstEndTime)} - {myTZ.DeltaTimeSpan.Hours}:{myTZ.DeltaTimeSpan.Minutes:d2}";
				}
			}
			textSommerTimeStart += "   " + laterStart;
			textSommerTimeRange += "   " + laterEnd;

			tbSommertimeStart.Text = textSommerTimeStart;
			tbSommertimeStop.Text = textSommerTimeRange;
			// The panel has nothing editable, so it is marked clean after every fill.
			IsDirty = false;
		}
		catch
		{
			// On any exception the boxes keep their previous text.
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
	/// Checks the dirty.
	/// </summary>
	/// <remarks>Override this if the changes are monitored elsewhere</remarks>
	protected override void DirtyCheck()
	{
		//No dirty checking--nothing to save either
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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SPSummerTime));
		groupBox14 = new GroupBox();
		label58 = new Label();
		tbSommertimeStop = new TextBox();
		tbSommertimeStart = new TextBox();
		label55 = new Label();
		label54 = new Label();
		label53 = new Label();
		pictureBox28 = new PictureBox();
		groupBox14.SuspendLayout();
		((ISupportInitialize)pictureBox28).BeginInit();
		SuspendLayout();
		// 
		// groupBox14
		// 
		groupBox14.Controls.Add(label58);
		groupBox14.Controls.Add(tbSommertimeStop);
		groupBox14.Controls.Add(tbSommertimeStart);
		groupBox14.Controls.Add(label55);
		groupBox14.Controls.Add(label54);
		groupBox14.Controls.Add(label53);
		groupBox14.Controls.Add(pictureBox28);
		groupBox14.Location = new Point(17, 35);
		groupBox14.Name = "groupBox14";
		groupBox14.Size = new Size(500, 351);
		groupBox14.TabIndex = 0;
		groupBox14.TabStop = false;
		groupBox14.Text = "Sommertid";
		// 
		// label58
		// 
		label58.AutoSize = true;
		label58.Location = new Point(10, 101);
		label58.Name = "label58";
		label58.Size = new Size(78, 13);
		label58.TabIndex = 4;
		label58.Text = "Sommertid slut:";
		// 
		// tbSommertimeStop
		// 
		tbSommertimeStop.CausesValidation = false;
		tbSommertimeStop.Location = new Point(98, 97);
		tbSommertimeStop.Name = "tbSommertimeStop";
		tbSommertimeStop.ReadOnly = true;
		tbSommertimeStop.Size = new Size(152, 20);
		tbSommertimeStop.TabIndex = 5;
		// 
		// tbSommertimeStart
		// 
		tbSommertimeStart.CausesValidation = false;
		tbSommertimeStart.Location = new Point(98, 74);
		tbSommertimeStart.Name = "tbSommertimeStart";
		tbSommertimeStart.ReadOnly = true;
		tbSommertimeStart.Size = new Size(152, 20);
		tbSommertimeStart.TabIndex = 2;
		// 
		// label55
		// 
		label55.AutoSize = true;
		label55.Location = new Point(10, 75);
		label55.Name = "label55";
		label55.Size = new Size(82, 13);
		label55.TabIndex = 1;
		label55.Text = "Sommertid start:";
		// 
		// label54
		// 
		label54.AutoSize = true;
		label54.Location = new Point(60, 33);
		label54.Name = "label54";
		label54.Size = new Size(160, 13);
		label54.TabIndex = 0;
		label54.Text = "Information om skift af sommertid";
		// 
		// label53
		// 
		label53.Location = new Point(10, 150);
		label53.Name = "label53";
		label53.Size = new Size(484, 189);
		label53.TabIndex = 7;
		label53.Text = resources.GetString("label53.Text");
		// 
		// pictureBox28
		// 
		pictureBox28.Image = Resources.cream_choco_icon3invert;
		pictureBox28.Location = new Point(10, 25);
		pictureBox28.Name = "pictureBox28";
		pictureBox28.Size = new Size(32, 32);
		pictureBox28.SizeMode = PictureBoxSizeMode.AutoSize;
		pictureBox28.TabIndex = 0;
		pictureBox28.TabStop = false;
		// 
		// SPSummerTime
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(groupBox14);
		Name = "SPSummerTime";
		Size = new Size(531, 403);
		groupBox14.ResumeLayout(false);
		groupBox14.PerformLayout();
		((ISupportInitialize)pictureBox28).EndInit();
		ResumeLayout(false);
	}
}
