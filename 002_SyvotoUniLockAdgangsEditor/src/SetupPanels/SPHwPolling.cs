/*
 * Shows the hardware poller's status and lets the user start or stop polling through the shared
 * ULServiceClient instance. Activating(true) subscribes three client events (system info,
 * connection state, poller updates), and every handler funnels into UpdatePolling, which rebuilds
 * button states, the status indicator, the status text and the info message from the client's
 * current state. The Start and Stop buttons send SetPollingActive commands and disable both
 * buttons until a later update re-enables them. Closing calls Activating(false) to unsubscribe, so
 * the true and false calls should alternate, because each call with true adds the handlers again.
 * Populate and Persist do no work.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// Skærmbilledet viser status for polling af hardwaren.
    ///
    /// Start-knappen tilbydes kun (er enabled) når
    /// <ul>
    /// <li>systemet er klar og polling er stoppet</li>
    /// </ul>
    /// </summary>
    public class SPHwPolling : SetupPanelBase
    {
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose skips it and only disposes the base.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region - UI Definitions -

        #endregion
        private GroupBox groupBox4;
        private Label label51;
        /// <summary>
        /// Hidden at start and shown only by UpdatePolling, for poller states that need a note or
        /// an error.
        /// </summary>
        private Syvoto.UniLock.Common.UnilockControls.InfoMessage infPollerManagement;
        private Button btnStopPolling;
        private Button btnStartPolling;
        /// <summary>
        /// Read-only text showing the started or stopped resource string chosen by UpdatePolling.
        /// </summary>
        private TextBox tbPollingStatus;
        /// <summary>
        /// Coloured dot that starts as NotAvailable and is set to Online or Offline as polling runs
        /// or stops.
        /// </summary>
        private Syvoto.UniLock.Common.UnilockControls.StatusIndicator statusPolling;
        private PictureBox pictureBox11;
        private Label label6;
        private Label label5;

        #region - Constructor/destructor -

        //-----------------------------------------------------------------------------------
        // Constructor/destructor
        //
        public SPHwPolling(UIBase host)
            : base(host, UniLockObjectType.SetupPageHwPollSetup)
        {
            InitializeComponent();
            // Enabling ignores its argument and just calls UpdatePolling, so this sets the first
            // button and status state from what the client reports at construction.
            Enabling(false);
        }

        /// <summary>
        /// Bliver kaldt når siden ændrer aktiviserings-state.
        /// Kaldes efter denne er blevet (de)aktiveret
        /// </summary>
        /// <param name="active">Aktive status.</param>
        public override void Activating(bool active)
        {
            // Any exception while subscribing or unsubscribing is discarded, so activation never
            // throws back to the host.
            try
            {
                if (active)
                {
                    ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged +=
                        OnSystemInfoChanged;
                    ULServiceClient.UniqueInstance.ConnectionStateChanged +=
                        OnConnectionStateChanged;
                    ULServiceClient.UniqueInstance.PollerController.Updated +=
                        OnPollerUpdated;
                }
                else
                {
                    ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged -=
                        OnSystemInfoChanged;
                    ULServiceClient.UniqueInstance.ConnectionStateChanged -=
                        OnConnectionStateChanged;
                    ULServiceClient.UniqueInstance.PollerController.Updated -=
                        OnPollerUpdated;
                }
            }
            catch { }
        }

        /// <summary>
        /// Indstiller siden til/fra.
        /// </summary>
        /// <param name="enable">Slå til/fra</param>
        public override void Enabling(bool enable = true)
        {
            try
            {
                // Refreshes the whole panel from client state whether enabling or disabling.
                UpdatePolling();
            }
            catch { }
        }

        //-----------------------------------------------------------------------------------
        //  Populate
        //
        /// <summary>
        /// Opdater UI med gemte værdier
        /// </summary>
        /// <returns></returns>
        public override UniLockDBResult Populate()
        {
            return UniLockDBResult.OK;
        }

        #endregion

        #region - Events/Delegates -

        #endregion

        #region - Logic -
        //-----------------------------------------------------------------------------------
        //  Persist
        //
        /// <summary>
        /// Gemmer/persisterer værdien af dette panel.
        /// </summary>
        /// <returns></returns>
        public override UniLockDBResult Persist()
        {
            return UniLockDBResult.OK;
        }
        //-----------------------------------------------------------------------------------
        //  Closing
        //
        /// <summary>
        /// Bliver kaldt når edit-panelet bliver lukket ned/destrueret. Anvendes til oprydning af events/delegates.
        /// </summary>
        public override void Closing()
        {
            try
            {
                // Unsubscribes the client events so the shared client no longer calls handlers on
                // a closed panel.
                Activating(false);
            }
            catch { }
        }

        #endregion

        #region Setup UI Management for HW-Poller

        private void UiOnStartHwPolling(object sender, EventArgs e)
        {
            try
            {
                // Start does nothing unless the system reports ready, and the buttons then keep
                // their state.
                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                {
                    // Both buttons are turned off before the command so repeat clicks are blocked;
                    // they come back only when an event triggers UpdatePolling, and stay off if
                    // the command throws.
                    btnStartPolling.Enabled = false;
                    btnStopPolling.Enabled = false;

                    ULServiceClient.UniqueInstance.Command.SetPollingActive(SessionInfo, PollingStatusEnum.FullyActivate);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SPHwPolling::UiOnStartHwPolling  Exception  {0}", ex.ToString());
                UMessageBox.Show(AdgangsEditorResources.Setup_ErrorStartStopPolling,
                    String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Unlike start, stopping is sent without checking that the system is ready.
        /// </summary>
        private void UiOnStopHwPolling(object sender, EventArgs e)
        {
            try
            {
                btnStartPolling.Enabled = false;
                btnStopPolling.Enabled = false;

                ULServiceClient.UniqueInstance.Command.SetPollingActive(SessionInfo, PollingStatusEnum.FullyDeactivate);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SPHwPolling::UiOnStopHwPolling  Exception  {0}", ex.ToString());
                UMessageBox.Show(AdgangsEditorResources.Setup_ErrorStartStopPolling,
                    String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void OnSystemInfoChanged(object sender, SystemInfoEventArgs e)
        {
            try
            {
                // Only a change to a true value refreshes the panel; a change to false is ignored
                // here.
                if (e.NewValue)
                {
                    UpdatePolling();
                }
            }
            catch { }
        }

        private void OnConnectionStateChanged()
        {
            try
            {
                UpdatePolling();
            }
            catch { }
        }

        private void OnPollerUpdated()
        {
            try
            {
                UpdatePolling();
            }
            catch { }
        }

        /// <summary>
        /// Example: if the poller service is ready, HWPollingStatus is Ok and the system is ready,
        /// then pollerActive is true, so Start is off, Stop is on, the indicator is Online and the
        /// text reads started. If the status is not Ok and the system is ready, Start is on, Stop
        /// is off and the indicator is Offline.
        /// </summary>
        private void UpdatePolling()
        {
            // The whole refresh is passed as one delegate to SafeInvoker.Call together with this
            // panel, so every control change happens inside that call.
            SafeInvoker.Call(new Action(() =>
            {
                if (ULServiceClient.UniqueInstance.SystemStatus.IsPollerServiceReady())
                {
                    bool pollerActive = ULServiceClient.UniqueInstance.SystemStatus.Info.HWPollingStatus ==
                        SystemInfoItemStatus.Ok;
                    bool systemRunning =
                        ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady();
                    // Start needs both a stopped poller and a ready system, while Stop depends
                    // only on the poller being active.
                    btnStartPolling.Enabled = !pollerActive && systemRunning;
                    btnStopPolling.Enabled = pollerActive;

                    ULNodeStatus uiStatus;
                    string uiStatusStr;
                    if (pollerActive)
                    {
                        uiStatus = ULNodeStatus.Online;
                        uiStatusStr = AdgangsEditorResources.Setup_PollingStarted;
                    }
                    else
                    {
                        uiStatus = ULNodeStatus.Offline;
                        uiStatusStr = AdgangsEditorResources.Setup_PollingStopped;
                    }
                    statusPolling.NodeStatus = uiStatus;
                    tbPollingStatus.Text = uiStatusStr;

                    // The info message changes only when a status description is returned;
                    // otherwise it keeps its earlier text and visibility.
                    if (ULServiceClient.UniqueInstance.PollerController.GetStatusDescription(
                            System.Globalization.CultureInfo.CurrentUICulture,
                            out string status))
                    {
                        switch (ULServiceClient.UniqueInstance.PollerController.Status)
                        {
                            // A conflicting state is shown as an info note in normal text colour.
                            case PollerStatusEnum.ConflictingState:
                                infPollerManagement.Icon = Syvoto.UniLock.Common.UnilockControls.InfoMessageIcon.Info;
                                infPollerManagement.Text = status;
                                infPollerManagement.Visible = true;
                                infPollerManagement.ForeColor = SystemColors.ControlText;
                                break;
                            // A running poller needs no note, so the message is cleared and
                            // hidden.
                            case PollerStatusEnum.Running:
                                infPollerManagement.Text = String.Empty;
                                infPollerManagement.Visible = false;
                                break;
                            // Both error states share the red error look.
                            case PollerStatusEnum.InvalidState:
                            case PollerStatusEnum.UnknownError:
                                infPollerManagement.Text = status;
                                infPollerManagement.Icon = Syvoto.UniLock.Common.UnilockControls.InfoMessageIcon.Error;
                                infPollerManagement.ForeColor = Color.Red;
                                infPollerManagement.Visible = true;
                                break;
                            case PollerStatusEnum.OtherRunning:
                                // The description is used as a composite format string, with
                                // LastRunningPoller filling its placeholder.
                                infPollerManagement.Text = String.Format(status, ULServiceClient.UniqueInstance.PollerController.LastRunningPoller);
                                infPollerManagement.Icon = Syvoto.UniLock.Common.UnilockControls.InfoMessageIcon.Warning;
                                infPollerManagement.ForeColor = Color.Red;
                                infPollerManagement.Visible = true;
                                break;
                        }
                    }
                }
                else
                {
                    // When the poller service is not ready, both buttons are off and the note is
                    // hidden, but the indicator and status text keep their last values.
                    this.btnStartPolling.Enabled = false;
                    this.btnStopPolling.Enabled = false;
                    this.infPollerManagement.Visible = false;
                }
            }), this, null);
        }
        #endregion

        #region - Component Designer generated code -
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the two button Click events to the start and stop handlers, and loads the long
        /// description from the resource key "label51.Text"; the layout is suspended while the
        /// controls are placed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPHwPolling));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.infPollerManagement = new Syvoto.UniLock.Common.UnilockControls.InfoMessage();
            this.btnStopPolling = new System.Windows.Forms.Button();
            this.btnStartPolling = new System.Windows.Forms.Button();
            this.tbPollingStatus = new System.Windows.Forms.TextBox();
            this.statusPolling = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label51);
            this.groupBox4.Controls.Add(this.infPollerManagement);
            this.groupBox4.Controls.Add(this.btnStopPolling);
            this.groupBox4.Controls.Add(this.btnStartPolling);
            this.groupBox4.Controls.Add(this.tbPollingStatus);
            this.groupBox4.Controls.Add(this.statusPolling);
            this.groupBox4.Controls.Add(this.pictureBox11);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Location = new System.Drawing.Point(17, 35);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(500, 467);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Polling";
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(10, 77);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(480, 166);
            this.label51.TabIndex = 1;
            this.label51.Text = resources.GetString("label51.Text");
            // 
            // infPollerManagement
            // 
            this.infPollerManagement.AutoSize = true;
            this.infPollerManagement.ForeColor = System.Drawing.Color.Red;
            this.infPollerManagement.Icon = Syvoto.UniLock.Common.UnilockControls.InfoMessageIcon.Warning;
            this.infPollerManagement.Location = new System.Drawing.Point(10, 329);
            this.infPollerManagement.Name = "infPollerManagement";
            this.infPollerManagement.Size = new System.Drawing.Size(480, 132);
            this.infPollerManagement.TabIndex = 7;
            this.infPollerManagement.Visible = false;
            // 
            // btnStopPolling
            // 
            this.btnStopPolling.Location = new System.Drawing.Point(192, 295);
            this.btnStopPolling.Name = "btnStopPolling";
            this.btnStopPolling.Size = new System.Drawing.Size(54, 24);
            this.btnStopPolling.TabIndex = 6;
            this.btnStopPolling.Text = "Stop";
            this.btnStopPolling.UseVisualStyleBackColor = true;
            this.btnStopPolling.Click += new System.EventHandler(this.UiOnStopHwPolling);
            // 
            // btnStartPolling
            // 
            this.btnStartPolling.Location = new System.Drawing.Point(133, 295);
            this.btnStartPolling.Name = "btnStartPolling";
            this.btnStartPolling.Size = new System.Drawing.Size(53, 24);
            this.btnStartPolling.TabIndex = 5;
            this.btnStartPolling.Text = "Start";
            this.btnStartPolling.UseVisualStyleBackColor = true;
            this.btnStartPolling.Click += new System.EventHandler(this.UiOnStartHwPolling);
            // 
            // tbPollingStatus
            // 
            this.tbPollingStatus.Location = new System.Drawing.Point(81, 268);
            this.tbPollingStatus.Name = "tbPollingStatus";
            this.tbPollingStatus.ReadOnly = true;
            this.tbPollingStatus.Size = new System.Drawing.Size(231, 20);
            this.tbPollingStatus.TabIndex = 4;
            // 
            // statusPolling
            // 
            this.statusPolling.ColorOffline = System.Drawing.Color.Red;
            this.statusPolling.ColorOfflineGradient = System.Drawing.Color.Red;
            this.statusPolling.ColorOnline = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(0)));
            this.statusPolling.ColorOnlineGradient = System.Drawing.Color.LimeGreen;
            this.statusPolling.ColorUnknown = System.Drawing.SystemColors.Control;
            this.statusPolling.ColorUnknownGradient = System.Drawing.SystemColors.ControlLightLight;
            this.statusPolling.ColorWaiting = System.Drawing.Color.Yellow;
            this.statusPolling.ColorWaitingGradient = System.Drawing.Color.White;
            this.statusPolling.Location = new System.Drawing.Point(68, 272);
            this.statusPolling.Name = "statusPolling";
            this.statusPolling.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.NotAvailable;
            this.statusPolling.Size = new System.Drawing.Size(9, 10);
            this.statusPolling.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.Unknown;
            this.statusPolling.TabIndex = 3;
            this.statusPolling.TabStop = false;
            this.statusPolling.Text = "statusIndicator1";
            this.statusPolling.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.State;
            this.statusPolling.Waiting = false;
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Poller_32_n_p;
            this.pictureBox11.Location = new System.Drawing.Point(10, 25);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(32, 32);
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox11.TabIndex = 16;
            this.pictureBox11.TabStop = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(60, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(430, 34);
            this.label6.TabIndex = 0;
            this.label6.Text = "Det er PollerServicens opgave at varetage kommunikationen (polling) med låsecompu" +
    "terne i k-punkterne.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 270);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Status:";
            // 
            // SPHwPolling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Name = "SPHwPolling";
            this.Size = new System.Drawing.Size(531, 516);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
