/*
 * Serves as the base form for the editor's windows. The constructor binds each window to the
 * active workspace through Workspace, WindowManager and ControlManager, and
 * CreateLayoutManagerForApplication can later rebind them to the open Editor's workspace.
 * Status-bar text is written to the label on the workspace's main Editor form, and message boxes
 * go through UMessageBox, falling back to the standard MessageBox. On closing, the window's layout
 * is saved under WindowNumber, which LoadWindowSettings sets. In demo-license mode,
 * EnableDemoModeNotifier shows a license warning now and again after each idle period;
 * ShowDemoModeNotifier stops the idle watcher while it runs and restarts it afterwards.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.ApplicationIdle;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.AdgangsEditor.License;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;


// ReSharper disable CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor
    // ReSharper restore CheckNamespace
{
    public partial class UIBase : Form
    {
        /// <summary>
        /// Idle period before the demo warning reappears; 5 becomes an ApplicationIdle IdleTime of
        /// five minutes.
        /// </summary>
        private const int DEMO_MODE_NOTIFIER_IDLE_MINUTES = 5;
        /// <summary>
        /// Null until EnableDemoModeNotifier creates it, and ShowDemoModeNotifier calls Stop on it,
        /// so that call must come first.
        /// </summary>
        private ApplicationIdle m_ApplicationIdle;
        /// <summary>
        /// One timer is shared by all timed status messages, and a new timed message stops and
        /// disposes the previous one, so an older timeout cannot clear a newer message.
        /// </summary>
        private Timer m_StatusTimer;

        /// <summary>
        /// The Window Type the user is currently on. 
        /// It is used to track window position data in the LayoutManager.
        /// It should be set after 'InitializeComponent' is executed.
        /// </summary>
        public virtual int WindowNumber { get; set; }
        /// <summary>
        /// Set to true by ForceClose just before CloseForm runs.
        /// </summary>
        public bool ForceToClose { get; set; }
        /// <summary>
        /// When true, FormClosing skips saving the window layout; the constructor sets it to false.
        /// </summary>
        protected bool HardShutDown { get; set; }
        protected IWindowController<UniLockObjectType> Workspace { get; private set; }
        protected IWindowManager<UniLockObjectType> WindowManager { get; private set; }
        protected ULControlManager<UniLockObjectType> ControlManager { get; private set; }

        /// <summary>
        /// Binds this form to whatever workspace is active at construction and creates a window
        /// manager for this form instance.
        /// </summary>
        public UIBase()
        {
            InitializeComponent();
            HardShutDown = false;

            Workspace = ULWorkspace<UniLockObjectType>.GetActiveWorkspace();
            WindowManager = Workspace.CreateWindowManager(this);
            // The active workspace must also implement IControlUtility, because the cast result is
            // dereferenced on the next line without a check.
            var util = Workspace as IControlUtility<UniLockObjectType>;
            ControlManager = util.ControlManager;
        }

        private void UiBaseFormClosing(object sender, FormClosingEventArgs e)
        {
            // Layout is saved only when no earlier handler cancelled the close, a window manager
            // exists and this is not a hard shutdown.
            if (!e.Cancel && WindowManager != null && !HardShutDown)
            {

                // Without a created service client, the layout is not saved.
                if (!ULServiceClient.IsCreated) return;
                // WindowNumber 0 means no layout slot was assigned (LoadWindowSettings not
                // called), so nothing is saved.
                if (WindowNumber != 0)
                    WindowManager.SaveWindowLayout(WindowNumber);
            }
        }

        /// <summary>
        /// Shows a message on the status bar
        /// </summary>
        /// <param name="message"></param>
        /// <param name="durationMilliseconds">Durtation in milliseconds to show the message</param>
        public void ShowStatusbarMessage(string message, int durationMilliseconds = -1)
        {
            SafeInvoker.Call(new Action(() =>
            {
                // The status label lives on the main Editor form, not on this window; if the main
                // form is not an Editor, nothing happens.
                if (Workspace.MainForm is Editor)
                {
                    var editor = Workspace.MainForm as Editor;
                    editor.lbStatus.Text = message;

                    // The default of -1, or 0, leaves the message until it is replaced or cleared;
                    // 3000 clears it after about three seconds.
                    if (durationMilliseconds > 0)
                    {
                        if (m_StatusTimer != null)
                        {
                            m_StatusTimer.Stop();
                            m_StatusTimer.Dispose();
                        }
                        m_StatusTimer = new Timer { Interval = durationMilliseconds };
                        // The tick handler stops and disposes the timer so it fires once; the
                        // field is not reset to null, so the next timed message disposes it again.
                        m_StatusTimer.Tick += (s, info) => SafeInvoker.Call(new Action(() =>
                            {
                                if (m_StatusTimer != null)
                                {
                                    m_StatusTimer.Stop();
                                    m_StatusTimer.Dispose();
                                }
                                editor.lbStatus.Text = String.Empty;
                            }), this);
                        m_StatusTimer.Start();
                    }
                }
            }),this);            
        }
        /// <summary>
        /// Clears the message on the status bar.
        /// </summary>
        public void ClearStatusbarMessage()
        {
            // Clears the text immediately but leaves any pending timer running; when that timer
            // fires it only sets the already empty text again.
            SafeInvoker.Call(new Action(() =>
            {
                if (Workspace.MainForm is Editor)
                {
                    var editor = Workspace.MainForm as Editor;
                    editor.lbStatus.Text = String.Empty;
                }
            }), this);            
        }

        public void EnableDemoModeNotifier()
        {
            
            // The idle watcher is created once, so repeated calls do not attach duplicate
            // IdleAsync handlers; the warning is still shown on every call.
            if (m_ApplicationIdle == null)
            {
                m_ApplicationIdle = new ApplicationIdle
                {
                    IdleTime = TimeSpan.FromMinutes(DEMO_MODE_NOTIFIER_IDLE_MINUTES)
                };
                m_ApplicationIdle.IdleAsync += m_ApplicationIdle_IdleAsync;
            }

            ShowDemoModeNotifier();
        }

        private void m_ApplicationIdle_IdleAsync(object sender, EventArgs e)
        {
            // BeginInvoke queues ShowDemoModeNotifier on this form's thread without blocking the
            // code that raised the event.
            BeginInvoke(new MethodInvoker(ShowDemoModeNotifier));            
        }

        private static void UpdateLicenseInfo()
        {
            // Rereads the rights from the configuration file each time, so the IsDemo check that
            // follows uses the file's current content.
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.UnilockVmsIntegration, UnilockSoftware.Adgangseditor);
        }

        private void ShowDemoModeNotifier()
        {            
            try
            {
                // Stopped while the warning is handled so idleness cannot trigger it again in the
                // meantime; the finally block restarts it.
                m_ApplicationIdle.Stop();
                // If the system is not ready, no warning is shown, but the finally block still
                // restarts the watcher when the license is demo.
                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                {
                    UpdateLicenseInfo();
                    if (ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.IsDemo)
                    {
                        SafeInvoker.Call(new Action(() =>
                        {
                            NoLicenseWarning noLicenseWarningForm;
                            // An already open warning is brought to the front instead of opening a
                            // second one.
                            if (GetFormFromType(out noLicenseWarningForm))
                            {
                                noLicenseWarningForm.BringToFront();
                            }
                            else
                            {
                                noLicenseWarningForm = new NoLicenseWarning(ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.NumberOfDaysLeft);
                                // Shown as a modal dialog owned by this form, with the remaining
                                // demo days passed in.
                                noLicenseWarningForm.ShowDialog(this);
                            }
                        }), this);
                    }
                }
            }
            finally
            {                
                // The watcher restarts only while the license is still demo, so after a full
                // license is loaded it stays stopped; any exception from the try block propagates
                // after this runs.
                if (ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.IsDemo)
                {
                    m_ApplicationIdle.Start();
                }
            }           
        }

        public DialogResult ShowMessageBox(string text, string caption = null, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information, UException infoException = null)
        {
            // Wraps the plain string as a UMessageText with one row holding one string and
            // delegates to the overload below.
            return ShowMessageBox(
                new UMessageText(new UMsgRow(new UMsgStr(text))), caption, buttons, icon, infoException);
        }
        public DialogResult ShowMessageBox(UMessageText text, string caption = null, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information, UException infoException = null)
        {
            // A null or empty caption falls back to the global application title resource.
            var boxCaption = string.IsNullOrEmpty(caption) ? UnilockResources.Global_UniLockNetTitle : caption;

            // OK is returned if the call below never assigns a result.
            var result = DialogResult.OK;

            try
            {
                // If UMessageBox or the invoker throws, the standard MessageBox shows
                // text.ToString() with the same caption, buttons and icon.
                SafeInvoker.Call(new Action(() => { result = UMessageBox.Show(text, boxCaption, buttons, icon, this, infoException); }), this);
            }
            catch
            {
                // Temp fallback: The standard message box does not support \n and \r for new lines
                result = MessageBox.Show(this, text.ToString(), boxCaption, buttons, icon);
            }

            return result;
        }
        /// <summary>
        /// Same as the overload above, but passes the timeout to UMessageBox; the MessageBox
        /// fallback ignores the timeout.
        /// </summary>
        public DialogResult ShowMessageBox(UMessageText text, int timeout, string caption = null, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information, UException infoException = null)
        {
            var boxCaption = string.IsNullOrEmpty(caption) ? UnilockResources.Global_UniLockNetTitle : caption;

            var result = DialogResult.OK;

            try
            {
                SafeInvoker.Call(new Action(() => { result = UMessageBox.Show(text, timeout, boxCaption, buttons, icon, this, infoException); }), this);
            }
            catch
            {
                // Temp fallback: The standard message box does not support \n and \r for new lines
                result = MessageBox.Show(this, text.ToString(), boxCaption, buttons, icon);
            }

            return result;
        }

        public MessageBoxIcon GetMessageBoxIcon(FunctionFailSeverity severity)
        {
            // Only Info and Warning have their own icons; any other severity gives the Error icon.
            switch (severity)
            {
                case FunctionFailSeverity.Info:
                    return MessageBoxIcon.Information;

                case FunctionFailSeverity.Warning:
                    return MessageBoxIcon.Warning;

                default:
                    return MessageBoxIcon.Error;
            }
        }
        
        public virtual void ForceClose()
        {
            // The flag is set before closing, so it is already true while the closing handlers
            // run.
            ForceToClose = true;
            CloseForm();
        }

        protected virtual void SetUacButtons(params Button[] buttons)
        {
            // Puts the shield icon on each given button; an empty argument list does nothing.
            foreach (var button in buttons)
            {
                button.SetSecurityShield();
            }
        }

        protected void ShowSetupForm(UniLockObjectType panel)
        {
            // Access is checked only when the operator module is enabled and the session is not an
            // admin session; otherwise the panel opens directly.
            if (OperatorModule.IsEnabled && !OperatorSession.IsAdminSession)
            {
                var parentPanel = OperatorSession.CurrentSession.Permissions.GetParentToChildPanel(panel);

                // The panel's right is looked up under its parent panel; Read or ReadWrite opens
                // it, and any other right shows a warning.
                if (OperatorSession.CurrentSession.Permissions.GetForObject(parentPanel, panel) == AccessRight.Read ||
                    OperatorSession.CurrentSession.Permissions.GetForObject(parentPanel, panel) == AccessRight.ReadWrite)
                {
                    ShowPanel(panel);
                }
                else
                {
                    ShowMessageBox(AdgangsEditorResources.ObjectOperators_Warning4, icon:MessageBoxIcon.Warning);
                }
            }
            else
            {                
                ShowPanel(panel);
            }
        }

        /// <summary>
        /// Closes the form. Falls back to Invoke when the form cannot be closed directly.
        /// </summary>
        protected void CloseForm()
        {
            try
            {
                Close();
            }
            catch (InvalidOperationException)
            {
                // Close throws InvalidOperationException under WinForms' cross-thread checks, so
                // the catch retries it through Invoke on the form's thread.
                Invoke(new MethodInvoker(Close));
            }
        }

        protected void CreateLayoutManagerForApplication(Form applicationMainForm)
        {
            // Reruns InitializeComponent, then, if an Editor is open, swaps the per-form window
            // manager for one created for the Editor's whole workspace.
            InitializeComponent();

            Editor editor;
            if (GetFormFromType(out editor))
            {
                Workspace = editor.GetWorkspace();
                WindowManager = Workspace.CreateWindowManagerForWorkspace();
                var util = Workspace as IControlUtility<UniLockObjectType>;
                ControlManager = util.ControlManager;
            }
        }

        /// <summary>
        /// Returns the first open form of type T in Application.OpenForms order, or null and false
        /// when none is open.
        /// </summary>
        protected bool GetFormFromType<T>(out T formType) where T : class
        {
            var formFound = false;
            formType = null;

            foreach (Form form in Application.OpenForms)
            {
                if (form is T)
                {
                    formType = form as T;
                    formFound = true;
                    break;
                }
            }

            return formFound;
        }

        /// <summary>
        /// Starts at the control's parent, so the control itself is never tested; the loop ends
        /// with false and null once the parent chain runs out or the control is null.
        /// </summary>
        protected bool GetParentControlOfType<T>(out T parentControl, Control control) where T : Control
        {
            parentControl = null;
            while (true)
            {
                if (control == null) return false;

                parentControl = control.Parent as T;
                if (parentControl != null) return true;

                control = control.Parent;
            }
        }

        protected void ShowObjectWindow(UniLockObjectType windowType)
        {
            Editor editorWindow;
            if (GetFormFromType(out editorWindow))
            {
                editorWindow.ShowObjectWindow(windowType);
            }
        }

        protected void LoadWindowSettings(UniLockObjectType windowType)
        {
            // The enum value becomes the layout slot, and as a non-zero slot it also turns on
            // saving the layout on close.
            WindowNumber = ((int)windowType);
            WindowManager.LoadWindowLayout(WindowNumber, null);
        }

        /// <summary>
        /// Does nothing here; windows that derive from this form override it to react to object
        /// change notifications.
        /// </summary>
        internal virtual void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            // virtual method for classes that have implemented it
        }

        internal virtual void OnConnectionChanged()
        {
            // virtual method for classes that have implemented it
        }

        internal virtual void OnNewConnectionState(ULServiceType service, bool connected)
        {
            // virtual method for classes that have implemented it
        }

        private void ShowPanel(UniLockObjectType panel)
        {
            // Shows the Setup child form through the window manager; if the result is not a Setup,
            // no panel is selected.
            var f = WindowManager.ShowChildForm(ChildFormKind.SetupParent) as Setup;
            if (f != null)
                f.SelectPanel(panel);
        }
    }
}
