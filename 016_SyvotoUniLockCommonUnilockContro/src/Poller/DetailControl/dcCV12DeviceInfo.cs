/*
 * A WinForms panel that shows the state of one CV12 poller object: device info text, four jumper
 * indicators, the live ID switch value, and packet, byte and error counters for the USB and RS485
 * sides. UpdateControls accepts any PLPollerObject and acts only on a PLLocalityCV12, passing
 * every field write to SafeInvoker.Call as one delegate with this control as target. ClearControls
 * blanks the same fields. Both public methods trace exceptions instead of throwing them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
{
	/// <summary>
	/// Also serves as an IDWDetailsControl, whose Visible and Enabled members are forwarded at the
	/// end of the class.
	/// </summary>
	public sealed class dcCV12DeviceInfo : UserControl, IDWDetailsControl
	{
		private IContainer components;
		private GroupBox gb_DeviceInfo;
		private TextBox tb_UpstreamBytesSent;
		private Label l_Bytes;
		private Label l_Packets;
		private Label l_DownstreamReceived;
		private Label l_DownstreamSent;
		private TextBox tb_DownstreamBytesReceived;
		private TextBox tb_UpstreamBytesReceived;
		private TextBox tb_DownstreamBytesSent;
		private TextBox tb_DownstreamPackagesReceived;
		private TextBox tb_DownstreamPackagesSent;
		private Label l_UpstreamReceived;
		private TextBox tb_UpstreamPackagesReceived;
		private TextBox tb_UpstreamPackagesSent;
		private Label l_UpstreamSent;
		private TextBox tb_Uptime;
		private TextBox tb_DeviceSoftware;
		private Label l_Uptime;
		private Label l_DeviceSoftware;
		private Label l_ComLastUpdate;
		private TextBox tb_ComLastUpdate;
		private Label l_Jumpers;
		private TextBox tb_IdSwitchLive;
		private Label l_IdSwitchLive;
		private Label l_Jumper4;
		private Label l_Jumper3;
		private Label l_Jumper2;
		private Label l_Jumper1;
		private StatusIndicator si_Jumper4;
		private StatusIndicator si_Jumper3;
		private StatusIndicator si_Jumper2;
		private StatusIndicator si_Jumper1;
		private TextBox tb_DownstreamComunicationErrors;
		private TextBox tb_UpstreamComunicationErrors;
		private Label l_DownstreamComunicationErrors;
		private Label l_UpstreamComunicationErrors;

		public dcCV12DeviceInfo()
		{
			InitializeComponent();

			// Set after InitializeComponent so that the many field writes on each poll repaint
			// with less flicker.
			DoubleBuffered = true;
		}

		public void UpdateControls(PLPollerObject pollingObject)
		{
			try
			{
				// The as-cast yields null both for a null argument and for any other poller type,
				// so those calls change nothing and do not clear old values.
				var usbLocality = pollingObject as PLLocalityCV12;

				if (usbLocality != null)
				{
					// All writes go into one delegate in a fixed order: device info, jumpers,
					// counters, then the ID switch.
					SafeInvoker.Call(new Action(() =>
					                 {
						                 UpdateDeviceInfo(usbLocality.USBDeviceInfo);
										 UpdateJumpers(usbLocality.Jumpers);
										 UpdateDataCounters(usbLocality.DataCounters);

										                 PollerControlsUpdater.UpdateText(tb_IdSwitchLive,
										                                                  usbLocality.IDSwitchLive
										                                                             .ToString());
					                 }), this, null);
				}
			}
			catch (Exception ex)
			{
				// The exception is only traced, so the caller never sees a failed update.
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
			}
		}

		public void ClearControls()
		{
			try
			{
				// Resets every field that UpdateControls writes, so the panel shows no values from
				// a previously selected object.
				PollerControlsUpdater.UpdateText(tb_ComLastUpdate, String.Empty);
				PollerControlsUpdater.UpdateText(tb_DeviceSoftware, String.Empty);
				PollerControlsUpdater.UpdateText(tb_Uptime, String.Empty);
				PollerControlsUpdater.UpdateText(tb_IdSwitchLive, String.Empty);
				// The default literal takes the default value of the parameter type of
				// UpdateStatusIndicatorForPort.
				PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper1, default);
				PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper2, default);
				PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper3, default);
				PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper4, default);
				PollerControlsUpdater.UpdateText(tb_UpstreamBytesReceived, String.Empty);
				PollerControlsUpdater.UpdateText(tb_UpstreamPackagesReceived, String.Empty);
				PollerControlsUpdater.UpdateText(tb_UpstreamPackagesSent, String.Empty);
				PollerControlsUpdater.UpdateText(tb_UpstreamBytesSent, String.Empty);
				PollerControlsUpdater.UpdateText(tb_UpstreamComunicationErrors, String.Empty);
				PollerControlsUpdater.UpdateText(tb_DownstreamBytesReceived, String.Empty);
				PollerControlsUpdater.UpdateText(tb_DownstreamPackagesReceived, String.Empty);
				PollerControlsUpdater.UpdateText(tb_DownstreamPackagesSent, String.Empty);
				PollerControlsUpdater.UpdateText(tb_DownstreamBytesSent, String.Empty);
				PollerControlsUpdater.UpdateText(tb_DownstreamComunicationErrors, String.Empty);
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
			}
		}



		private void UpdateDeviceInfo(USBDeviceInformation usbDeviceInfo)
		{
			PollerControlsUpdater.UpdateText(tb_ComLastUpdate,
			                                 usbDeviceInfo.LastUpdate
			                                              .FormatWithEmptyConstantValues(true));
			// String interpolation turns a null Software value into an empty string rather than
			// throwing.
			PollerControlsUpdater.UpdateText(tb_DeviceSoftware, $"{usbDeviceInfo.Software}");
			PollerControlsUpdater.UpdateText(tb_Uptime, usbDeviceInfo.Uptime.ToStringUTFormat());
		}

		/// <summary>
		/// Maps W1 to si_Jumper1 through W4 to si_Jumper4. The layout places W4 leftmost at x=140
		/// and W1 rightmost at x=320, so the indicators read in reverse numeric order.
		/// </summary>
		private void UpdateJumpers(Jumpers jumpers)
		{
			PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper1, jumpers.W1.Status);
			PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper2, jumpers.W2.Status);
			PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper3, jumpers.W3.Status);
			PollerControlsUpdater.UpdateStatusIndicatorForPort(si_Jumper4, jumpers.W4.Status);
		}

		/// <summary>
		/// ToPc fills the rows labelled USB and ToDevices fills the rows labelled RS485. Each value
		/// is written with default interpolation formatting.
		/// </summary>
		private void UpdateDataCounters(DataCounters dataCounters)
		{
			PollerControlsUpdater.UpdateText(tb_UpstreamBytesReceived, $"{dataCounters.ToPc.Received.Bytes}");
			PollerControlsUpdater.UpdateText(tb_UpstreamPackagesReceived, $"{dataCounters.ToPc.Received.Packets}");
			PollerControlsUpdater.UpdateText(tb_UpstreamPackagesSent, $"{dataCounters.ToPc.Sent.Packets}");
			PollerControlsUpdater.UpdateText(tb_UpstreamBytesSent, $"{dataCounters.ToPc.Sent.Bytes}");
			PollerControlsUpdater.UpdateText(tb_UpstreamComunicationErrors, $"{dataCounters.ToPc.Errors}");


			PollerControlsUpdater.UpdateText(tb_DownstreamBytesReceived, $"{dataCounters.ToDevices.Received.Bytes}");
			PollerControlsUpdater.UpdateText(tb_DownstreamPackagesReceived, $"{dataCounters.ToDevices.Received.Packets}");
			PollerControlsUpdater.UpdateText(tb_DownstreamPackagesSent, $"{dataCounters.ToDevices.Sent.Packets}");
			PollerControlsUpdater.UpdateText(tb_DownstreamBytesSent, $"{dataCounters.ToDevices.Sent.Bytes}");
			PollerControlsUpdater.UpdateText(tb_DownstreamComunicationErrors, $"{dataCounters.ToDevices.Errors}");
		}

		/// <summary>
		/// The components container is disposed only on an explicit dispose; base.Dispose always
		/// runs and handles the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds every control inside one auto-sizing group box that fills the 406 by 406 panel.
		/// Layout is suspended while controls are added and resumed at the end. Every text box is
		/// read-only, and the counter boxes are right-aligned.
		/// </summary>
		private void InitializeComponent()
		{
			gb_DeviceInfo = new GroupBox();
			tb_DownstreamComunicationErrors = new TextBox();
			tb_UpstreamComunicationErrors = new TextBox();
			l_DownstreamComunicationErrors = new Label();
			l_UpstreamComunicationErrors = new Label();
			l_Jumper4 = new Label();
			l_Jumper3 = new Label();
			l_Jumper2 = new Label();
			l_Jumper1 = new Label();
			l_Jumpers = new Label();
			tb_IdSwitchLive = new TextBox();
			l_IdSwitchLive = new Label();
			tb_ComLastUpdate = new TextBox();
			l_ComLastUpdate = new Label();
			tb_UpstreamBytesSent = new TextBox();
			l_Bytes = new Label();
			l_Packets = new Label();
			l_DownstreamReceived = new Label();
			l_DownstreamSent = new Label();
			tb_DownstreamBytesReceived = new TextBox();
			tb_UpstreamBytesReceived = new TextBox();
			tb_DownstreamBytesSent = new TextBox();
			tb_DownstreamPackagesReceived = new TextBox();
			tb_DownstreamPackagesSent = new TextBox();
			l_UpstreamReceived = new Label();
			tb_UpstreamPackagesReceived = new TextBox();
			tb_UpstreamPackagesSent = new TextBox();
			l_UpstreamSent = new Label();
			tb_Uptime = new TextBox();
			tb_DeviceSoftware = new TextBox();
			l_Uptime = new Label();
			l_DeviceSoftware = new Label();
			si_Jumper4 = new StatusIndicator();
			si_Jumper3 = new StatusIndicator();
			si_Jumper2 = new StatusIndicator();
			si_Jumper1 = new StatusIndicator();
			gb_DeviceInfo.SuspendLayout();
			SuspendLayout();
			// 
			// gb_DeviceInfo
			// 
			gb_DeviceInfo.AutoSize = true;
			gb_DeviceInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			gb_DeviceInfo.Controls.Add(tb_DownstreamComunicationErrors);
			gb_DeviceInfo.Controls.Add(tb_UpstreamComunicationErrors);
			gb_DeviceInfo.Controls.Add(l_DownstreamComunicationErrors);
			gb_DeviceInfo.Controls.Add(l_UpstreamComunicationErrors);
			gb_DeviceInfo.Controls.Add(si_Jumper4);
			gb_DeviceInfo.Controls.Add(si_Jumper3);
			gb_DeviceInfo.Controls.Add(si_Jumper2);
			gb_DeviceInfo.Controls.Add(si_Jumper1);
			gb_DeviceInfo.Controls.Add(l_Jumper4);
			gb_DeviceInfo.Controls.Add(l_Jumper3);
			gb_DeviceInfo.Controls.Add(l_Jumper2);
			gb_DeviceInfo.Controls.Add(l_Jumper1);
			gb_DeviceInfo.Controls.Add(l_Jumpers);
			gb_DeviceInfo.Controls.Add(tb_IdSwitchLive);
			gb_DeviceInfo.Controls.Add(l_IdSwitchLive);
			gb_DeviceInfo.Controls.Add(tb_ComLastUpdate);
			gb_DeviceInfo.Controls.Add(l_ComLastUpdate);
			gb_DeviceInfo.Controls.Add(tb_UpstreamBytesSent);
			gb_DeviceInfo.Controls.Add(l_Bytes);
			gb_DeviceInfo.Controls.Add(l_Packets);
			gb_DeviceInfo.Controls.Add(l_DownstreamReceived);
			gb_DeviceInfo.Controls.Add(l_DownstreamSent);
			gb_DeviceInfo.Controls.Add(tb_DownstreamBytesReceived);
			gb_DeviceInfo.Controls.Add(tb_UpstreamBytesReceived);
			gb_DeviceInfo.Controls.Add(tb_DownstreamBytesSent);
			gb_DeviceInfo.Controls.Add(tb_DownstreamPackagesReceived);
			gb_DeviceInfo.Controls.Add(tb_DownstreamPackagesSent);
			gb_DeviceInfo.Controls.Add(l_UpstreamReceived);
			gb_DeviceInfo.Controls.Add(tb_UpstreamPackagesReceived);
			gb_DeviceInfo.Controls.Add(tb_UpstreamPackagesSent);
			gb_DeviceInfo.Controls.Add(l_UpstreamSent);
			gb_DeviceInfo.Controls.Add(tb_Uptime);
			gb_DeviceInfo.Controls.Add(tb_DeviceSoftware);
			gb_DeviceInfo.Controls.Add(l_Uptime);
			gb_DeviceInfo.Controls.Add(l_DeviceSoftware);
			gb_DeviceInfo.Dock = DockStyle.Fill;
			gb_DeviceInfo.Location = new Point(0, 0);
			gb_DeviceInfo.Name = "gb_DeviceInfo";
			gb_DeviceInfo.Size = new Size(406, 406);
			gb_DeviceInfo.TabIndex = 0;
			gb_DeviceInfo.TabStop = false;
			gb_DeviceInfo.Text = "USB - RS485 Konverter CV12";
			// 
			// tb_DownstreamComunicationErrors
			// 
			tb_DownstreamComunicationErrors.Location = new Point(166, 367);
			tb_DownstreamComunicationErrors.Name = "tb_DownstreamComunicationErrors";
			tb_DownstreamComunicationErrors.ReadOnly = true;
			tb_DownstreamComunicationErrors.Size = new Size(62, 20);
			tb_DownstreamComunicationErrors.TabIndex = 50;
			tb_DownstreamComunicationErrors.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_UpstreamComunicationErrors
			// 
			tb_UpstreamComunicationErrors.Location = new Point(166, 345);
			tb_UpstreamComunicationErrors.Name = "tb_UpstreamComunicationErrors";
			tb_UpstreamComunicationErrors.ReadOnly = true;
			tb_UpstreamComunicationErrors.Size = new Size(62, 20);
			tb_UpstreamComunicationErrors.TabIndex = 49;
			tb_UpstreamComunicationErrors.TextAlign = HorizontalAlignment.Right;
			// 
			// l_DownstreamComunicationErrors
			// 
			l_DownstreamComunicationErrors.AutoSize = true;
			l_DownstreamComunicationErrors.Location = new Point(6, 370);
			l_DownstreamComunicationErrors.Name = "l_DownstreamComunicationErrors";
			l_DownstreamComunicationErrors.Size = new Size(154, 13);
			l_DownstreamComunicationErrors.TabIndex = 48;
			l_DownstreamComunicationErrors.Text = "Kommunikationsfejl på RS485 :";
			// 
			// l_UpstreamComunicationErrors
			// 
			l_UpstreamComunicationErrors.AutoSize = true;
			l_UpstreamComunicationErrors.Location = new Point(6, 348);
			l_UpstreamComunicationErrors.Name = "l_UpstreamComunicationErrors";
			l_UpstreamComunicationErrors.Size = new Size(143, 13);
			l_UpstreamComunicationErrors.TabIndex = 47;
			l_UpstreamComunicationErrors.Text = "Kommunikationsfejl på USB :";
			// 
			// l_Jumper4
			// 
			l_Jumper4.AutoSize = true;
			l_Jumper4.Location = new Point(110, 137);
			l_Jumper4.Name = "l_Jumper4";
			l_Jumper4.Size = new Size(24, 13);
			l_Jumper4.TabIndex = 10;
			l_Jumper4.Text = "W4";
			// 
			// l_Jumper3
			// 
			l_Jumper3.AutoSize = true;
			l_Jumper3.Location = new Point(170, 137);
			l_Jumper3.Name = "l_Jumper3";
			l_Jumper3.Size = new Size(24, 13);
			l_Jumper3.TabIndex = 12;
			l_Jumper3.Text = "W3";
			// 
			// l_Jumper2
			// 
			l_Jumper2.AutoSize = true;
			l_Jumper2.Location = new Point(230, 137);
			l_Jumper2.Name = "l_Jumper2";
			l_Jumper2.Size = new Size(24, 13);
			l_Jumper2.TabIndex = 14;
			l_Jumper2.Text = "W2";
			// 
			// l_Jumper1
			// 
			l_Jumper1.AutoSize = true;
			l_Jumper1.Location = new Point(290, 137);
			l_Jumper1.Name = "l_Jumper1";
			l_Jumper1.Size = new Size(24, 13);
			l_Jumper1.TabIndex = 16;
			l_Jumper1.Text = "W1";
			// 
			// l_Jumpers
			// 
			l_Jumpers.AutoSize = true;
			l_Jumpers.Location = new Point(6, 137);
			l_Jumpers.Name = "l_Jumpers";
			l_Jumpers.Size = new Size(44, 13);
			l_Jumpers.TabIndex = 9;
			l_Jumpers.Text = "Jumper:";
			// 
			// tb_IdSwitchLive
			// 
			tb_IdSwitchLive.Location = new Point(113, 105);
			tb_IdSwitchLive.Name = "tb_IdSwitchLive";
			tb_IdSwitchLive.ReadOnly = true;
			tb_IdSwitchLive.Size = new Size(220, 20);
			tb_IdSwitchLive.TabIndex = 8;
			// 
			// l_IdSwitchLive
			// 
			l_IdSwitchLive.AutoSize = true;
			l_IdSwitchLive.Location = new Point(6, 108);
			l_IdSwitchLive.Name = "l_IdSwitchLive";
			l_IdSwitchLive.Size = new Size(54, 13);
			l_IdSwitchLive.TabIndex = 7;
			l_IdSwitchLive.Text = "ID switch:";
			// 
			// tb_ComLastUpdate
			// 
			tb_ComLastUpdate.Location = new Point(113, 27);
			tb_ComLastUpdate.Name = "tb_ComLastUpdate";
			tb_ComLastUpdate.ReadOnly = true;
			tb_ComLastUpdate.Size = new Size(220, 20);
			tb_ComLastUpdate.TabIndex = 2;
			// 
			// l_ComLastUpdate
			// 
			l_ComLastUpdate.AutoSize = true;
			l_ComLastUpdate.Location = new Point(6, 30);
			l_ComLastUpdate.Name = "l_ComLastUpdate";
			l_ComLastUpdate.Size = new Size(81, 13);
			l_ComLastUpdate.TabIndex = 1;
			l_ComLastUpdate.Text = "Sidst opdateret:";
			// 
			// tb_UpstreamBytesSent
			// 
			tb_UpstreamBytesSent.Location = new Point(236, 209);
			tb_UpstreamBytesSent.Name = "tb_UpstreamBytesSent";
			tb_UpstreamBytesSent.ReadOnly = true;
			tb_UpstreamBytesSent.Size = new Size(100, 20);
			tb_UpstreamBytesSent.TabIndex = 24;
			tb_UpstreamBytesSent.TextAlign = HorizontalAlignment.Right;
			// 
			// l_Bytes
			// 
			l_Bytes.AutoSize = true;
			l_Bytes.Location = new Point(236, 189);
			l_Bytes.Name = "l_Bytes";
			l_Bytes.Size = new Size(36, 13);
			l_Bytes.TabIndex = 21;
			l_Bytes.Text = "Bytes:";
			// 
			// l_Packets
			// 
			l_Packets.AutoSize = true;
			l_Packets.Location = new Point(110, 189);
			l_Packets.Name = "l_Packets";
			l_Packets.Size = new Size(44, 13);
			l_Packets.TabIndex = 20;
			l_Packets.Text = "Pakker:";
			// 
			// l_DownstreamReceived
			// 
			l_DownstreamReceived.AutoSize = true;
			l_DownstreamReceived.Location = new Point(6, 290);
			l_DownstreamReceived.Name = "l_DownstreamReceived";
			l_DownstreamReceived.Size = new Size(90, 13);
			l_DownstreamReceived.TabIndex = 31;
			l_DownstreamReceived.Text = "RS485 modtaget:";
			// 
			// l_DownstreamSent
			// 
			l_DownstreamSent.AutoSize = true;
			l_DownstreamSent.Location = new Point(6, 264);
			l_DownstreamSent.Name = "l_DownstreamSent";
			l_DownstreamSent.Size = new Size(72, 13);
			l_DownstreamSent.TabIndex = 28;
			l_DownstreamSent.Text = "RS485 sendt:";
			// 
			// tb_DownstreamBytesReceived
			// 
			tb_DownstreamBytesReceived.Location = new Point(236, 287);
			tb_DownstreamBytesReceived.Name = "tb_DownstreamBytesReceived";
			tb_DownstreamBytesReceived.ReadOnly = true;
			tb_DownstreamBytesReceived.Size = new Size(100, 20);
			tb_DownstreamBytesReceived.TabIndex = 33;
			tb_DownstreamBytesReceived.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_UpstreamBytesReceived
			// 
			tb_UpstreamBytesReceived.Location = new Point(236, 235);
			tb_UpstreamBytesReceived.Name = "tb_UpstreamBytesReceived";
			tb_UpstreamBytesReceived.ReadOnly = true;
			tb_UpstreamBytesReceived.Size = new Size(100, 20);
			tb_UpstreamBytesReceived.TabIndex = 27;
			tb_UpstreamBytesReceived.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_DownstreamBytesSent
			// 
			tb_DownstreamBytesSent.Location = new Point(236, 261);
			tb_DownstreamBytesSent.Name = "tb_DownstreamBytesSent";
			tb_DownstreamBytesSent.ReadOnly = true;
			tb_DownstreamBytesSent.Size = new Size(100, 20);
			tb_DownstreamBytesSent.TabIndex = 30;
			tb_DownstreamBytesSent.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_DownstreamPackagesReceived
			// 
			tb_DownstreamPackagesReceived.Location = new Point(113, 287);
			tb_DownstreamPackagesReceived.Name = "tb_DownstreamPackagesReceived";
			tb_DownstreamPackagesReceived.ReadOnly = true;
			tb_DownstreamPackagesReceived.Size = new Size(100, 20);
			tb_DownstreamPackagesReceived.TabIndex = 32;
			tb_DownstreamPackagesReceived.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_DownstreamPackagesSent
			// 
			tb_DownstreamPackagesSent.Location = new Point(113, 261);
			tb_DownstreamPackagesSent.Name = "tb_DownstreamPackagesSent";
			tb_DownstreamPackagesSent.ReadOnly = true;
			tb_DownstreamPackagesSent.Size = new Size(100, 20);
			tb_DownstreamPackagesSent.TabIndex = 29;
			tb_DownstreamPackagesSent.TextAlign = HorizontalAlignment.Right;
			// 
			// l_UpstreamReceived
			// 
			l_UpstreamReceived.AutoSize = true;
			l_UpstreamReceived.Location = new Point(6, 238);
			l_UpstreamReceived.Name = "l_UpstreamReceived";
			l_UpstreamReceived.Size = new Size(79, 13);
			l_UpstreamReceived.TabIndex = 25;
			l_UpstreamReceived.Text = "USB modtaget:";
			// 
			// tb_UpstreamPackagesReceived
			// 
			tb_UpstreamPackagesReceived.Location = new Point(113, 235);
			tb_UpstreamPackagesReceived.Name = "tb_UpstreamPackagesReceived";
			tb_UpstreamPackagesReceived.ReadOnly = true;
			tb_UpstreamPackagesReceived.Size = new Size(100, 20);
			tb_UpstreamPackagesReceived.TabIndex = 26;
			tb_UpstreamPackagesReceived.TextAlign = HorizontalAlignment.Right;
			// 
			// tb_UpstreamPackagesSent
			// 
			tb_UpstreamPackagesSent.Location = new Point(113, 209);
			tb_UpstreamPackagesSent.Name = "tb_UpstreamPackagesSent";
			tb_UpstreamPackagesSent.ReadOnly = true;
			tb_UpstreamPackagesSent.Size = new Size(100, 20);
			tb_UpstreamPackagesSent.TabIndex = 23;
			tb_UpstreamPackagesSent.TextAlign = HorizontalAlignment.Right;
			// 
			// l_UpstreamSent
			// 
			l_UpstreamSent.AutoSize = true;
			l_UpstreamSent.Location = new Point(6, 212);
			l_UpstreamSent.Name = "l_UpstreamSent";
			l_UpstreamSent.Size = new Size(61, 13);
			l_UpstreamSent.TabIndex = 22;
			l_UpstreamSent.Text = "USB sendt:";
			// 
			// tb_Uptime
			// 
			tb_Uptime.Location = new Point(113, 79);
			tb_Uptime.Name = "tb_Uptime";
			tb_Uptime.ReadOnly = true;
			tb_Uptime.Size = new Size(220, 20);
			tb_Uptime.TabIndex = 6;
			// 
			// tb_DeviceSoftware
			// 
			tb_DeviceSoftware.Location = new Point(113, 53);
			tb_DeviceSoftware.Name = "tb_DeviceSoftware";
			tb_DeviceSoftware.ReadOnly = true;
			tb_DeviceSoftware.Size = new Size(220, 20);
			tb_DeviceSoftware.TabIndex = 4;
			// 
			// l_Uptime
			// 
			l_Uptime.AutoSize = true;
			l_Uptime.Location = new Point(6, 82);
			l_Uptime.Name = "l_Uptime";
			l_Uptime.Size = new Size(47, 13);
			l_Uptime.TabIndex = 5;
			l_Uptime.Text = "Oppetid:";
			// 
			// l_DeviceSoftware
			// 
			l_DeviceSoftware.AutoSize = true;
			l_DeviceSoftware.Location = new Point(6, 56);
			l_DeviceSoftware.Name = "l_DeviceSoftware";
			l_DeviceSoftware.Size = new Size(52, 13);
			l_DeviceSoftware.TabIndex = 3;
			l_DeviceSoftware.Text = "Software:";
			// 
			// si_Jumper4
			// 
			si_Jumper4.ColorOffline = Color.Red;
			si_Jumper4.ColorOfflineGradient = Color.Empty;
			si_Jumper4.ColorOnline = Color.FromArgb(0, 192, 0);
			si_Jumper4.ColorOnlineGradient = Color.Empty;
			si_Jumper4.ColorUnknown = Color.Empty;
			si_Jumper4.ColorUnknownGradient = Color.Empty;
			si_Jumper4.ColorWaiting = Color.Empty;
			si_Jumper4.ColorWaitingGradient = Color.Empty;
			si_Jumper4.Location = new Point(140, 141);
			si_Jumper4.Name = "si_Jumper4";
			si_Jumper4.NodeStatus = default(ULNodeStatus);
			si_Jumper4.Size = new Size(9, 9);
			si_Jumper4.Status = default(IOPortStatus);
			si_Jumper4.TabIndex = 11;
			si_Jumper4.Text = "jumper 4";
			si_Jumper4.Type = IndicatorType.IOStatus;
			si_Jumper4.Waiting = false;
			// 
			// si_Jumper3
			// 
			si_Jumper3.ColorOffline = Color.Red;
			si_Jumper3.ColorOfflineGradient = Color.Empty;
			si_Jumper3.ColorOnline = Color.FromArgb(0, 192, 0);
			si_Jumper3.ColorOnlineGradient = Color.Empty;
			si_Jumper3.ColorUnknown = Color.Empty;
			si_Jumper3.ColorUnknownGradient = Color.Empty;
			si_Jumper3.ColorWaiting = Color.Empty;
			si_Jumper3.ColorWaitingGradient = Color.Empty;
			si_Jumper3.Location = new Point(200, 141);
			si_Jumper3.Name = "si_Jumper3";
			si_Jumper3.NodeStatus = default(ULNodeStatus);
			si_Jumper3.Size = new Size(9, 9);
			si_Jumper3.Status = default(IOPortStatus);
			si_Jumper3.TabIndex = 13;
			si_Jumper3.Text = "jumper 3";
			si_Jumper3.Type = IndicatorType.IOStatus;
			si_Jumper3.Waiting = false;
			// 
			// si_Jumper2
			// 
			si_Jumper2.ColorOffline = Color.Red;
			si_Jumper2.ColorOfflineGradient = Color.Empty;
			si_Jumper2.ColorOnline = Color.FromArgb(0, 192, 0);
			si_Jumper2.ColorOnlineGradient = Color.Empty;
			si_Jumper2.ColorUnknown = Color.Empty;
			si_Jumper2.ColorUnknownGradient = Color.Empty;
			si_Jumper2.ColorWaiting = Color.Empty;
			si_Jumper2.ColorWaitingGradient = Color.Empty;
			si_Jumper2.Location = new Point(260, 141);
			si_Jumper2.Name = "si_Jumper2";
			si_Jumper2.NodeStatus = default(ULNodeStatus);
			si_Jumper2.Size = new Size(9, 9);
			si_Jumper2.Status = default(IOPortStatus);
			si_Jumper2.TabIndex = 15;
			si_Jumper2.Text = "jumper 2";
			si_Jumper2.Type = IndicatorType.IOStatus;
			si_Jumper2.Waiting = false;
			// 
			// si_Jumper1
			// 
			si_Jumper1.ColorOffline = Color.Red;
			si_Jumper1.ColorOfflineGradient = Color.Empty;
			si_Jumper1.ColorOnline = Color.FromArgb(0, 192, 0);
			si_Jumper1.ColorOnlineGradient = Color.Empty;
			si_Jumper1.ColorUnknown = Color.Empty;
			si_Jumper1.ColorUnknownGradient = Color.Empty;
			si_Jumper1.ColorWaiting = Color.Empty;
			si_Jumper1.ColorWaitingGradient = Color.Empty;
			si_Jumper1.Location = new Point(320, 141);
			si_Jumper1.Name = "si_Jumper1";
			si_Jumper1.NodeStatus = default(ULNodeStatus);
			si_Jumper1.Size = new Size(9, 9);
			si_Jumper1.Status = default(IOPortStatus);
			si_Jumper1.TabIndex = 17;
			si_Jumper1.Text = "jumper 1";
			si_Jumper1.Type = IndicatorType.IOStatus;
			si_Jumper1.Waiting = false;
			// 
			// dcCV12DeviceInfo
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gb_DeviceInfo);
			Name = "dcCV12DeviceInfo";
			Size = new Size(406, 406);
			gb_DeviceInfo.ResumeLayout(false);
			gb_DeviceInfo.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Explicit interface members forward to the control's own Visible and Enabled, so setting
		/// them through IDWDetailsControl shows, hides, enables or disables this panel.
		/// </summary>
		bool IDWDetailsControl.Visible { get => Visible; set => Visible = value; }
		bool IDWDetailsControl.Enabled { get => Enabled; set => Enabled = value; }
	}
}
