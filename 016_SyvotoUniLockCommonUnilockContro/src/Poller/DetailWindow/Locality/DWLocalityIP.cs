/*
 * IP-connected locality view built on DWLocalityBaseCombined; besides the status and statistics
 * panels it shows call info and an IP device panel. The constructor creates the controls, marks
 * the device panel as CV72 and then subscribes to its buttons. A reset request clears the counters
 * on the bound datasource, refreshes all children and then always calls the matching Notify
 * method, even when no data is bound. The web-page button is routed to IPDeviceInfo_OnShowWebPage.
 */
#region USINGS

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
  public sealed class DWLocalityIP : DWLocalityBaseCombined
  {
    #region << CONSTRUCTOR >>
    public DWLocalityIP()
    {
      // Custom Init
      this.InitializeComponent();
      this.uc_PollingStatus.PollerTimingsVisible = true;
      // Set after InitializeComponent because the designer code assigns IPDeviceType.Unknown;
      // placed earlier, this value would be overwritten.
      this.uc_IPDeviceInfo.DeviceType = IPDeviceType.CV72;

      // Double Buffering
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      // Must run after InitializeComponent, since SubscribeEvents dereferences uc_CallInfo and
      // uc_IPDeviceInfo.
      this.SubscribeEvents();
      DoubleBuffered = true;
      this.UpdatingWindow = false;
    }
    #endregion
    #region << METHODS PRIVATE >>

    public override void SubscribeEvents()
    {
      // Detaching first means repeated calls still leave one handler per event, so a single button
      // press never runs a reset twice.
      this.UnsubscribeEvents();

      this.uc_CallInfo.ResetCallStatistics += UiOnResetCallStatistics;
      this.uc_IPDeviceInfo.ResetPingTimes += UiOnResetPingTimes;
      this.uc_IPDeviceInfo.OnShowWebPage += IPDeviceInfo_OnShowWebPage;
    }

    /// <summary>
    /// Removing a C# event handler that was never added does not throw, so this can run before any
    /// subscription.
    /// </summary>
    public override void UnsubscribeEvents()
    {
      this.uc_CallInfo.ResetCallStatistics -= UiOnResetCallStatistics;
      this.uc_IPDeviceInfo.ResetPingTimes -= UiOnResetPingTimes;
      this.uc_IPDeviceInfo.OnShowWebPage -= IPDeviceInfo_OnShowWebPage;
    }
    /// <summary>
    /// Wired to uc_OnlineStatus.ChangePollingState in InitializeComponent, not in SubscribeEvents,
    /// so UnsubscribeEvents leaves it attached.
    /// </summary>
    private void UIOnChangePollingState(bool pollingState)
    {
      this.NotifyChangePollingState(pollingState);
    }

    /// <summary>
    /// The local reset happens only when the datasource implements IPLPingTimes and has a PingTimes
    /// object; the refresh then shows the zeroed values.
    /// </summary>
    private void UiOnResetPingTimes()
    {
      if (this.HasValidData)
      {
        IPLPingTimes ipLPingTimes = this.Datasource as IPLPingTimes;
        if (ipLPingTimes != null && ipLPingTimes.PingTimes != null)
        {
          ipLPingTimes.PingTimes.Reset();
          UpdateAllControls();
        }
      }

      // Reached even without data or ping times, so the notification is not tied to the local
      // reset succeeding.
      this.NotifyResetPingTimes();
    }

    private void UiOnResetCallStatistics()
    {
      if (this.HasValidData)
      {
        IPLCallInfo _call = this.Datasource as IPLCallInfo;
        // Needs both the IPLCallInfo interface and a CallConnectionInfo object; otherwise only the
        // notification below goes out.
        if (_call != null && _call.CallConnectionInfo != null)
        {
          _call.CallConnectionInfo.ClearCallStatistics();
          UpdateAllControls();
        }
      }

      this.NotifyResetCallStatistics();
    }


    #endregion

    private IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region << CODE >>

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.tlp_Locality = new System.Windows.Forms.TableLayoutPanel();
      this.uc_PollingStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatus();
      this.uc_IPDeviceInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcIPDeviceInfo();
      this.tlp_DetailsLeft = new System.Windows.Forms.TableLayoutPanel();
      this.p_OnlineStatus = new System.Windows.Forms.Panel();
      this.uc_OnlineStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcOnlineStatus();
      this.uc_ControlPointStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
      this.uc_CallInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcLocalityCallInfo();
      this.uc_LocalityInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcIPLocalityInfo();
      this.tlp_Locality.SuspendLayout();
      this.tlp_DetailsLeft.SuspendLayout();
      this.p_OnlineStatus.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlp_Locality
      // 
      this.tlp_Locality.AutoSize = true;
      this.tlp_Locality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlp_Locality.ColumnCount = 2;
      this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlp_Locality.Controls.Add(this.uc_PollingStatus, 0, 0);
      this.tlp_Locality.Controls.Add(this.uc_IPDeviceInfo, 1, 1);
      this.tlp_Locality.Controls.Add(this.tlp_DetailsLeft, 0, 1);
      this.tlp_Locality.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlp_Locality.Location = new System.Drawing.Point(0, 0);
      this.tlp_Locality.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_Locality.Name = "tlp_Locality";
      this.tlp_Locality.Padding = new System.Windows.Forms.Padding(11);
      this.tlp_Locality.RowCount = 2;
      this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlp_Locality.Size = new System.Drawing.Size(755, 778);
      this.tlp_Locality.TabIndex = 0;
      // 
      // uc_PollingStatus
      // 
      this.uc_PollingStatus.AutoSize = true;
      this.uc_PollingStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlp_Locality.SetColumnSpan(this.uc_PollingStatus, 2);
      this.uc_PollingStatus.Location = new System.Drawing.Point(11, 11);
      this.uc_PollingStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
      this.uc_PollingStatus.Name = "uc_PollingStatus";
      this.uc_PollingStatus.Size = new System.Drawing.Size(733, 115);
      this.uc_PollingStatus.TabIndex = 2;
      // 
      // uc_IPDeviceInfo
      // 
      this.uc_IPDeviceInfo.DeviceType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.IPDeviceType.Unknown;
      this.uc_IPDeviceInfo.Location = new System.Drawing.Point(338, 137);
      this.uc_IPDeviceInfo.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
      this.uc_IPDeviceInfo.Name = "uc_IPDeviceInfo";
      this.uc_IPDeviceInfo.Size = new System.Drawing.Size(406, 630);
      this.uc_IPDeviceInfo.TabIndex = 7;
      // 
      // tlp_DetailsLeft
      // 
      this.tlp_DetailsLeft.AutoSize = true;
      this.tlp_DetailsLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlp_DetailsLeft.ColumnCount = 1;
      this.tlp_DetailsLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlp_DetailsLeft.Controls.Add(this.p_OnlineStatus, 0, 0);
      this.tlp_DetailsLeft.Controls.Add(this.uc_CallInfo, 0, 2);
      this.tlp_DetailsLeft.Controls.Add(this.uc_LocalityInfo, 0, 1);
      this.tlp_DetailsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlp_DetailsLeft.Location = new System.Drawing.Point(11, 137);
      this.tlp_DetailsLeft.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_DetailsLeft.Name = "tlp_DetailsLeft";
      this.tlp_DetailsLeft.RowCount = 4;
      this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlp_DetailsLeft.Size = new System.Drawing.Size(314, 630);
      this.tlp_DetailsLeft.TabIndex = 3;
      // 
      // p_OnlineStatus
      // 
      this.p_OnlineStatus.AutoSize = true;
      this.p_OnlineStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.p_OnlineStatus.Controls.Add(this.uc_OnlineStatus);
      this.p_OnlineStatus.Controls.Add(this.uc_ControlPointStatistics);
      this.p_OnlineStatus.Dock = System.Windows.Forms.DockStyle.Fill;
      this.p_OnlineStatus.Location = new System.Drawing.Point(0, 0);
      this.p_OnlineStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
      this.p_OnlineStatus.Name = "p_OnlineStatus";
      this.p_OnlineStatus.Size = new System.Drawing.Size(314, 194);
      this.p_OnlineStatus.TabIndex = 4;
      // 
      // uc_OnlineStatus
      // 
      this.uc_OnlineStatus.AutoSize = true;
      this.uc_OnlineStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.uc_OnlineStatus.IsPolled = false;
      this.uc_OnlineStatus.Location = new System.Drawing.Point(0, 0);
      this.uc_OnlineStatus.Margin = new System.Windows.Forms.Padding(0);
      this.uc_OnlineStatus.Name = "uc_OnlineStatus";
      this.uc_OnlineStatus.Size = new System.Drawing.Size(314, 87);
      this.uc_OnlineStatus.TabIndex = 0;
      this.uc_OnlineStatus.ChangePollingState += new System.Action<bool>(this.UIOnChangePollingState);
      // 
      // uc_ControlPointStatistics
      // 
      this.uc_ControlPointStatistics.AutoSize = true;
      this.uc_ControlPointStatistics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.uc_ControlPointStatistics.HeaderVisible = false;
      this.uc_ControlPointStatistics.Location = new System.Drawing.Point(0, 79);
      this.uc_ControlPointStatistics.Margin = new System.Windows.Forms.Padding(0);
      this.uc_ControlPointStatistics.Name = "uc_ControlPointStatistics";
      this.uc_ControlPointStatistics.ObjectType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics.PollingObjectType.ControlPoint;
      this.uc_ControlPointStatistics.Size = new System.Drawing.Size(314, 115);
      this.uc_ControlPointStatistics.TabIndex = 1;
      // 
      // uc_CallInfo
      // 
      this.uc_CallInfo.AutoSize = true;
      this.uc_CallInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.uc_CallInfo.ConnectionType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.TimedLocalityConnectionMethod.Ethernet;
      this.uc_CallInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uc_CallInfo.LocalityPollingType = Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingMethod.AlwaysOnCycleClientDeviceReport;
      this.uc_CallInfo.Location = new System.Drawing.Point(0, 385);
      this.uc_CallInfo.Margin = new System.Windows.Forms.Padding(0);
      this.uc_CallInfo.Name = "uc_CallInfo";
      this.uc_CallInfo.Size = new System.Drawing.Size(314, 171);
      this.uc_CallInfo.TabIndex = 6;
      // 
      // uc_LocalityInfo
      // 
      this.uc_LocalityInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.uc_LocalityInfo.Location = new System.Drawing.Point(0, 205);
      this.uc_LocalityInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
      this.uc_LocalityInfo.Name = "uc_LocalityInfo";
      this.uc_LocalityInfo.Size = new System.Drawing.Size(314, 169);
      this.uc_LocalityInfo.TabIndex = 5;
      // 
      // DWLocalityIP
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.tlp_Locality);
      this.Name = "DWLocalityIP";
      this.Size = new System.Drawing.Size(755, 778);
      this.tlp_Locality.ResumeLayout(false);
      this.tlp_Locality.PerformLayout();
      this.tlp_DetailsLeft.ResumeLayout(false);
      this.tlp_DetailsLeft.PerformLayout();
      this.p_OnlineStatus.ResumeLayout(false);
      this.p_OnlineStatus.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlp_Locality;
    private dcPollingStatus uc_PollingStatus;
    private System.Windows.Forms.Panel p_OnlineStatus;
    private dcOnlineStatus uc_OnlineStatus;
    private dcPollingStatistics uc_ControlPointStatistics;
    private dcIPLocalityInfo uc_LocalityInfo;
    private dcLocalityCallInfo uc_CallInfo;
    private dcIPDeviceInfo uc_IPDeviceInfo;
    private System.Windows.Forms.TableLayoutPanel tlp_DetailsLeft;
  }
}
