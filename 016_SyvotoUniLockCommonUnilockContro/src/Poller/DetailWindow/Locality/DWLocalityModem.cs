/*
 * Shows the detail view of a locality polled by dial-out over an RS-232 modem, built as a user
 * control from several detail sub-controls arranged in nested table layouts. Events from the
 * sub-controls are routed to the base class: the polling-state change and the update request are
 * wired in the designer code, while the call-statistics and ping-time resets are attached in
 * SubscribeEvents. Each reset handler first clears the matching data on the current Datasource
 * when it has valid data and the right interface, redraws every control, and then raises the base
 * notification in every case.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
    public sealed class DWLocalityModem : DWLocalityBaseTimed
    {
        //Required designer variable.
        private IContainer components = null;
        /// <summary>
        /// Outer grid: polling status spans both columns of the first row, and the second row holds
        /// the left and right detail tables.
        /// </summary>
        private TableLayoutPanel tlp_Locality;
        private dcPollingStatus uc_PollingStatus;
        private TableLayoutPanel tlp_DetailsLeft;
        private Panel p_OnlineStatus;
        private dcOnlineStatus uc_OnlineStatus;
        private dcPollingStatistics uc_ControlPointStatistics;
        private dcLocalityCallInfo uc_CallInfo;
        private dcRemoteModemInfo uc_RemoteModemInfo;
        private TableLayoutPanel tlp_DetailsRight;
        private dcTimedLocalityCallStatus uc_CallStatus;
        private dcCV61DeviceInfo uc_CV61DeviceInfo;

        /// <summary>
        /// InitializeComponent has to run first, because SubscribeEvents attaches to uc_CallInfo
        /// and uc_CV61DeviceInfo, which are null until it creates them.
        /// </summary>
        public DWLocalityModem()
        {
            InitializeComponent();
            uc_PollingStatus.PollerTimingsVisible = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            SubscribeEvents();
            DoubleBuffered = true;
            UpdatingWindow = false;
        }

        public override void SubscribeEvents()
        {
            // Removing first keeps repeated calls from attaching the same handler twice, and
            // removing a handler that is not attached does nothing.
            UnsubscribeEvents();
            uc_CallInfo.ResetCallStatistics += UiOnResetCallStatistics;
            uc_CV61DeviceInfo.ResetPingTimes += UiOnResetPingTimes;
        }

        public override void UnsubscribeEvents()
        {
            uc_CallInfo.ResetCallStatistics -= UiOnResetCallStatistics;
            uc_CV61DeviceInfo.ResetPingTimes -= UiOnResetPingTimes;
        }

        /// <summary>
        /// Attached in InitializeComponent, not SubscribeEvents, so UnsubscribeEvents leaves it
        /// connected.
        /// </summary>
        private void UIOnChangePollingState(bool PollingState)
        {
            NotifyChangePollingState(PollingState);
        }

        private void UIOnUpdate(object sender, System.EventArgs e)
        {
            NotifyUpdateTimedLocality();
        }

        /// <summary>
        ///Reset ping times.
        /// </summary>
        private void UiOnResetPingTimes()
        {
            if (HasValidData)
            {
                var locality = Datasource as IPLPingTimes;
                // A Datasource without ping times, or with null PingTimes, skips the local reset
                // and redraw, but the notification below still goes out.
                if (locality?.PingTimes != null)
                {
                    locality.PingTimes.Reset();
                    UpdateAllControls();
                }
            }
            NotifyResetPingTimes();
        }

        /// <summary>
        /// Reset call statistics.
        /// </summary>
        private void UiOnResetCallStatistics()
        {
            if (HasValidData)
            {
                var locality = Datasource as IPLCallInfo;

                if (locality?.CallConnectionInfo != null)
                {
                    locality.CallConnectionInfo.ClearCallStatistics();
                    UpdateAllControls();
                }
            }
            NotifyResetCallStatistics();
        }

        /// <summary>
        /// On dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generated code

        /// <summary>
        /// On designer initialize component
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_Locality = new System.Windows.Forms.TableLayoutPanel();
            this.uc_PollingStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatus();
            this.tlp_DetailsLeft = new System.Windows.Forms.TableLayoutPanel();
            this.p_OnlineStatus = new System.Windows.Forms.Panel();
            this.uc_OnlineStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcOnlineStatus();
            this.uc_ControlPointStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
            this.uc_CallInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcLocalityCallInfo();
            this.uc_RemoteModemInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcRemoteModemInfo();
            this.tlp_DetailsRight = new System.Windows.Forms.TableLayoutPanel();
            this.uc_CallStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcTimedLocalityCallStatus();
            this.uc_CV61DeviceInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcCV61DeviceInfo();
            this.tlp_Locality.SuspendLayout();
            this.tlp_DetailsLeft.SuspendLayout();
            this.p_OnlineStatus.SuspendLayout();
            this.tlp_DetailsRight.SuspendLayout();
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
            this.tlp_Locality.Controls.Add(this.tlp_DetailsLeft, 0, 1);
            this.tlp_Locality.Controls.Add(this.tlp_DetailsRight, 1, 1);
            this.tlp_Locality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Locality.Location = new System.Drawing.Point(0, 0);
            this.tlp_Locality.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Locality.Name = "tlp_Locality";
            this.tlp_Locality.Padding = new System.Windows.Forms.Padding(11);
            this.tlp_Locality.RowCount = 2;
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_Locality.Size = new System.Drawing.Size(755, 876);
            this.tlp_Locality.TabIndex = 2;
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
            // tlp_DetailsLeft
            // 
            this.tlp_DetailsLeft.AutoSize = true;
            this.tlp_DetailsLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_DetailsLeft.ColumnCount = 1;
            this.tlp_DetailsLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DetailsLeft.Controls.Add(this.p_OnlineStatus, 0, 0);
            this.tlp_DetailsLeft.Controls.Add(this.uc_CallInfo, 0, 2);
            this.tlp_DetailsLeft.Controls.Add(this.uc_RemoteModemInfo, 0, 1);
            this.tlp_DetailsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_DetailsLeft.Location = new System.Drawing.Point(11, 137);
            this.tlp_DetailsLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_DetailsLeft.Name = "tlp_DetailsLeft";
            this.tlp_DetailsLeft.RowCount = 4;
            this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_DetailsLeft.Size = new System.Drawing.Size(314, 728);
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
            this.uc_CallInfo.ConnectionType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.TimedLocalityConnectionMethod.RS232Modem;
            this.uc_CallInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_CallInfo.LocalityPollingType = Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingMethod.DialOut;
            this.uc_CallInfo.Location = new System.Drawing.Point(0, 331);
            this.uc_CallInfo.Margin = new System.Windows.Forms.Padding(0);
            this.uc_CallInfo.Name = "uc_CallInfo";
            this.uc_CallInfo.Size = new System.Drawing.Size(314, 199);
            this.uc_CallInfo.TabIndex = 6;
            // 
            // uc_RemoteModemInfo
            // 
            this.uc_RemoteModemInfo.AutoSize = true;
            this.uc_RemoteModemInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_RemoteModemInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_RemoteModemInfo.Location = new System.Drawing.Point(0, 205);
            this.uc_RemoteModemInfo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_RemoteModemInfo.Name = "uc_RemoteModemInfo";
            this.uc_RemoteModemInfo.Size = new System.Drawing.Size(314, 115);
            this.uc_RemoteModemInfo.TabIndex = 5;
            // 
            // tlp_DetailsRight
            // 
            this.tlp_DetailsRight.AutoSize = true;
            this.tlp_DetailsRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_DetailsRight.ColumnCount = 1;
            this.tlp_DetailsRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DetailsRight.Controls.Add(this.uc_CallStatus, 0, 0);
            this.tlp_DetailsRight.Controls.Add(this.uc_CV61DeviceInfo, 0, 1);
            this.tlp_DetailsRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_DetailsRight.Location = new System.Drawing.Point(338, 137);
            this.tlp_DetailsRight.Margin = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.tlp_DetailsRight.Name = "tlp_DetailsRight";
            this.tlp_DetailsRight.RowCount = 2;
            this.tlp_DetailsRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DetailsRight.Size = new System.Drawing.Size(406, 728);
            this.tlp_DetailsRight.TabIndex = 7;
            // 
            // uc_CallStatus
            // 
            this.uc_CallStatus.AutoSize = true;
            this.uc_CallStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_CallStatus.ConnectionMethod = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.TimedLocalityConnectionMethod.RS232Modem;
            this.uc_CallStatus.Location = new System.Drawing.Point(0, 0);
            this.uc_CallStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_CallStatus.Name = "uc_CallStatus";
            this.uc_CallStatus.Size = new System.Drawing.Size(406, 176);
            this.uc_CallStatus.TabIndex = 8;
            this.uc_CallStatus.UpdateTimedLocality += new System.EventHandler<System.EventArgs>(this.UIOnUpdate);
            // 
            // uc_CV61DeviceInfo
            // 
            this.uc_CV61DeviceInfo.AutoSize = true;
            this.uc_CV61DeviceInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_CV61DeviceInfo.Location = new System.Drawing.Point(0, 187);
            this.uc_CV61DeviceInfo.Margin = new System.Windows.Forms.Padding(0);
            this.uc_CV61DeviceInfo.Name = "uc_CV61DeviceInfo";
            this.uc_CV61DeviceInfo.Size = new System.Drawing.Size(406, 499);
            this.uc_CV61DeviceInfo.TabIndex = 9;
            // 
            // DWLocalityModem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_Locality);
            this.Name = "DWLocalityModem";
            this.Size = new System.Drawing.Size(755, 876);
            this.tlp_Locality.ResumeLayout(false);
            this.tlp_Locality.PerformLayout();
            this.tlp_DetailsLeft.ResumeLayout(false);
            this.tlp_DetailsLeft.PerformLayout();
            this.p_OnlineStatus.ResumeLayout(false);
            this.p_OnlineStatus.PerformLayout();
            this.tlp_DetailsRight.ResumeLayout(false);
            this.tlp_DetailsRight.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
