/*
 * Shows and controls the poller Windows service from a setup panel. It reads the cached
 * PollerServiceState and PollerServiceReady values from the ULServiceClient singleton and turns
 * them into a status indicator, a status text, and the enabled state of the Start, Stop and Unload
 * buttons. Activating attaches a change handler and a connection handler, and both funnel into
 * UpdatePollerServiceStatus. Closing detaches those handlers, together with the
 * SystemStatusUpdated handler that the text update attaches while a description containing three
 * dots is being animated. Stop and uninstall ask for confirmation and run elevated processes, and
 * a successful uninstall shuts the whole application down.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Loader.Factory;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DbTypes;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public class SPServiceAdministration : SetupPanelBase
    {
        #region Private members

        /// <summary>
        /// Holds the module state from the last description update. While an animated description
        /// is showing, it is set on every update. A later plain description detaches
        /// OnSystemInfoUpdated only when the state differs from this value.
        /// </summary>
        private PollerModuleState m_LastModuleState;

        #endregion Private members

        #region Constructor

        public SPServiceAdministration(UIBase host) : base(host, UniLockObjectType.SetupPagePollerServiceAdministration)
        {
            InitializeComponent();

            // Enabling ignores its argument, so this call only does a first status refresh with
            // whatever state the service client has cached.
            Enabling(false);

            SetUacButtons(new[] {this.btnStart, this.btnStop, this.btnUnload});

            tbServiceStatus.Text = "PollerService startet";
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Attaches on true and detaches on false; both handlers only refresh the status. Any
        /// exception is traced as a warning and not rethrown.
        /// </summary>
        public override void Activating(bool active)
        {
            try
            {
                if (active)
                {
                    ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged += OnSystemInfoChanged;
                    ULServiceClient.UniqueInstance.ConnectionStateChanged += OnConnectionStateChanged;
                }
                else
                {
                    ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged -= OnSystemInfoChanged;
                    ULServiceClient.UniqueInstance.ConnectionStateChanged -= OnConnectionStateChanged;
                }
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }
        }

        /// <summary>
        /// Refreshes the status whatever the value of enable is. A refresh failure is traced, not
        /// thrown.
        /// </summary>
        public override void Enabling(bool enable = true)
        {
            try
            {
                UpdatePollerServiceStatus();
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }
        }

        /// <summary>
        /// The panel has no stored data, so loading and saving do nothing and report OK.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            return UniLockDBResult.OK;
        }

        public override UniLockDBResult Persist()
        {
            return UniLockDBResult.OK;
        }

        public override void Closing()
        {
            try
            {
                Activating(false);
                // Activating(false) does not touch SystemStatusUpdated, so it is detached here as
                // well, because an animated description may have left it attached.
                ULServiceClient.UniqueInstance.SystemStatusUpdated -= OnSystemInfoUpdated;
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }
        }

        #endregion Public methods

        #region Private methods

        private bool GetShutDownConfirmation()
        {
            // Anything other than a Yes answer counts as declined.
            return UMessageBox.Show(AdgangsEditorResources.Setup_PollerServiceChangeState, "", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) ==
                   DialogResult.Yes;
        }

        private void UiOnStartStopPollerService(object sender, EventArgs e)
        {
            WaitModalDialog waitmodal = null;
            try
            {
                var uacPM = new UACPollerManagement();
                // btnStart and btnStop share this handler, and the sender decides which action
                // runs.
                if (sender == btnStart)
                {
                    StartPollerService(AELoaderSequenceType.RestartPollerService);
                }
                else
                {
                    // Returns null when the operator declines or the stop fails. The wait dialog is
                    // closed in finally, only after the status refresh.
                    waitmodal = StopPollerService(uacPM);
                    //Stop acceptable
                    if (waitmodal != null)
                    {
                        // Marks the cached state Offline right away, so the refresh in finally
                        // shows Offline and sets the buttons for that state without waiting for
                        // the next status report.
                        ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceState = PollerModuleState.Offline;
                    }
                }
                // The finally block still runs after this return, so the refresh, the wait dialog
                // close and the cursor reset happen on success, on decline and on an exception
                // alike.
                return;
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("SPServiceAdministration::UIOnStartStopPollerService  Exception  {0}", exc.ToString());
            }
            finally
            {
                UpdatePollerServiceStatus();
                waitmodal?.Close();
                Cursor = Cursors.Arrow;
            }
        }

        private void UiOnUnloadPollerService(object sender, EventArgs e)
        {
            // Uses the same confirmation prompt as Stop. Declining returns before anything is
            // logged or disabled.
            if (GetShutDownConfirmation() == false)
            {
                return;
            }

            //disable unload button
            btnUnload.Enabled = false;
            Cursor = Cursors.WaitCursor;

            //Log action
            try
            {
                // A logging failure is only traced, so the uninstall still goes ahead.
                ULServiceClient.UniqueInstance.Data.SaveOperatorLog(new dbLogEntry(PollingLogNumber.AdgangsEditorRequestUninstallPollerService, SessionInfo)
                    {OperatorLogObjectType = (long) UniLockObjectType.ServiceAdministration});
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }

            ////Uninstall Poller Service (needs elevated privileges)
            var adminProcess = new ULElevatedProcessInstaller(new UACPollerServiceUninstall());
            // Only a Success result leads to teardown; any other result restores the button and
            // cursor.
            if (adminProcess.Run() == DatabaseOperation.Result.Success)
            {
                try
                {
                    //close open windows
                    WindowManager.ForceCloseAllChildForms(new[] {typeof(Setup), typeof(SystemOverview)});

                    //Stop AE service client
                    ULServiceAdmin.Instance.StopPings();
                    // Pinging is stopped on both the admin client and the regular client before
                    // the client is disposed.
                    ULServiceClient.UniqueInstance.StopPings();

                    //dispose ULService Manager
                    ULServiceClient.UniqueInstance.Dispose(true);
                    Cursor = Cursors.Arrow;
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
                }

                //Close AdgangsEditor
                try
                {
                    // Kept in its own try so the exit is still attempted when the cleanup above
                    // threw and was traced.
                    Application.Exit();
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceError("SPServiceAdministration::UIOnUnloadPollerService  Exception  {0}", exc.ToString());
                }
            }
            else
            {
                //enable the unload button again if the user will not let uninstall
                btnUnload.Enabled = AESession.CurrentSession.IsInstallPc;
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Asks for confirmation and returns null if declined, without logging or stopping.
        /// Otherwise it logs the request, shows a wait dialog the caller must close, closes child
        /// forms and runs the elevated stop. If the run does not succeed, the wait dialog is closed
        /// here and null is returned.
        /// </summary>
        private WaitModalDialog StopPollerService(UACPollerManagement uacPollerManager)
        {
            WaitModalDialog waitmodal = null;
            if (GetShutDownConfirmation() == false)
            {
                return null;
            }

            // This call is not guarded here. If it throws, no wait dialog exists yet, and the
            // exception reaches the caller's catch, which traces it.
            ULServiceClient.UniqueInstance.Data.SaveOperatorLog(new dbLogEntry(PollingLogNumber.AdgangsEditorRequestPollerServiceShutdown, SessionInfo)
                {OperatorLogObjectType = (long) UniLockObjectType.ServiceAdministration});

            //Show WaitWindow
            waitmodal = WaitModalDialog.ShowMarqueeScreenCentered(AdgangsEditorResources.Setup_StoppingPollerService,
                AdgangsEditorResources.Setup_StopingPollerServiceHoldOn);
            Cursor = Cursors.WaitCursor;

            //close open windows
            CloseChildForms(false, false);

            // Setting Start to false selects the stop action for the elevated run.
            uacPollerManager.Start = false;
            var adminProcess = new ULElevatedProcessInstaller(uacPollerManager);
            if (adminProcess.Run() != DatabaseOperation.Result.Success)
            {
                waitmodal?.Close();
                return null;
            }
            return waitmodal;
        }

        private void OnSystemInfoChanged(object sender, SystemInfoEventArgs e)
        {
            try
            {
                // Only a true NewValue triggers a refresh; a change to false is ignored.
                if (e.NewValue)
                {
                    UpdatePollerServiceStatus();
                }
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }
        }

        /// <summary>
        /// This handler is attached only while an animated description is shown, so each status
        /// report redraws the text with one more dot.
        /// </summary>
        private void OnSystemInfoUpdated(SystemStatusInfo systemStatus)
        {
            //Log

            try
            {
                DebugInfo.AddMethodInfoWithCallStack("");
                UpdatePollerServiceStatus();
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }
        }

        private void OnConnectionStateChanged()
        {
            try
            {
                UpdatePollerServiceStatus();
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }
        }

        /// <summary>
        /// The indicator is derived from PollerServiceReady, while the text and buttons are derived
        /// from PollerServiceState. StatusPollerService is set directly, and the text and buttons
        /// are set through SafeInvoker.Call with this panel.
        /// </summary>
        private void UpdatePollerServiceStatus()
        {
            // Update GUI
            DebugInfo.AddMethodInfoWithCaller("");

            //Update state
            PollerModuleState pollerServiceState = ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceState;

            StatusPollerService.NodeStatus = GetStatus(pollerServiceState, out string stateDesc);

            //Update GUI
            SafeInvoker.Call(new Action(() =>
            {
                UpdateServiceStatusDescription(pollerServiceState, stateDesc);
                SetButtonStatus(pollerServiceState);
            }), this);
        }

        private void UpdateServiceStatusDescription(PollerModuleState moduleState, string stateDesc)
        {
            var txtStatus = stateDesc;
            //Checks if the description is dynamic
            if (isDescriptionDynamic(stateDesc))
            {
                //Get clean string
                txtStatus = removeDots(stateDesc);
                //Adds correct amount of dots
                txtStatus += AddDots();

                // Detaching before attaching keeps repeated updates from adding the handler again.
                m_LastModuleState = moduleState;
                ULServiceClient.UniqueInstance.SystemStatusUpdated -= OnSystemInfoUpdated;
                ULServiceClient.UniqueInstance.SystemStatusUpdated += OnSystemInfoUpdated;
            }
            else
            {
                // A plain description detaches the animation handler only when the state has
                // changed. With the same state, the subscription is left as it is.
                if (m_LastModuleState != moduleState)
                {
                    m_LastModuleState = moduleState;
                    ULServiceClient.UniqueInstance.SystemStatusUpdated -= OnSystemInfoUpdated;
                }
            }

            tbServiceStatus.Text = txtStatus;
        }

        /// <summary>
        /// Returns one dot more than the clamped count, because the loop runs from 0 through
        /// dotNumbers. For example, text without dots gives a count of 1, which is clamped to 3, so
        /// four dots are returned. The next update measures 4 and appends five, and so on until a
        /// measured count of 25 resets to 3. The shown dots therefore cycle from 4 up to 25.
        /// </summary>
        private string AddDots()
        {
            int dotNumbers = GetDotCount();
            if (dotNumbers >= 25)
            {
                dotNumbers = 3;
            }
            else if (dotNumbers < 3)
            {
                dotNumbers = 3;
            }

            string dots = string.Empty;
            for (int i = 0; i <= dotNumbers; i++)
            {
                dots += ".";
            }

            return dots;
        }

        private int GetDotCount()
        {
            // Measures the span from the first dot to the last, inclusive, in the text currently
            // shown. With no dot, both indexes are -1 and the result is 1.
            return tbServiceStatus.Text.LastIndexOf(".", StringComparison.Ordinal) - tbServiceStatus.Text.IndexOf(".", StringComparison.Ordinal) +
                   1;
        }

        private string removeDots(string stateDesc)
        {
            // Removes every dot in the string, not only the trailing ones.
            return stateDesc.Replace(".", "");
        }

        private bool isDescriptionDynamic(string stateDesc)
        {
            // Three consecutive dots anywhere in the text mark an animated description, as with
            // the GoingToPauseRequested text.
            return stateDesc.Contains("...");
        }

        private void SetButtonStatus(PollerModuleState pollerServiceState)
        {
            // All three buttons stay disabled unless the session runs on the install PC. Start
            // also needs Offline or Paused, and Stop needs Online.
            btnStart.Enabled = AESession.CurrentSession.IsInstallPc && (pollerServiceState == PollerModuleState.Offline || pollerServiceState == PollerModuleState.Paused);
            btnStop.Enabled = AESession.CurrentSession.IsInstallPc && pollerServiceState == PollerModuleState.Online;
            btnUnload.Enabled = AESession.CurrentSession.IsInstallPc;
        }


        private void DisableAllButtons()
        {
            btnStart.Enabled = false;
            btnStop.Enabled = false;
            btnUnload.Enabled = false;
        }

        private ULNodeStatus GetStatus(PollerModuleState moduleState, out string stateDescription)
        {
            // On an exception the status falls back to Unknown. The description stays empty if the
            // lookup failed, or keeps the looked-up text if only the ready check failed.
            stateDescription = string.Empty;
            ULNodeStatus ret = ULNodeStatus.Unknown;
            try
            {
                stateDescription = GetStateDiscription(moduleState);
                ret = GetStatusService();
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exc.Message));
            }

            return ret;
        }

        private ULNodeStatus GetStatusService()
        {
            ULNodeStatus ret;
            // Any PollerServiceReady value other than NotReady counts as Ready.
            if (ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceReady == SystemInfoItemStatus.NotReady)
            {
                ret = ULNodeStatus.NotReady;
            }
            else
            {
                ret = ULNodeStatus.Ready;
            }
            return ret;
        }

        private static string GetStateDiscription(PollerModuleState moduleState)
        {
            // This is the description for any state that has no case below.
            string desc = AdgangsEditorResources.Setup_PollerServiceUnloaded;

            switch (moduleState)
            {
                //Pollerservice has started - waiting for configuration loaded
                case PollerModuleState.NotInitialized:
                    desc = AdgangsEditorResources.Setup_PollerServiceStarting;
                    break;
                case PollerModuleState.Online:
                    desc = AdgangsEditorResources.Setup_PollerServiceOnline;
                    break;
                //Pollerservice has requested a paused state
                case PollerModuleState.GoingToPauseRequested:
                    // This text contains three dots, so UpdateServiceStatusDescription animates
                    // it.
                    desc = "Pollerservice pauser...";
                    break;
                //poller service is shutting down
                case PollerModuleState.ShutdownRequest:
                    desc = AdgangsEditorResources.Setup_PollerServiceStopping;
                    break;
                //pollerservice paused
                case PollerModuleState.Paused:
                    desc = "Pollerservice er paused";
                    break;
                //pollerservice is not started
                case PollerModuleState.Offline:
                    desc = AdgangsEditorResources.Setup_PollerServiceOffline;
                    break;
                case PollerModuleState.Unknown:
                    desc = "Pollerservice tilstand er ukendt";
                    break;
            }

            return desc;
        }

        #endregion Private methods

        #region Component designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form generated code

        /// <summary>
        /// Wires btnStart and btnStop to UiOnStartStopPollerService and btnUnload to
        /// UiOnUnloadPollerService. The status text box is read-only, so only the code writes to
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPServiceAdministration));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label52 = new System.Windows.Forms.Label();
            this.pictureBox25 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.lbPollerServiceInformation = new System.Windows.Forms.Label();
            this.btnUnload = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.StatusPollerService = new Common.UnilockControls.StatusIndicator();
            this.tbServiceStatus = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label52);
            this.groupBox3.Controls.Add(this.pictureBox25);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.pictureBox10);
            this.groupBox3.Controls.Add(this.lbPollerServiceInformation);
            this.groupBox3.Controls.Add(this.btnUnload);
            this.groupBox3.Controls.Add(this.btnStop);
            this.groupBox3.Controls.Add(this.btnStart);
            this.groupBox3.Controls.Add(this.StatusPollerService);
            this.groupBox3.Controls.Add(this.tbServiceStatus);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(17, 35);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(500, 409);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Administrer";
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(10, 140);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(484, 33);
            this.label52.TabIndex = 1;
            this.label52.Text = "Stoppes PollerService lukkes AdgangsEditor på denne pc og andre pc'er. Ikke gemte data fra igangværende opgaver mistes.";
            // 
            // pictureBox25
            // 
            this.pictureBox25.Image = Properties.Resources.Shield;
            this.pictureBox25.Location = new System.Drawing.Point(10, 86);
            this.pictureBox25.Name = "pictureBox25";
            this.pictureBox25.Size = new System.Drawing.Size(24, 24);
            this.pictureBox25.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox25.TabIndex = 14;
            this.pictureBox25.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 266);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(484, 95);
            this.label3.TabIndex = 7;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = Properties.Resources.IMG153_PollerService_Admin_32;
            this.pictureBox10.Location = new System.Drawing.Point(10, 25);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(32, 32);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            // 
            // lbPollerServiceInformation
            // 
            this.lbPollerServiceInformation.Location = new System.Drawing.Point(60, 27);
            this.lbPollerServiceInformation.Name = "lbPollerServiceInformation";
            this.lbPollerServiceInformation.Size = new System.Drawing.Size(434, 86);
            this.lbPollerServiceInformation.TabIndex = 0;
            this.lbPollerServiceInformation.Text = "PollerService kører som en Windows Service (tjeneste) der startes automatisk (standard) under opstart af Windows.\r\n\r\n\r\n\r\nFor at administrere PollerServicen kræves administrative rettigheder.";
            // 
            // btnUnload
            // 
            this.btnUnload.Image = Properties.Resources.IMG153_Red_Delete_16_n_p;
            this.btnUnload.Location = new System.Drawing.Point(213, 366);
            this.btnUnload.Name = "btnUnload";
            this.btnUnload.Size = new System.Drawing.Size(75, 23);
            this.btnUnload.TabIndex = 8;
            this.btnUnload.Text = "&Unload";
            this.btnUnload.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnUnload.UseVisualStyleBackColor = true;
            this.btnUnload.Click += new System.EventHandler(this.UiOnUnloadPollerService);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(184, 220);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(54, 23);
            this.btnStop.TabIndex = 6;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.UiOnStartStopPollerService);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(125, 220);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(53, 23);
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.UiOnStartStopPollerService);
            // 
            // StatusPollerService
            // 
            this.StatusPollerService.ColorOffline = System.Drawing.Color.Red;
            this.StatusPollerService.ColorOfflineGradient = System.Drawing.Color.Red;
            this.StatusPollerService.ColorOnline = System.Drawing.Color.FromArgb(0, 192, 0);
            this.StatusPollerService.ColorOnlineGradient = System.Drawing.Color.LimeGreen;
            this.StatusPollerService.ColorUnknown = System.Drawing.SystemColors.Control;
            this.StatusPollerService.ColorUnknownGradient = System.Drawing.SystemColors.ControlLightLight;
            this.StatusPollerService.ColorWaiting = System.Drawing.Color.Yellow;
            this.StatusPollerService.ColorWaitingGradient = System.Drawing.Color.White;
            this.StatusPollerService.Location = new System.Drawing.Point(68, 199);
            this.StatusPollerService.Name = "StatusPollerService";
            this.StatusPollerService.NodeStatus = ULNodeStatus.Unknown;
            this.StatusPollerService.Size = new System.Drawing.Size(9, 9);
            this.StatusPollerService.Status = IOPortStatus.Unknown;
            this.StatusPollerService.TabIndex = 3;
            this.StatusPollerService.TabStop = false;
            this.StatusPollerService.Type = Common.UnilockControls.IndicatorType.Circle;
            this.StatusPollerService.Waiting = false;
            // 
            // tbServiceStatus
            // 
            this.tbServiceStatus.Location = new System.Drawing.Point(80, 194);
            this.tbServiceStatus.Name = "tbServiceStatus";
            this.tbServiceStatus.ReadOnly = true;
            this.tbServiceStatus.Size = new System.Drawing.Size(231, 20);
            this.tbServiceStatus.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 197);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Status:";
            // 
            // SPServiceAdministration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "SPServiceAdministration";
            this.Size = new System.Drawing.Size(530, 457);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.PictureBox pictureBox25;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Label lbPollerServiceInformation;
        private System.Windows.Forms.Button btnUnload;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private Common.UnilockControls.StatusIndicator StatusPollerService;
        private System.Windows.Forms.TextBox tbServiceStatus;
        private System.Windows.Forms.Label label4;

        #endregion
        #endregion
    }
}
