/*
 * Shows details of a locality's last call: when it happened, how long it took and its status text,
 * with two labels whose wording depends on the connection type. A caller sets ConnectionMethod to
 * reword the labels, then calls UpdateControls with a polling object to fill the read-only boxes,
 * or ClearControls to empty them. Each of these wraps its UI work in a delegate run through
 * SafeInvoker.Call, and traces and swallows exceptions. Pressing the update button raises
 * UpdateTimedLocality so the owner can fetch fresh data.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
	public sealed class dcTimedLocalityCallStatus : System.Windows.Forms.UserControl, IDWDetailsControl
	{
		/// <summary>
		/// Label text from the designer, kept as a format template with a {0} slot for the locality
		/// type; it must be saved before SetStaticTexts overwrites the label, or a later reformat
		/// would have no placeholder left.
		/// </summary>
		private readonly string m_ManualCallInfo;
		private readonly string m_CallInfo;
		
		/// <summary>
		/// Backing store for ConnectionMethod; the conversion between the two enum types is by
		/// numeric value.
		/// </summary>
		private LocalityConnectionType m_ConnectionType;

		public event EventHandler<EventArgs> UpdateTimedLocality;

		public dcTimedLocalityCallStatus()
		{
			InitializeComponent();

			m_ManualCallInfo = l_ManualCallInfo.Text;
			m_CallInfo = l_CallInfo.Text;
			
			// Double buffering cuts flicker when the text boxes repaint during frequent updates.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			DoubleBuffered = true;
		}

		public TimedLocalityConnectionMethod ConnectionMethod
		{
			// Casts the stored value back by number.
			get{return (TimedLocalityConnectionMethod)m_ConnectionType;}
			set
			{
				m_ConnectionType = (LocalityConnectionType)value;
				// Reformats both labels at once, so they always match the latest value.
				SetStaticTexts();
			}
		}

		/// <summary>
		/// Objects that do not implement IPLCallInfo, or that have no CallConnectionInfo, leave the
		/// current texts unchanged.
		/// </summary>
		public void UpdateControls(PLPollerObject pollingObject)
		{
			IPLCallInfo callInfo;
			try
			{
				callInfo = pollingObject as IPLCallInfo;
				if (callInfo != null && callInfo.CallConnectionInfo != null)
				{
					SafeInvoker.Call(new Action(delegate
					{
						// DateTime.MinValue means no call yet, so time and duration keep their old
						// text while the status is still refreshed.
						if (callInfo.CallConnectionInfo.LastCallTime != DateTime.MinValue)
						{
							PollerControlsUpdater.UpdateText(tb_LastCallTime, callInfo.CallConnectionInfo.LastCallTime.FormatWithEmptyConstantValues(true));
							// Durations are floored at one second: 400 ms shows as 1 second, while
							// 65000 ms becomes 1 minute 5 seconds, shown as hours, minutes and
							// seconds joined by ':'.
							TimeSpan duration = TimeSpan.FromMilliseconds(1000);
							if (callInfo.CallConnectionInfo.LastCallDuration > 1000)
							{
								duration = TimeSpan.FromMilliseconds(callInfo.CallConnectionInfo.LastCallDuration);
							}
							PollerControlsUpdater.UpdateText(tb_LastCallDuration, duration.GetParts(":", DatePart.Hours, DatePart.Minutes, DatePart.Seconds));
						}
						PollerControlsUpdater.UpdateText(tb_LastCallStatus, callInfo.CallConnectionInfo.CallStatusText);
					}), this, null);
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
			}
		}

		public void ClearControls()
		{
			try
			{
				SafeInvoker.Call(new Action(delegate
				{
					PollerControlsUpdater.UpdateText(tb_LastCallTime, string.Empty);
					PollerControlsUpdater.UpdateText(tb_LastCallDuration, string.Empty);
					PollerControlsUpdater.UpdateText(tb_LastCallStatus, string.Empty);
				}), this, null);
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
			}
		}

		#region UI Control Events

		private void UiOnUpdate(object sender, EventArgs e)
		{
			try
			{
				// Copying the handler to a local first means a subscriber leaving between the null
				// check and the call cannot cause a null call; any exception from a subscriber is
				// discarded.
				EventHandler<EventArgs> handler = UpdateTimedLocality;
				if (handler != null) handler(this, new EventArgs());
			}
			catch
			{
			}
		}

		private void UiOnStartPolling(object sender, EventArgs e)
		{
		}

		private void UiOnStopPolling(object sender, EventArgs e)
		{
		}

		#endregion
		
		#region Private Methods

		private void SetStaticTexts()
		{
			try
			{
				SafeInvoker.Call(new Action(delegate
				{
					// Locality text such as the IP or modem name fills the {0} slot of both saved
					// templates.
					string locality = GetLocalityType(m_ConnectionType);

					PollerControlsUpdater.UpdateLabel(l_ManualCallInfo, string.Format(m_ManualCallInfo, locality));
					PollerControlsUpdater.UpdateLabel(l_CallInfo, string.Format(m_CallInfo, locality));
				}), this, null);
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
			}
		}

		private string GetLocalityType(LocalityConnectionType connectionType)
		{
			switch (connectionType)
			{
				case LocalityConnectionType.IP:
					return UnilockResources.LocalityTypeIP;
				case LocalityConnectionType.Modem:
					return UnilockResources.LocalityTypeModem;
				case LocalityConnectionType.ModemIP:
					return UnilockResources.LocalityTypeModemIP;
				// Any connection value without its own case, including one cast in from an
				// unmatched method value, shows the unknown text.
				default:
					return UnilockResources.UNKNOWN;
			}
		}

		#endregion

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gb_CallStatus = new System.Windows.Forms.GroupBox();
			this.tlp_CallStatus = new System.Windows.Forms.TableLayoutPanel();
			this.tlp_CallStatusTop = new System.Windows.Forms.TableLayoutPanel();
			this.l_LastCallTime = new System.Windows.Forms.Label();
			this.l_LastCallStatus = new System.Windows.Forms.Label();
			this.tb_LastCallDuration = new System.Windows.Forms.TextBox();
			this.l_LastCallDuration = new System.Windows.Forms.Label();
			this.tb_LastCallTime = new System.Windows.Forms.TextBox();
			this.tb_LastCallStatus = new System.Windows.Forms.TextBox();
			this.tlp_CallStatusBottom = new System.Windows.Forms.TableLayoutPanel();
			this.l_CallInfo = new System.Windows.Forms.Label();
			this.b_StopPolling = new System.Windows.Forms.Button();
			this.b_StartPolling = new System.Windows.Forms.Button();
			this.b_Update = new System.Windows.Forms.Button();
			this.l_ManualCallInfo = new System.Windows.Forms.Label();
			this.gb_CallStatus.SuspendLayout();
			this.tlp_CallStatus.SuspendLayout();
			this.tlp_CallStatusTop.SuspendLayout();
			this.tlp_CallStatusBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// gb_CallStatus
			// 
			this.gb_CallStatus.AutoSize = true;
			this.gb_CallStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gb_CallStatus.Controls.Add(this.tlp_CallStatus);
			this.gb_CallStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gb_CallStatus.Location = new System.Drawing.Point(0, 0);
			this.gb_CallStatus.Margin = new System.Windows.Forms.Padding(0);
			this.gb_CallStatus.Name = "gb_CallStatus";
			this.gb_CallStatus.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
			this.gb_CallStatus.Size = new System.Drawing.Size(406, 176);
			this.gb_CallStatus.TabIndex = 0;
			this.gb_CallStatus.TabStop = false;
			this.gb_CallStatus.Text = "Opkald";
			// 
			// tlp_CallStatus
			// 
			this.tlp_CallStatus.AutoSize = true;
			this.tlp_CallStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlp_CallStatus.ColumnCount = 1;
			this.tlp_CallStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatus.Controls.Add(this.tlp_CallStatusTop, 0, 0);
			this.tlp_CallStatus.Controls.Add(this.tlp_CallStatusBottom, 0, 1);
			this.tlp_CallStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_CallStatus.Location = new System.Drawing.Point(6, 25);
			this.tlp_CallStatus.Margin = new System.Windows.Forms.Padding(0);
			this.tlp_CallStatus.Name = "tlp_CallStatus";
			this.tlp_CallStatus.RowCount = 2;
			this.tlp_CallStatus.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlp_CallStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_CallStatus.Size = new System.Drawing.Size(394, 145);
			this.tlp_CallStatus.TabIndex = 1;
			// 
			// tlp_CallStatusTop
			// 
			this.tlp_CallStatusTop.AutoSize = true;
			this.tlp_CallStatusTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlp_CallStatusTop.ColumnCount = 4;
			this.tlp_CallStatusTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatusTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatusTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatusTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatusTop.Controls.Add(this.l_LastCallTime, 0, 0);
			this.tlp_CallStatusTop.Controls.Add(this.l_LastCallStatus, 0, 1);
			this.tlp_CallStatusTop.Controls.Add(this.l_LastCallDuration, 2, 0);
			this.tlp_CallStatusTop.Controls.Add(this.tb_LastCallTime, 1, 0);
			this.tlp_CallStatusTop.Controls.Add(this.tb_LastCallStatus, 1, 1);
			this.tlp_CallStatusTop.Controls.Add(this.tb_LastCallDuration, 3, 0);
			this.tlp_CallStatusTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_CallStatusTop.Location = new System.Drawing.Point(0, 0);
			this.tlp_CallStatusTop.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
			this.tlp_CallStatusTop.Name = "tlp_CallStatusTop";
			this.tlp_CallStatusTop.RowCount = 2;
			this.tlp_CallStatusTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tlp_CallStatusTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tlp_CallStatusTop.Size = new System.Drawing.Size(394, 56);
			this.tlp_CallStatusTop.TabIndex = 2;
			// 
			// l_LastCallTime
			// 
			this.l_LastCallTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.l_LastCallTime.AutoSize = true;
			this.l_LastCallTime.Location = new System.Drawing.Point(0, 7);
			this.l_LastCallTime.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this.l_LastCallTime.Name = "l_LastCallTime";
			this.l_LastCallTime.Size = new System.Drawing.Size(74, 13);
			this.l_LastCallTime.TabIndex = 3;
			this.l_LastCallTime.Text = "Sidste opkald:";
			// 
			// l_LastCallStatus
			// 
			this.l_LastCallStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.l_LastCallStatus.AutoSize = true;
			this.l_LastCallStatus.Location = new System.Drawing.Point(0, 35);
			this.l_LastCallStatus.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this.l_LastCallStatus.Name = "l_LastCallStatus";
			this.l_LastCallStatus.Size = new System.Drawing.Size(40, 13);
			this.l_LastCallStatus.TabIndex = 7;
			this.l_LastCallStatus.Text = "Status:";
			// 
			// tb_LastCallDuration
			// 
			this.tb_LastCallDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.tb_LastCallDuration.Location = new System.Drawing.Point(286, 4);
			this.tb_LastCallDuration.Margin = new System.Windows.Forms.Padding(0);
			this.tb_LastCallDuration.Name = "tb_LastCallDuration";
			this.tb_LastCallDuration.ReadOnly = true;
			this.tb_LastCallDuration.Size = new System.Drawing.Size(108, 20);
			this.tb_LastCallDuration.TabIndex = 6;
			// 
			// l_LastCallDuration
			// 
			this.l_LastCallDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.l_LastCallDuration.AutoSize = true;
			this.l_LastCallDuration.Location = new System.Drawing.Point(226, 7);
			this.l_LastCallDuration.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this.l_LastCallDuration.Name = "l_LastCallDuration";
			this.l_LastCallDuration.Size = new System.Drawing.Size(52, 13);
			this.l_LastCallDuration.TabIndex = 5;
			this.l_LastCallDuration.Text = "Varighed:";
			// 
			// tb_LastCallTime
			// 
			this.tb_LastCallTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.tb_LastCallTime.Location = new System.Drawing.Point(82, 4);
			this.tb_LastCallTime.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
			this.tb_LastCallTime.Name = "tb_LastCallTime";
			this.tb_LastCallTime.ReadOnly = true;
			this.tb_LastCallTime.Size = new System.Drawing.Size(132, 20);
			this.tb_LastCallTime.TabIndex = 4;
			// 
			// tb_LastCallStatus
			// 
			this.tb_LastCallStatus.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.tlp_CallStatusTop.SetColumnSpan(this.tb_LastCallStatus, 3);
			this.tb_LastCallStatus.Location = new System.Drawing.Point(82, 32);
			this.tb_LastCallStatus.Margin = new System.Windows.Forms.Padding(0);
			this.tb_LastCallStatus.Name = "tb_LastCallStatus";
			this.tb_LastCallStatus.ReadOnly = true;
			this.tb_LastCallStatus.Size = new System.Drawing.Size(312, 20);
			this.tb_LastCallStatus.TabIndex = 8;
			// 
			// tlp_CallStatusBottom
			// 
			this.tlp_CallStatusBottom.AutoSize = true;
			this.tlp_CallStatusBottom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlp_CallStatusBottom.ColumnCount = 3;
			this.tlp_CallStatusBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatusBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatusBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_CallStatusBottom.Controls.Add(this.l_CallInfo, 2, 1);
			this.tlp_CallStatusBottom.Controls.Add(this.b_StopPolling, 1, 1);
			this.tlp_CallStatusBottom.Controls.Add(this.b_StartPolling, 0, 1);
			this.tlp_CallStatusBottom.Controls.Add(this.b_Update, 0, 0);
			this.tlp_CallStatusBottom.Controls.Add(this.l_ManualCallInfo, 1, 0);
			this.tlp_CallStatusBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_CallStatusBottom.Location = new System.Drawing.Point(0, 68);
			this.tlp_CallStatusBottom.Margin = new System.Windows.Forms.Padding(0);
			this.tlp_CallStatusBottom.Name = "tlp_CallStatusBottom";
			this.tlp_CallStatusBottom.RowCount = 2;
			this.tlp_CallStatusBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlp_CallStatusBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlp_CallStatusBottom.Size = new System.Drawing.Size(394, 77);
			this.tlp_CallStatusBottom.TabIndex = 9;
			// 
			// l_CallInfo
			// 
			this.l_CallInfo.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.l_CallInfo.AutoSize = true;
			this.l_CallInfo.Location = new System.Drawing.Point(138, 38);
			this.l_CallInfo.Margin = new System.Windows.Forms.Padding(0);
			this.l_CallInfo.Name = "l_CallInfo";
			this.l_CallInfo.Size = new System.Drawing.Size(256, 39);
			this.l_CallInfo.TabIndex = 14;
			this.l_CallInfo.Text = "Kalder op til denne {0}-lokalitet, og poller\r\nkontinuerligt. Opkaldet afsluttes a" +
				"utomatisk \r\nefter 5 min.";
			// 
			// b_StopPolling
			// 
			this.b_StopPolling.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.b_StopPolling.Enabled = false;
			this.b_StopPolling.Location = new System.Drawing.Point(69, 46);
			this.b_StopPolling.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.b_StopPolling.Name = "b_StopPolling";
			this.b_StopPolling.Size = new System.Drawing.Size(59, 23);
			this.b_StopPolling.TabIndex = 13;
			this.b_StopPolling.Text = "Stop";
			this.b_StopPolling.UseVisualStyleBackColor = true;
			this.b_StopPolling.Click += new System.EventHandler(this.UiOnStopPolling);
			// 
			// b_StartPolling
			// 
			this.b_StartPolling.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.b_StartPolling.Enabled = false;
			this.b_StartPolling.Location = new System.Drawing.Point(0, 46);
			this.b_StartPolling.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.b_StartPolling.Name = "b_StartPolling";
			this.b_StartPolling.Size = new System.Drawing.Size(59, 23);
			this.b_StartPolling.TabIndex = 12;
			this.b_StartPolling.Text = "Start";
			this.b_StartPolling.UseVisualStyleBackColor = true;
			this.b_StartPolling.Click += new System.EventHandler(this.UiOnStartPolling);
			// 
			// b_Update
			// 
			this.b_Update.Location = new System.Drawing.Point(0, 0);
			this.b_Update.Margin = new System.Windows.Forms.Padding(0, 0, 10, 15);
			this.b_Update.Name = "b_Update";
			this.b_Update.Size = new System.Drawing.Size(59, 23);
			this.b_Update.TabIndex = 10;
			this.b_Update.Text = "&Opdater";
			this.b_Update.UseVisualStyleBackColor = true;
			this.b_Update.Click += new System.EventHandler(this.UiOnUpdate);
			// 
			// l_ManualCallInfo
			// 
			this.tlp_CallStatusBottom.SetColumnSpan(this.l_ManualCallInfo, 2);
			this.l_ManualCallInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.l_ManualCallInfo.Location = new System.Drawing.Point(69, 5);
			this.l_ManualCallInfo.Margin = new System.Windows.Forms.Padding(0, 5, 0, 10);
			this.l_ManualCallInfo.Name = "l_ManualCallInfo";
			this.l_ManualCallInfo.Size = new System.Drawing.Size(325, 23);
			this.l_ManualCallInfo.TabIndex = 11;
			this.l_ManualCallInfo.Text = "Kalder op til denne {0}-lokalitet, og opdaterer alle k-punkter";
			// 
			// dcTimedLocalityCallStatus
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gb_CallStatus);
			this.Name = "dcTimedLocalityCallStatus";
			this.Size = new System.Drawing.Size(406, 176);
			this.gb_CallStatus.ResumeLayout(false);
			this.gb_CallStatus.PerformLayout();
			this.tlp_CallStatus.ResumeLayout(false);
			this.tlp_CallStatus.PerformLayout();
			this.tlp_CallStatusTop.ResumeLayout(false);
			this.tlp_CallStatusTop.PerformLayout();
			this.tlp_CallStatusBottom.ResumeLayout(false);
			this.tlp_CallStatusBottom.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.GroupBox gb_CallStatus;
		private System.Windows.Forms.TableLayoutPanel tlp_CallStatus;
		private System.Windows.Forms.TableLayoutPanel tlp_CallStatusTop;
		private System.Windows.Forms.Label l_LastCallTime;
		private System.Windows.Forms.Label l_LastCallStatus;
		private System.Windows.Forms.TextBox tb_LastCallDuration;
		private System.Windows.Forms.Label l_LastCallDuration;
		private System.Windows.Forms.TextBox tb_LastCallTime;
		private System.Windows.Forms.TextBox tb_LastCallStatus;
		private System.Windows.Forms.TableLayoutPanel tlp_CallStatusBottom;
		private System.Windows.Forms.Label l_CallInfo;
		private System.Windows.Forms.Button b_StopPolling;
		private System.Windows.Forms.Button b_StartPolling;
		private System.Windows.Forms.Button b_Update;
		private System.Windows.Forms.Label l_ManualCallInfo;

		#endregion

		#region IDWDetailsControl Members

		/// <summary>
		/// Explicit interface members forward to the control's own Visible and Enabled, so the
		/// interface and the control always agree.
		/// </summary>
		bool IDWDetailsControl.Visible 
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		bool IDWDetailsControl.Enabled
		{
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}

		#endregion
	}
}
