/*
 * A WinForms panel that lets the user start a server-side data exchange synchronization for one
 * driver setup and follows it with a colored dot and a status label. Populate stores the driver
 * setup. The button click runs two guard dialogs, then StartSync hands a service call to an async
 * task starter together with progress and completion callbacks. Poller events reaching
 * OnProgressEvent and OnCompletedEvent are forwarded to that same starter instance. The text
 * properties let the host set the headline, the explanatory labels and custom status messages;
 * blank custom messages fall back to resource strings.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    public class SPSynchronize : ChildSetupPanel, ISetupPanelUserControl
    {
        /// <summary>
        /// Created once in the constructor. Start and both event forwarders must use this one
        /// instance, because the progress and completion events are routed back through it.
        /// </summary>
        private readonly IAsyncTaskStarter m_AsyncTaskStarter;
        /// <summary>
        /// Set only by Populate. SynchronizeObjects reads Active from it and the service call
        /// passes it on, so Populate must run before the button is clicked, or a
        /// NullReferenceException follows.
        /// </summary>
        private ExchangeDriverSetup m_DriverSetup;

        public SPSynchronize()
        {
            InitializeComponent();

            m_AsyncTaskStarter = new AsyncTaskStarter();

            IsDirty = false;
        }

        #region implementation of ISPExchangeViewPopulate

        public void Populate(ExchangeDriverSetup driverSetup)
        {
            m_DriverSetup = driverSetup;
        }

        #endregion

        #region implementation of IPersist

        /// <summary>
        /// Reports success without writing anything, since the panel holds no editable setup values
        /// of its own.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            return UniLockDBResult.OK;
        }

        #endregion

        #region implementation of ISetupPanelControlsEnabling

        public void ControlsEnabling(bool enabled)
        {
            buSynchronize.Enabled = enabled;
        }

        #endregion

        #region implementation of IViewClear

        public void Clear()
        {
            // An empty message makes SetSyncStatus hide the label, so the panel returns to its
            // idle look.
            SetSyncStatus(IOPortStatus.NotAvailable, string.Empty);
        }

        #endregion

        #region implementation of IAsyncTaskEvents

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // The "as" cast passes null when the poller data is not a progress object. The
            // starter's boolean answer is turned into Handled or Unhandled for the caller.
            return !m_AsyncTaskStarter.ProgressEventHandler(progressEvent.PollerData as IAsyncTaskProgress)
                ? AsyncTaskEventResult.Unhandled
                : AsyncTaskEventResult.Handled;
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return !m_AsyncTaskStarter.CompletedEventHandler(completedEvent.PollerData as IAsyncTaskCompleted)
                ? AsyncTaskEventResult.Unhandled
                : AsyncTaskEventResult.Handled;
        }

        #endregion

        #region Properties

        public string Headline
        {
            get => gbSynhcronize.Text;
            set => gbSynhcronize.Text = value;
        }

        /// <summary>
        /// Lets the designer edit the text as multi-line.
        /// </summary>
        [System.ComponentModel.Editor(
            typeof(System.ComponentModel.Design.MultilineStringEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        public string Information
        {
            get => laInformation.
                       Text;
            set
            {
                laInformation.Text = value;
                // Hiding an empty label keeps it from taking space in the auto-sized layout row.
                laInformation.Visible = !string.IsNullOrEmpty(laInformation.Text);
            }
        }

        [System.ComponentModel.Editor(
            typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Description
        {
            get => laDescription.Text;
            set
            {
                laDescription.Text = value;
                laDescription.Visible = !string.IsNullOrEmpty(laDescription.Text);
            }
        }

        /// <summary>
        /// When this text and the three below are null or whitespace, the matching resource string
        /// is shown instead.
        /// </summary>
        public string SyncStartedText { get; set; }

        public string SyncCompletedText { get; set; }

        public string SyncFailedText { get; set; }

        public string SyncTimeoutText { get; set; }

        public string ButtonText
        {
            get => buSynchronize.Text;
            set => buSynchronize.Text = value;
        }

        #endregion

        private void UiOnSynchronize(object sender, EventArgs e)
        {
            SynchronizeObjects();
        }

        private void SynchronizeObjects()
        {
            // Unsaved changes are checked first. The sync sends the stored driver setup, so the
            // user is told to save and nothing starts.
            if (!SetupPanelUtils.ShowMessageIfDataIsDirty(IsViewDirty(), UnilockResources.General_SaveChangesFirst,
                UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_HEADLINE))
            {
                return;
            }

            // An inactive channel also stops the sync, after a message is shown.
            if (!SetupPanelUtils.ShowMessageIfChannelIsInactive(m_DriverSetup.Active, 
                UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_INSTRUCTION, UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_HEADLINE))
            {
                return;
            }

            StartSync();
        }

        private void StartSync()
        {
            // Clears any previous result so an old "completed" or "failed" state is not left on
            // screen while the new task starts.
            SetSyncStatus(IOPortStatus.NotAvailable, string.Empty);

            // The lambda reads m_DriverSetup when the task runs. HandelSyncProgress and
            // HandelSyncCompleted receive its later events.
            var asyncTaskStatus = m_AsyncTaskStarter.Start(
                () => ULServiceClient.UniqueInstance.Data.DataExchangeSynchronization(m_DriverSetup),
                0, HandelSyncProgress, HandelSyncCompleted);

            // Any status other than Started shows the resource failure text, not SyncFailedText.
            if (asyncTaskStatus != AsyncTaskStatus.Started)
            {
                SetSyncStatus(IOPortStatus.Offline, UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_FAILED);
            }
        }

        private void HandelSyncProgress(IAsyncTaskProgress progress)
        {
            // A direct cast: progress data of another type throws InvalidCastException. Only the
            // Running status changes the display; other progress statuses are ignored.
            var progressData = (DataExchangeSynchronizeData)progress.Data;

            if (progressData.Status == DataExchangeSynchronizeStatus.Running)
            {
                SetSyncStatus(
                    IOPortStatus.Waiting,
                    string.IsNullOrWhiteSpace(SyncStartedText) 
                        ? UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_STARTED : SyncStartedText);
            }
        }

        private void HandelSyncCompleted(IAsyncTaskCompleted completed)
        {
            // Only a task that finished normally has its result inspected. Every other task status
            // is shown as a failure in the else branch.
            if (completed.Status == AsyncTaskStatus.Completed)
            {
                var completedData = (DataExchangeSynchronizeData)completed.Result;

                // A result status not covered below, such as Running, leaves the indicator as it
                // was.
                switch (completedData.Status)
                {
                    case DataExchangeSynchronizeStatus.Completed:
                        SetSyncStatus(
                            IOPortStatus.Online,
                            string.IsNullOrWhiteSpace(SyncCompletedText) 
                                ? UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_COMPLETED : SyncCompletedText);
                        break;

                    case DataExchangeSynchronizeStatus.Failed:
                        SetSyncStatus(
                            IOPortStatus.Offline,
                            string.IsNullOrWhiteSpace(SyncFailedText) 
                                ? UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_FAILED : SyncFailedText);
                        break;

                    // A timeout uses NotAvailable, the same neutral state that Clear sets, instead
                    // of the red Offline state.
                    case DataExchangeSynchronizeStatus.Timeout:
                        SetSyncStatus(
                            IOPortStatus.NotAvailable,
                            string.IsNullOrWhiteSpace(SyncTimeoutText) 
                                ? UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_TIMEOUT : SyncTimeoutText);
                        break;
                }
            }
            else
            {
                SetSyncStatus(
                    IOPortStatus.Offline,
                    string.IsNullOrWhiteSpace(SyncFailedText) 
                        ? UnilockResources.DATA_EXCHANGE_SYNCHRONIZE_FAILED : SyncFailedText);
            }
        }

        /// <summary>
        /// The single place that changes the indicator and the label. For example, (Online, "Done")
        /// shows a green dot with visible text, while (NotAvailable, "") shows the neutral dot and
        /// hides the label.
        /// </summary>
        private void SetSyncStatus(IOPortStatus status, string message)
        {
            siSyncStatus.Status = status;
            lbSyncStatus.Text = message;
            lbSyncStatus.Visible = !string.IsNullOrEmpty(lbSyncStatus.Text);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose, then lets
            // the base class dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSynhcronize = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.laInformation = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lbSyncStatus = new System.Windows.Forms.Label();
            this.siSyncStatus = new Syvoto.UniLock.Common.UnilockControls.StatusIndicator();
            this.buSynchronize = new System.Windows.Forms.Button();
            this.laDescription = new System.Windows.Forms.Label();
            this.gbSynhcronize.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSynhcronize
            // 
            this.gbSynhcronize.AutoSize = true;
            this.gbSynhcronize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbSynhcronize.Controls.Add(this.tableLayoutPanel1);
            this.gbSynhcronize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSynhcronize.Location = new System.Drawing.Point(0, 0);
            this.gbSynhcronize.Margin = new System.Windows.Forms.Padding(2);
            this.gbSynhcronize.Name = "gbSynhcronize";
            this.gbSynhcronize.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
            this.gbSynhcronize.Size = new System.Drawing.Size(530, 112);
            this.gbSynhcronize.TabIndex = 0;
            this.gbSynhcronize.TabStop = false;
            this.gbSynhcronize.Text = "Headline";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.laInformation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.laDescription, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 25);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(514, 75);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // laInformation
            // 
            this.laInformation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.laInformation.AutoSize = true;
            this.laInformation.Location = new System.Drawing.Point(0, 0);
            this.laInformation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.laInformation.MaximumSize = new System.Drawing.Size(510, 0);
            this.laInformation.Name = "laInformation";
            this.laInformation.Size = new System.Drawing.Size(59, 13);
            this.laInformation.TabIndex = 0;
            this.laInformation.Text = "Information";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.lbSyncStatus, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.siSyncStatus, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buSynchronize, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(514, 29);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // lbSyncStatus
            // 
            this.lbSyncStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSyncStatus.AutoSize = true;
            this.lbSyncStatus.Location = new System.Drawing.Point(143, 8);
            this.lbSyncStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lbSyncStatus.Name = "lbSyncStatus";
            this.lbSyncStatus.Size = new System.Drawing.Size(10, 13);
            this.lbSyncStatus.TabIndex = 2;
            this.lbSyncStatus.Text = "-";
            this.lbSyncStatus.Visible = false;
            // 
            // siSyncStatus
            // 
            this.siSyncStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.siSyncStatus.ColorOffline = System.Drawing.Color.Red;
            this.siSyncStatus.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.siSyncStatus.ColorOnline = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(192)), ((byte)(0)));
            this.siSyncStatus.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.siSyncStatus.ColorUnknown = System.Drawing.SystemColors.Control;
            this.siSyncStatus.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.siSyncStatus.ColorWaiting = System.Drawing.Color.Yellow;
            this.siSyncStatus.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.siSyncStatus.Location = new System.Drawing.Point(128, 10);
            this.siSyncStatus.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.siSyncStatus.Name = "siSyncStatus";
            this.siSyncStatus.NodeStatus = Syvoto.UniLock.Common.Types.DataContracts.Enums.ULNodeStatus.NotActivated;
            this.siSyncStatus.Size = new System.Drawing.Size(9, 9);
            this.siSyncStatus.Status = Syvoto.UniLock.Common.Types.DataContracts.Enums.IOPortStatus.NotAvailable;
            this.siSyncStatus.TabIndex = 1;
            this.siSyncStatus.TabStop = false;
            this.siSyncStatus.Tag = "1";
            this.siSyncStatus.Type = Syvoto.UniLock.Common.UnilockControls.IndicatorType.Dot;
            this.siSyncStatus.Waiting = false;
            // 
            // buSynchronize
            // 
            this.buSynchronize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buSynchronize.Location = new System.Drawing.Point(3, 3);
            this.buSynchronize.Name = "buSynchronize";
            this.buSynchronize.Size = new System.Drawing.Size(116, 23);
            this.buSynchronize.TabIndex = 0;
            this.buSynchronize.Text = "ButtonText";
            this.buSynchronize.UseVisualStyleBackColor = true;
            this.buSynchronize.Click += new System.EventHandler(this.UiOnSynchronize);
            // 
            // laDescription
            // 
            this.laDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.laDescription.AutoSize = true;
            this.laDescription.Location = new System.Drawing.Point(0, 62);
            this.laDescription.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.laDescription.MaximumSize = new System.Drawing.Size(510, 0);
            this.laDescription.Name = "laDescription";
            this.laDescription.Size = new System.Drawing.Size(60, 13);
            this.laDescription.TabIndex = 2;
            this.laDescription.Text = "Description";
            // 
            // SPSynchronize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSynhcronize);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SPSynchronize";
            this.Size = new System.Drawing.Size(530, 112);
            this.gbSynhcronize.ResumeLayout(false);
            this.gbSynhcronize.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbSynhcronize;
        /// <summary>
        /// Protected, unlike the other controls, so derived panels can reach the button.
        /// ControlsEnabling toggles its Enabled state.
        /// </summary>
        protected System.Windows.Forms.Button buSynchronize;
        private System.Windows.Forms.Label laDescription;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private StatusIndicator siSyncStatus;
        private System.Windows.Forms.Label lbSyncStatus;
        private System.Windows.Forms.Label laInformation;
    }
}
