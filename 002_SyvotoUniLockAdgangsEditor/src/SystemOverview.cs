/*
 * Shows a status window with the system's static setup and live status. On load, static details
 * (version, machines, IPs, folders) are bound once on a background task and written to the
 * controls through SafeInvoker. After the form is shown, a 1-second timer reads the snapshot in
 * ULServiceClient.UniqueInstance.SystemStatus.Info and refreshes the status control, ping times,
 * database fields and status bar. Connection-state events switch the overview button on and off.
 * Closing stops the timer, ends the ping-window subscription under WindowNumber and detaches the
 * event handler.
 */
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using System.IO;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class SystemOverview : UIBase, IPositionedForm, IULForm
    {
        #region Constants and private variables

        /// <summary>
        /// Created in OnShown and ticks on the UI thread every 1000 ms, driving OnUpdateValues.
        /// </summary>
        private Timer m_UpdateTimer;
        /// <summary>
        /// Flips on every tick, so the status-bar image alternates between grey and a red/green
        /// verdict, giving a blinking indicator.
        /// </summary>
        private bool m_ChangeImg;
        /// <summary>
        /// Counts consecutive verdict ticks on which the snapshot time did not change; it stops
        /// rising at 5.
        /// </summary>
        private byte m_ErrorCount;

        /// <summary>
        /// ReadUtcTime of the last processed snapshot, stored on every tick; MinValue until the
        /// first one.
        /// </summary>
        private System.DateTime m_LastSystemInfoTime = System.DateTime.MinValue;

        /// <summary>
        /// Fixed at 83; the setter discards values. It is the key for subscribing and unsubscribing
        /// the ping window.
        /// </summary>
        public override int WindowNumber
        {
            get { return 83; }
            set { }
        }

        #endregion Constants and private variables

        #region UI events

        public SystemOverview()
        {
            InitializeComponent();
            SuspendLayout();
            ResumeLayout(false);
        }
        public override void ForceClose()
        {
            CloseForm();
        }

        /// <summary>
        /// Ping-window subscription comes first. Static info is bound off the UI thread so slow
        /// lookups such as the share check do not block loading.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            ULServiceClient.UniqueInstance.SubscribePingWindow(WindowNumber);
            LoadWindowSettings(UniLockObjectType.SystemStatus);
            base.OnLoad(e);
            SetControlOverviewButtonEnable();
            BindStaticInfoInThread();

            ULServiceClient.UniqueInstance.ConnectionStateChanged += OnConnectionStateChanged;
        }
        /// <summary>
        /// Exceptions inside the task are traced here, because nothing observes the task's result.
        /// </summary>
        private void BindStaticInfoInThread()
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    BindStaticInfo_exe();
                }
                catch (System.Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                }
            });
        }

        /// <summary>
        /// The timer starts only after the form is shown, so updates never touch controls before
        /// they are displayed.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            InitAndStartTimer();
        }

        /// <summary>
        /// The two unsubscriptions sit in separate try blocks, so a failure in the first still
        /// detaches the event handler and still reaches base.OnClosing.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                m_UpdateTimer.Stop();
                ULServiceClient.UniqueInstance.UnsubscribePingWindow(WindowNumber);
            }
            catch (System.Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.Message));
            }

            try
            {
                ULServiceClient.UniqueInstance.ConnectionStateChanged -= OnConnectionStateChanged;
            }
            catch (System.Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.Message));
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// The event can arrive from another thread, so the button update goes through SafeInvoker;
        /// an InvalidOperationException from that call is ignored.
        /// </summary>
        private void OnConnectionStateChanged()
        {
            try
            {
                SafeInvoker.Call(new System.Action(SetControlOverviewButtonEnable), this);
            }
            catch (System.InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Redraws the ping fields at once instead of waiting for the next tick.
        /// </summary>
        private void OnResetPing(object sender, System.EventArgs e)
        {
            ULServiceClient.UniqueInstance.PingResult.Reset();
            UpdatePingTimes();
        }

        /// <summary>
        /// Does nothing until the service has read a snapshot (ReadUtcTime is still MinValue).
        /// </summary>
        private void OnUpdateValues(object sender, System.EventArgs e)
        {
            SystemStatusInfoAE systemStats = ULServiceClient.UniqueInstance.SystemStatus.Info;
            if (systemStats.ReadUtcTime == System.DateTime.MinValue)
            {
                return;
            }

            try
            {
                // Must run before m_LastSystemInfoTime is overwritten, because it compares against
                // the previous tick's time.
                UpdateButtomStatusBarImage(systemStats);
                UpdatePingTimes();
                UpdateSystemInfo(systemStats);
                UpdateDatabaseArea(systemStats);
                UpdateButtomStatusBar(systemStats);
                m_LastSystemInfoTime = systemStats.ReadUtcTime;
            }
            catch (System.Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.Message));
            }
            finally
            {
                // Runs in finally so the status control repaints even if an update step throws.
                unilockSystemInfo.Refresh();
            }
        }

        private void OnShowHardwareOverview(object sender, System.EventArgs e)
        {
            // Operators without rights to this object type get a warning instead of the overview.
            if (OperatorSession.CurrentSession.Permissions.HasAccessToObject(UniLockObjectType.EmbeddedHwPacketExtension))
            {
                WindowManager.ShowNonPersistedChild<PollerOverview>(false);
            }
            else
            {
                ShowMessageBox(AdgangsEditorResources.ObjectOperators_Warning4);
            }
        }

        #endregion UI events

        #region Private methods


        private void SetControlOverviewButtonEnable()
        {
            // Enabled only when the system reports ready and an operator is logged in.
            btnControlPointOverview.Enabled = ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady() &&
                                              OperatorSession.OperatorLoggedIn;
        }

        private void InitAndStartTimer()
        {
            m_UpdateTimer = new Timer
            {
                Interval = 1000
            };
            m_UpdateTimer.Tick += OnUpdateValues;

            m_UpdateTimer.Start();
        }

        private void UpdatePingTimes()
        {
            Syvoto.UniLock.Common.Types.DataContracts.Structs.PingPollerServiceResult pingResult =
                ULServiceClient.UniqueInstance.PingResult;
            tbPing.Text = FormatUtils.FormatPingTime(pingResult.CurrentPollingTime);
            tbPingMin.Text = FormatUtils.FormatPingTime(pingResult.MinPollingTime);
            tbPingMax.Text = FormatUtils.FormatPingTime(pingResult.MaxPollingTime);
        }

        /// <summary>
        /// On grey ticks it only sets the grey image. On the next tick it compares the snapshot
        /// time with the one stored a tick earlier. A stale time is still shown green while
        /// m_ErrorCount is below 5; a fresh time resets the count. Example: six stale verdict ticks
        /// in a row give counts 1 to 5 shown green, then red on the sixth, and red stays until the
        /// time changes.
        /// </summary>
        private void UpdateButtomStatusBarImage(SystemStatusInfoAE systemStats)
        {
            if (m_ChangeImg)
            {
                bool isUnchanged = systemStats.ReadUtcTime == m_LastSystemInfoTime;
                if (isUnchanged)
                {
                    if (m_ErrorCount < 5)
                    {
                        m_ErrorCount++;
                        isUnchanged = false;
                    }
                }
                else
                {
                    m_ErrorCount = 0;
                }

                tbCurrentCheck.Image = isUnchanged
                    ? Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Light_Red_Round_16_n_p
                    : Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Light_Green_Round_16_n_p;

                m_ChangeImg = false;
            }
            else
            {
                tbCurrentCheck.Image = Syvoto.UniLock.AdgangsEditor.Properties.Resources.Light_Grey_Round_16_n_p;
                m_ChangeImg = true;
            }
        }

        private void UpdateButtomStatusBar(SystemStatusInfoAE systemStats)
        {
            // The snapshot's UTC read time is converted to local time and shown as hours, minutes
            // and seconds.
            tbCurrentCheck.Text = $"Sidst opdateret: {FormatUtils.FormatTime_HMS(systemStats.ReadUtcTime.ToLocalTime())}";
        }

        private void UpdateDatabaseArea(SystemStatusInfoAE systemStats)
        {
            tbDBServerInstanceName.Text = systemStats.DBServerInstanceName;
            tbDataDBFileName.Text = systemStats.DataDBFileName;
            tbLogDBFileName.Text = systemStats.LogDBFileName;
            tbPictureFolder.Text = systemStats.PictureFolder;
        }

        private void UpdateSystemInfo(SystemStatusInfoAE systemStats)
        {
            // Set to Ok on every processed snapshot. The other indicators are copied from the
            // snapshot, with PollerServiceStatus taken from PollerServiceReady.
            unilockSystemInfo.AccessEditorStatus = SystemInfoItemStatus.Ok;
            unilockSystemInfo.EditorToPollerConnection = systemStats.EditorToPollerConnection;
            unilockSystemInfo.PollerServiceStatus = systemStats.PollerServiceReady;
            unilockSystemInfo.PollerToDBServerConnection = systemStats.PollerToDBServerConnection;
            unilockSystemInfo.DBServerStatus = systemStats.DBServerStatus;
            unilockSystemInfo.DataDBAttachment = systemStats.DataDBAttachment;
            unilockSystemInfo.LogDBAttachment = systemStats.LogDBAttachment;
            unilockSystemInfo.DataDBFileExisting = systemStats.DataDBFileExisting;
            unilockSystemInfo.LogDBFileExisting = systemStats.LogDBFileExisting;
            unilockSystemInfo.HWPollingStatus = systemStats.HWPollingStatus;
        }
        #endregion private methods

        #region Info bindings

        private string GetAEMachineHost()
        {
            return $"{System.Environment.MachineName.ToUpper()} (Denne pc)";
        }

        private string GetPollerMachineHost()
        {
            // Both names are lowercased for a case-insensitive match. For example, "Server01"
            // against machine "SERVER01" gives "SERVER01 (Denne pc)". An IP-address host never
            // equals the machine name, so it gets no marker.
            string serverName = AESession.CurrentSession.ClientConfig.ServiceHostAddress.ToLower();

            string myMachine = System.Environment.MachineName.ToLower();

            if (!serverName.Equals(myMachine))
            {
                return serverName.ToUpper();
            }
            else
            {
                return serverName.ToUpper() + " (Denne pc)";
            }
        }

        private string GetSharedFolder()
        {
            // Falls back to the "not shared" resource text; the out value is used only when the
            // share check returns true.
            string shareName = AdgangsEditorResources.Global_FolderNotShared;
            string result;
            if (ULServiceAdmin.Instance.IsProgramFolderShared(out result))
            {
                shareName = result;
            }
            return shareName;
        }

        private void BindStaticInfo_exe()
        {
            // Called from the background task, so all control writes and the getters below run
            // inside one SafeInvoker call on this form.
            SafeInvoker.Call(new System.Action(() =>
            {
                lbVersion.Text = ConfigUtils.GetProgramMajorAndMinorVersion();
                lblBuildNumber.Text = ConfigUtils.GetProgramBuildNumber().ToString();
                lblRevision.Text = GetRevision();

                tbAELocation.Text = GetEditorLocation();
                tbAEPCName.Text = GetAEMachineHost();
                tbClientIp.Text = GetClientIP();
                tbSharedProgramFolder.Text = GetSharedFolder();

                tbPollerPCName.Text = GetPollerMachineHost();
                tbServiceIp.Text = GetServiceIp();

                // The poller's install and data directories come from PollerIntallInfo, not from
                // the service connection.
                var info = new PollerIntallInfo();
                tbPollerLocation.Text = info.InstallDirecotry;
                tbProgramDataFolder.Text = info.DataDirectory;
            }), this);
        }

        private static string GetRevision()
        {
            // The program revision is shown as a year-month-day date.
            return FormatUtils.FormatTime_YMD(ConfigUtils.GetProgramRevision());
        }

        private static string GetServiceIp()
        {
            return ULServiceClient.UniqueInstance.ServiceHostAddress;
        }

        private static string GetClientIP()
        {
           return ULServiceClient.UniqueInstance.ClientAddress;
        }

        private static string GetEditorLocation()
        {
            // GetDirectoryName can return null, and that null is returned unchanged.
            string exeLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // For a UNC path only the server part is uppercased. Example: "\\srv\share\app" finds
            // the next backslash at index 5, takes "\\srv" and returns "\\SRV\share\app"; without
            // a second backslash the path stays as is.
            if (exeLocation != null && exeLocation.StartsWith(@"\\"))
            {
                int secondBackSlashIndex = exeLocation.IndexOf('\\', 2);
                if (secondBackSlashIndex > 0)
                {
                    string machineName = exeLocation.Substring(0, secondBackSlashIndex);
                    exeLocation = exeLocation.Replace(machineName, machineName.ToUpper());
                }
            }

            return exeLocation;
        }
        #endregion Info bindings
    }
}
