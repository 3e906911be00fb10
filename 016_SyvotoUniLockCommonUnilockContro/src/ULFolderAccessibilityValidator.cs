/*
 * Lets a user check whether the service can reach a folder under the account chosen by
 * ProgramFunction, and offers a button that raises JumpToUserAccount. Clicking validate starts an
 * async task through the AsyncTaskStarter. The host must route poller progress and completion
 * events into OnProgressEvent and OnCompletedEvent so that the starter can call this control's
 * progress and completion handlers. Those handlers drive a StatusIndicator and a status label
 * through SetValidationStatus: progress makes the indicator flash, and completion shows granted or
 * denied. Changing Folder, calling Reset or jumping clears the shown result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.FileAccessValidation;
using Syvoto.UniLock.Common.UnilockCommonResources;
namespace Syvoto.UniLock.Common.UnilockControls
{
    public class ULFolderAccessibilityValidator : UserControl, IAsyncTaskEvents
    {
        /// <summary>
        /// Starts the validation task, and the two IAsyncTaskEvents methods pass poller data on to
        /// it.
        /// </summary>
        private readonly IAsyncTaskStarter m_AsyncTaskStarter;

        private bool m_Enabled;
        private string m_Folder;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label l_Jump;
        private System.Windows.Forms.Button b_Jump;
        protected System.Windows.Forms.Label l_AccessStatus;
        private StatusIndicator si_AccessStatus;
        protected System.Windows.Forms.Label l_Validate;
        private System.Windows.Forms.Button b_Validate;
        private System.Windows.Forms.TableLayoutPanel tlp_FolderAccessibilityValidator;

        public ULFolderAccessibilityValidator()
        {
            InitializeComponent();
            m_AsyncTaskStarter = new AsyncTaskStarter();

            // The status text stays hidden until a status other than Unknown is set.
            l_AccessStatus.Visible = false;

            m_Enabled = true;
            ProgramFunction = PollerProgramFunction.NoPoller;
        }

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // PollerData that is not an IAsyncTaskProgress reaches the starter as null, and
            // Handled tells the host that the starter took the event.
            return m_AsyncTaskStarter.ProgressEventHandler(
                            progressEvent.PollerData as IAsyncTaskProgress) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }
        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return m_AsyncTaskStarter.CompletedEventHandler(
                            completedEvent.PollerData as IAsyncTaskCompleted) ? AsyncTaskEventResult.Handled : AsyncTaskEventResult.Unhandled;
        }

        public event EventHandler<EventArgs> JumpToUserAccount;

        /// <summary>
        /// Only toggles this control's two buttons through SetEnabled; the base control's Enabled
        /// is not changed here.
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    SetEnabled();
                }
            }
        }

        public string Folder
        {
            get { return m_Folder; }
            set
            {
                // Only a real change re-evaluates the validate button and hides any result that
                // belonged to the previous folder.
                if (m_Folder != value)
                {
                    m_Folder = value;
                    SetEnabled();
                    SetValidationStatus(IOPortStatus.Unknown);
                }
            }
        }

        [Category("Behavior"), Description("Which account to use when validating external folder")]
        public PollerProgramFunction ProgramFunction { get; set; }

        public void Reset()
        {
            SetValidationStatus(IOPortStatus.Unknown);
        }

        private void ShowAccessAllowed()
        {
            SetEnabled();
            SetValidationStatus(IOPortStatus.GoodValue);
        }

        private void ShowAccessDenied()
        {
            SetEnabled();
            SetValidationStatus(IOPortStatus.BadValue);
        }
        
        private void UIOnJump(object sender, EventArgs e)
        {
            if (JumpToUserAccount != null)
                JumpToUserAccount(this, e);

            // Listeners run before the shown result is cleared.
            SetValidationStatus(IOPortStatus.Unknown);
        }

        private void UIOnValidate(object sender, EventArgs e)
        {
            try
            {
                SetValidationStatus(IOPortStatus.Unknown);
                // Lets the cleared status paint before the task starts.
                Application.DoEvents();

                // Any return other than Started is shown as access denied and logged as a warning.
                if (m_AsyncTaskStarter.Start(
                    () => ULServiceClient.UniqueInstance.Data.ValidateAccessRight(ProgramFunction, m_Folder),
                    0,
                    HandelValidateAccessProgress,
                    HandelValidateAccessCompleted) != AsyncTaskStatus.Started)
                {
                    SetValidationStatus(IOPortStatus.BadValue);
                    SyvotoTrace.Tracer.TraceWarning("ULFolderAccessibilityValidator::UIOnValidate  Folder='{0}'  Access denied", m_Folder);
                }
            }
            catch (Exception exc)
            {
                // Exceptions are logged and not rethrown.
                SyvotoTrace.Tracer.TraceError("ULFolderAccessibilityValidator::UIOnValidate  Exception  {0}", exc.ToString());
            }
        }

        private void SetEnabled()
        {
            // Validation needs both the enabled flag and a non-empty folder, while the jump button
            // needs only the flag.
            b_Validate.Enabled = m_Enabled && !string.IsNullOrEmpty(m_Folder);
            b_Jump.Enabled = m_Enabled;
        }

        private void SetValidationStatus(IOPortStatus validationStatus)
        {
            // Unknown hides the label but leaves its old text in place.
            l_AccessStatus.Visible = validationStatus != IOPortStatus.Unknown;

            switch (validationStatus)
            {
                case IOPortStatus.BadValue:
                    l_AccessStatus.Text = UnilockResources.FolderAccessDenied;
                    SetEnabled();
                    break;
                case IOPortStatus.GoodValue:
                    l_AccessStatus.Text = UnilockResources.FolderAccessGranted;
                    SetEnabled();
                    break;
                case IOPortStatus.Waiting:
                    l_AccessStatus.Text = UnilockResources.FolderAccessWaiting;
                    break;
                case IOPortStatus.Unknown:
                default:
                    break;
            }

            // The indicator receives every status, Unknown included.
            si_AccessStatus.Status = validationStatus;
        }

        private void HandelValidateAccessProgress(IAsyncTaskProgress progress)
        {
            SafeInvoker.Call(new Action(delegate
            {
                // Each progress event flips the state: Waiting, then Unknown set on the indicator
                // alone, then Waiting again. The indicator flashes while the label keeps the
                // waiting text.
                if (si_AccessStatus.Status == IOPortStatus.Waiting)
                    si_AccessStatus.Status = IOPortStatus.Unknown;
                else
                    SetValidationStatus(IOPortStatus.Waiting);
            }), this);
        }

        private void HandelValidateAccessCompleted(IAsyncTaskCompleted completed)
        {
            SafeInvoker.Call(new Action(delegate
            {
                // A task status other than Completed is shown as denied. A Completed result that
                // is neither Allowed nor Denied leaves the display as progress left it.
                if (completed.Status == AsyncTaskStatus.Completed)
                {
                    FileAccessValidationResult result = (FileAccessValidationResult)completed.Result;
                    if (result.Result == FileAccessStatus.Allowed)
                    {
                        ShowAccessAllowed();
                    }
                    else if (result.Result == FileAccessStatus.Denied)
                    {
                        ShowAccessDenied();
                    }
                }
                else
                {
                    ShowAccessDenied();
                }
            }), this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds a two-row grid: row 0 holds the account label and jump button, and row 1 holds
        /// the validate label, validate button, indicator and status text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ULFolderAccessibilityValidator));
            this.l_Jump = new System.Windows.Forms.Label();
            this.b_Jump = new System.Windows.Forms.Button();
            this.l_AccessStatus = new System.Windows.Forms.Label();
            this.l_Validate = new System.Windows.Forms.Label();
            this.b_Validate = new System.Windows.Forms.Button();
            this.tlp_FolderAccessibilityValidator = new System.Windows.Forms.TableLayoutPanel();
            this.si_AccessStatus = new StatusIndicator();
            this.tlp_FolderAccessibilityValidator.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_Jump
            // 
            this.l_Jump.AutoSize = true;
            this.l_Jump.Location = new System.Drawing.Point(0, 5);
            this.l_Jump.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.l_Jump.Name = "l_Jump";
            this.l_Jump.Size = new System.Drawing.Size(118, 13);
            this.l_Jump.TabIndex = 0;
            this.l_Jump.Text = "Brugerkonto for mappe:";
            // 
            // b_Jump
            // 
            this.b_Jump.Image = ((System.Drawing.Image)(resources.GetObject("b_Jump.Image")));
            this.b_Jump.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b_Jump.Location = new System.Drawing.Point(146, 0);
            this.b_Jump.Margin = new System.Windows.Forms.Padding(10, 0, 0, 5);
            this.b_Jump.Name = "b_Jump";
            this.b_Jump.Size = new System.Drawing.Size(91, 23);
            this.b_Jump.TabIndex = 0;
            this.b_Jump.Text = "Konto";
            this.b_Jump.UseVisualStyleBackColor = true;
            this.b_Jump.Click += new System.EventHandler(this.UIOnJump);
            // 
            // l_AccessStatus
            // 
            this.l_AccessStatus.AutoSize = true;
            this.l_AccessStatus.Location = new System.Drawing.Point(271, 33);
            this.l_AccessStatus.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.l_AccessStatus.Name = "l_AccessStatus";
            this.l_AccessStatus.Size = new System.Drawing.Size(72, 13);
            this.l_AccessStatus.TabIndex = 0;
            this.l_AccessStatus.Text = "Set at runtime";
            // 
            // l_Validate
            // 
            this.l_Validate.AutoSize = true;
            this.l_Validate.Location = new System.Drawing.Point(0, 33);
            this.l_Validate.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.l_Validate.Name = "l_Validate";
            this.l_Validate.Size = new System.Drawing.Size(136, 13);
            this.l_Validate.TabIndex = 0;
            this.l_Validate.Text = "Valider adgangsrettigheder:";
            // 
            // b_Validate
            // 
            this.b_Validate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b_Validate.Location = new System.Drawing.Point(146, 28);
            this.b_Validate.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.b_Validate.Name = "b_Validate";
            this.b_Validate.Size = new System.Drawing.Size(91, 23);
            this.b_Validate.TabIndex = 0;
            this.b_Validate.Text = "Valider";
            this.b_Validate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_Validate.UseVisualStyleBackColor = true;
            this.b_Validate.Click += new System.EventHandler(this.UIOnValidate);
            // 
            // tlp_FolderAccessibilityValidator
            // 
            this.tlp_FolderAccessibilityValidator.AutoSize = true;
            this.tlp_FolderAccessibilityValidator.ColumnCount = 4;
            this.tlp_FolderAccessibilityValidator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_FolderAccessibilityValidator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_FolderAccessibilityValidator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_FolderAccessibilityValidator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_FolderAccessibilityValidator.Controls.Add(this.l_Jump, 0, 0);
            this.tlp_FolderAccessibilityValidator.Controls.Add(this.l_AccessStatus, 3, 1);
            this.tlp_FolderAccessibilityValidator.Controls.Add(this.b_Jump, 1, 0);
            this.tlp_FolderAccessibilityValidator.Controls.Add(this.si_AccessStatus, 2, 1);
            this.tlp_FolderAccessibilityValidator.Controls.Add(this.l_Validate, 0, 1);
            this.tlp_FolderAccessibilityValidator.Controls.Add(this.b_Validate, 1, 1);
            this.tlp_FolderAccessibilityValidator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_FolderAccessibilityValidator.Location = new System.Drawing.Point(0, 0);
            this.tlp_FolderAccessibilityValidator.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_FolderAccessibilityValidator.Name = "tlp_FolderAccessibilityValidator";
            this.tlp_FolderAccessibilityValidator.RowCount = 2;
            this.tlp_FolderAccessibilityValidator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_FolderAccessibilityValidator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_FolderAccessibilityValidator.Size = new System.Drawing.Size(343, 51);
            this.tlp_FolderAccessibilityValidator.TabIndex = 0;
            // 
            // si_AccessStatus
            // 
            this.si_AccessStatus.ColorOffline = System.Drawing.Color.Red;
            this.si_AccessStatus.ColorOfflineGradient = System.Drawing.Color.Empty;
            this.si_AccessStatus.ColorOnline = System.Drawing.Color.FromArgb(0, 192, 0);
            this.si_AccessStatus.ColorOnlineGradient = System.Drawing.Color.Empty;
            this.si_AccessStatus.ColorUnknown = System.Drawing.Color.Empty;
            this.si_AccessStatus.ColorUnknownGradient = System.Drawing.Color.Empty;
            this.si_AccessStatus.ColorWaiting = System.Drawing.Color.Yellow;
            this.si_AccessStatus.ColorWaitingGradient = System.Drawing.Color.Empty;
            this.si_AccessStatus.Location = new System.Drawing.Point(252, 36);
            this.si_AccessStatus.Margin = new System.Windows.Forms.Padding(15, 8, 0, 0);
            this.si_AccessStatus.Name = "si_AccessStatus";
            this.si_AccessStatus.NodeStatus = ULNodeStatus.Unknown;
            this.si_AccessStatus.Size = new System.Drawing.Size(9, 9);
            this.si_AccessStatus.Status = IOPortStatus.GoodValue;
            this.si_AccessStatus.TabIndex = 0;
            this.si_AccessStatus.TabStop = false;
            this.si_AccessStatus.Text = "statusIndicator1";
            this.si_AccessStatus.Type = IndicatorType.IOStatus;
            this.si_AccessStatus.Waiting = false;
            // 
            // ULFolderAccessibilityValidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tlp_FolderAccessibilityValidator);
            this.Name = "ULFolderAccessibilityValidator";
            this.Size = new System.Drawing.Size(343, 51);
            this.tlp_FolderAccessibilityValidator.ResumeLayout(false);
            this.tlp_FolderAccessibilityValidator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
