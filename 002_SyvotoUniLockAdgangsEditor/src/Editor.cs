/*
 * Main MDI window of the access editor. It builds the toolbar and status strip, binds the
 * form-type resolvers used by the window manager, and starts a loader sequence once it is shown
 * and a peer has connected to its named pipe. After SubscribeEvents has run, events from the
 * service client, the operator session and the event channel drive the form: they switch toolbar
 * buttons through the ToolBarSetup flags, repaint the poller and alarm labels, reload the license,
 * and either open setup panels (install PC) or shut the application down (client PC). Much of this
 * work is passed to SafeInvoker.Call so controls are touched on the form's thread. OnClosing
 * reverses the subscriptions and disposes the service client.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.ActivityLog;
using Syvoto.UniLock.AdgangsEditor.Area;
using Syvoto.UniLock.AdgangsEditor.IDCardDesign;
using Syvoto.UniLock.AdgangsEditor.Login;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;
using Syvoto.UniLock.AdgangsEditor.Loader.Handler;
using Syvoto.UniLock.AdgangsEditor.Loader.View;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.AdgangsEditor.RenbeRix;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UsbDriver.UserDriver;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Net;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.UniLock.AdgangsEditor.LogFile;
using Syvoto.UniLock.AdgangsEditor.USBUpdate;
using static Syvoto.SharedLibrary.UniPopupArgBuilder.UniPopupArgBuilder;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Form that hosts every child window: InitializeComponent sets IsMdiContainer, and the
    /// workspace and window manager created in InitializeWindowManager are bound to this instance.
    /// </summary>
    public class Editor : _UIBaseWithMinimumSize
    {
        #region Variables

        /// <summary>
        /// Colour state of lbPollingStatus. Uninitalized is the field's default and GetPollerCollor
        /// never returns it, so the first UpdatePollerState call always differs from the cached
        /// value and paints the label.
        /// </summary>
        private enum PollerColors
        {
            Uninitalized,
            Green,
            Red,
            Yellow
        }

        /// <summary>
        /// Bit set that UpdateToolbar combines with OR and ToolbarEnabling tests through
        /// CheckToolbarState; each bit controls one group of toolbar buttons.
        /// </summary>
        [Flags]
        private enum ToolBarSetup
        {
            /// <summary>
            /// No bit set: CheckToolbarState fails for every group, so every button is disabled.
            /// The constructor applies this value, and MainToolStrip_Layout resets the cached state
            /// to it.
            /// </summary>
            None = 0,
            /// <summary>
            /// Enables the tool strip itself and the help drop-down; UpdateToolbar always includes
            /// this bit.
            /// </summary>
            Base = 1,
            /// <summary>
            /// Enables the system overview button; it is also granted when the system is not ready,
            /// so the overview stays reachable.
            /// </summary>
            SystemOverview = 2,
            /// <summary>
            /// Enables the settings button, together with the Setup permission check when an
            /// operator session without admin rights is active.
            /// </summary>
            Settings = 4,
            /// <summary>
            /// Enables the login/logout button.
            /// </summary>
            Login = 8,
            /// <summary>
            /// Enables the object windows, the web control button and the polling label, and
            /// mirrors into m_ToolbarEnabled.
            /// </summary>
            General = 16
        }

        /// <summary>
        /// Picks which message CloseApplicationWhenClient shows before a client PC closes.
        /// </summary>
        private enum ExitReason
        {
            LostPollerService,
            LostDatabases
        }

        /// <summary>
        /// Win32 message sent to a window when device configuration changes; WndProc watches for
        /// it.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// WParam value of WM_DEVICECHANGE that signals a device was added.
        /// </summary>
        private const int DBT_DEVICEARRIVAL = 0x8000;

        /// <summary>
        /// Workspace bound to this form by InitializeWindowManager; used to store the layout in
        /// SaveWorkspaceToDatabase.
        /// </summary>
        private ULWorkspace<UniLockObjectType> m_Workspace;
        /// <summary>
        /// Window manager created from m_Workspace; OnPollerServiceUnloaded closes child forms
        /// through it.
        /// </summary>
        private IWindowManager<UniLockObjectType> m_WindowManager;
        /// <summary>
        /// Created on first use by GetFirmwareUpdater and then kept for the life of the form.
        /// </summary>
        private K17Updater m_K17Updater;
        /// <summary>
        /// Last colour painted on lbPollingStatus; UpdatePollerState compares against it so the
        /// label is only repainted on change.
        /// </summary>
        private PollerColors m_CurrentPollingColor;
        /// <summary>
        /// Mirrors the General bit of the applied toolbar state. OnSystemInfoUpdated reads it to
        /// decide whether the restart loader sequence must run.
        /// </summary>
        private bool m_ToolbarEnabled;
        /// <summary>
        /// Readiness seen by the previous OnSystemInfoChanged call. It starts true, so a first
        /// event that reports not ready counts as a change.
        /// </summary>
        private bool m_SystemOkay = true;
        /// <summary>
        /// Current loader sequence. InitLoaderHandler replaces it only when it is not running, and
        /// OnSystemInfoUpdated assumes it has been set by OnShown.
        /// </summary>
        private AELoaderHandler m_LoaderHandler;
        /// <summary>
        /// Flags last applied by ToolbarEnabling; UpdateToolbar skips the work when the requested
        /// flags equal this value.
        /// </summary>
        private ToolBarSetup m_ToolbarState;
        /// <summary>
        /// Set while a USB device update runs, so a second device arrival does not start an
        /// overlapping update.
        /// </summary>
        private bool m_UsbDeviceUpdateInProgress;
        /// <summary>
        /// Cleared after the first exit message, so CloseApplicationWhenClient shows at most one
        /// message however many events lead to it.
        /// </summary>
        private bool m_ShowUserMessage = true;

        /// <summary>
        /// Created by OnObjectChanged on the first counted change; ObjectChangedTimer_Tick disposes
        /// it and sets it back to null after a quiet window.
        /// </summary>
        private System.Windows.Forms.Timer m_ObjectChangedTimer;
        /// <summary>
        /// Object changes counted since the tick window was last cleared; ObjectChangedTimer_Tick
        /// compares it against 3.
        /// </summary>
        private int m_NumberOfObjectChangedSinceLastTime;
        /// <summary>
        /// Ticks in the current window; after the eleventh tick the window is evaluated and both
        /// counters are reset.
        /// </summary>
        private int m_TimerCounter;

        #endregion

        #region Properties
        /// <summary>
        /// Set to true by CloseApplicationWhenClient and OnClosing and never set back to false
        /// after the constructor.
        /// </summary>
        public bool IsClosing { get; private set; }
        /// <summary>
        /// Plain pass-through to the base Text; the constructor sets it to the global title and
        /// UpdateLicense replaces it with the license's application title.
        /// </summary>
        public sealed override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }
        #endregion // Properties

        #region Events
        /// <summary>
        /// Raised at the end of SelectLanguage, after the culture has been set and the toolbar
        /// relocalized, so subscribers read the new culture.
        /// </summary>
        public static event Action LanguageChanged;
        /// <summary>
        /// Raised on each 500 ms tick while more than 3 changes have accumulated in the current
        /// window; with 4 changes in the first second it fires on every remaining tick of that
        /// window.
        /// </summary>
        public static event Action ManyObjectChangesPerInterval;
        /// <summary>
        /// Raised once a whole window of eleven ticks has passed with no change, right after the
        /// timer has been stopped and disposed.
        /// </summary>
        public static event Action NoObjectChangedPerInterval;
        #endregion // Events

        #region Initialization
        /// <summary>
        /// Sets up controls and window plumbing. InitializeComponent must run first because every
        /// later step touches designer controls. ToolbarEnabling with no argument applies None, so
        /// every button is disabled until a status update arrives. The client identity built last
        /// is handed to every AELoaderHandler.
        /// </summary>
        public Editor()
        {
            this.InitializeComponent();
            this.Text = UnilockResources.Global_UniLockNetTitle;

            this.ToolbarEnabling();

            TagButtons();
            InitializeWindowManager();

            SyvotoTrace.Tracer.TraceInformation("Editor::ctor - AE open and ready");

            IsClosing = false;
            m_UsbDeviceUpdateInProgress = false;
            m_ObjectChangedTimer = null;

            // Identity of this editor instance: host name and install-PC flag come from the
            // session, the user from the Windows account, the address from IPLookup.
            CurrentClientIdentity = new ClientIdentity(
                SoftwareNumber.AdgangsEditor,
                AESession.CurrentSession.ClientHostname,
                GetLoggedinUser(),
                GetIpAddress(),
                AESession.CurrentSession.IsInstallPc);
        }
        #endregion Initialization

        #region ClientIdentity

        /// <summary>
        /// Assigned once in the constructor; InitLoaderHandler passes it to each new loader.
        /// </summary>
        public ClientIdentity CurrentClientIdentity { get; }

        #endregion ClientIdentity

        #region Events

        /// <summary>
        /// Handles two messages before default processing: a show-instance request brings the
        /// window forward, and a device arrival starts the USB update. Any exception is discarded
        /// so base.WndProc always runs.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == MessagePump.WM_SHOWINSTANCE)
                {
                    // Restore a minimized window first, otherwise bringing it to the front would
                    // leave it minimized.
                    if (WindowState == FormWindowState.Minimized)
                        WindowState = FormWindowState.Normal;
                    // Setting TopMost true and then false raises the window above other
                    // applications without leaving it permanently on top.
                    TopMost = true;
                    this.BringToFront();
                    TopMost = false;
                }

                // Only arrivals are handled; removals and other device-change notifications fall
                // through to base processing. OnShown registers the HID notification filter that
                // makes these messages arrive.
                if (m.Msg == WM_DEVICECHANGE && m.WParam == (IntPtr)DBT_DEVICEARRIVAL)
                {
                    UpdateUsbDevice();
                }
            }
            catch
            {
            }

            // Always reached, including after an exception in the handling above.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Starts a firmware update on device arrival. It runs only when the system reports ready
        /// and no update is already running. The flag is set before the update starts and cleared
        /// in DoUpdateAsync's finally, or here if starting it throws.
        /// </summary>
        private void UpdateUsbDevice()
        {
            // The null-conditional chain turns a missing client or status into null, and the
            // comparison with true treats that as not ready.
            if (ULServiceClient.UniqueInstance?.SystemStatus?.IsSystemReady() == true && m_UsbDeviceUpdateInProgress == false)
            {
                m_UsbDeviceUpdateInProgress = true;
                try
                {
                    DoUpdateAsync();
                }
                catch (Exception exception)
                {
                    m_UsbDeviceUpdateInProgress = false;
                    SyvotoTrace.Tracer.TraceError("Editor::UpdateUsbDevice - Exception thrown updating K17. Exception:{0}", exception);
                }
            }
        }

        /// <summary>
        /// Fire-and-forget update: the caller does not wait for it, so the finally block is the
        /// only place the in-progress flag is reliably cleared, letting the next device arrival
        /// start a new update.
        /// </summary>
        private async void DoUpdateAsync()
        {
            try
            {
                // Checked again because the client may have gone away after UpdateUsbDevice tested
                // it.
                if (ULServiceClient.UniqueInstance != null)
                    await GetFirmwareUpdater().UpdateDevice();
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::DoUpdateAsync - Exception thrown updating K17. Exception:{0}", exception);
            }
            finally
            {
                m_UsbDeviceUpdateInProgress = false;
            }
        }

        /// <summary>
        /// Lazily builds the updater from the client's data interface on the first call; later
        /// calls reuse the same instance.
        /// </summary>
        private K17Updater GetFirmwareUpdater()
        {
            if (m_K17Updater == null)
                m_K17Updater = new K17Updater(ULServiceClient.UniqueInstance.Data);

            return m_K17Updater;
        }

        #endregion Events

        #region ToolStrip Events
        /// <summary>
        /// Rebuilds the overview drop-down as a menu copy of the main tool strip. Drop-down buttons
        /// become menu items with their sub-items, plain buttons become menu items, labels become
        /// bold labels, and runs of separators collapse to one. Tag and Enabled are copied so
        /// OnObjectWindowButtonClicked opens the same window and disabled buttons stay disabled in
        /// the menu.
        /// </summary>
        private void InitializeEditorOverviewButton(bool enable)
        {
            // Tracks whether the last item added was a separator, so consecutive separators in the
            // strip produce a single separator in the menu.
            var previousWasSeparator = false;

            tsddbEditorOverview.Enabled = enable;
            // Cleared first so repeated calls (every ToolbarEnabling and every relocalization) do
            // not add duplicate entries.
            tsddbEditorOverview.DropDownItems.Clear();

            for (var i = 0; i < mainToolStrip.Items.Count; i++)
            {
                var item = mainToolStrip.Items[i];
                // Skips the overview button itself so it never appears inside its own menu.
                if (item != tsddbEditorOverview)
                {
                    if (item is ToolStripDropDownItem dropDownItem)
                    {
                        // The top-level copy uses ToolTipText because the strip buttons display
                        // images only.
                        var menuDropDownItem = new ToolStripMenuItem(dropDownItem.ToolTipText, dropDownItem.Image) { Tag = dropDownItem.Tag, Enabled = dropDownItem.Enabled };
                        menuDropDownItem.Click += this.OnObjectWindowButtonClicked;

                        for (var j = 0; j < dropDownItem.DropDownItems.Count; j++)
                        {
                            var subItem = dropDownItem.DropDownItems[j];

                            // Separators inside a drop-down are copied one for one, without the
                            // collapsing applied at top level.
                            if (subItem is ToolStripSeparator separator)
                            {
                                var menuSeparator = new ToolStripSeparator();
                                menuDropDownItem.DropDownItems.Add(menuSeparator);
                            }
                            else
                            {
                                // Sub-items prefer their own text and fall back to the tooltip
                                // when the text is null or empty.
                                var menuSubItem = new ToolStripMenuItem(!string.IsNullOrEmpty(subItem.Text) ? subItem.Text : subItem.ToolTipText, subItem.Image) { Tag = subItem.Tag, Enabled = subItem.Enabled };
                                menuSubItem.Click += this.OnObjectWindowButtonClicked;
                                menuDropDownItem.DropDownItems.Add(menuSubItem);
                            }
                        }

                        tsddbEditorOverview.DropDownItems.Add(menuDropDownItem);
                    }
                    else if (item is ToolStripButton button)
                    {
                        var menuItem = new ToolStripMenuItem(button.ToolTipText, button.Image) { Tag = button.Tag, Enabled = button.Enabled };
                        menuItem.Click += this.OnObjectWindowButtonClicked;

                        tsddbEditorOverview.DropDownItems.Add(menuItem);
                    }
                    else if (item is ToolStripSeparator)
                    {
                        // Index 0 is this overview button and index 1 is the separator that
                        // follows it, so i > 1 drops a leading separator. In the designer order
                        // the separator at 4 is added and the one at 5 is skipped because the flag
                        // is still set.
                        if (previousWasSeparator == false && i > 1)
                        {
                            var menuSeparator = new ToolStripSeparator();

                            tsddbEditorOverview.DropDownItems.Add(menuSeparator);
                            previousWasSeparator = true;
                        }
                    }
                    else if (item is ToolStripLabel label)
                    {
                        // Strip labels act as section headings; a bold copy of the font marks them
                        // in the menu.
                        var menuLabel = new ToolStripLabel()
                        {
                            Text = item.Text,
                            Font = new Font(item.Font, FontStyle.Bold)
                        };

                        tsddbEditorOverview.DropDownItems.Add(menuLabel);
                    }

                    // Any item other than a separator resets the flag, so the next separator is
                    // allowed again.
                    if(!(item is ToolStripSeparator))
                        previousWasSeparator = false;
                }
            }

            // Hovering over the button opens its drop-down without a click.
            tsddbEditorOverview.MouseHover += (sender, args) => tsddbEditorOverview.ShowDropDown();
        }
        #endregion ToolStrip Events

        #region Window Manager
		
        /// <summary>
        /// Stores the object type each button opens in its Tag. OnObjectWindowButtonClicked unboxes
        /// the Tag to decide what to open, and the overview menu copies it.
        /// </summary>
        private void TagButtons()
        {
            tsbtnLoginOut.Tag = UniLockObjectType.WindowsLogin;
            tsbtnPersons.Tag = UniLockObjectType.Person;
            tsbtnGroups.Tag = UniLockObjectType.Group;
            tsbtnTimetables.Tag = UniLockObjectType.TimetableAndDoor;
            tsbtnSecurityTimetables.Tag = UniLockObjectType.SecurityTimetable;
            tsbtnSpecialDayCalendar.Tag = UniLockObjectType.SpecialDayCalendar;
            tsbtnSharedExceptions.Tag = UniLockObjectType.SharedExceptions;
            tsbtnDASGroups.Tag = UniLockObjectType.DasGroup;
            tsbtnSettings.Tag = UniLockObjectType.Setup;
            tsbtnLicense.Tag = UniLockObjectType.License;

            tsbtnControlpoints.Tag = UniLockObjectType.Controlpoint;
            tsbtnLocations.Tag = UniLockObjectType.Location;
            tsbtnIDCardDesign.Tag = UniLockObjectType.IDCardDesign;

            // The chained assignment gives the operators drop-down and its first item the same
            // type.
            tsddbOperators.Tag = tsmiOperators.Tag = UniLockObjectType.Operator;
            tsmiOperatorGroups.Tag = UniLockObjectType.OperatorGroup;
            tsmiDepartments.Tag = UniLockObjectType.Department;
            tsbtnLog.Tag = UniLockObjectType.RenbeRix;
            tsbtnPollerView.Tag = UniLockObjectType.PollerView;
            tsbtnAlarmOverview.Tag = UniLockObjectType.Alarm;
            tsbtnControlOverview.Tag = UniLockObjectType.OverviewPollerCache;
            tsbtnSystemOverview.Tag = UniLockObjectType.OverviewSystemCache;

            tsbtnAlarmControl.Tag = UniLockObjectType.AlarmManagement;
            tsbtnVideoServer.Tag = UniLockObjectType.VideoServer;

            tsmiHelpTopics.Tag = UniLockObjectType.UserManual;
            tsmiHelpDocumentation.Tag = UniLockObjectType.Documentation;
            tsmiRemoteSupport.Tag = UniLockObjectType.RemoteSupport;
            // The help drop-down and its About item share the system overview button's type, so
            // About opens the form GetObjectFormType maps to OverviewSystemCache (SystemOverview).
            tsddbHelp.Tag = tsmiHelpAbout.Tag = UniLockObjectType.OverviewSystemCache;

            tsbtnVideoViewer.Tag = UniLockObjectType.VideoViewer;
            tsbtnWebControl.Tag = UniLockObjectType.WebControl;

            tsbtnArea.Tag = UniLockObjectType.ObjectArea;
            tsbtnAreaOverview.Tag = UniLockObjectType.AreaStatusView;
        }

        /// <summary>
        /// Registers this form's five type-resolution methods with the window manager class, then
        /// gets the workspace for this form and creates its window manager. The registration is
        /// static, so it applies to the class as a whole and not to one instance.
        /// </summary>
        private void InitializeWindowManager()
        {
            var resolveChildType = new ResolveChildType(this.GetChildFormType);
            var resolveObjectType = new ResolveObjectType<UniLockObjectType>(this.GetObjectFormType);
            var resolveObjectTypeFromOid = new ResolveObjectTypeInfoFromOID<UniLockObjectType>(this.GetObjectTypeFormId);
            var resolveObjectTypeFromVinduesNummer = new ResolveObjectTypeInfoFromWindowsNumber<UniLockObjectType>(this.GetUniLockObjectTypeFromVinduesNummer);
            var resolveObjectTypeFromForm = new ResolveObjectTypeInfoFromForm<UniLockObjectType>(this.GetTypeFromWindow);

            ULWindowManager<UniLockObjectType>.BindMethodInvocations(resolveChildType, resolveObjectType, resolveObjectTypeFromOid,
                resolveObjectTypeFromVinduesNummer, resolveObjectTypeFromForm);

            m_Workspace = ULWorkspace<UniLockObjectType>.GetActiveWorkspace(this);
            m_WindowManager = m_Workspace.CreateWindowManagerForWorkspace();
        }
        #endregion Window Manager

        #region System Stuff

        /// <summary>
        /// Written by the pipe callback on another thread while OnShown polls it on the UI thread;
        /// volatile keeps the polling loop from reading a stale value.
        /// </summary>
        private volatile bool m_PipeConnectState;

        /// <summary>
        /// Only records that a peer connected; OnShown ends the wait itself.
        /// </summary>
        private void PipeConnectedCallback(IAsyncResult Result)
        {
            m_PipeConnectState = true;
        }

        /// <summary>
        /// Handler for SystemStatusUpdated. While the General toolbar bit is off and both databases
        /// are attached, a poller that is starting, pausing or has just started triggers the
        /// restart loader sequence; otherwise the current readiness goes to
        /// HandleSystemInfoChanged. Because of short-circuiting, IsPollerJustStarted is evaluated
        /// only when the earlier conditions hold and the poller is neither starting nor pausing.
        /// </summary>
        private void OnSystemInfoUpdated(SystemStatusInfo systemStatus)
        {
            if (m_ToolbarEnabled == false && ULServiceClient.UniqueInstance.SystemStatus.IsBothDatabasesAttached()
                && (IsPollerStateStartingOrPausing() || IsPollerJustStarted()))
            {
                InitLoaderHandler(Loader.Factory.AELoaderSequenceType.RestartPollerService, true);
            }
            else
                HandleSystemInfoChanged(ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady());

            // Recording the state after every update is what lets IsPollerJustStarted report a
            // transition to Started only once.
            m_LoaderHandler.LastPollerState = ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceState;
        }

        /// <summary>
        /// True only for the update in which the poller first reports Started while the recorded
        /// state was something else. It records the new state itself, so with recorded Stopped and
        /// current Started it returns true and a second call in the same update returns false.
        /// </summary>
        private bool IsPollerJustStarted()
        {
            var result = false;
            if (ULServiceClient.UniqueInstance.SystemStatus.IsPollerServiceStarted() && m_LoaderHandler.LastPollerState != PollerModuleState.Started)
            {
                result = true;
                m_LoaderHandler.LastPollerState = ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceState;
            }
            return result;
        }

        private bool IsPollerStateStartingOrPausing()
        {
            return ULServiceClient.UniqueInstance.SystemStatus.IsPollerServiceStarting() || ULServiceClient.UniqueInstance.SystemStatus.IsPollerServicePausing();
        }

        /// <summary>
        /// Handler for SystemInfoChanged. The poller colour is always refreshed;
        /// HandleSystemInfoChanged runs only when readiness differs from the last seen value and
        /// the event's NewValue is true. The finally block stores the new readiness even if
        /// handling threw. Example: stored true, now false with NewValue false gives no call but
        /// stores false, so a later event with true and NewValue true does call.
        /// </summary>
        private void OnSystemInfoChanged(object sender, SystemInfoEventArgs e)
        {
            var systemOkay = ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady();
            SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("Item={0}, Info={1}, EditorToPollerConnection={2}, IsSystemReady={3}  LoadLicenseOnSystemReady={4}  OperatorLoginOnSystemReady={5}", false, 2, e.Item, e.Info, ULServiceClient.UniqueInstance.SystemStatus.Info.EditorToPollerConnection, ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady(), ULLicense.Instance.LoadLicenseOnSystemReady, OperatorSession.OperatorLoginOnSystemReady));

            try
            {
                this.OnPollerUpdated();

                if (m_SystemOkay != systemOkay)
                {
                    if (e.NewValue)
                        HandleSystemInfoChanged(systemOkay);
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.Message));
            }
            finally
            {
                m_SystemOkay = systemOkay;
            }
        }

        /// <summary>
        /// Refreshes the toolbar on every call. Pending license loading and operator login run only
        /// when the system is ready and no loader sequence is running, because the loader may still
        /// be changing the system. The alarm label is then redrawn with the current count.
        /// </summary>
        private void HandleSystemInfoChanged(bool systemOkay)
        {
            UpdateToolbar();
            if (systemOkay && (m_LoaderHandler == null || !m_LoaderHandler.InProgress))
            {
                HandleLicenseLoad();
                HandleOperatorLogin();
            }

            ShowAlarmIconInToolStrip(UTPollerClient.State.AlarmCount);
        }

        /// <summary>
        /// Runs two deferred actions queued on the session. A pending action log is saved with the
        /// session chosen for it, or a clone of the current session, and then cleared so it is
        /// saved once. A pending login request logs out with FromSetup and then, on the form's
        /// thread, closes child windows (when the operator module is on) and shows the login.
        /// </summary>
        private void HandleOperatorLogin()
        {
            if (OperatorSession.ActionLogOnSystemReady != null)
            {
                var session = OperatorSession.SessionToUseOnSystemReady ?? OperatorSession.SessionInfo.Clone();
                OperatorSession.ActionLogOnSystemReady.Session = session;
                ULServiceClient.UniqueInstance.Data.SaveOperatorLog(OperatorSession.ActionLogOnSystemReady);
                OperatorSession.ActionLogOnSystemReady = null;
                OperatorSession.SessionToUseOnSystemReady = null;
            }

            if (OperatorSession.OperatorLoginOnSystemReady)
            {
                SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo(""));

                // The flag is cleared before acting so each request is handled once.
                OperatorSession.OperatorLoginOnSystemReady = false;
                OperatorSession.Logout(LogoutReason.FromSetup);
                SafeInvoker.Call(() =>
                {
                    if (OperatorModule.IsEnabled)
                        WindowManager.ForceCloseAllChildForms();
                    ShowOperatorLogin();
                }, this);
            }
        }

        /// <summary>
        /// One-shot: the flag is cleared before LoadAndCheckLicense is passed to the form's thread,
        /// so a second status change does not load the license again.
        /// </summary>
        private void HandleLicenseLoad()
        {
            if (ULLicense.Instance.LoadLicenseOnSystemReady)
            {
                ULLicense.Instance.LoadLicenseOnSystemReady = false;
                SafeInvoker.Call(LoadAndCheckLicense, this);
            }
        }
        #endregion System Stuff

        /// <summary>
        /// Before anything else, serves an outbound named pipe and waits up to six one-second
        /// sleeps on the UI thread for a peer to connect; with no peer the application exits. If
        /// anything inside the try throws, the exit check is skipped and startup continues. After
        /// that it registers for HID device notifications and starts the full startup loader
        /// sequence, which closes the application if it fails.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                using (NamedPipeServerStream pipeServer = new NamedPipeServerStream("comPipe", PipeDirection.Out, 10, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    // The callback runs on another thread and only sets m_PipeConnectState; the
                    // loop below watches that field.
                    IAsyncResult resultConnect = pipeServer.BeginWaitForConnection(new AsyncCallback(PipeConnectedCallback), null);
                    int timeout = 0;
                    // The loop body runs at most six times: the test compares first and increments
                    // after, so 0 through 5 pass and 6 stops it.
                    while (timeout++ < 6 && !m_PipeConnectState)
                    {
                        Thread.Sleep(1000);
                    }
                    // The wait is ended only for a peer that connected; ending a wait nobody
                    // answered blocks, so the exit below would never be reached.
                    if (m_PipeConnectState)
                    {
                        pipeServer.EndWaitForConnection(resultConnect);
                    }
                }
                // Exit before the loader starts; return skips the device registration and
                // base.OnShown.
                if (!m_PipeConnectState)
                {
                    Application.Exit();
                    return;
                }

            }
            catch
            {

            }

            // Registers this window's handle for notifications about HID-class devices so their
            // arrivals reach WndProc as WM_DEVICECHANGE.
            Common.UsbDriver.UserDriver.NotificationFilter.CreateForWindow(Common.UsbDriver.USBDeviceID.HidClassGuid, Handle);
            // Wait cursor for the duration of the startup sequence started next.
            this.Cursor = Cursors.WaitCursor;
            InitLoaderHandler(Loader.Factory.AELoaderSequenceType.FullStartup, true);
            base.OnShown(e);
            this.Focus();
        }

        /// <summary>
        /// Starts a loader sequence. A request made while the current sequence is running is
        /// dropped and onComplete is never called. Otherwise the old handler's HardShutDown
        /// subscription is removed, a new handler is created with the client identity, sequence
        /// type, parameters and callback, and it is started with the status text for that sequence.
        /// </summary>
        public void InitLoaderHandler(Loader.Factory.AELoaderSequenceType loaderSequenceType,
            bool closeApplicationOnFailed, List<IAELoaderParam> loaderParams = null, Action<AELoadResult> onComplete = null)
        {
            if (m_LoaderHandler != null)
            {
                if (m_LoaderHandler.InProgress)
                    return;

                // Unhooking the replaced handler keeps it from still setting HardShutDown on this
                // form.
                m_LoaderHandler.HardShutDown -= this.OnHardShutdown;
            }

            m_LoaderHandler = new AELoaderHandler(CurrentClientIdentity, loaderSequenceType, loaderParams, onComplete);
            m_LoaderHandler.HardShutDown += this.OnHardShutdown;
            m_LoaderHandler.Start(this, closeApplicationOnFailed, GetStartupText(loaderSequenceType));
        }

        /// <summary>
        /// Marks the form so OnClosing skips its orderly teardown.
        /// </summary>
        private void OnHardShutdown()
        {
            HardShutDown = true;
        }

        /// <summary>
        /// Maps each sequence type to the status text shown while it runs. The two attach variants
        /// share one text, as do the two demo-database variants; any type not listed shows "...".
        /// </summary>
        private string GetStartupText(Loader.Factory.AELoaderSequenceType loaderSequenceType)
        {
            var startupText = "...";
            switch (loaderSequenceType)
            {
                case Loader.Factory.AELoaderSequenceType.FullStartup:
                    // Full startup appends the PC kind from GetPcType.
                    startupText = "Start af Adgangseditor på " + GetPcType();
                    break;
                case Loader.Factory.AELoaderSequenceType.RestartPollerService:
                    startupText = "Genstart af Pollerservice";
                    break;
                case Loader.Factory.AELoaderSequenceType.DatabaseEmptied:
                    startupText = "Tømning af databasen og genstart af Pollerservice";
                    break;
                case Loader.Factory.AELoaderSequenceType.DatabaseAttached:
                case Loader.Factory.AELoaderSequenceType.CopyAndAttachDatabase:
                    startupText = "Tilkobling af database og genstart af Pollerservice";
                    break;
                case Loader.Factory.AELoaderSequenceType.CopyAndAttachDemoDatabase:
                case Loader.Factory.AELoaderSequenceType.CopyAndAttachDemoDatabaseForConversion:
                    startupText = "Tilkobling af demodatabase og genstart af Pollerservice";
                    break;
                case Loader.Factory.AELoaderSequenceType.AwaitSqlServerConnection:
                    startupText = "SQL Server forbindelse";
                    break;
            }
            return startupText;
        }

        /// <summary>
        /// Returns the install-PC text or the client-PC text from the session flag.
        /// </summary>
        private string GetPcType()
        {
            return AESession.CurrentSession.IsInstallPc ? "installations-pc" : "klient-pc";
        }

        #region LoggedIn/Logged Out operator events

        /// <summary>
        /// Reacts to logouts other than application close, which OnClosing handles itself. On the
        /// form's thread it empties the operator group list, reloads the PC-level language, and for
        /// WindowClosed also stores the layout, closes child windows and turns off auto logon for
        /// this run without saving it. The emptied group list then hides the group label through
        /// UpdateSessionInfoLabels.
        /// </summary>
        private void OnOperatorLogout(LogoutReason reason)
        {
            try
            {
                if (reason == LogoutReason.ApplicationClosed)
                    return;

                SafeInvoker.Call(() =>
                    {
                        dlOperatorGroup.DropDownItems.Clear();

                        SetLanguage(true, OperatorSession.SessionInfo.OperatorOID);

                        // Only a logout caused by closing a window stores the layout and closes
                        // children here; other reasons leave the windows alone.
                        if (reason == LogoutReason.WindowClosed)
                        {
                            Workspace.StoreWorkspaceLayout();
                            WindowManager.ForceCloseAllChildForms();
                            Settings.Default.AutoLogonEnabled = false;
                        }

                        UpdateLogonInformation();

                        UpdateSessionInfoLabels();
                    }, this);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(e.Message);
            }
        }

        /// <summary>
        /// Refreshes the operator on the event channel and the toolbar first. Language, the group
        /// list and the stored window layout are loaded only when the system data is ready, because
        /// each of them reads the database. The language is per-operator when the operator module
        /// is enabled and PC-level otherwise.
        /// </summary>
        private void OnOperatorLogonSuccess()
        {
            UpdateLogonInformation();

            if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemDataReady())
            {
                SetLanguage(!OperatorModule.IsEnabled, OperatorSession.SessionInfo.OperatorOID);

                SetOperatorGroup();

                Workspace.InitializeWorkspaceLayout();
            }
        }

        /// <summary>
        /// Lists the operator groups the current operator belongs to, sorted by name, as text-only
        /// items. Each item's Tag holds the group's identifier, which
        /// OperatorGroup_DropDownItemClicked reads. The drop-down opens above and to the left
        /// because it sits in the bottom status strip, and it is enabled only when the operator
        /// module is.
        /// </summary>
        private void SetOperatorGroup()
        {
            ULServiceClient.UniqueInstance.Data.GetPersistedULObjectIdentifierList(out var operatorGroups, UniLockObjectType.OperatorGroup);
            dlOperatorGroup.DropDownItems.Clear();
            dlOperatorGroup.DropDownDirection = ToolStripDropDownDirection.AboveLeft;

            foreach (var oog in operatorGroups.Where(x => OperatorSession.CurrentSession.Operator.Memberships.Contains(x.Oid)).OrderBy(x => x.Name))
            {
                var opGruopBtn = new ToolStripMenuItem(oog.Name);
                opGruopBtn.Tag = oog;
                opGruopBtn.TextAlign = ContentAlignment.MiddleLeft;
                opGruopBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
                opGruopBtn.TextImageRelation = TextImageRelation.Overlay;
                opGruopBtn.AutoSize = true;

                dlOperatorGroup.DropDownItems.Add(opGruopBtn);
            }

            dlOperatorGroup.Enabled = OperatorModule.IsEnabled;

            UpdateSessionInfoLabels();
        }

        /// <summary>
        /// Shows the operator and group names. The group label and drop-down are visible only when
        /// more than one group is listed, so an operator in a single group never sees the switcher.
        /// </summary>
        private void UpdateSessionInfoLabels()
        {
            lbLoggedInUser.AutoSize = true;
            lbLoggedInUser.Text = OperatorSession.SessionInfo.OperatorName;
            lbLoggedInOperatorGroup.AutoSize = true;
            lbLoggedInOperatorGroup.Text = OperatorSession.SessionInfo.OperatorGroupName;
            var showOperatorGroup = dlOperatorGroup.DropDownItems.Count > 1;
            lbLoggedInOperatorGroup.Visible = showOperatorGroup;
            dlOperatorGroup.Visible = showOperatorGroup;
        }

        /// <summary>
        /// Switches the session to the clicked group. The layout is stored and child windows closed
        /// only after the group has loaded successfully, so a failed load leaves the session and
        /// windows unchanged.
        /// </summary>
        private void OperatorGroup_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var operatorGroupIdentifier = (ObjectIdentifiers) e.ClickedItem.Tag;
            
            if (ULServiceClient.UniqueInstance.Data.LoadOperatorGroupForSession(operatorGroupIdentifier.Oid,
                    OperatorSession.SessionInfo, out DomOperatorGroup operatorGroup).IsOk)
            {
                Workspace.StoreWorkspaceLayout();
                WindowManager.CloseAllChildForms();
                OperatorSession.ChangeOperatorGroup(operatorGroup);
            }
        }

        /// <summary>
        /// Clicking the group label opens the same drop-down, but only with the operator module
        /// enabled.
        /// </summary>
        private void LbLoggedInOperatorGroup_Click(object sender, EventArgs e)
        {
            if (OperatorModule.IsEnabled)
                dlOperatorGroup.ShowDropDown();
        }

        /// <summary>
        /// Tells the event channel who the current operator is when the poller service is ready and
        /// the channel exists, then refreshes the toolbar in every case.
        /// </summary>
        internal void UpdateLogonInformation()
        {
            if (ULServiceClient.UniqueInstance.SystemStatus.IsPollerServiceReady() && ULServiceClient.UniqueInstance.Event != null)
                ULServiceClient.UniqueInstance.Event.ChangeOperator(OperatorSession.SessionInfo);

            UpdateToolbar();
        }

        #endregion LoggedIn/Logged Out operator events

        #region ULService Events

        /// <summary>
        /// Attaches every handler this form needs. It must be paired with UnsubscribeEvents: each
        /// call adds the handlers again, so calling it twice makes each event run its handler
        /// twice.
        /// </summary>
        internal void SubscribeEvents()
        {
            HookEventChannelEvents();

            ULServiceClient.UniqueInstance.ConnectionStateChanged += this.OnConnectionStateChanged;
            ULServiceClient.UniqueInstance.NewConnectionState += this.OnNewConnectionState;
            ULServiceClient.UniqueInstance.PollerServiceNotResponding += this.OnPollerServiceNotResponding;
            ULServiceClient.UniqueInstance.PollerServiceUnloaded += this.OnPollerServiceUnloaded;
            ULServiceClient.UniqueInstance.ServerStopped += this.OnServerStopped;
            ULServiceClient.UniqueInstance.PollerController.Updated += this.OnPollerUpdated;
            ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged += this.OnSystemInfoChanged;
            ULServiceClient.UniqueInstance.SystemStatusUpdated += this.OnSystemInfoUpdated;
            ULServiceClient.UniqueInstance.SystemStatus.Info.DBConnectionLost += this.OnDbConnectionLost;

            OperatorSession.LogonSuccess += this.OnOperatorLogonSuccess;
            OperatorSession.LoggedOff += this.OnOperatorLogout;
            UTPollerClient.State.AlarmLogController.Updated += this.OnAlarmsUpdated;
        }

        /// <summary>
        /// Mirror of SubscribeEvents, called from OnClosing so the service client no longer calls
        /// into a closing form.
        /// </summary>
        internal void UnsubscribeEvents()
        {
            UnhookEventChannelEvents();

            ULServiceClient.UniqueInstance.ConnectionStateChanged -= this.OnConnectionStateChanged;
            ULServiceClient.UniqueInstance.NewConnectionState -= this.OnNewConnectionState;
            ULServiceClient.UniqueInstance.PollerServiceNotResponding -= this.OnPollerServiceNotResponding;
            ULServiceClient.UniqueInstance.PollerServiceUnloaded -= this.OnPollerServiceUnloaded;
            ULServiceClient.UniqueInstance.ServerStopped -= this.OnServerStopped;
            ULServiceClient.UniqueInstance.PollerController.Updated -= this.OnPollerUpdated;
            ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged -= this.OnSystemInfoChanged;
            ULServiceClient.UniqueInstance.SystemStatus.Info.DBConnectionLost -= this.OnDbConnectionLost;

            OperatorSession.LogonSuccess -= this.OnOperatorLogonSuccess;
            OperatorSession.LoggedOff -= this.OnOperatorLogout;
            UTPollerClient.State.AlarmLogController.Updated -= this.OnAlarmsUpdated;
        }

        /// <summary>
        /// Re-attaches the event channel handlers whenever that channel reconnects, removing them
        /// first so the reattach never doubles them. Every open UIBase window is then told about
        /// the new state.
        /// </summary>
        private void OnNewConnectionState(ULServiceType service, bool connected)
        {
            try
            {
                // If we uccessfully connected to EventChannel, then we should make sure that we
                // subcribe to the events. Because in some cases this might have failed
                if (service == ULServiceType.ULServiceEventChannel && connected)
                {
                    this.UnhookEventChannelEvents();
                    this.HookEventChannelEvents();
                }

                // A snapshot list, so windows opening or closing during the notifications do not
                // break the loop.
                var uiBaseWindows =
                    Application.OpenForms.Cast<Form>().OfType<UIBase>().ToList();
                foreach (var window in uiBaseWindows)
                    window.OnNewConnectionState(service, connected);
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::OnConnectionStateChanged  Exception  {0}", exception.ToString());
            }
        }

        /// <summary>
        /// Attaches the four event channel handlers only when a dispatcher exists; otherwise
        /// nothing is attached until OnNewConnectionState sees the channel connect.
        /// </summary>
        private void HookEventChannelEvents()
        {
            if (ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged += OnObjectChanged;
                ULServiceClient.UniqueInstance.EventDispatcher.AllObjectsChanged += OnAllObjectsChanged;
                ULServiceClient.UniqueInstance.EventDispatcher.SqlServerObsoleteEvent += OnSqlServerObsolete;
                ULServiceClient.UniqueInstance.EventDispatcher.DatabaseMaintenanceFailedEvent += OnDatabaseMaintenanceFailed;
            }
        }

        /// <summary>
        /// Removing a handler that was never attached has no effect on a C# event, so this is
        /// harmless before the first hook.
        /// </summary>
        private void UnhookEventChannelEvents()
        {
            if (ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged -= OnObjectChanged;
                ULServiceClient.UniqueInstance.EventDispatcher.AllObjectsChanged -= OnAllObjectsChanged;
                ULServiceClient.UniqueInstance.EventDispatcher.SqlServerObsoleteEvent -= OnSqlServerObsolete;
                ULServiceClient.UniqueInstance.EventDispatcher.DatabaseMaintenanceFailedEvent -= OnDatabaseMaintenanceFailed;
            }
        }

        /// <summary>
        /// On the install PC, marks the connection and poller as stopped, repaints the poller light
        /// and opens the hardware overview in setup size. On a client PC the application closes
        /// with the lost-poller message.
        /// </summary>
        private void OnPollerServiceNotResponding(object sender, EventArgs e)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                // The connection status is set here as well as the poller fields, because this
                // event is about the editor losing contact and not about a stop report.
                ULServiceClient.UniqueInstance.SystemStatus.Info.EditorToPollerConnection = SystemInfoItemStatus.ServiceStopped;

                SetSystemstatusToServerStopped();

                UpdatePollerState();
                ShowSettingsForm(UniLockObjectType.Overview_Hardware, true);
            }
            else
            {
                SafeInvoker.Call(() =>
                {
                    CloseApplicationWhenClient(Editor.ExitReason.LostPollerService);
                }, this);
            }
        }

        /// <summary>
        /// On the install PC the statuses are set to stopped, and only a stop with reason None or
        /// Pause opens the hardware overview. On a client PC those two reasons close with the
        /// lost-poller message and every other reason closes with the lost-database message.
        /// </summary>
        private void OnServerStopped(object sender, SystemStopEventArgs eventArgs)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                SetSystemstatusToServerStopped();

                switch (eventArgs.Reason)
                {
                    case SystemStopReason.None:
                    case SystemStopReason.Pause:
                        ShowSettingsForm(UniLockObjectType.Overview_Hardware, true);
                        break;
                }
            }
            else
            {
                SafeInvoker.Call(() =>
                {
                    if (eventArgs.Reason == SystemStopReason.None || eventArgs.Reason == SystemStopReason.Pause)
                    {
                        CloseApplicationWhenClient(Editor.ExitReason.LostPollerService);
                    }
                    else
                    {
                        CloseApplicationWhenClient(Editor.ExitReason.LostDatabases);
                    }
                }, this);
            }
        }

        /// <summary>
        /// Sets the three status fields that the readiness checks and GetPollerCollor read; with
        /// HWPollingStatus no longer ServiceOk the light turns red on the next update.
        /// </summary>
        private static void SetSystemstatusToServerStopped()
        {
            ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceReady = SystemInfoItemStatus.ServiceStopped;
            ULServiceClient.UniqueInstance.SystemStatus.Info.HWPollingStatus = SystemInfoItemStatus.ServiceStopped;
            ULServiceClient.UniqueInstance.SystemStatus.Info.PollerServiceState = PollerModuleState.Stopped;
        }

        /// <summary>
        /// The install PC opens the connection overview; a client PC closes with the lost-database
        /// message.
        /// </summary>
        private void OnDbConnectionLost(object sender, SystemInfoEventArgs eventArgs)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                ShowSettingsForm(UniLockObjectType.Overview_Connection, true);
            }
            else
            {
                SafeInvoker.Call(() =>
                {
                    CloseApplicationWhenClient(Editor.ExitReason.LostDatabases);
                }, this);
            }
        }

        /// <summary>
        /// On the install PC only a SqlServerInfoMessage flagged Obsolete acts: it opens the
        /// connection overview and reports the server version. On a client PC every such event
        /// closes the application with the lost-database message, whatever its payload.
        /// </summary>
        private void OnSqlServerObsolete(ULPollerServerEventArgs obj)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                IPollerEventDataContainer container = obj.PollerData;

                if (container is SqlServerInfoMessage sqlServerInfo)
                {
                    if (sqlServerInfo.Obsolete)
                    {
                        ShowSettingsForm(UniLockObjectType.Overview_Connection, true);
                        // The message box runs on a task-pool thread, so this handler returns
                        // without waiting for the user.
                        Task.Factory.StartNew(() => ShowMessageBox(
                            string.Format(UnilockResources.SQL_SERVER_OBSOLETE, sqlServerInfo.VersionName))
                        );
                    }
                }
            }
            else
            {
                SafeInvoker.Call(() =>
                {
                    CloseApplicationWhenClient(Editor.ExitReason.LostDatabases);
                }, this);
            }
        }

        /// <summary>
        /// The same pattern as the obsolete-server handler: setup overview and a message on the
        /// install PC, shutdown with the lost-database message on a client PC.
        /// </summary>
        private void OnDatabaseMaintenanceFailed(ULPollerServerEventArgs obj)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                ShowSettingsForm(UniLockObjectType.Overview_Connection, true);
                Task.Factory.StartNew(() => ShowMessageBox(UnilockResources.DATABASE_MAINTENANCE_FAILED));
            }
            else
            {
                SafeInvoker.Call(() =>
                {
                    CloseApplicationWhenClient(Editor.ExitReason.LostDatabases);
                }, this);
            }
        }

        /// <summary>
        /// Refreshes the toolbar, then on the form's thread passes the Setup, SystemOverview and
        /// SplashScreen types to ForceCloseAllChildForms. The setup form is shown only when no
        /// splash screen is open, so a running loader's splash keeps it from appearing; the main
        /// form is resized for setup in either case when requested.
        /// </summary>
        public void ShowSettingsForm(UniLockObjectType panel, bool resizeForSetup)
        {
            SyvotoTrace.Tracer.TraceInformation("Editor::ShowSettingsForm - Type: {0}, CallStack: {1}", panel, CallStack.Get());
            UpdateToolbar();

            SafeInvoker.Call(() =>
                {
                    WindowManager.ForceCloseAllChildForms(new[] { typeof(Setup), typeof(SystemOverview), typeof(SplashScreen) });

                    // SingleOrDefault throws if more than one splash screen is open.
                    var splashScreen = Application.OpenForms.OfType<SplashScreen>().SingleOrDefault();
                    if (splashScreen == null)
                        ShowSetupForm(panel);

                    if (resizeForSetup)
                        WindowManager.ResizeMainFormForSetup();
                }, this);
        }

        /// <summary>
        /// Closes every child, shows the unload message and exits. The message box blocks until
        /// acknowledged, so Application.Exit runs only after the user answers.
        /// </summary>
        private void OnPollerServiceUnloaded()
        {
            m_WindowManager.ForceCloseAllChildForms();
            ShowMessageBox(AdgangsEditorResources.Editor_PollerUnloadedOrStoped);

            Application.Exit();
        }

        private void OnAlarmsUpdated(int count)
        {
            ShowAlarmIconInToolStrip(count);
        }

        /// <summary>
        /// On the form's thread, hides the alarm label when the system is not ready or the count is
        /// below 1, and otherwise shows the formatted count; a count of 0 hides it and 3 shows it.
        /// </summary>
        private void ShowAlarmIconInToolStrip(int count)
        {
            SafeInvoker.Call(() =>
                {
                    try
                    {
                        if (!ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                            this.lbAlarmCount.Visible = false;
                        else if (count < 1)
                            this.lbAlarmCount.Visible = false;
                        else
                        {
                            this.lbAlarmCount.Text = string.Format(UnilockResources.ToolStripAlarmLabel, count);
                            this.lbAlarmCount.Visible = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
                    }
                }, this);
        }
        #endregion  ULService Events

        #region Methods

        // This method is called from different places where the license *might* change
        internal void LoadAndCheckLicense()
        {
            // Reads the license only when the data database is attached; otherwise the finally
            // block still refreshes the title and demo notifier from whatever license is already
            // loaded.
            try
            {
                if (ULServiceClient.UniqueInstance.SystemStatus.Info.DataDBAttachment == SystemInfoItemStatus.ServiceOk)
                {
                    // Load license
                    ULServiceClient.UniqueInstance.Data.LoadLicense(out dbLicense licenseAndFileInfo);

                    // Then update the license
                    ULLicense.Instance.LicenseInfo.LicenseAndFileInfo = licenseAndFileInfo;
                    // The rights are read again after the license record has been replaced, so
                    // they match the new record.
                    ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.AdgangsEditor, 0x100);

                    // The revision check runs before the workstation, location and checkpoint
                    // check, so when both apply two message boxes appear in that order.
                    this.CheckLicenseValidForProgramRevision();
                    this.CheckLicenseValidForWorkstationsLocationsCheckpoints();
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exception.ToString()));
            }
            finally
            {
                // Runs even after an exception, so the title always reflects the current license
                // state.
                this.UpdateLicense();
            }
        }

        /// <summary>
        /// Compares dates only, with the time of day dropped. A program revision dated later than
        /// the license's last upgrade date shows the deactivation message with the demo days left;
        /// the same day does not.
        /// </summary>
        private void CheckLicenseValidForProgramRevision()
        {
            if (ConfigUtils.GetProgramRevision().Date > ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.LastUpgradeDate.Date)
            {
                // Blank rows act as spacers between the message lines.
                var msgBoxContent = new UMessageText();
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(UnilockResources.ObjectLicense_LicenseDeactivated)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(UnilockResources.ObjectLicense_LicenseNotValidForRevision, null, null, Color.Red)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(string.Format(UnilockResources.ObjectLicense_LicenseDeactivateDemoDaysLeft,
                    ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.NumberOfDaysLeft))));
                this.ShowMessageBox(msgBoxContent,
                    UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
            }
        }
        
        /// <summary>
        /// Builds one red row for each demo reason flag that is set and shows the box only when at
        /// least one matched. It returns at once when the not-activated flag is set, as the
        /// existing comment explains. Testing with &amp; and comparing, or with HasFlag, gives the
        /// same result for these single flags.
        /// </summary>
        private void CheckLicenseValidForWorkstationsLocationsCheckpoints()
        {
            if ((ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.DemoReason & DemoReasonFlags.COMPULOCK_NOT_ACTIVATED) == DemoReasonFlags.COMPULOCK_NOT_ACTIVATED)
                return; // Only show message if it is not not activated, because checking ws, loc & chp is done on activation

            // Becomes true when any reason row is added; the days-left row alone never triggers
            // the box.
            var shouldShowMsg = false;

            var msgBoxContent = new UMessageText();
            msgBoxContent.Add(new UMsgRow(
                new UMsgStr(UnilockResources.ObjectLicense_LicenseDeactivated)));
            msgBoxContent.Add(new UMsgRow(
                new UMsgStr("")));

            if (ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.DemoReason.HasFlag(DemoReasonFlags.INVALID_CFG_FILE))
            {
                // Invalid cfg file
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(UnilockResources.ObjectLicense_InvalidCfgFile, null, null, Color.Red)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                shouldShowMsg = true;
            }
            if (ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.DemoReason.HasFlag(DemoReasonFlags.TOO_MANY_WORKSTATIONS))
            {
                // Too many ws
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(UnilockResources.ObjectLicense_TooManyWorkstations, null, null, Color.Red)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                shouldShowMsg = true;
            }
            if ((ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.DemoReason & DemoReasonFlags.TOO_MANY_LOCATIONS) == DemoReasonFlags.TOO_MANY_LOCATIONS)
            {
                // Too many loc
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(string.Format(UnilockResources.TooManyObjectsWithoutLicense,
                        ProgramLicense.GetModuleName((ushort)SoftwareNumber.AdgangsEditor, 0x200, LicenseRight.ULE_AE_USE_LOCATION), // rights applied to 0x200 (AE) & LicenseRight.ULE_AE_USE_LOCATION
                        1,
                        UniLockObjectInfo.GetObjectTypeName(UniLockObjectType.Location)),
                    null, null, Color.Red)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                shouldShowMsg = true;
            }
            if (ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.DemoReason.HasFlag(DemoReasonFlags.TOO_MANY_IP_WORKSTATIONS))
            {
                // too many ip ws
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(string.Format(UnilockResources.TooManyObjectsWithLicense,
                        UniLockObjectInfo.GetObjectTypeName(UniLockObjectType.Controlpoint),
                        ProgramLicense.GetModuleName((ushort)SoftwareNumber.AdgangsEditor, 0x200, LicenseRight.ULE_AE_USE_WVIRTSVR)),
                    null, null, Color.Red)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                shouldShowMsg = true;
            }
            if ((ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.DemoReason & DemoReasonFlags.TOO_MANY_OPERATORS) == DemoReasonFlags.TOO_MANY_OPERATORS)
            {
                // Too many operators
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(string.Format(UnilockResources.TooManyObjectsWithoutLicense,
                        ProgramLicense.GetModuleName((ushort)SoftwareNumber.AdgangsEditor, 0x200, LicenseRight.ULE_AE_USE_WS), // rights applied to 0x200 (AE) & LicenseRight.ULE_AE_USE_WS
                        2,
                        UniLockObjectInfo.GetObjectTypeName(UniLockObjectType.Operator)),
                    null, null, Color.Red)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                shouldShowMsg = true;
            }
            if (ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.DemoReason.HasFlag(DemoReasonFlags.TOO_MANY_ACTIVITY_LOCATIONS))
            {
                // too many area
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr(string.Format(UnilockResources.TooManyObjectsWithoutLicense,
                        ProgramLicense.GetModuleName((ushort)SoftwareNumber.AdgangsEditor, 0x200, LicenseRight.ULE_AE_USE_AREA),
                        1,
                        UniLockObjectInfo.GetObjectTypeName(UniLockObjectType.SpecialDayCalendar)),
                    null, null, Color.Red)));
                msgBoxContent.Add(new UMsgRow(
                    new UMsgStr("")));
                shouldShowMsg = true;
            }
            // Appended in every case, but only displayed together with at least one reason row.
            msgBoxContent.Add(new UMsgRow(
                new UMsgStr(string.Format(UnilockResources.ObjectLicense_LicenseDeactivateDemoDaysLeft,
                ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.NumberOfDaysLeft))));

            if (shouldShowMsg)
                this.ShowMessageBox(msgBoxContent,
                    UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
        }

        /// <summary>
        /// Puts the license's application title in the caption and refreshes the demo-mode
        /// notifier.
        /// </summary>
        internal void UpdateLicense()
        {
            this.Text = ULLicense.Instance.ApplicationTitle;
            this.EnableDemoModeNotifier();
        }

        /// <summary>
        /// Shuts down a client PC after a lost service. It marks the form as closing and removes
        /// the three handlers that lead here, so later events do not call it again. The message is
        /// shown once, preferably through a separate popup program next to the entry assembly,
        /// which is not tied to this form's lifetime; the form closes afterwards on its own thread.
        /// </summary>
        private void CloseApplicationWhenClient(ExitReason reason)
        {
            IsClosing = true;

            try
            {
                // Errors while unhooking are only traced, so the shutdown always continues.
                ULServiceClient.UniqueInstance.PollerServiceNotResponding -= this.OnPollerServiceNotResponding;
                ULServiceClient.UniqueInstance.ServerStopped -= this.OnServerStopped;
                ULServiceClient.UniqueInstance.SystemStatus.Info.DBConnectionLost -= this.OnDbConnectionLost;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::CloseApplicationWhenClient  Exception 1  {0}", exception.ToString());
            }

            SyvotoTrace.Tracer.TraceInformation("Editor::CloseApplicationWhenClient  Reason={0}  Show message={1}", reason.ToString(), m_ShowUserMessage.ToString());
            // False after the first call, so repeated shutdown events close the form without
            // another message.
            if (m_ShowUserMessage)
            {
                var message = string.Empty;

                try
                {
                    switch (reason)
                    {
                        case ExitReason.LostPollerService:
                            message = AdgangsEditorResources.Global_AppExitLostPoller;
                            break;
                        case ExitReason.LostDatabases:
                            message = AdgangsEditorResources.ClientAE_AppExitLostSQLServer;
                            break;
                        default:
                            message = string.Format("Adgangseditor er lukket af ukendte årsager. Årsag = {0}", reason);
                            break;
                    }

                    // The popup program is looked up in the entry assembly's folder.
                    var popupExePath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location).EnsurePathEnding().ConcatPerf("UniPopup.exe");
                    if (System.IO.File.Exists(popupExePath))
                    {
                        // GetCmdArgs comes from the statically imported argument builder and turns
                        // the formatted text, title, buttons and icon into the popup's command
                        // line.
                        var arguments = GetCmdArgs(
                            new UMessageText(new UMsgRow(new UMsgStr(message))).ReformatText().ToString(),
                            UnilockResources.Global_UniLockNetTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        Process.Start(new FileInfo(popupExePath).FullName, arguments);
                    }
                    else
                    {
                        // Without the popup program the message is shown in-process, which blocks
                        // until the user answers.
                        ShowMessageBox(message);
                    }
                }
                catch (Exception exception)
                {
                    SyvotoTrace.Tracer.TraceError("Editor::CloseApplicationWhenClient  Exception 2  {0}", exception.ToString());
                    // If the popup attempt failed, an in-process box still shows the message, as
                    // long as one was chosen.
                    if (!string.IsNullOrEmpty(message))
                        ShowMessageBox(message);
                }
                finally
                {
                    // Cleared even when showing failed, so a second attempt never follows.
                    m_ShowUserMessage = false;
                }
            }

            // Children are closed first, then the main form; Close leads to OnClosing for the
            // teardown.
            SafeInvoker.Call(() =>
            {
                WindowManager.ForceCloseAllChildForms();
                Close();
            }, this);
        }

        /// <summary>
        /// Tears down in a fixed order: save the layout, log the operator out, remove handlers,
        /// stop pings, drop the event subscription, then dispose the clients. A hard shutdown, or a
        /// service client that was never created, returns at once and skips all of this, including
        /// base.OnClosing and so the Closing event.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            IsClosing = true;

            if (HardShutDown || !ULServiceClient.IsCreated)
                return;

            base.OnClosing(e);

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Saved before logging out, because storing the layout needs ready system data.
                SaveWorkspaceToDatabase();

                // The logout is skipped on an install PC whose poller service cannot be reached.
                if (ShallCloseClientConnections())
                    LogOperatorOut(LogoutReason.ApplicationClosed);

                this.UnsubscribeEvents();
                ULServiceClient.UniqueInstance.StopPings(); // Must be executed before UnsubscribeService, which initiates proxy close() command, which takes 4 seconds
                ULServiceClient.UniqueInstance.UnsubscribeFromEventService();
                SyvotoTrace.Tracer.TraceInformation("Editor::OnClosing - Closed gracefully");
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::OnClosing  Exception  {0}", exception.Message);
            }
            finally
            {
                try
                {
                    ULServiceClient.UniqueInstance.Dispose(true); // Must be executed after Stop pinging, which closes connection from poller to editor.
                    ULServiceAdmin.Instance.Dispose();
                }
                catch (Exception exception)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(exception.Message));
                }

                // Always restored, even when teardown failed.
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Stores the layout only when system data is ready and discards any error, so a failed
        /// save never stops the application from closing.
        /// </summary>
        private void SaveWorkspaceToDatabase()
        {
            try
            {
                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemDataReady())
                {
                    this.m_Workspace.StoreWorkspaceLayout();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Logs out only when the data is ready and an operator is logged in, so closing before
        /// login does nothing here.
        /// </summary>
        private static void LogOperatorOut(LogoutReason reason)
        {
            if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemDataReady() && OperatorSession.OperatorLoggedIn)
                OperatorSession.Logout(reason);
        }

        /// <summary>
        /// A client PC always closes its connections. An install PC closes them only when the
        /// poller service reports that it exists; if the check throws, the result is false.
        /// </summary>
        private static bool ShallCloseClientConnections()
        {
            bool shouldCloseResponse;

            if (AESession.CurrentSession.IsInstallPc)
            {
                try
                {
                    var client = new PollerService();
                    shouldCloseResponse = client.Exists;
                }
                catch
                {
                    shouldCloseResponse = false;
                }
            }
            else
            {
                shouldCloseResponse = true;
            }

            return shouldCloseResponse;
        }

        /// <summary>
        /// Tells every open UIBase window about a connection change, iterating over a snapshot
        /// list; exceptions are traced.
        /// </summary>
        private void OnConnectionStateChanged()
        {
            try
            {
                var uiBaseWindows =
                    Application.OpenForms.Cast<Form>().OfType<UIBase>().ToList();
                foreach (var window in uiBaseWindows)
                    window.OnConnectionChanged();
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::OnConnectionStateChanged  Exception  {0}", exception.ToString());
            }
        }

        /// <summary>
        /// Puts the UI into the state matching readiness. When ready it refreshes USB devices,
        /// checks the channels in the background, loads the PC language and shows the login and
        /// alarm label. When not ready it logs on, closes child windows and shows the setup form in
        /// setup size. The last step name is kept, so the error box can say where setup failed.
        /// </summary>
        internal void MaintainUiState()
        {
            var logMessageBeforeCallingLogin = string.Empty;
            try
            {
                // LogMessage returns its argument, so each step is traced and remembered in one
                // assignment.
                logMessageBeforeCallingLogin = LogMessage("UpdateLogonInformation");
                UpdateLogonInformation();

                // Only two values are assigned below: OperatorLogin when ready, Setup otherwise.
                ChildFormKind startupForm;

                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                {
                    startupForm = ChildFormKind.OperatorLogin;
                    UpdateUsbDevice();
                }
                else
                {
                    logMessageBeforeCallingLogin = LogMessage("OperatorSession.Logon(true)");
                    OperatorSession.Logon(true, false);
                    logMessageBeforeCallingLogin = LogMessage("Layout.ForceCloseAllChildForms()");
                    WindowManager.ForceCloseAllChildForms();
                    logMessageBeforeCallingLogin = LogMessage("Layout.ResizeMainFormForSetup()");
                    WindowManager.ResizeMainFormForSetup();

                    startupForm = ChildFormKind.Setup;
                }

                if (startupForm == ChildFormKind.Setup)
                {
                    WindowManager.ShowChildForm(ChildFormKind.Setup);
                }
                else
                {
                    // Runs on a task-pool thread so checking the service channels does not hold up
                    // the login window.
                    Task.Factory.StartNew(CheckChannelsConnected);

                    // Operator id 0 with the PC flag loads the machine's language before anyone
                    // has logged in.
                    SetLanguage(true, 0);
                    logMessageBeforeCallingLogin = LogMessage("ShowOperatorLogin()");
                    ShowOperatorLogin();
                    logMessageBeforeCallingLogin = LogMessage("AlarmDisplay()");
                    ShowAlarmIconInToolStrip(UTPollerClient.State.AlarmCount);
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  message={1}", false, 2, exception.ToString(), logMessageBeforeCallingLogin));

                // The message includes the last step reached before the exception.
                var message = string.Format("Fejl ved opsætning af bruger interfacet i {0}.{1}UniLock er muligvis ikke installeret korrekt.{1}Forsøg at geninstallere programmet, og kontakt Deres leverandør, hvis det ikke hjælper.",
                    logMessageBeforeCallingLogin, Environment.NewLine);
                this.ShowMessageBox(message, null, MessageBoxButtons.OK, MessageBoxIcon.Information, UException.Get(exception));
            }
        }

        /// <summary>
        /// Pokes the service channels and resets the client when the poke fails or a channel is
        /// faulted; any other exception is only traced.
        /// </summary>
        private void CheckChannelsConnected()
        {
            try
            {
                LogMessage("ULServiceClient.UniqueInstance.PokeServices()");
                if (!ULServiceClient.UniqueInstance.PokeServices())
                {
                    LogMessage("ULServiceClient.UniqueInstance.ResetProxyCache()");
                    ULServiceClient.UniqueInstance.Reset();
                }
            }
            catch (CommunicationObjectFaultedException)
            {
                ULServiceClient.UniqueInstance.Reset();
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.Message));
            }
        }

        /// <summary>
        /// Traces the step name and returns it unchanged for the caller to keep.
        /// </summary>
        private string LogMessage(string logMessage)
        {
            SyvotoTrace.Tracer.TraceInformation("Editor::LogMessage - Executing : {0}", logMessage);
            return logMessage;
        }

        #endregion Methods

        /// <summary>
        /// Sets the login button directly without touching m_ToolbarState, so the next
        /// ToolbarEnabling overwrites this value.
        /// </summary>
        public void EnableLogin(bool enable)
        {
            tsbtnLoginOut.Enabled = enable;
            SyvotoTrace.Tracer.TraceInformation("Editor::EnableLogin - tsbtnLoginOut = {0}", tsbtnLoginOut.Enabled);
        }

        /// <summary>
        /// Works out the toolbar flags and applies them only when they change. Ready and logged in
        /// gives 31 (all five bits), ready with no operator gives 9 (Base and Login), ready while
        /// importing gives 1 (Base only), and not ready gives 7 (Base, SystemOverview and
        /// Settings).
        /// </summary>
        internal void UpdateToolbar()
        {
            ToolBarSetup requestedToolbar = ToolBarSetup.Base;
            if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
            {
                if (!IsImporting())
                {
                    if (!OperatorSession.OperatorLoggedIn)
                    {
                        requestedToolbar |= ToolBarSetup.Login;
                    }
                    else
                    {
                        requestedToolbar |=
                                ToolBarSetup.SystemOverview
                                | ToolBarSetup.Settings
                                | ToolBarSetup.Login
                                | ToolBarSetup.General;
                    }
                }
            }
            else
            {
                requestedToolbar |=
                    ToolBarSetup.SystemOverview
                    | ToolBarSetup.Settings;
            }


            // MainToolStrip_Layout resets m_ToolbarState to None, which forces the next call to
            // apply the flags even when they have not changed.
            if (requestedToolbar != m_ToolbarState)
            {
                ToolbarEnabling(requestedToolbar);
            }
        }

        /// <summary>
        /// Looks through the open forms on the form's thread; the first one whose active MDI child
        /// is a DatabaseImport decides the result from its Importing flag.
        /// </summary>
        private bool IsImporting()
        {
            bool importing = false;
            SafeInvoker.Call(() =>
            {
                foreach (Form openForm in Application.OpenForms)
                {
                    var databaseImport = openForm.ActiveMdiChild as DatabaseImport;
                    if (databaseImport != null)
                    {
                        var form = databaseImport;
                        importing = form.Importing;
                        break;
                    }
                }
            }, this);
            return importing;
        }

        /// <summary>
        /// Stores the flags before passing the work to the form's thread, then enables each button
        /// from its flag group. When the operator module is on and the session is not an admin
        /// session, each object button also needs the operator's permission for its object type;
        /// otherwise the flags alone decide.
        /// </summary>
        private void ToolbarEnabling(ToolBarSetup newToolbarState = ToolBarSetup.None)
        {
            m_ToolbarState = newToolbarState;
            SafeInvoker.Call(() =>
                {
                    mainToolStrip.Enabled = false;

                    // Setup mode means operator permissions apply; admin sessions and a disabled
                    // operator module bypass the permission checks.
                    var setupModeActive = OperatorModule.IsEnabled && !OperatorSession.IsAdminSession;
                    var toolbarEnabled = CheckToolbarState(this.m_ToolbarState, ToolBarSetup.Base);
                    // Kept in a field because OnSystemInfoUpdated also reads it.
                    this.m_ToolbarEnabled = this.CheckToolbarState(this.m_ToolbarState, ToolBarSetup.General);

                    this.mainToolStrip.Enabled = this.tsddbHelp.Enabled = toolbarEnabled;
                    this.tsbtnLoginOut.Enabled = this.CheckToolbarState(this.m_ToolbarState, ToolBarSetup.Login);
                    this.tsbtnSystemOverview.Enabled = this.CheckToolbarState(this.m_ToolbarState, ToolBarSetup.SystemOverview);
                    this.tsbtnSettings.Enabled = this.CheckToolbarState(this.m_ToolbarState, ToolBarSetup.Settings) && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Setup));

                    this.lbPollingStatus.Enabled = this.tsbtnWebControl.Enabled = m_ToolbarEnabled;

                    this.tsbtnPersons.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Person));
                    this.tsbtnGroups.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Group));
                    this.tsbtnTimetables.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.TimetableAndDoor));
                    this.tsbtnSecurityTimetables.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.SecurityTimetable));
                    this.tsbtnSpecialDayCalendar.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.SpecialDayCalendar));
                    this.tsbtnSharedExceptions.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.SharedExceptions));
                    this.tsbtnControlpoints.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Controlpoint));
                    this.tsbtnDASGroups.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.DasGroup));
                    this.tsbtnLocations.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Location));

                    this.tsmiOperators.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Operator));
                    this.tsmiOperatorGroups.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.OperatorGroup));
                    this.tsmiDepartments.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Department));
                    // The operators drop-down follows only the operators and operator groups
                    // items; the departments item does not count toward it.
                    this.tsddbOperators.Enabled = this.tsmiOperators.Enabled | this.tsmiOperatorGroups.Enabled;
                    this.tsbtnLicense.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.License));

                    this.tsbtnLog.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.RenbeRix));
                    this.tsbtnPollerView.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.PollerView));
                    this.tsbtnAlarmOverview.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.Alarm));
                    this.tsbtnControlOverview.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.OverviewPollerCache));
                    this.tsbtnIDCardDesign.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.IDCardDesign));
                    
                    this.tsbtnAlarmControl.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.AlarmManagement));
                    this.tsbtnVideoServer.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.VideoServer));
                    this.tsbtnVideoViewer.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.VideoViewer));
                    this.tsbtnArea.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.ObjectArea));
                    this.tsbtnAreaOverview.Enabled = m_ToolbarEnabled && (!setupModeActive || OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.AreaView));
                    // Rebuilt last, so the menu copies the Enabled values just set; it is enabled
                    // with the Base bit or in setup mode.
                    InitializeEditorOverviewButton(toolbarEnabled || setupModeActive);
                }, this);
        }

        /// <summary>
        /// Windows account name of the current process user, used in the client identity.
        /// </summary>
        private static string GetLoggedinUser()
        {
            var windowsIdentity = WindowsIdentity.GetCurrent();

            return windowsIdentity.Name;
        }

        private static string GetIpAddress()
        {
            return IPLookup.IPFromMachineName;
        }

        /// <summary>
        /// True only when every bit of value is set in the state. With state 9 (Base and Login),
        /// Login (8) gives 9 &amp; 8 = 8, so true, while General (16) gives 0, so false.
        /// </summary>
        private bool CheckToolbarState(ToolBarSetup toolbarState, ToolBarSetup value)
        {
            return (toolbarState & value) == value;
        }

        /// <summary>
        /// Handles single-object change events only while the system is ready. License changes
        /// close the open license window and reload the license without being forwarded. Every
        /// other change whose object name can be read is counted for the activity timer, updates
        /// the current session when it concerns the logged-in operator or an operator group, and is
        /// then forwarded to every open UIBase window.
        /// </summary>
        private void OnObjectChanged(ULPollerServerEventArgs args)
        {
            if (!ULServiceClient.UniqueInstance.IsSystemReady())
                return;

            SafeInvoker.Call(() =>
                {
                    try
                    {
                        // Payloads that are missing or are not ObjectChanged are ignored.
                        if (args.PollerData != null)
                        {
                            ObjectChanged change;
                            IPollerEventDataContainer c = args.PollerData;
                            if (c is ObjectChanged)
                            {
                                change = (ObjectChanged)c;

                                if (change.ObjectType == UniLockObjectType.License)
                                {
                                    try
                                    {
                                        foreach (var window in Application.OpenForms.Cast<Form>().OfType<UIBase>())
                                        {
                                            if (window is ObjectLicense)
                                            {
                                                // Only the first license window found is closed.
                                                window.ForceClose();
                                                break;
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // In finally, so the license is reloaded even if closing
                                        // the window throws.
                                        LoadAndCheckLicense();
                                    }

                                    return;
                                }

                                // A failed name lookup drops the whole change: it is neither
                                // counted nor forwarded.
                                if (ULServiceClient.UniqueInstance.Data.GetPersistedULObjectNameFromOID(change.OID, out var objectName).IsOkOrEmptyResult)
                                {
                                    // The timer starts with the first counted change and fires
                                    // every 500 ms.
                                    if (m_ObjectChangedTimer == null)
                                    {
                                        m_NumberOfObjectChangedSinceLastTime = 0;
                                        m_TimerCounter = 0;
                                        m_ObjectChangedTimer = new System.Windows.Forms.Timer {Interval = 500};
                                        m_ObjectChangedTimer.Tick += this.ObjectChangedTimer_Tick;
                                        m_ObjectChangedTimer.Start();
                                    }
                                    m_NumberOfObjectChangedSinceLastTime++;

                                    // A change to the logged-in operator reloads the operator and
                                    // updates the session's name and memberships. The operator is
                                    // logged out, without saving the layout, when no longer a
                                    // member of the current group, unless the group's GroupType
                                    // cast to int is -1 or an import is running. Otherwise the
                                    // group list and logon information are refreshed.
                                    if (change.ObjectType == UniLockObjectType.Operator &&
                                        change.OID == OperatorSession.CurrentSession.Operator.OID)
                                    {
                                        if (change.ObjectState == ObjectChangedEvent.ObjectChange)
                                        {
                                            ULServiceClient.UniqueInstance.Data.LoadForEdit_Operator(change.OID, out DomOperator operator_, out DomOperatorGroup operatorGroup);
                                            OperatorSession.CurrentSession.UpdateOperatorName(operator_.ObjectName);
                                            OperatorSession.CurrentSession.UpdateOperatorMemberships(operator_.Memberships);

                                            if (!operator_.Memberships.Contains(OperatorSession.CurrentSession.OperatorGroup.OID) && (int)OperatorSession.CurrentSession.OperatorGroup.GroupType != -1 && !IsImporting())
                                            {
                                                //Operator not member of current operatorgroup
                                                this.OperatorLogOut(false);
                                                return;
                                            }
                                            else
                                            {
                                                SetOperatorGroup();
                                                UpdateLogonInformation();
                                            }
                                        }
                                        else if (change.ObjectState == ObjectChangedEvent.ObjectDelete)
                                        {
                                            // A deleted current operator loses every membership
                                            // and is logged out; returning skips the forwarding to
                                            // windows.
                                            OperatorSession.CurrentSession.UpdateOperatorMemberships(new List<long>());
                                            this.OperatorLogOut(false);
                                            return;
                                        }
                                    }
                                    else if(change.ObjectType == UniLockObjectType.OperatorGroup)
                                    {
                                        // Three cases for a changed group. If it is the current
                                        // group, its name and members are updated and the operator
                                        // is logged out when no longer listed. If the session
                                        // lists it as a membership but the group no longer lists
                                        // the operator, it is removed from the memberships. If it
                                        // is not listed but the group now includes the operator,
                                        // it is added. Any update rebuilds the group list.
                                        if (change.ObjectState == ObjectChangedEvent.ObjectChange)
                                        {
                                            ULServiceClient.UniqueInstance.Data.LoadForEdit_OperatorGroup(change.OID, out DomOperatorGroup operatorGroup);
                                            var dataChanged = false;
                                            if (change.OID == OperatorSession.CurrentSession.OperatorGroup.OID)
                                            {
                                                OperatorSession.CurrentSession.UpdateOperatorGroupName(operatorGroup.ObjectName);
                                                OperatorSession.CurrentSession.UpdateOperatorGroupMembers(operatorGroup.Members);

                                                if (!operatorGroup.Members.Contains(OperatorSession.CurrentSession.Operator.OID))
                                                {
                                                    this.OperatorLogOut(false);
                                                    return;
                                                }
                                                dataChanged = true;
                                            }
                                            else if (OperatorSession.CurrentSession.Operator.Memberships.Contains(change.OID))
                                            {
                                                if (!operatorGroup.Members.Contains(OperatorSession.CurrentSession.Operator.OID))
                                                {
                                                    List<long> oid = OperatorSession.CurrentSession.Operator.Memberships;
                                                    oid.Remove(change.OID);
                                                    OperatorSession.CurrentSession.UpdateOperatorMemberships(oid);
                                                    dataChanged = true;
                                                }
                                            }
                                            else
                                            {
                                                if (operatorGroup.Members.Contains(OperatorSession.CurrentSession.Operator.OID))
                                                {
                                                    List<long> oid = OperatorSession.CurrentSession.Operator.Memberships;
                                                    oid.Add(change.OID);
                                                    OperatorSession.CurrentSession.UpdateOperatorMemberships(oid);
                                                    dataChanged = true;
                                                }
                                            }

                                            if (dataChanged)
                                            {
                                                SetOperatorGroup();
                                                UpdateLogonInformation();
                                            }
                                        }
                                        else if (change.ObjectState == ObjectChangedEvent.ObjectDelete)
                                        {
                                            // Deleting the current group clears its members and
                                            // logs the operator out; deleting any other group
                                            // changes nothing here.
                                            if (change.OID == OperatorSession.CurrentSession.OperatorGroup.OID)
                                            {
                                                OperatorSession.CurrentSession.UpdateOperatorGroupMembers(new List<long>());
                                                this.OperatorLogOut(false);
                                                return;
                                            }
                                        }
                                    }

                                    // Reached for every counted change that did not log the
                                    // operator out; the snapshot list keeps the loop safe against
                                    // windows closing.
                                    var uiBaseWindows = Application.OpenForms.Cast<Form>().OfType<UIBase>().ToList();
                                    foreach (var window in uiBaseWindows)
                                        window.ObjectHasChanged(change.ObjectState, change.ObjectType,
                                            change.OID, objectName);
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        SyvotoTrace.Tracer.TraceError("Editor::OnObjectChanged  Exception  {0}", exception.ToString());
                    }
                }, this);
        }

        /// <summary>
        /// Evaluates object-change activity in windows of eleven 500 ms ticks. Each tick raises
        /// ManyObjectChangesPerInterval while more than 3 changes have accumulated. At the end of a
        /// window with no change the timer is disposed and NoObjectChangedPerInterval raised;
        /// otherwise both counters restart for the next window.
        /// </summary>
        private void ObjectChangedTimer_Tick(object sender, EventArgs e)
        {
            if (m_NumberOfObjectChangedSinceLastTime > 3)
                ManyObjectChangesPerInterval?.Invoke();

            m_TimerCounter++;
            // Example: ten quiet ticks take the counter to 10, and the eleventh makes it 11, so
            // the window is evaluated.
            if (m_TimerCounter > 10)
            {
                if (m_NumberOfObjectChangedSinceLastTime == 0)
                {
                    m_ObjectChangedTimer.Stop();
                    m_ObjectChangedTimer.Dispose();
                    m_ObjectChangedTimer = null;
                    NoObjectChangedPerInterval?.Invoke();
                }

                m_TimerCounter = 0;
                m_NumberOfObjectChangedSinceLastTime = 0;
            }
        }

        /// <summary>
        /// Handles bulk change events on the form's thread and shows an updating text in the status
        /// label while it works. License changes reload the license, setup-related types go only to
        /// the Setup form, GeneralSettings goes to every UIBase window, and any other type
        /// force-closes each open ObjectBase window that has no unsaved edits.
        /// </summary>
        private void OnAllObjectsChanged(ULPollerServerEventArgs args)
        {
            SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("") + String.Format(" - Modtager All changed message. args:{0}", args.PollerData));

            SafeInvoker.Call(() =>
                {
                    // Saved so the finally block can restore the status text whatever happens.
                    string oldValue = this.lbStatus.Text;

                    try
                    {
                        if (args.PollerData != null)
                        { 
                            ObjectChanged change;
                            IPollerEventDataContainer c = args.PollerData;
                            if (c is ObjectChanged)
                            {
                                change = (ObjectChanged)c;

                                this.lbStatus.Text = "Opdaterer " +
                                    UniLockObjectInfo.GetObjectTypeName(change.ObjectType, true) +" objekter ";
                                
                                switch (change.ObjectType)
                                {
                                    case UniLockObjectType.License:
                                        {
                                            LoadAndCheckLicense();
                                        }
                                        break;
                                    case UniLockObjectType.Overview_Connection:
                                    case UniLockObjectType.Overview_Software:
                                    case UniLockObjectType.Overview_Server:
                                    case UniLockObjectType.Overview_Client:
                                    case UniLockObjectType.Overview_System:
                                    case UniLockObjectType.Overview_Backup:
                                    case UniLockObjectType.Overview_Network:
                                    case UniLockObjectType.Overview_Service:
                                    case UniLockObjectType.WebControl:
                                    case UniLockObjectType.PollerUserAccount:
                                    case UniLockObjectType.WebAPI:
                                    case UniLockObjectType.ULSQLDatabase:
                                    case UniLockObjectType.VideoServerSettings:
                                        {
                                            Setup setup = Workspace.FindForm<Setup>() as Setup;
                                            // The Setup form receives OID 0 and an empty name
                                            // because the event covers every object of the type.
                                            setup?.ObjectHasChanged(change.ObjectState, change.ObjectType, 0, string.Empty);
                                        }
                                        break;
                                    case UniLockObjectType.GeneralSettings:

                                        var uiBaseWindows = Application.OpenForms.Cast<Form>().OfType<UIBase>().ToList();
                                        foreach (var setup in uiBaseWindows)
                                            setup.ObjectHasChanged(change.ObjectState, change.ObjectType, 0, string.Empty);
                                        break;
                                    default:
                                        var userControls = Application.OpenForms.Cast<Form>().OfType<ObjectBase>().ToList();
                                        foreach (var window in userControls)
                                        {
                                            // Windows with unsaved edits stay open so the edits
                                            // are not lost.
                                            if (window.IsDirty == false)
                                                window.ForceClose();
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        SyvotoTrace.Tracer.TraceError("Editor::OnAllObjectsChanged  Exception  {0}", exception.ToString());
                    }
                    finally
                    {
                        lbStatus.Text = oldValue;
                    }
                }, this);
        }

        private void OnPollerUpdated()
        {
            UpdatePollerState();
        }

        /// <summary>
        /// Repaints the poller light only when its colour differs from the one last painted.
        /// </summary>
        internal void UpdatePollerState()
        {
            var color = GetPollerCollor();
            if (color != m_CurrentPollingColor)
                SetNewPollingColor(color);
        }

        /// <summary>
        /// Paints on the form's thread; Uninitalized falls into the default branch and leaves the
        /// label unchanged.
        /// </summary>
        private void SetNewPollingColor(PollerColors pollingColor)
        {
            SafeInvoker.Call(() =>
            {
                try
                {
                    switch (pollingColor)
                    {
                        case PollerColors.Green:
                            this.SetPollingStatusToGreen();
                            break;
                        case PollerColors.Red:
                            this.SetPollingStatusToRed();
                            break;
                        case PollerColors.Yellow:
                            this.SetPollingStatusToYellow();
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Failed setting poller color to " + pollingColor.ToString() + ", " + ex.Message));
                }
            }, this);
        }

        /// <summary>
        /// Yellow appears only when reading the status threw, and it reuses the stopped text.
        /// </summary>
        private void SetPollingStatusToYellow()
        {
            this.lbPollingStatus.Image = Resources.IMG153_Light_Yellow_Round_16_n_p;
            this.lbPollingStatus.Text = AdgangsEditorResources.Editor_PollingStopped;
            this.m_CurrentPollingColor = PollerColors.Yellow;
        }

        private void SetPollingStatusToRed()
        {
            this.lbPollingStatus.Image = Resources.IMG153_Light_Red_Round_16_n_p;
            this.lbPollingStatus.Text = AdgangsEditorResources.Editor_PollingStopped;
            this.m_CurrentPollingColor = PollerColors.Red;
        }

        private void SetPollingStatusToGreen()
        {
            this.lbPollingStatus.Image = Resources.IMG153_Light_Green_Round_16_n_p;
            this.lbPollingStatus.Text = AdgangsEditorResources.Editor_PollingStarted;
            this.m_CurrentPollingColor = PollerColors.Green;
        }

        /// <summary>
        /// Green only when hardware polling reports ServiceOk and red for every other status;
        /// yellow when reading the status throws.
        /// </summary>
        private PollerColors GetPollerCollor()
        {
            try
            {
                return ULServiceClient.UniqueInstance.SystemStatus.Info.HWPollingStatus == SystemInfoItemStatus.ServiceOk
                    ? PollerColors.Green
                    : PollerColors.Red;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Failed getting poller color: " + ex.Message));
                return PollerColors.Yellow;
            }
        }

        /// <summary>
        /// Shared click handler for the toolbar and the overview menu. The object type is read from
        /// the Tag of a ToolStripButton or ToolStripMenuItem. Web control, documentation, login and
        /// user manual have their own actions, and any other type with a non-zero value opens its
        /// object window. A sender of another item type keeps Undefined, and a null Tag makes the
        /// unboxing throw, which is traced.
        /// </summary>
        private void OnObjectWindowButtonClicked(object sender, EventArgs e)
        {
            try
            {
                var windowsNumber = UniLockObjectType.Undefined;
                if (sender is ToolStripButton button)
                    windowsNumber = (UniLockObjectType)button.Tag;
                else if (sender is ToolStripMenuItem menuItem)
                    windowsNumber = (UniLockObjectType)menuItem.Tag;

                switch (windowsNumber)
                {
                    case UniLockObjectType.WebControl:
                        this.ShowWebControl();
                        break;
                    case UniLockObjectType.Documentation:
                        ULDocumentation.Show();
                        break;
                    case UniLockObjectType.WindowsLogin:
                        this.ToolStripButtonLogIndUdClick(sender, e);
                        break;
                    case UniLockObjectType.UserManual:
                        this.HelpToolStripButtonClick();
                        break;
                    default:
                        if(windowsNumber != 0)
                            this.ShowObjectWindow(windowsNumber);
                        break;
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::OnObjectWindowButtonClicked  Exception  {0}", exception.ToString());
            }
        }

        /// <summary>
        /// Hands the type to the window manager, which resolves the form through GetObjectFormType.
        /// </summary>
        internal void ShowObjectWindow(UniLockObjectType objectType)
        {
            this.WindowManager.ShowObjectForm(objectType);
        }

        private void HelpToolStripButtonClick()
        {
            this.ShowMessageBox("Der er endnu ikke implementeret en hjælpefunktion.", null, MessageBoxButtons.OK, MessageBoxIcon.Information, null);
        }

        /// <summary>
        /// Opens the web control in the default browser using the service host address: the default
        /// port gives the bare address, a custom port appends it (port 8080 gives host:8080 after
        /// the scheme), and neither opens the web control setup panel. If loading the configuration
        /// fails, nothing happens.
        /// </summary>
        private void ShowWebControl()
        {
            try
            {
                var ipAddress = ULServiceClient.UniqueInstance.ServiceHostAddress;
                if (ULServiceClient.UniqueInstance.Data.LoadWebControl(out dbWebControl cfg) == UniLockDBResult.OK)
                {
                    if (cfg.DefaultWebPort)
                    {
                        Process.Start("http://" + ipAddress);
                    }
                    else if (cfg.CustomWebPort)
                    {
                        Process.Start($"http://{ipAddress}:{cfg.CustomPort}");
                    }
                    else
                    {
                        this.ShowSetupForm(UniLockObjectType.WebControl);
                    }
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::ShowWebControl  Exception  {0}", exception.ToString());
            }
        }

        /// <summary>
        /// Logs the operator out: stores the layout unless told not to, turns off saved auto logon
        /// when database authentication was chosen, closes the child windows and ends the session.
        /// Callers from object-change handling pass false.
        /// </summary>
        public void OperatorLogOut(bool saveLayout = true)
        {
            if (saveLayout)
                Workspace.StoreWorkspaceLayout();

            //Hvis vi har valgt, at der skal logges automatisk ind, når AE åbnes, og vi har logget ud manuelt, så slå autologin fra.
            if (Settings.Default.SelectedLogonAuthenticationType == (int)LogonAuthenticationType.Database && Settings.Default.AutoLogonEnabled)
            {
                Settings.Default.AutoLogonEnabled = false;
                Settings.Default.Save();
            }

            WindowManager.CloseAllChildForms();

            OperatorSession.Logout(LogoutReason.LoggedOut);
        }

        /// <summary>
        /// The login/logout button toggles according to whether an operator is logged in.
        /// </summary>
        private void ToolStripButtonLogIndUdClick(object sender, EventArgs e)
        {
            if (OperatorSession.OperatorLoggedIn)
                this.OperatorLogOut();
            else
                this.ShowOperatorLogin();
        }

        /// <summary>
        /// With the operator module enabled the login form is shown through the window manager;
        /// without it the session logs on directly with its defaults.
        /// </summary>
        internal void ShowOperatorLogin()
        {
            try
            {
                if (OperatorModule.IsEnabled)
                {
                    this.WindowManager.ShowChildFormWithResult(new Syvoto.UniLock.AdgangsEditor.Login.Login());
                }
                else
                {
                    OperatorSession.Logon();
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::ShowOperatorLogin  Exception  {0}", exception.ToString());
            }
        }

        /// <summary>
        /// Resolver bound in InitializeWindowManager that maps a child-form kind to its form type;
        /// kinds not listed give null.
        /// </summary>
        private Type GetChildFormType(ChildFormKind formKind)
        {
            Type windowType = null;

            switch (formKind)
            {
                case ChildFormKind.ObjectWindow:
                    windowType = typeof(ObjectBase);
                    break;
                case ChildFormKind.Setup:
                    windowType = typeof(Setup);
                    break;
                case ChildFormKind.ObjectLicense:
                    windowType = typeof(ObjectLicense);
                    break;
                case ChildFormKind.AboutBox:
                    windowType = typeof(AboutBox);
                    break;
                case ChildFormKind.LogViewer:
                    windowType = typeof(LogViewer);
                    break;
                case ChildFormKind.PollerView:
                    windowType = typeof(Poller);
                    break;
                case ChildFormKind.OperatorLogin:
                    windowType = typeof(Syvoto.UniLock.AdgangsEditor.Login.Login);
                    break;
                case ChildFormKind.VideoViewer:
                    windowType = typeof(Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing.VideoViewerForm);
                    break;
                case ChildFormKind.AlarmOverview:
                    windowType = typeof(AlarmOverview);
                    break;
            }
            return windowType;
        }

        /// <summary>
        /// Resolver from an open form back to its object type. Only the exact types
        /// ObjectControlpoints and ObjectTimetables are recognized, because the test compares types
        /// and does not check inheritance; every other form gives Undefined.
        /// </summary>
        private UniLockObjectType GetTypeFromWindow(Form objectForm)
        {
            UniLockObjectType type = UniLockObjectType.Undefined;

            if (objectForm is ObjectBase)
            {
                Type windowType = objectForm.GetType();
                if (windowType == typeof(ObjectControlpoints))
                {
                    type = UniLockObjectType.Controlpoint;
                }
                if (windowType == typeof(ObjectTimetables))
                {
                    type = UniLockObjectType.TimetableAndDoor;
                }
            }

            return type;
        }

        /// <summary>
        /// Resolver from object type to form type. Several setup-related types share the Setup
        /// form, and ObjectArea opens the grid view form when the grid view is requested and the
        /// single-object form otherwise. Types not listed give null.
        /// </summary>
        private Type GetObjectFormType(UniLockObjectType objectKind, ObjectViewKind viewKind)
        {
            Type windowType = null;

            switch (objectKind)
            {
                case UniLockObjectType.Controlpoint:
                    windowType = typeof(ObjectControlpoints);
                    break;
                case UniLockObjectType.RenbeRix:
                case UniLockObjectType.SystemLogError:
                    windowType = typeof(LogViewer);
                    break;
                case UniLockObjectType.Location:
                    windowType = typeof(ObjectLocations);
                    break;
                case UniLockObjectType.Person:
                    windowType = typeof(ObjectPersons);
                    break;
                case UniLockObjectType.Group:
                    windowType = typeof(ObjectGroups);
                    break;
                case UniLockObjectType.Operator:
                    windowType = typeof(ObjectOperators);
                    break;
                case UniLockObjectType.OperatorGroup:
                    windowType = typeof(ObjectOperatorGroups);
                    break;
                case UniLockObjectType.Department:
                    windowType = typeof(ObjectDepartment);
                    break;
                case UniLockObjectType.SecurityTimetable:
                    windowType = typeof(ObjectSecurityTimetables);
                    break;
                case UniLockObjectType.TimetableAndDoor:
                    windowType = typeof(ObjectTimetables);
                    break;
                case UniLockObjectType.SharedExceptions:
                    windowType = typeof(ObjectSharedExceptions);
                    break;
                case UniLockObjectType.SpecialDayCalendar:
                    windowType = typeof(ObjectSpecialdayCalendar);
                    break;
                case UniLockObjectType.GeneralSettings:
                case UniLockObjectType.Overview_Database:
                case UniLockObjectType.Overview_Datafile:
                case UniLockObjectType.VideoViewerSettings:

                    windowType = typeof(Setup);
                    break;
                case UniLockObjectType.DasGroup:
                    windowType = typeof(ObjectDAS);
                    break;
                case UniLockObjectType.PollerView:
                    windowType = typeof(Poller);
                    break;
                case UniLockObjectType.Alarm:
                    windowType = typeof(AlarmOverview);
                    break;
                case UniLockObjectType.License:
                    windowType = typeof(ObjectLicense);
                    break;
                case UniLockObjectType.OverviewPollerCache:
                    windowType = typeof(PollerOverview);
                    break;
                case UniLockObjectType.OverviewSystemCache:
                    windowType = typeof(SystemOverview);
                    break;
                case UniLockObjectType.LogFileViewer:
                    windowType = typeof(LogFileViewer);
                    break;
                case UniLockObjectType.IDCardDesign:
                    windowType = typeof(ObjectIDCardDesign);
                    break;
                case UniLockObjectType.AlarmManagement:
                    windowType = typeof(ObjectAlarmManagement);
                    break;
                case UniLockObjectType.VideoServer:
                    windowType = typeof(VideoSurveillance.View.ObjectVideoServer);
                    break;
                case UniLockObjectType.RemoteSupport:
                    windowType = typeof(RemoteSupport);
                    break;
                case UniLockObjectType.VideoViewer:
                    windowType = typeof(VideoSurveillance.VideoViewing.VideoViewerForm);
                    break;
                case UniLockObjectType.ObjectArea:
                    windowType = viewKind == ObjectViewKind.Grid ? typeof(AreaView) : typeof(ObjectArea);
                    break;
                case UniLockObjectType.AreaView:
                    windowType = typeof(Area.AreaView);
                    break;
                case UniLockObjectType.AreaStatusView:
                    windowType = typeof(AreaOverview);
                    break;
                case UniLockObjectType.PersonActivityLogView:
                    windowType = typeof(PersonOverview);
                    break;
                case UniLockObjectType.DatabaseImport:
                    windowType = typeof(DatabaseImport);
                    break;
            }

            return windowType;
        }

        /// <summary>
        /// Resolver that reads the object type encoded in an object id.
        /// </summary>
        private UniLockObjectType GetObjectTypeFormId(long objectId)
        {
            return UniLockOID.GetTypeFromOID(objectId);
        }

        /// <summary>
        /// A plain cast with no range check, so a number with no matching member still passes
        /// through as that value.
        /// </summary>
        private UniLockObjectType GetUniLockObjectTypeFromVinduesNummer(int vinduesNummer)
        {
            return (UniLockObjectType)vinduesNummer;
        }

        /// <summary>
        /// Gives other code the workspace created in InitializeWindowManager.
        /// </summary>
        internal ULWorkspace<UniLockObjectType> GetWorkspace()
        {
            return m_Workspace;
        }

        /// <summary>
        /// Clicking the poller light opens setup on the poller overview.
        /// </summary>
        private void LbPollingStatusClick(object sender, EventArgs e)
        {
            this.ShowSetupForm(UniLockObjectType.Overview_Poller);
        }
        
        private void LbPollingStatusMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void LbPollingStatusMouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The alarm overview opens only when the system is ready and an operator is logged in,
        /// matching when the label is visible.
        /// </summary>
        private void LbAlarmCountClick(object sender, EventArgs e)
        {
            if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady() && OperatorSession.OperatorLoggedIn)
                this.WindowManager.ShowChildForm(ChildFormKind.AlarmOverview);
        }

        private void LbAlarmCountMouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void LbAlarmCountMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Matches the clicked item by reference; anything other than the English item selects
        /// Danish, and the items' string Tags are not used.
        /// </summary>
        private void Language_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var selectedItem = e.ClickedItem;
            if (selectedItem == this.danskToolStripMenuItem)
                this.SelectLanguage("da-DK");
            else if (selectedItem == this.englishToolStripMenuItem)
                this.SelectLanguage("en-US");
            else
                this.SelectLanguage("da-DK");
        }

        /// <summary>
        /// Loads the stored language for a PC or operator and selects it. Danish is used when the
        /// client is disposing or disposed, has no data interface, or the system is not ready. A
        /// load that is neither ok nor empty changes nothing, and exceptions are only traced.
        /// </summary>
        private void SetLanguage(bool isPc, long opeartorOid)
        {
            var language = new DomLanguage()
            {
                IsPc = isPc,
                PcName = Environment.MachineName,
                OperatorId = opeartorOid
            };

            try
            {
                var testConnection = !ULServiceClient.UniqueInstance.IsDisposing() &&
                                     !ULServiceClient.UniqueInstance.IsDisposed();
                if (ULServiceClient.UniqueInstance.Data == null)
                    testConnection = false;
                if (!ULServiceClient.UniqueInstance.IsSystemReady())
                    testConnection = false;
                if (!testConnection)
                {
                    SelectLanguage("da-DK");
                }
                else
                {
                    if (ULServiceClient.UniqueInstance.Data.LoadLanguage(ref language).IsOkOrEmptyResult)
                        SelectLanguage(language.IetfLanguageTag);
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("Editor::SetLanguage  Exception  {0}", exception.ToString());
            }
        }

        /// <summary>
        /// Applies a language. The flag image follows the tag's culture, and the choice is saved
        /// per operator when the operator module is on and per PC otherwise (operator id 0 sets the
        /// PC flag), but only while the system is ready. The culture is then set, the toolbar
        /// relocalized, and LanguageChanged raised last.
        /// </summary>
        internal void SelectLanguage(string ietfLanguageTag)
        {
            Image flag;
            // A new Bitmap copy of the resource is made on each call.
            if (ietfLanguageTag.GetFieldNameCulture() == FieldNameCulture.SecondaryCulture)
                flag = new Bitmap(Resources.flag_united_kingdom_16x16);
            else
                flag = new Bitmap(Resources.flag_denmark_16x16);
            dlLanguage.Image = flag;

            var oid = OperatorModule.IsEnabled ? OperatorSession.SessionInfo.OperatorOID : 0;

            var language = new DomLanguage()
            {
                OperatorId = oid,
                IsPc = oid == 0,
                IetfLanguageTag = ietfLanguageTag,
                IsInstallPc = AESession.CurrentSession.IsInstallPc,
                PcName = Environment.MachineName
            };

            if (ULServiceClient.UniqueInstance.IsSystemReady())
                ULServiceClient.UniqueInstance.Data.SaveLanguage(language, OperatorSession.SessionInfo, false);

            CultureUtils.SetCulture(language);
            ReLocalizeToolbar();

            LanguageChanged?.Invoke();
        }

        /// <summary>
        /// Reapplies the designer resources for the new culture to the main tool strip, rebuilds
        /// the overview menu and then asks UpdateToolbar to reapply the enabled states.
        /// </summary>
        private void ReLocalizeToolbar()
        {
            var resources = new ComponentResourceManager(this.GetType());
            this.LocalizeControl(resources, mainToolStrip);
            InitializeEditorOverviewButton(true);
            UpdateToolbar();
        }

        /// <summary>
        /// Applies resources to the control and, for a tool strip, to each of its items in turn.
        /// </summary>
        private void LocalizeControl(ComponentResourceManager uiResources, Control uiControl)
        {
            uiResources.ApplyResources(uiControl, uiControl.Name);

            if (uiControl is ToolStrip)
            {
                ToolStrip thisAsToolStrip = uiControl as ToolStrip;
                uiResources.ApplyResources(uiControl, uiControl.Name);

                foreach (var item in thisAsToolStrip.Items)
                {
                    ApplyLanguage((ToolStripItem)item, uiResources);
                }
            }
        }

        /// <summary>
        /// Applies resources to the item and recurses only into ToolStripMenuItem drop-downs; other
        /// drop-down item types are not descended into.
        /// </summary>
        private static void ApplyLanguage(ToolStripItem ctrl, ComponentResourceManager manager)
        {
            manager.ApplyResources(ctrl, ctrl.Name);

            if (ctrl is ToolStripMenuItem menuItem)
            {
                foreach (var item in menuItem.DropDownItems)
                {
                    ApplyLanguage((ToolStripItem)item, manager);
                }
            }
        }

        /// <summary>
        /// Forwards to the current loader; nothing happens before one exists.
        /// </summary>
        public void CloseSplashScreen()
        {
            m_LoaderHandler?.CloseSplashScreen();
        }

        /// <summary>
        /// Any layout pass on the main tool strip clears the cached flags, so the next
        /// UpdateToolbar reapplies the enabled states.
        /// </summary>
        private void MainToolStrip_Layout(object sender, LayoutEventArgs e)
        {
            m_ToolbarState = ToolBarSetup.None;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds designer components such as imageList1; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripPanel toolStripPanel_Buttom;
        /// <summary>
        /// Starts with the red light from the designer; only the SetPollingStatusTo methods change
        /// its image and text afterwards.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lbPollingStatus;
        private System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripStatusLabel lbLoggedInUser;
        /// <summary>
        /// OnAllObjectsChanged overwrites this text while it works and restores it afterwards.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel lbStatus;
        /// <summary>
        /// Its visibility and text are managed by ShowAlarmIconInToolStrip.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lbAlarmCount;
        private System.Windows.Forms.ToolStripDropDownButton dlLanguage;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem danskToolStripMenuItem;
        private System.Windows.Forms.ToolStripPanel toolStripPanel_Top;
        public System.Windows.Forms.ToolStrip mainToolStrip;
        /// <summary>
        /// Its drop-down is rebuilt by InitializeEditorOverviewButton; it must stay first in
        /// mainToolStrip, because that method relies on the item order.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton tsddbEditorOverview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton tsbtnLoginOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton tsbtnPersons;
        private System.Windows.Forms.ToolStripButton tsbtnGroups;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbtnTimetables;
        private System.Windows.Forms.ToolStripButton tsbtnSecurityTimetables;
        private System.Windows.Forms.ToolStripButton tsbtnSpecialDayCalendar;
        private System.Windows.Forms.ToolStripButton tsbtnSharedExceptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbtnControlpoints;
        private System.Windows.Forms.ToolStripButton tsbtnDASGroups;
        private System.Windows.Forms.ToolStripButton tsbtnLocations;
        private System.Windows.Forms.ToolStripButton tsbtnIDCardDesign;
        private System.Windows.Forms.ToolStripButton tsbtnVideoServer;
        private System.Windows.Forms.ToolStripButton tsbtnArea;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsbtnSettings;
        private System.Windows.Forms.ToolStripButton tsbtnLicense;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton tsbtnSystemOverview;
        private System.Windows.Forms.ToolStripDropDownButton tsddbHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpTopics;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpDocumentation;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoteSupport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem tsmiHelpAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbtnLog;
        private System.Windows.Forms.ToolStripButton tsbtnPollerView;
        private System.Windows.Forms.ToolStripButton tsbtnAlarmOverview;
        private System.Windows.Forms.ToolStripButton tsbtnControlOverview;
        private System.Windows.Forms.ToolStripButton tsbtnAlarmControl;
        private System.Windows.Forms.ToolStripButton tsbtnVideoViewer;
        private System.Windows.Forms.ToolStripButton tsbtnWebControl;
        private System.Windows.Forms.ToolStripButton tsbtnAreaOverview;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.Panel paTopFull;
        private System.Windows.Forms.ToolStripDropDownButton tsddbOperators;
        private System.Windows.Forms.ToolStripMenuItem tsmiOperators;
        private System.Windows.Forms.ToolStripMenuItem tsmiOperatorGroups;
        private System.Windows.Forms.ToolStripMenuItem tsmiDepartments;
        /// <summary>
        /// Filled by SetOperatorGroup; shown only when the operator belongs to more than one group.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton dlOperatorGroup;
        public System.Windows.Forms.ToolStripStatusLabel lbLoggedInOperatorGroup;
        private System.Windows.Forms.ToolStripStatusLabel lbSpacerSmall1;
        private System.Windows.Forms.ToolStripStatusLabel lbSpacer2;
        private System.Windows.Forms.ToolStripStatusLabel lbFiller;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        /// <summary>
        /// Disposes the designer components before the base form is disposed.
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
        /// Designer layout: builds the status strip and main tool strip, applies localized
        /// resources, and wires most toolbar clicks to OnObjectWindowButtonClicked and the strip's
        /// Layout to MainToolStrip_Layout. The order of mainToolStrip.Items sets the indexes
        /// InitializeEditorOverviewButton relies on, and the form is made an MDI container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Editor));
            this.toolStripPanel_Buttom = new System.Windows.Forms.ToolStripPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lbStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbFiller = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbLoggedInUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbLoggedInOperatorGroup = new System.Windows.Forms.ToolStripStatusLabel();
            this.dlOperatorGroup = new System.Windows.Forms.ToolStripDropDownButton();
            this.lbSpacerSmall1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dlLanguage = new System.Windows.Forms.ToolStripDropDownButton();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.danskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbSpacer2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbPollingStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbAlarmCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripPanel_Top = new System.Windows.Forms.ToolStripPanel();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsddbEditorOverview = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnLoginOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnPersons = new System.Windows.Forms.ToolStripButton();
            this.tsbtnGroups = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnTimetables = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSecurityTimetables = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSpecialDayCalendar = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSharedExceptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnControlpoints = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDASGroups = new System.Windows.Forms.ToolStripButton();
            this.tsbtnLocations = new System.Windows.Forms.ToolStripButton();
            this.tsbtnIDCardDesign = new System.Windows.Forms.ToolStripButton();
            this.tsbtnVideoServer = new System.Windows.Forms.ToolStripButton();
            this.tsbtnArea = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbOperators = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiOperators = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOperatorGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDepartments = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSettings = new System.Windows.Forms.ToolStripButton();
            this.tsbtnLicense = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSystemOverview = new System.Windows.Forms.ToolStripButton();
            this.tsddbHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiHelpTopics = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpDocumentation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoteSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbtnLog = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPollerView = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAlarmOverview = new System.Windows.Forms.ToolStripButton();
            this.tsbtnControlOverview = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAlarmControl = new System.Windows.Forms.ToolStripButton();
            this.tsbtnVideoViewer = new System.Windows.Forms.ToolStripButton();
            this.tsbtnWebControl = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAreaOverview = new System.Windows.Forms.ToolStripButton();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.paTopFull = new System.Windows.Forms.Panel();
            this.toolStripPanel_Buttom.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStripPanel_Top.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.paTopFull.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPanel_Buttom
            // 
            this.toolStripPanel_Buttom.Controls.Add(this.statusStrip);
            resources.ApplyResources(this.toolStripPanel_Buttom, "toolStripPanel_Buttom");
            this.toolStripPanel_Buttom.Name = "toolStripPanel_Buttom";
            this.toolStripPanel_Buttom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel_Buttom.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbStatus,
            this.toolStripStatusLabel1,
            this.lbFiller,
            this.lbLoggedInUser,
            this.lbLoggedInOperatorGroup,
            this.dlOperatorGroup,
            this.lbSpacerSmall1,
            this.dlLanguage,
            this.lbSpacer2,
            this.lbPollingStatus,
            this.lbAlarmCount});
            this.statusStrip.Name = "statusStrip";
            // 
            // lbStatus
            // 
            this.lbStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbStatus.Name = "lbStatus";
            resources.ApplyResources(this.lbStatus, "lbStatus");
            this.lbStatus.Spring = true;
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Spring = true;
            // 
            // lbFiller
            // 
            resources.ApplyResources(this.lbFiller, "lbFiller");
            this.lbFiller.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbFiller.Name = "lbFiller";
            this.lbFiller.Spring = true;
            // 
            // lbLoggedInUser
            // 
            resources.ApplyResources(this.lbLoggedInUser, "lbLoggedInUser");
            this.lbLoggedInUser.AutoToolTip = true;
            this.lbLoggedInUser.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbLoggedInUser.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbLoggedInUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lbLoggedInUser.Margin = new System.Windows.Forms.Padding(0, 3, 1, 2);
            this.lbLoggedInUser.Name = "lbLoggedInUser";
            this.lbLoggedInUser.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            // 
            // lbLoggedInOperatorGroup
            // 
            resources.ApplyResources(this.lbLoggedInOperatorGroup, "lbLoggedInOperatorGroup");
            this.lbLoggedInOperatorGroup.AutoToolTip = true;
            this.lbLoggedInOperatorGroup.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbLoggedInOperatorGroup.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbLoggedInOperatorGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lbLoggedInOperatorGroup.Margin = new System.Windows.Forms.Padding(0, 3, 1, 2);
            this.lbLoggedInOperatorGroup.Name = "lbLoggedInOperatorGroup";
            this.lbLoggedInOperatorGroup.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lbLoggedInOperatorGroup.Click += new System.EventHandler(this.LbLoggedInOperatorGroup_Click);
            // 
            // dlOperatorGroup
            // 
            this.dlOperatorGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dlOperatorGroup.Image = Resources.IMG153_Operatorgroup_16x16;
            resources.ApplyResources(this.dlOperatorGroup, "dlOperatorGroup");
            this.dlOperatorGroup.Margin = new System.Windows.Forms.Padding(1, 2, 1, 0);
            this.dlOperatorGroup.Name = "dlOperatorGroup";
            this.dlOperatorGroup.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OperatorGroup_DropDownItemClicked);
            // 
            // lbSpacerSmall1
            // 
            resources.ApplyResources(this.lbSpacerSmall1, "lbSpacerSmall1");
            this.lbSpacerSmall1.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.lbSpacerSmall1.Name = "lbSpacerSmall1";
            // 
            // dlLanguage
            // 
            this.dlLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dlLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.danskToolStripMenuItem});
            this.dlLanguage.Image = Resources.flag_denmark_16x16;
            resources.ApplyResources(this.dlLanguage, "dlLanguage");
            this.dlLanguage.Name = "dlLanguage";
            this.dlLanguage.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.Language_DropDownItemClicked);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Image = Resources.flag_united_kingdom_16x16;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Tag = "1";
            // 
            // danskToolStripMenuItem
            // 
            resources.ApplyResources(this.danskToolStripMenuItem, "danskToolStripMenuItem");
            this.danskToolStripMenuItem.Name = "danskToolStripMenuItem";
            this.danskToolStripMenuItem.Tag = "0";
            // 
            // lbSpacer2
            // 
            resources.ApplyResources(this.lbSpacer2, "lbSpacer2");
            this.lbSpacer2.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbSpacer2.Name = "lbSpacer2";
            // 
            // lbPollingStatus
            // 
            this.lbPollingStatus.ActiveLinkColor = System.Drawing.Color.Black;
            this.lbPollingStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lbPollingStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbPollingStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbPollingStatus.ForeColor = System.Drawing.Color.Black;
            this.lbPollingStatus.Image = Resources.IMG153_Light_Red_Round_16_n_p;
            this.lbPollingStatus.Name = "lbPollingStatus";
            resources.ApplyResources(this.lbPollingStatus, "lbPollingStatus");
            this.lbPollingStatus.Click += new System.EventHandler(this.LbPollingStatusClick);
            this.lbPollingStatus.MouseEnter += new System.EventHandler(this.LbPollingStatusMouseEnter);
            this.lbPollingStatus.MouseLeave += new System.EventHandler(this.LbPollingStatusMouseLeave);
            // 
            // lbAlarmCount
            // 
            this.lbAlarmCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lbAlarmCount.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lbAlarmCount.Image = Resources.IMG153_Bell_2_Intet_kryds_96pinch_16x16;
            this.lbAlarmCount.Name = "lbAlarmCount";
            resources.ApplyResources(this.lbAlarmCount, "lbAlarmCount");
            this.lbAlarmCount.Click += new System.EventHandler(this.LbAlarmCountClick);
            this.lbAlarmCount.MouseEnter += new System.EventHandler(this.LbAlarmCountMouseEnter);
            this.lbAlarmCount.MouseLeave += new System.EventHandler(this.LbAlarmCountMouseLeave);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Cascade Windows 16 n p.png");
            this.imageList1.Images.SetKeyName(1, "Tile Horizontally 16 n p.png");
            this.imageList1.Images.SetKeyName(2, "Tile Vertically 16 n p.png");
            // 
            // toolStripPanel_Top
            // 
            this.toolStripPanel_Top.Controls.Add(this.mainToolStrip);
            resources.ApplyResources(this.toolStripPanel_Top, "toolStripPanel_Top");
            this.toolStripPanel_Top.Name = "toolStripPanel_Top";
            this.toolStripPanel_Top.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel_Top.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // mainToolStrip
            // 
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddbEditorOverview,
            this.toolStripSeparator10,
            this.toolStripLabel3,
            this.tsbtnLoginOut,
            this.toolStripSeparator1,
            this.toolStripSeparator4,
            this.toolStripLabel2,
            this.tsbtnPersons,
            this.tsbtnGroups,
            this.toolStripSeparator5,
            this.tsbtnTimetables,
            this.tsbtnSecurityTimetables,
            this.tsbtnSpecialDayCalendar,
            this.tsbtnSharedExceptions,
            this.toolStripSeparator6,
            this.tsbtnControlpoints,
            this.tsbtnDASGroups,
            this.tsbtnLocations,
            this.tsbtnIDCardDesign,
            this.tsbtnVideoServer,
            this.tsbtnArea,
            this.toolStripSeparator7,
            this.tsddbOperators,
            this.toolStripSeparator8,
            this.tsbtnSettings,
            this.tsbtnLicense,
            this.toolStripSeparator9,
            this.tsbtnSystemOverview,
            this.tsddbHelp,
            this.toolStripSeparator3,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.tsbtnLog,
            this.tsbtnPollerView,
            this.tsbtnAlarmOverview,
            this.tsbtnControlOverview,
            this.tsbtnAlarmControl,
            this.tsbtnVideoViewer,
            this.tsbtnWebControl,
            this.tsbtnAreaOverview});
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainToolStrip.Layout += new System.Windows.Forms.LayoutEventHandler(this.MainToolStrip_Layout);
            // 
            // tsddbEditorOverview
            // 
            resources.ApplyResources(this.tsddbEditorOverview, "tsddbEditorOverview");
            this.tsddbEditorOverview.Name = "tsddbEditorOverview";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // tsbtnLoginOut
            // 
            this.tsbtnLoginOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnLoginOut, "tsbtnLoginOut");
            this.tsbtnLoginOut.Name = "tsbtnLoginOut";
            this.tsbtnLoginOut.Click += new System.EventHandler(this.ToolStripButtonLogIndUdClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // tsbtnPersons
            // 
            this.tsbtnPersons.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPersons.Image = Resources.IMG153_User_3_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnPersons, "tsbtnPersons");
            this.tsbtnPersons.Name = "tsbtnPersons";
            this.tsbtnPersons.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnGroups
            // 
            this.tsbtnGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnGroups.Image = Resources.IMG153_User_Group_1_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnGroups, "tsbtnGroups");
            this.tsbtnGroups.Name = "tsbtnGroups";
            this.tsbtnGroups.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsbtnTimetables
            // 
            this.tsbtnTimetables.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnTimetables, "tsbtnTimetables");
            this.tsbtnTimetables.Name = "tsbtnTimetables";
            this.tsbtnTimetables.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnSecurityTimetables
            // 
            this.tsbtnSecurityTimetables.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSecurityTimetables.Image = Resources.IMG153_Clock_with_lock_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnSecurityTimetables, "tsbtnSecurityTimetables");
            this.tsbtnSecurityTimetables.Name = "tsbtnSecurityTimetables";
            this.tsbtnSecurityTimetables.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnSpecialDayCalendar
            // 
            this.tsbtnSpecialDayCalendar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSpecialDayCalendar.Image = Resources.IMG153_Calendar_2_Month_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnSpecialDayCalendar, "tsbtnSpecialDayCalendar");
            this.tsbtnSpecialDayCalendar.Name = "tsbtnSpecialDayCalendar";
            this.tsbtnSpecialDayCalendar.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnSharedExceptions
            // 
            this.tsbtnSharedExceptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSharedExceptions.Image = Resources.Date_and_Time_16_h_p8;
            resources.ApplyResources(this.tsbtnSharedExceptions, "tsbtnSharedExceptions");
            this.tsbtnSharedExceptions.Name = "tsbtnSharedExceptions";
            this.tsbtnSharedExceptions.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tsbtnControlpoints
            // 
            this.tsbtnControlpoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnControlpoints.Image = Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnControlpoints, "tsbtnControlpoints");
            this.tsbtnControlpoints.Name = "tsbtnControlpoints";
            this.tsbtnControlpoints.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnDASGroups
            // 
            this.tsbtnDASGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDASGroups.Image = Resources.IMG153_Bell_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnDASGroups, "tsbtnDASGroups");
            this.tsbtnDASGroups.Name = "tsbtnDASGroups";
            this.tsbtnDASGroups.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnLocations
            // 
            this.tsbtnLocations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnLocations.Image = Resources.IMG153_Home_3_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnLocations, "tsbtnLocations");
            this.tsbtnLocations.Name = "tsbtnLocations";
            this.tsbtnLocations.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnIDCardDesign
            // 
            this.tsbtnIDCardDesign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnIDCardDesign.Image = Resources.Contact_16_n_p;
            resources.ApplyResources(this.tsbtnIDCardDesign, "tsbtnIDCardDesign");
            this.tsbtnIDCardDesign.Name = "tsbtnIDCardDesign";
            this.tsbtnIDCardDesign.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnVideoServer
            // 
            this.tsbtnVideoServer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnVideoServer, "tsbtnVideoServer");
            this.tsbtnVideoServer.Name = "tsbtnVideoServer";
            this.tsbtnVideoServer.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnArea
            // 
            this.tsbtnArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnArea, "tsbtnArea");
            this.tsbtnArea.Name = "tsbtnArea";
            this.tsbtnArea.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsddbOperators
            // 
            this.tsddbOperators.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbOperators.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOperators,
            this.tsmiOperatorGroups,
            this.tsmiDepartments});
            this.tsddbOperators.Image = Resources.Hat_16_n_p;
            resources.ApplyResources(this.tsddbOperators, "tsddbOperators");
            this.tsddbOperators.Name = "tsddbOperators";
            // 
            // tsmiOperators
            // 
            this.tsmiOperators.Image = Resources.Hat_16_n_p;
            this.tsmiOperators.Name = "tsmiOperators";
            resources.ApplyResources(this.tsmiOperators, "tsmiOperators");
            this.tsmiOperators.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsmiOperatorGroups
            // 
            this.tsmiOperatorGroups.Image = Resources.IMG153_Operatorgroup_16x16;
            this.tsmiOperatorGroups.Name = "tsmiOperatorGroups";
            resources.ApplyResources(this.tsmiOperatorGroups, "tsmiOperatorGroups");
            this.tsmiOperatorGroups.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsmiDepartments
            // 
            this.tsmiDepartments.Image = Resources.IMG153_Department_16;
            this.tsmiDepartments.Name = "tsmiDepartments";
            resources.ApplyResources(this.tsmiDepartments, "tsmiDepartments");
            this.tsmiDepartments.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tsbtnSettings
            // 
            this.tsbtnSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSettings.Image = Resources.IMG153_Options_3_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnSettings, "tsbtnSettings");
            this.tsbtnSettings.Name = "tsbtnSettings";
            this.tsbtnSettings.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnLicense
            // 
            this.tsbtnLicense.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnLicense.Image = Resources.IMG153_License_16;
            resources.ApplyResources(this.tsbtnLicense, "tsbtnLicense");
            this.tsbtnLicense.Name = "tsbtnLicense";
            this.tsbtnLicense.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tsbtnSystemOverview
            // 
            this.tsbtnSystemOverview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSystemOverview.Image = Resources.IMG153_Info_Round_Blue_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnSystemOverview, "tsbtnSystemOverview");
            this.tsbtnSystemOverview.Name = "tsbtnSystemOverview";
            this.tsbtnSystemOverview.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsddbHelp
            // 
            this.tsddbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpTopics,
            this.tsmiHelpDocumentation,
            this.tsmiRemoteSupport,
            this.toolStripSeparator11,
            this.tsmiHelpAbout});
            this.tsddbHelp.Image = Resources.IMG153_Help_Bubble_16_n_p_16x16;
            resources.ApplyResources(this.tsddbHelp, "tsddbHelp");
            this.tsddbHelp.Name = "tsddbHelp";
            // 
            // tsmiHelpTopics
            // 
            this.tsmiHelpTopics.Image = Resources.Help_Green_16_n_p;
            this.tsmiHelpTopics.Name = "tsmiHelpTopics";
            resources.ApplyResources(this.tsmiHelpTopics, "tsmiHelpTopics");
            this.tsmiHelpTopics.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsmiHelpDocumentation
            // 
            this.tsmiHelpDocumentation.Image = Resources.Books_Untidy_16_n_p;
            this.tsmiHelpDocumentation.Name = "tsmiHelpDocumentation";
            resources.ApplyResources(this.tsmiHelpDocumentation, "tsmiHelpDocumentation");
            this.tsmiHelpDocumentation.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsmiRemoteSupport
            // 
            this.tsmiRemoteSupport.Image = Resources.teamviewer16x16;
            this.tsmiRemoteSupport.Name = "tsmiRemoteSupport";
            resources.ApplyResources(this.tsmiRemoteSupport, "tsmiRemoteSupport");
            this.tsmiRemoteSupport.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // tsmiHelpAbout
            // 
            this.tsmiHelpAbout.Image = Resources.IMG153_Info_Round_Blue_16_n_p_16x16;
            this.tsmiHelpAbout.Name = "tsmiHelpAbout";
            resources.ApplyResources(this.tsmiHelpAbout, "tsmiHelpAbout");
            this.tsmiHelpAbout.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tsbtnLog
            // 
            this.tsbtnLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnLog, "tsbtnLog");
            this.tsbtnLog.Name = "tsbtnLog";
            this.tsbtnLog.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnPollerView
            // 
            this.tsbtnPollerView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPollerView.Image = Resources.IMG153_Poller_16_n_p;
            resources.ApplyResources(this.tsbtnPollerView, "tsbtnPollerView");
            this.tsbtnPollerView.Name = "tsbtnPollerView";
            this.tsbtnPollerView.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnAlarmOverview
            // 
            this.tsbtnAlarmOverview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAlarmOverview.Image = Resources.IMG153_Bell_2_Intet_kryds_96pinch_16x16;
            resources.ApplyResources(this.tsbtnAlarmOverview, "tsbtnAlarmOverview");
            this.tsbtnAlarmOverview.Name = "tsbtnAlarmOverview";
            this.tsbtnAlarmOverview.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnControlOverview
            // 
            this.tsbtnControlOverview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbtnControlOverview, "tsbtnControlOverview");
            this.tsbtnControlOverview.Name = "tsbtnControlOverview";
            this.tsbtnControlOverview.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnAlarmControl
            // 
            this.tsbtnAlarmControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAlarmControl.Image = Resources.DAS11_16x16;
            resources.ApplyResources(this.tsbtnAlarmControl, "tsbtnAlarmControl");
            this.tsbtnAlarmControl.Name = "tsbtnAlarmControl";
            this.tsbtnAlarmControl.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnVideoViewer
            // 
            this.tsbtnVideoViewer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnVideoViewer.Image = Resources.screen16x16;
            resources.ApplyResources(this.tsbtnVideoViewer, "tsbtnVideoViewer");
            this.tsbtnVideoViewer.Name = "tsbtnVideoViewer";
            this.tsbtnVideoViewer.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnWebControl
            // 
            this.tsbtnWebControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnWebControl.Image = Resources.IMG153_World_Wide_Web_16_n_p_16x16;
            resources.ApplyResources(this.tsbtnWebControl, "tsbtnWebControl");
            this.tsbtnWebControl.Name = "tsbtnWebControl";
            this.tsbtnWebControl.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // tsbtnAreaOverview
            // 
            this.tsbtnAreaOverview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAreaOverview.Image = Resources.ViewArea_Icon_16x16;
            resources.ApplyResources(this.tsbtnAreaOverview, "tsbtnAreaOverview");
            this.tsbtnAreaOverview.Name = "tsbtnAreaOverview";
            this.tsbtnAreaOverview.Click += new System.EventHandler(this.OnObjectWindowButtonClicked);
            // 
            // miniToolStrip
            // 
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // paTopFull
            // 
            this.paTopFull.Controls.Add(this.toolStripPanel_Top);
            resources.ApplyResources(this.paTopFull, "paTopFull");
            this.paTopFull.Name = "paTopFull";
            // 
            // Editor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paTopFull);
            this.Controls.Add(this.toolStripPanel_Buttom);
            this.IsMdiContainer = true;
            this.Name = "Editor";
            this.toolStripPanel_Buttom.ResumeLayout(false);
            this.toolStripPanel_Buttom.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStripPanel_Top.ResumeLayout(false);
            this.toolStripPanel_Top.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.paTopFull.ResumeLayout(false);
            this.paTopFull.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
