/*
 * Provides the database page of the setup dialog: it picks a SQL Server instance and a folder for
 * the database files, then creates, restores, converts, attaches or detaches the system's
 * databases. The button handlers lead into a few workers. OnDbServerSelected creates server
 * logins, starts an asynchronous wait step and then probes the server. CreateDatabase and
 * AttachDatabase hand loader sequences to StartPollerService after SaveConfigurationToRegistry
 * stores the instance and path. Enabling recomputes the action buttons from the service client's
 * system status, and it is run again whenever that status reports a true change while the page is
 * active. The text boxes tbServerInstance and tbDatabasePath are the shared state most operations
 * read, and the validated server object lives in a per-PC cache entry until Closing disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Reflection;
using System.ServiceModel;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Loader.Factory;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.General.Management.Security;
using Syvoto.General.Management.SqlServer;
using Syvoto.General.Management.SqlServer.Exceptions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// Setup panel of type SetupPageDatabase. All database work starts from its own button handlers
    /// and runs on the UI thread, which pumps messages while it waits.
    /// </summary>
    public class SPDatabaseSetup : SetupPanelBase
    {
        /// <summary>
        /// Two minutes in milliseconds: 2 * 60 * 1000 = 120000. It is the timeout given to the
        /// await-connection loader step that OnDbServerSelected starts.
        /// </summary>
        private const int AWAIT_SQL_SERVER_CONNECTION_TIME_OUT_DURATION = 2 /*minutes*/ * 60 /*seconds in a minute*/ * 1000 /*milliseconds in a second*/;
        /// <summary>
        /// Set by OnAwaitSqlServerConnectionComplete when the loader's wait step ends, and polled
        /// by ConnectToDbServer_exe. Because it is auto-reset, each Set releases one wait.
        /// OnDbServerSelected resets it before starting a new wait so that an old signal cannot
        /// release it early.
        /// </summary>
        private readonly AutoResetEvent m_AwaitSqlServerConnection;
        /// <summary>
        /// Only the entry for the current PC is used. It keeps the SQL server object from
        /// validation and any credentials typed into the login dialog.
        /// </summary>
        private readonly DbSetupCache m_DbSettingsCache;
        /// <summary>
        /// Access file picked in HandleFileCheck for conversion. It is kept in this field because
        /// the completion callback HandleConvertDatabase only receives the load result.
        /// </summary>
        private string m_DbFileSelectedForConversion;

        public SPDatabaseSetup(UIBase host)
            : base(host, UniLockObjectType.SetupPageDatabase)
        {
            InitializeComponent();
            // Starts with the action buttons disabled. The enabling helpers read only the system
            // status and the controls, not the fields assigned below, so calling this first is
            // harmless.
            Enabling(false);

            m_AwaitSqlServerConnection = new AutoResetEvent(false);
            m_DbSettingsCache = new DbSetupCache();
            m_DbFileSelectedForConversion = null;
            SetUacButtons(btnDatabaseAttach, btnDatabaseDetach, btnInstallDemoDb, btnImportDb, btnUseExisitingDb);
            // The Tag remembers the last custom folder. Until one is chosen it holds the "none
            // chosen" resource text, which is what the custom branch of UiOnChangeDbFileLocation
            // would show.
            rbCustomFileLocation.Tag = AdgangsEditorResources.Setup_NoneChosen;
        }

        #region Private Properties

        private DbSetupCacheIndex CurrentCacheKey => DbSetupCacheIndex.ForCurrentPC;

        /// <summary>
        /// Looks the entry up on every access, so callers see whatever UpdateDbServer or Closing
        /// last stored in it.
        /// </summary>
        private DbSetupCacheItem CurrentCacheItem => m_DbSettingsCache[CurrentCacheKey];

        #endregion Private Properties

        #region Ui Events

        private void UiOnShowSystemOverview(object sender, EventArgs e)
        {
            WindowManager.ShowNonPersistedChild<SystemOverview>(false);
        }

        /// <summary>
        /// Starts the SQL Browser service first, then lists only local instances. When an instance
        /// is picked and no path is shown yet, the data folder is filled in before
        /// OnDbServerSelected, so the later steps have a storage location. Exceptions are only
        /// traced.
        /// </summary>
        private void UiOnSelectDbServer(object sender, EventArgs e)
        {
            try
            {
                StartSqlBrowserService();

                var handler = new DbServerlist { Filter = ServerListContains.Local };
                handler.ShowDialog();
                if (handler.ServerSelected)
                {
                    // preselect default path for a do not have one set..
                    if (string.IsNullOrEmpty(tbDatabasePath.Text))
                    {
                        tbDatabasePath.Text = GetDataFolder();
                    }

                    OnDbServerSelected(handler.SelectedServerInstance);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::UiOnSelectDbServer  Exception  {ex}");
            }
        }

        /// <summary>
        /// Only when the install/start dialog returns OK with a single local server name is the
        /// path reset to the data folder. That overwrites any custom path, and the server is then
        /// selected just as in the search dialog.
        /// </summary>
        private void UiOnInstallDbServer(object sender, EventArgs e)
        {
            try
            {
                var dlg = new DatabaseServerController(true);
                if (dlg.ShowDialog() == DialogResult.OK &&
                    !string.IsNullOrEmpty(dlg.SingleLocalServer))
                {
                    tbDatabasePath.Text = GetDataFolder();
                    OnDbServerSelected(dlg.SingleLocalServer);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::UiOnInstallDbServer  Exception  {ex}");
            }
        }

        /// <summary>
        /// Returns the configured data folder. When none is configured it logs an error but still
        /// returns the null or empty value, and callers put that straight into the path text box.
        /// </summary>
        private static string GetDataFolder()
        {
            var folder = UnilockFolders.GetFolder(FolderType.Data);
            if (string.IsNullOrEmpty(folder))
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Error getting Data folder for database") );
            }

            return folder;
        }

        /// <summary>
        /// Shared by both location radio buttons. With inStandardLocation set to true, the browse
        /// button is disabled on both branches and the shown path becomes the data folder.
        /// </summary>
        private void UiOnChangeDbFileLocation(object sender, EventArgs e)
        {
            var inStandardLocation = true;

            if (AESession.CurrentSession.IsInstallPc)
            {
                btnSelectDbFile.Enabled = !inStandardLocation;
            }
            else
            {
                btnSelectDbFile.Enabled = false;
            }

            ShowDatabasePath(inStandardLocation == true ? UnilockFolders.GetFolder(FolderType.Data) : rbCustomFileLocation.Tag as string);
        }

        /// <summary>
        /// Opens the browser at the current path when one is shown. On OK the selected folder goes
        /// into both the text box and the custom radio Tag. If that folder already holds the data
        /// database file, the user is offered an immediate attach.
        /// </summary>
        private void UiOnSelectDbDirectory(object sender, EventArgs e)
        {
            using (var dirBrowser = new FolderBrowserDialog())
            {
                dirBrowser.ShowNewFolderButton = true;
                dirBrowser.Description = AdgangsEditorResources.Setup_ChoseDatabaseFolder;
                dirBrowser.ShowNewFolderButton = false;
                dirBrowser.RootFolder = Environment.SpecialFolder.MyComputer;

                if (!string.IsNullOrEmpty(tbDatabasePath.Text))
                {
                    dirBrowser.SelectedPath = tbDatabasePath.Text;
                }

                if (dirBrowser.ShowDialog() == DialogResult.OK)
                {
                    var selectedPath = dirBrowser.SelectedPath.EnsurePathEnding();
                    ShowDatabasePath(selectedPath);
                    rbCustomFileLocation.Tag = selectedPath;

                    // Builds the full data database file path in the chosen folder, using the name
                    // from UTDatabase.
                    var selectedDataDbPath = selectedPath.ConcatPerf(UTDatabase.Instance.DbNameInfo.DataDbName);
                    try
                    {
                        if (File.Exists(selectedDataDbPath))
                        {
                            if (UMessageBox.Show(string.Format(AdgangsEditorResources.Setup_AlreadyADBInFolder, selectedDataDbPath), "", MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Attaches from the selected path as the dialog returned it, not
                                // from the value passed through EnsurePathEnding.
                                AttachDatabase(dirBrowser.SelectedPath);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::UiOnSelectDbDirectory  Exception  {exp}");
                    }
                }
            }
        }


        /// <summary>
        /// The three creation buttons differ only in the install type they pass to
        /// HandleNewDatabase.
        /// </summary>
        private void UiOnCreateNewDemoDatabase(object sender, EventArgs e)
        {
            HandleNewDatabase(DatabaseInstallType.CreateDemoDb);
        }

        private void UiOnCopyOrRestoreDatabase(object sender, EventArgs e)
        {
            HandleNewDatabase(DatabaseInstallType.RestoreFromBackup);
        }

        private void UiOnConvertDatabase(object sender, EventArgs e)
        {
            HandleNewDatabase(DatabaseInstallType.ConvertFromOldDatabase);
        }

        /// <summary>
        /// Stops when the service reports the SQL Server version as obsolete. If the info call
        /// itself returns false, this check is skipped. A database path is then required, because
        /// CreateDatabase copies into that folder.
        /// </summary>
        private void HandleNewDatabase(DatabaseInstallType installType)
        {
            if (ULServiceClient.UniqueInstance.Command.GetSqlServerInfo(out SqlServerInfoMessage sqlServerInfo) && sqlServerInfo.Obsolete)
            {
                UMessageBox.Show(string.Format(UnilockResources.SQL_SERVER_OBSOLETE,
                    sqlServerInfo.VersionName), "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrEmpty(tbDatabasePath.Text))
            {
                UMessageBox.Show(AdgangsEditorResources.Setup_FileLocation, "", MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);
            }
            else
            {
                CreateDatabase(installType);
            }
        }

        /// <summary>
        /// Runs the same obsolete-server check, then requires the data file in StoragePath. Before
        /// attaching, it sets the on-system-ready values: license load on, operator login off, an
        /// attach entry for the operator log, and a copy of the current session. After that it
        /// shows the operator login.
        /// </summary>
        private void UiOnAttachDatabase(object sender, EventArgs e)
        {
            if (ULServiceClient.UniqueInstance.Command.GetSqlServerInfo(out SqlServerInfoMessage sqlServerInfo) && sqlServerInfo.Obsolete)
            {
                UMessageBox.Show(string.Format(UnilockResources.SQL_SERVER_OBSOLETE,
                    sqlServerInfo.VersionName), "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ValidateDatabaseFile())
            {
                Common.CommonClassLib.ULLicense.Instance.LoadLicenseOnSystemReady = true;
                OperatorSession.OperatorLoginOnSystemReady = false;
                OperatorSession.ActionLogOnSystemReady = new dbLogEntry(PollingLogNumber.ADGDatabaseAttached)
                    { OperatorLogObjectType = (long)UniLockObjectType.DatabaseSetup };
                // Stores a cloned session rather than the live SessionInfo object.
                OperatorSession.SessionToUseOnSystemReady = DeepCopyByExpressionTree.Clone(OperatorSession.SessionInfo);

                AttachDatabase(tbDatabasePath.Text);

                ShowOperatorLoginOnSystemReady();
            }
        }

        /// <summary>
        /// Asks for confirmation before detaching. Answering No leaves everything as it is.
        /// </summary>
        private void UiOnDetachDatabase(object sender, EventArgs e)
        {
            if (UMessageBox.Show(AdgangsEditorResources.Setup_AlreadyADBConnection, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                DetachDatabase(false);
            }
        }
        #endregion Ui Events

        /// <summary>
        /// Only a true new value re-enables the page. A false value leaves the controls as they are
        /// until something else calls Enabling.
        /// </summary>
        private void OnSystemInfoChanged(object sender, SystemInfoEventArgs e)
        {
            if (e.NewValue)
            {
                Enabling(true);
            }
        }

        #region SetupPanel Implementation

        /// <summary>
        /// Subscribes while the page is shown and unsubscribes when it is left. Closing calls this
        /// with false so that the status event no longer reaches a closed page.
        /// </summary>
        public override void Activating(bool active)
        {
            try
            {
                if (active)
                {
                    ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged += OnSystemInfoChanged;
                }
                else
                {
                    ULServiceClient.UniqueInstance.SystemStatus.Info.SystemInfoChanged -= OnSystemInfoChanged;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::Activating  Exception  {ex}");
            }
        }

        /// <summary>
        /// Runs through SafeInvoker.Call with this control as target, because it is also reached
        /// from the status event. Each helper ANDs the requested flag with its own status checks,
        /// so passing true never enables a button whose preconditions fail, and passing false
        /// disables all of them.
        /// </summary>
        public override void Enabling(bool enable = true)
        {
            try
            {
                SafeInvoker.Call(() =>
                {
                    EnablingInstallDatabasePanel(enable);
                    UpdateDatabaseAttachment();
                    EnablingServerLocationControls(enable);
                    EnablingInstallPath(enable);
                    EnablingAttachmentButtons(enable);
                }, this);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::Enabling  Exception  {ex}");
            }
        }

        /// <summary>
        /// Fills the server instance and path from the stored defaults, then sets the radio
        /// buttons. IsPopulating stays true while the controls are filled so that DirtyCheck does
        /// nothing. It is cleared before the final DirtyCheck. An exception is traced and Error is
        /// returned.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            var result = UniLockDBResult.OK;

            try
            {
                IsPopulating = true;
                SuspendLayout();

                var defaultParams = new ULDbDefaultSetting();
                ShowServerInstance(defaultParams.Parms.DataInstance);
                ShowDatabasePath(defaultParams.Parms.DataPath);
                // Passes the data folder itself, so when that folder is configured the comparison
                // matches and the default radio button is selected.
                InitDatapathRadioButtons(UnilockFolders.GetFolder(FolderType.Data)); 
                
                ResumeLayout();
                IsPopulating = false;
                DirtyCheck();
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::Populate  Exception  {e}");
                result = UniLockDBResult.Error;
            }

            return result;
        }

        /// <summary>
        /// Always reports OK without storing anything. The instance and path are written by
        /// SaveConfigurationToRegistry while the operations run.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Unsubscribes first, then disposes the cached server object and clears it, so the cache
        /// never keeps a disposed object.
        /// </summary>
        public override void Closing()
        {
            try
            {
                Activating(false);

                if (CurrentCacheItem.ServerObject != null)
                {
                    CurrentCacheItem.ServerObject.Dispose();
                    CurrentCacheItem.ServerObject = null;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::Closing  Exception  {ex}");
            }
        }

        /// <summary>
        /// Repopulates only for database-setup changes, and only while the page has no unsaved
        /// edits, so user input is not overwritten.
        /// </summary>
        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            if ((objectType == UniLockObjectType.DatabaseSetup) && (!IsDirty))
            {
                Populate();
            }
        }

        /// <summary>
        /// Does nothing while Populate fills the controls. Otherwise IsDirty is cleared before the
        /// base check runs.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                IsDirty = false;
                base.DirtyCheck();
            }
        }
        #endregion SetupPanel Implementation

        #region Database2

        /// <summary>
        /// The indicator and text follow the service's database-ready status: Online with the "has
        /// access" text, or Offline with the "has no access" text.
        /// </summary>
        private void UpdateDatabaseAttachment()
        {
            if (ULServiceClient.UniqueInstance.SystemStatus.IsDatabasesReady())
            {
                statusServerConnection.NodeStatus = ULNodeStatus.Online;
                tbSystemStatus.Text = AdgangsEditorResources.Setup_ADGHasAccessToDB;
            }
            else
            {
                statusServerConnection.NodeStatus = ULNodeStatus.Offline;
                tbSystemStatus.Text = AdgangsEditorResources.Setup_ADGHasNotAccessToDB;
            }
        }

        /// <summary>
        /// Stores the instance and path as defaults through ULDbDefaultSetting even when either one
        /// is empty. Empty values are only logged as warnings, and exceptions are traced.
        /// </summary>
        private void SaveConfigurationToRegistry()
        {
            try
            {
                new ULDbDefaultSetting().UpdateDefaultParams(tbServerInstance.Text, tbDatabasePath.Text);

                if (string.IsNullOrEmpty(tbServerInstance.Text))
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Server instance was empty"));
                }

                if (string.IsNullOrEmpty(tbDatabasePath.Text))
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Database path was empty"));
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::SaveConfigurationToRegistry  Exception  {ex}");
            }
        }


        /// <summary>
        /// A null instance is shown as an empty string.
        /// </summary>
        private void ShowServerInstance(string serverInstance)
        {
            tbServerInstance.Text = !string.IsNullOrEmpty(serverInstance) ? serverInstance : string.Empty;
        }

        /// <summary>
        /// Selects the default radio button when the path equals the data folder, and the custom
        /// one otherwise.
        /// </summary>
        private void InitDatapathRadioButtons(string databasePath)
        {
            if (databasePath.IsSamePath(UnilockFolders.GetFolder(FolderType.Data)))
            {
                rbDefaultFileLocation.Checked = true;
                rbCustomFileLocation.Checked = false;
            }
            else
            {
                rbDefaultFileLocation.Checked = false;
                rbCustomFileLocation.Checked = true;
            }
        }

        /// <summary>
        /// Any path other than the data folder is also kept in the custom radio Tag, so the custom
        /// choice can show it again later.
        /// </summary>
        private void ShowDatabasePath(string databasePath)
        {
            tbDatabasePath.Text = !string.IsNullOrEmpty(databasePath) ? databasePath : string.Empty;

            if (databasePath.IsSamePath(UnilockFolders.GetFolder(FolderType.Data)) == false)
            {
                rbCustomFileLocation.Tag = databasePath;
            }
        }

        /// <summary>
        /// Install and search are available only on the install PC, and only while the system is
        /// not ready and both databases are detached. On other PCs they are always disabled.
        /// </summary>
        private void EnablingServerLocationControls(bool enable)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                enable &= !ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady();
                enable &= ULServiceClient.UniqueInstance.SystemStatus.IsBothDatabasesDetached();
                btnInstallDBServer.Enabled = enable;
                btnServerList.Enabled = enable;
            }
            else
            {
                btnInstallDBServer.Enabled = false;
                btnServerList.Enabled = false;
            }
        }

        /// <summary>
        /// Besides a ready database server and two detached databases, the browse button also needs
        /// the custom radio button to be checked.
        /// </summary>
        private void EnablingInstallPath(bool enable)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                enable &= ULServiceClient.UniqueInstance.SystemStatus.IsDBServerReady();
                enable &= ULServiceClient.UniqueInstance.SystemStatus.IsBothDatabasesDetached();

                rbDefaultFileLocation.Enabled = enable;
                rbCustomFileLocation.Enabled = enable;
                btnSelectDbFile.Enabled = enable && rbCustomFileLocation.Checked;
            }
            else
            {
                rbDefaultFileLocation.Enabled = false;
                rbCustomFileLocation.Enabled = false;
                btnSelectDbFile.Enabled = false;
            }
        }

        /// <summary>
        /// New, Copy and Convert need the install PC, a ready database server and both databases
        /// detached.
        /// </summary>
        private void EnablingInstallDatabasePanel(bool enable)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                enable &= ULServiceClient.UniqueInstance.SystemStatus.IsDBServerReady();
                enable &= ULServiceClient.UniqueInstance.SystemStatus.IsBothDatabasesDetached();

                btnImportDb.Enabled = enable;
                btnInstallDemoDb.Enabled = enable;
                btnUseExisitingDb.Enabled = enable;
            }
            else
            {
                btnImportDb.Enabled = false;
                btnInstallDemoDb.Enabled = false;
                btnUseExisitingDb.Enabled = false;
            }
        }

        /// <summary>
        /// Attach needs a ready server, both databases detached and the data file reported as
        /// DetachedAndExist. Detach needs a ready server and at least one attached database.
        /// Example: server ready, both detached, data file DetachedAndExist gives Attach enabled
        /// and Detach disabled. Refresh runs even when a status call threw.
        /// </summary>
        private void EnablingAttachmentButtons(bool enable)
        {
            if (AESession.CurrentSession.IsInstallPc)
            {
                try
                {
                enable &= ULServiceClient.UniqueInstance.SystemStatus.IsDBServerReady();
                var enableAttach = enable;
                enableAttach &= ULServiceClient.UniqueInstance.SystemStatus.IsBothDatabasesDetached();
                enableAttach &= ULServiceClient.UniqueInstance.SystemStatus.Info.DataDBFileExisting == SystemInfoItemStatus.DetachedAndExist;
                btnDatabaseAttach.Enabled = enableAttach;

                var enableDetach = enable;
                enableDetach &= ULServiceClient.UniqueInstance.SystemStatus.IsOneDatabaseAttached();
                btnDatabaseDetach.Enabled = enableDetach;
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::EnableDisableAttachmentButtons  Exception  {ex}");
                }
                Refresh();
            }
            else
            {
                btnDatabaseAttach.Enabled = false;
                btnDatabaseDetach.Enabled = false;
            }
        }

        /// <summary>
        /// The instance text is set first because the later steps read tbServerInstance. When login
        /// creation fails, nothing else happens. Otherwise the await step starts with the 120000 ms
        /// timeout, the defaults are saved, and ConnectToDbServer waits on the event that the await
        /// step's callback sets.
        /// </summary>
        private void OnDbServerSelected(string dbServerInstance)
        {
            tbServerInstance.Text = dbServerInstance;

            if (CreateDbServerLogin(dbServerInstance, SID.LocalSystemAccountName))
            {
                m_AwaitSqlServerConnection.Reset();
                AwaitSqlServerConnection(AELoaderSequenceType.AwaitSqlServerConnection,
                    new List<IAELoaderParam>
                    {
                        new AEAwaitSqlServerConnectionParam(AWAIT_SQL_SERVER_CONNECTION_TIME_OUT_DURATION)
                    },
                    OnAwaitSqlServerConnectionComplete);

                SaveConfigurationToRegistry();
                ConnectToDbServer(dbServerInstance, true);
                ULServiceClient.UniqueInstance.NewServerSelected();
            }
        }
        /// <summary>
        /// Shows a wait dialog and runs an elevated installer that creates server logins for the
        /// current Windows user and the given accounts. Any result other than Succeeded, or any
        /// exception, yields false. The dialog is closed in finally.
        /// </summary>
        private bool CreateDbServerLogin(string dbServerInstance, params string[] accountNames)
        {
            WaitModalDialog waitDlg = null;

            try
            {
                waitDlg = WaitModalDialog.ShowMarqueeScreenCentered(UnilockResources.SQL_SERVER, UnilockResources.SQL_SERVER_CONFIG);
                var loginsInfo = new UACSqlServerLoginsInfo(dbServerInstance, System.Security.Principal.WindowsIdentity.GetCurrent().Name, accountNames);
                if (new ULElevatedProcessInstaller(loginsInfo).Run() == DatabaseOperation.Result.Succeeded)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::CreateDbServerLogin  Exception  {ex}");
            }
            finally
            {
                waitDlg?.Close();
            }

            return false;
        }

        /// <summary>
        /// Stops the service modules before probing the new server. Exceptions from either step are
        /// only traced.
        /// </summary>
        private void ConnectToDbServer(string dbServerInstance, bool askToConnect)
        {
            try
            {
                ULServiceClient.UniqueInstance.StopModules(SystemStopReason.AdgangEditorFormClosing, false);
                ConnectToDbServer_exe(dbServerInstance, askToConnect);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::ConnectToDbServer  Exception  {ex}");
            }
        }

        /// <summary>
        /// Checks connection to SQL Server and controls existence of UniLock databases. If there is an existing databases the user is asked whether or not to attach the database.
        /// If databases can not be attached this is indicated to the service manager. This is done in a separate thread all message queues are pumped while waiting.
        /// This guarantees a responsive gui.
        /// </summary>
        private void ConnectToDbServer_exe(string dbServerInstance, bool askToConnect)
        {
            SQLConnectionExceptionType result;
            var foundExistingDatabases = false;
            var dataDbIsOnline = false;
            var existingDbFilesFolder = (string)null;
            Exception connectException = null;

            try
            {
                // An exception during validation is treated as a timeout and kept, so the error
                // box can show it.
                result = UpdateDbServer(dbServerInstance);
            }
            catch (Exception exp)
            {
                connectException = exp;
                result = SQLConnectionExceptionType.ConnectionTimeOut;
            }

            // first check existence of datadb
            if (result == SQLConnectionExceptionType.None)
            {
                try
                {
                    // Depends on the server object that UpdateDbServer caches only when validation
                    // returns None.
                    dataDbIsOnline = EnsureDatabaseOnline(UTDatabase.Instance.DbNameInfo.SysNameDataDB);
                    // just ensure log is on... but don't evaluate the result
                    EnsureDatabaseOnline(UTDatabase.Instance.DbNameInfo.SysNameLogDB);
                }
                catch (Exception exp)
                {
                    SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::ConnectToDbServer_exe  Exception  {exp}  Data + Log DB");
                    dataDbIsOnline = false;
                    // When bringing either database online throws, an elevated detach runs. Only a
                    // failed detach turns the result into a timeout. After a successful detach the
                    // flow continues as if no database were online.
                    var loginsInfo = UACDatabaseAttachmentManagement.CreateForDetachDatabase(tbServerInstance.Text, System.Security.Principal.WindowsIdentity.GetCurrent().Name, SID.LocalSystemAccountName);
                    if (new ULElevatedProcessInstaller(loginsInfo).Run() != DatabaseOperation.Result.Succeeded)
                    {
                        result = SQLConnectionExceptionType.ConnectionTimeOut;
                    }
                }
            }

            if (result == SQLConnectionExceptionType.None)
            {
                if (dataDbIsOnline)
                {
                    // Existing Databases found
                    existingDbFilesFolder = ULDbSystemInfo.CreateForClient().GetDatabaseDirectory(tbServerInstance.Text, UTDatabase.Instance.DbNameInfo.SysNameDataDB);
                    foundExistingDatabases = true;
                }
                else
                {
                    // try get the data.mdf file direct from the selected folder
                    var dbFilePath = StoragePath.EnsurePathEnding().ConcatPerf(UTDatabase.Instance.DbNameInfo.DataDbName);
                    if (File.Exists(dbFilePath))
                    {
                        var fi = new DirectoryInfo(dbFilePath);
                        if (fi.Parent != null)
                        {
                            existingDbFilesFolder = fi.Parent.FullName;
                        }
                        foundExistingDatabases = true;
                    }
                }
            }

            // wait for Awake from worker thread, pump queue in GUI thread
            while (!m_AwaitSqlServerConnection.WaitOne(TimeSpan.FromMilliseconds(50.0)))
                Application.DoEvents();


            // conditional connect needed databases
            if (foundExistingDatabases)
            {
                var msg = string.Format(AdgangsEditorResources.Setup_ConnectExisting, existingDbFilesFolder);

                // Without askToConnect, found databases are ignored. The only caller,
                // OnDbServerSelected through ConnectToDbServer, passes true.
                foundExistingDatabases = askToConnect ?
                    UMessageBox.Show(msg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes :
                    false;
            }

            // show DB connection result
            try
            {
                if (result == SQLConnectionExceptionType.None)
                {
                    if (foundExistingDatabases)
                    {
                        // Attaches from StoragePath. existingDbFilesFolder is used only in the
                        // prompt text.
                        AttachDatabase(StoragePath);
                    }

                    Enabling(true);
                    return;
                }


                // Any result other than a timeout or a wrong login shows the generic error.
                // connectException stays null unless validation itself threw.
                var msg = result == SQLConnectionExceptionType.ConnectionTimeOut ? AdgangsEditorResources.Setup_SQLConnectionErrorTimeout :
                                result == SQLConnectionExceptionType.WrongLogin ? AdgangsEditorResources.Setup_SQLLoginError :
                                AdgangsEditorResources.Setup_SQLUnknownError;

                UMessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Error, null, UException.Get(connectException));
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::ConnectToDbServer_exe  Exception  {e}");
            }
        }

        /// <summary>
        /// Returns false when the server has no database of that name. Otherwise it calls
        /// ChangeState(true) on an offline database and returns IsOnline read afterwards. The
        /// database object is disposed on return. This throws when no server object is cached.
        /// </summary>
        private bool EnsureDatabaseOnline(string databaseName)
        {
            using (var db = CurrentCacheItem.ServerObject.GetDatabase(databaseName))
            {
                if (db != null)
                {
                    if (!db.IsOnline)
                    {
                        db.ChangeState(true);
                    }
                    return db.IsOnline;
                }
            }

            return false;
        }


        /// <summary>
        /// Releases the wait loop in ConnectToDbServer_exe whatever the load result was.
        /// </summary>
        private void OnAwaitSqlServerConnectionComplete(AELoadResult obj)
        {
            m_AwaitSqlServerConnection.Set();
        }
        /// <summary>
        /// Validates without credentials first, and a timeout returns at once. On a wrong login,
        /// and only if the authentication mode can be read, the login dialog repeats until
        /// validation succeeds or the dialog closes with something other than OK. Working
        /// credentials are cached, and only on None is the server object cached for later use.
        /// </summary>
        private SQLConnectionExceptionType UpdateDbServer(string dbServerInstance)
        {
            SQLLoginMode? authenticationMode;
            const bool createDb = false;
            var sqlConnectionValidation = new SQLConnectionValidation(dbServerInstance);
            var serverFindResult = sqlConnectionValidation.Validate(null, createDb, false);

            if (serverFindResult == SQLConnectionExceptionType.ConnectionTimeOut)
            {
                return serverFindResult;
            }

            if (serverFindResult == SQLConnectionExceptionType.WrongLogin && sqlConnectionValidation.GetAuthenticationMode(out authenticationMode))
            {
                DatabaseLogin databaseLoginDialog;
                
                do
                {
                    databaseLoginDialog = new DatabaseLogin { LoginMode = authenticationMode.Value };
                    databaseLoginDialog.ShowDialog();

                    if (databaseLoginDialog.LoginObject != null)
                    {
                        var creds = databaseLoginDialog.LoginObject;
                        creds.Instance = dbServerInstance;

                        serverFindResult = sqlConnectionValidation.Validate(creds, createDb, false);

                        if (serverFindResult == SQLConnectionExceptionType.None)
                        {
                            CurrentCacheItem.LoginCredentials = creds;
                        }
                    }
                } while (serverFindResult != SQLConnectionExceptionType.None && databaseLoginDialog.DialogResult == DialogResult.OK);
            }

            if (serverFindResult == SQLConnectionExceptionType.None)
            {
                // store connection object so it can be used later for server connection
                CurrentCacheItem.ServerObject = sqlConnectionValidation.ServerObject;
            }

            return serverFindResult;
        }

        /// <summary>
        /// Locks the page, saves the workspace layout and closes the child windows before
        /// detaching. Writing the detach log entry and disabling polling are attempted, and their
        /// failures are ignored. After the modules stop, the elevated detach runs, and on success
        /// the operator is logged out and back on. finally always closes the dialog, re-enables and
        /// unlocks.
        /// </summary>
        private void DetachDatabase(bool silent)
        {
            WaitModalDialog waitDlg = null;
            try
            {
                IsLocked = true;

                waitDlg = WaitModalDialog.ShowMarqueeScreenCentered(AdgangsEditorResources.Setup_Disconnect,
                    AdgangsEditorResources.Setup_DisconnectDatabase);


                // update/store changed files
                Workspace.StoreWorkspaceLayout();

                // CLOSE opens windows
                CloseChildForms(false);

                // pump events to prevent delay trashing DB ..
                Application.DoEvents();

                try
                {
                    // Make logout-entry in DB
                    if (ULServiceClient.UniqueInstance.SystemStatus.Info.LogDBAttachment == SystemInfoItemStatus.DetachedAndExist)
                    {
                        var session = SessionInfo; 
                        var dbLoginLog = new dbLogEntry(PollingLogNumber.ADGDatabaseDetached, session)
                        { OperatorLogObjectType = (long)UniLockObjectType.DatabaseSetup };

                        try
                        {
                            ULServiceClient.UniqueInstance.Data.SaveOperatorLog(dbLoginLog);
                            ULServiceClient.UniqueInstance.Command.SetPollingActive(SessionInfo, PollingStatusEnum.Disable);
                        }
                        catch { }
                    }
                }
                catch (FaultException fe)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("SaveOperatorActionLog: " + fe.Message));
                }

                ULServiceClient.UniqueInstance.StopModules(SystemStopReason.DatabaseDetached, false);

                var loginsInfo = UACDatabaseAttachmentManagement.CreateForDetachDatabase(tbServerInstance.Text, System.Security.Principal.WindowsIdentity.GetCurrent().Name, SID.LocalSystemAccountName);
                if (new ULElevatedProcessInstaller(loginsInfo).Run() == DatabaseOperation.Result.Succeeded)
                {
                    OperatorSession.Logout(LogoutReason.Altering);
                    OperatorSession.Logon(true, false);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::UIOnDetachDatabase  Exception  {ex}");
            }
            finally
            {
                waitDlg?.Close();
                Enabling(true);
                IsLocked = false;
            }
        }


        /// <summary>
        /// Starts the attach-and-configure sequence for the folder with the current instance, the
        /// current Windows user and the local system account.
        /// </summary>
        private void AttachDatabase(string databaseFolder)
        {
            try
            {
                const AELoaderSequenceType sequence = AELoaderSequenceType.AttachDatabaseAndConfigServices;
                var loaderParams = new List<IAELoaderParam> { new AEAttachDatabaseParam(tbServerInstance.Text, databaseFolder, System.Security.Principal.WindowsIdentity.GetCurrent().Name, SID.LocalSystemAccountName) };
                UpdatePollerDbConfigAndReconnectPollerService(sequence, loaderParams);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::AttachDatabase  Exception  {e}");
            }
        }

        /// <summary>
        /// HandleFileCheck chooses the source folder. It may switch a .bak backup to
        /// RestoreFromFile, or it may cancel. The data file name is joined to both the source and
        /// the storage folder, and an existing destination must be confirmed. Each install type
        /// then sets the on-system-ready values its own way and starts a copy/attach or a restore.
        /// </summary>
        private void CreateDatabase(DatabaseInstallType installType)
        {
            var sourceDirectory = (string)null;
            var installFiles = true;

            if (!HandleFileCheck(ref installType, ref sourceDirectory, ref installFiles))
            {
                return;
            }

            if (installFiles)
            {
                var sourceFile = Path.Combine(sourceDirectory, UTDatabase.Instance.DbNameInfo.DataDbName);
                var destinationFile = Path.Combine(StoragePath, UTDatabase.Instance.DbNameInfo.DataDbName);

                if (File.Exists(destinationFile))
                {
                    var msg = string.Format(AdgangsEditorResources.Setup_ReplaceFile, StoragePath);
                    installFiles = UMessageBox.Show(msg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes; // .. also SQL Server will ask.
                    Application.DoEvents(); // Without this the MessageBox sometimes does not disappear
                }

                if (installFiles)
                {
                    switch (installType)
                    {
                        // InstallNoDemo copies and attaches nothing here.
                        case DatabaseInstallType.InstallNoDemo:
                            break;
                        case DatabaseInstallType.CreateDemoDb:
                            Common.CommonClassLib.ULLicense.Instance.LoadLicenseOnSystemReady = false;
                            OperatorSession.OperatorLoginOnSystemReady = false;
                            CreateDb(sourceFile, destinationFile, AELoaderSequenceType.CopyAndAttachDemoDatabase);
                            break;

                        case DatabaseInstallType.RestoreFromBackup:
                            Common.CommonClassLib.ULLicense.Instance.LoadLicenseOnSystemReady = false;
                            OperatorSession.OperatorLoginOnSystemReady = false;
                            CreateDb(sourceFile, destinationFile, AELoaderSequenceType.CopyAndAttachDatabase);
                            break;

                        // Of the handled types, only a restore from a .bak file keeps license
                        // loading and operator login on and queues an attach log entry. The
                        // copy-based types turn both off.
                        case DatabaseInstallType.RestoreFromFile:
                            Common.CommonClassLib.ULLicense.Instance.LoadLicenseOnSystemReady = true;
                            OperatorSession.OperatorLoginOnSystemReady = true;
                            OperatorSession.ActionLogOnSystemReady = new dbLogEntry(PollingLogNumber.ADGDatabaseAttached)
                            { OperatorLogObjectType = (long)UniLockObjectType.DatabaseSetup };
                            HandleDatabaseRestore(sourceDirectory);
                            break;

                        case DatabaseInstallType.ConvertFromOldDatabase:
                            Common.CommonClassLib.ULLicense.Instance.LoadLicenseOnSystemReady = false;
                            OperatorSession.OperatorLoginOnSystemReady = false;
                            // HandleConvertDatabase runs when the copy and attach complete, and it
                            // converts the file chosen in HandleFileCheck.
                            CreateDb(sourceFile, destinationFile, AELoaderSequenceType.CopyAndAttachDemoDatabaseForConversion,
                                HandleConvertDatabase);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Closes all child forms and renews the operator session, logout then logon, before
        /// opening the import form for the stored Access file.
        /// </summary>
        private void HandleConvertDatabase(AELoadResult result)
        {
            DebugInfo.AddMethodInfo("", true, 0);
            WindowManager.ForceCloseAllChildForms();
            OperatorSession.Logout(LogoutReason.Altering);
            OperatorSession.Logon(false, false);

            ConvertDatabase(m_DbFileSelectedForConversion);
        }


        /// <summary>
        /// Checks the service status every 250 ms while pumping messages, at most maxWaitTime / 250
        /// times, which is 20 with the default 5000. It returns true when the service showed as
        /// started before the counter reached that limit.
        /// </summary>
        public static bool WaitForPollerServiceStarted(int maxWaitTime = 5000)
        {
            // first wait for the system to stabilize after Stopping/Connecting/starting
            const int waitInterval = 250;
            var waitCycles = 0;
            var maxWaitCycles = maxWaitTime / waitInterval;
            while (!ULServiceClient.UniqueInstance.SystemStatus.IsPollerServiceStarted())
            {
                if (waitCycles++ >= maxWaitCycles)
                    break;

                Application.DoEvents();
                System.Threading.Thread.Sleep(waitInterval);
            }
            return waitCycles < maxWaitCycles;
        }

        /// <summary>
        /// Restores through an elevated process. On success it runs the database-attached sequence
        /// for StoragePath and clears the buffered activity logs. Any other outcome, including an
        /// exception, ends in the error message box.
        /// </summary>
        private void HandleDatabaseRestore(string sourceDirectory)
        {
            var result = DatabaseOperation.Result.Failed;

            try
            {
                result = CopyDatabaseElevated(sourceDirectory);

                // if success, add to service
                if (result == DatabaseOperation.Result.Succeeded)
                {
                    UpdatePollerDbConfigAndReconnectPollerService(AELoaderSequenceType.DatabaseAttached, 
                        new List<IAELoaderParam> { new AEAttachDatabaseParam(tbServerInstance.Text, StoragePath, SID.LocalSystemAccountName) });
                    UTPollerClient.State.ClearBufferedActivityLogs();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message));
            }

            if (result != DatabaseOperation.Result.Succeeded)
            {
                UMessageBox.Show("Kunne ikke gendanne databasen.\n\nBemærk at der ikke kan restores fra en backup foretaget på en nyere SQL server",
                                 "Fejl ved gendannelse", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false only when the user must stop: the demo file is missing, or no file to
        /// convert was chosen. Demo and conversion use the demo folder as source. For restore, a
        /// file dialog picks the source folder; cancel or an exception set installDb to false but
        /// still return true, so CreateDatabase does nothing.
        /// </summary>
        private bool HandleFileCheck(ref DatabaseInstallType installType, ref string sourceDirectory, ref bool installDb)
        {

            if (installType.HasFlag(DatabaseInstallType.CreateDemoDb) || installType.HasFlag(DatabaseInstallType.ConvertFromOldDatabase))
            {
                sourceDirectory = UnilockFolders.GetFolder(FolderType.DatabaseDemo);
                if (!UTDatabase.Instance.DbNameInfo.DemoFile.Exists)
                {
                    // Show message to user
                    HandleDemoDatabaseDontExists(installType);
                    return false;
                }

                if (installType.HasFlag(DatabaseInstallType.ConvertFromOldDatabase))
                {
                    if (!SelectDBFileToConvert(out string dbFile))
                    {
                        return false;
                    }
                    m_DbFileSelectedForConversion = dbFile;  // Prepare to use with HandleConvertDatabase() method           
                }
            }
            else if (installType.HasFlag(DatabaseInstallType.RestoreFromBackup))
            {
                var fileDialog = new OpenFileDialog
                {
                    CheckFileExists = true,
                    CheckPathExists = true,
                    DefaultExt = AdgangsEditorResources.Setup_MDFExtension,
                    InitialDirectory = tbDatabasePath.Text,
                    Multiselect = false,
                    SupportMultiDottedExtensions = true,
                    Title = AdgangsEditorResources.Setup_ChoseDatabase,
                    Filter = AdgangsEditorResources.Setup_SQLFile
                };

                try
                {
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        var fileInfo = new FileInfo(fileDialog.FileName);
                        sourceDirectory = fileInfo.DirectoryName;

                        // A .bak file is restored by the server instead of copied, so the type is
                        // switched and the caller goes down the restore branch.
                        if (fileInfo.Extension.ToLower().Equals(".bak"))
                        {
                            installType = DatabaseInstallType.RestoreFromFile;
                            return true;
                        }
                    }
                    else
                    {
                        installDb = false;
                    }
                }
                catch (Exception)
                {
                    installDb = false;
                }
            }

            return true;
        }

        /// <summary>
        /// The source folder passes through ToUNCPath before it is handed to the elevated restore.
        /// </summary>
        private DatabaseOperation.Result CopyDatabaseElevated(string sourceDirectory)
        {
            var restoreParams = new UACRestoreDatabase(tbServerInstance.Text, sourceDirectory.ToUNCPath());

            return new ULElevatedProcessInstaller(restoreParams).Run();
        }

        /// <summary>
        /// Builds the message from resource lines. A conversion adds two extra lines between the
        /// opening and closing lines.
        /// </summary>
        private void HandleDemoDatabaseDontExists(DatabaseInstallType installType)
        {
            var dbMissingMessage = new StringBuilder();
            dbMissingMessage.AppendLine(AdgangsEditorResources.Setup_Database1);
            dbMissingMessage.AppendLine();
            if (installType == DatabaseInstallType.ConvertFromOldDatabase)
            {
                dbMissingMessage.AppendLine(AdgangsEditorResources.Setup_Database2);
                dbMissingMessage.AppendLine(AdgangsEditorResources.Setup_Database3);
            }

            dbMissingMessage.AppendLine(AdgangsEditorResources.Setup_Database4);
            dbMissingMessage.AppendLine(AdgangsEditorResources.Setup_Database5);

            UMessageBox.Show(dbMissingMessage.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Starts in C:\ and returns true only for an existing file chosen with OK.
        /// </summary>
        private bool SelectDBFileToConvert(out string selectedDbFile)
        {
            selectedDbFile = null;
            var fileDialog = new OpenFileDialog
            {
                CheckFileExists = true,
                CheckPathExists = true,
                DefaultExt = AdgangsEditorResources.Setup_MDBExtension,
                InitialDirectory = @"C:\",
                RestoreDirectory = true,
                Multiselect = false,
                SupportMultiDottedExtensions = true,
                Title = AdgangsEditorResources.Setup_ChoseMDBFile,
                Filter = AdgangsEditorResources.Setup_AccessFile
            };

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                if(File.Exists(fileDialog.FileName))
                    selectedDbFile = fileDialog.FileName;
            }

            return !string.IsNullOrEmpty(selectedDbFile);
        }

        /// <summary>
        /// Refuses when the source and destination are the same path. Otherwise it starts the given
        /// copy-and-attach sequence and returns true. CreateDatabase does not read the returned
        /// value.
        /// </summary>
        private bool CreateDb(string sourceFile, string destinationFile, AELoaderSequenceType loaderSequenceType, Action<AELoadResult> onComplete = null)
        {
            var result = false;

            if (sourceFile.IsSamePath(destinationFile))
            {
                UMessageBox.Show(AdgangsEditorResources.Setup_CopyNotPossible, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    result = true;

                    var loaderParams = new List<IAELoaderParam>
                    {
                        new AELocalDatabaseCopyAndAttachParam(
                            tbServerInstance.Text,
                            sourceFile.ToUNCPath(),
                            destinationFile,
                            tbDatabasePath.Text,
                            System.Security.Principal.WindowsIdentity.GetCurrent().Name,
                            SID.LocalSystemAccountName)
                    };

                    UpdatePollerDbConfigAndReconnectPollerService(loaderSequenceType, loaderParams, onComplete);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::LoadForEdit  Exception  {ex}");
                }
            }

            return result;
        }

        /// <summary>
        /// An empty StoragePath counts as valid. Otherwise the data file must exist in that folder,
        /// or a warning is shown.
        /// </summary>
        private bool ValidateDatabaseFile()
        {
            var valid = true;

            if (!string.IsNullOrEmpty(StoragePath) &&
                !File.Exists(StoragePath.EnsurePathEnding().ConcatPerf(UTDatabase.Instance.DbNameInfo.DataDbName)))
            {
                UMessageBox.Show(string.Format(AdgangsEditorResources.Setup_NoneValidDatabaseFile, StoragePath), "", MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                valid = false;
            }

            return valid;
        }


        /// <summary>
        /// Saves the defaults first, then starts the loader sequence with its parameters and
        /// optional completion callback. Failures are only traced.
        /// </summary>
        private void UpdatePollerDbConfigAndReconnectPollerService(AELoaderSequenceType loaderSequenceType, List<IAELoaderParam> aeLoaderParams = null, Action<AELoadResult> onComplete = null)
        {
            SaveConfigurationToRegistry();
            try
            {
                StartPollerService(loaderSequenceType, aeLoaderParams, onComplete);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::UpdatePollerDBConfig  Exception  {ex} - WCF communication with ULServiceClient failed!");
            }
        }

        /// <summary>
        /// Opens the import form, hooks its close event, starts the conversion and waits for it.
        /// status becomes true only when an exception occurs, and then the error box is shown.
        /// </summary>
        private void ConvertDatabase(string dbFileToConvert)
        {
            var status = false;
            try
            {

                var importForm = WindowManager.ShowObjectForm(UniLockObjectType.DatabaseImport) as DatabaseImport;

                if (importForm != null)
                {
                    importForm.FormClosed += importForm_FormClosed;

                    importForm.ShowForConvertDatabase(dbFileToConvert);

                    importForm.WaitForImportDone(false);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::ConvertDatabase  Exception  {ex}");
                status = true;
            }
            finally
            {
                if(status)
                    UMessageBox.Show(AdgangsEditorResources.Setup_ConvertDBError,
                                "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the import form closes it is hidden and the operator is logged out.
        /// </summary>
        void importForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            var importForm = sender as DatabaseImport;
            
            if (importForm != null)
            {
                importForm.Visible = false;
            }

            OperatorSession.Logout(LogoutReason.Altering);

        }

        /// <summary>
        /// Shows a wait dialog while the admin service starts SQL Browser. A failure message
        /// appears unless silent is true, and exceptions are traced.
        /// </summary>
        private void StartSqlBrowserService(bool silent = false)
        {
            var modalDialog = WaitModalDialog.ShowMarqueeScreenCentered(UnilockResources.Global_UniLockNetTitle, UnilockResources.START_SQL_SERVER_BROWSER);
            try
            {
                var success = ULServiceAdmin.Instance.StartSQLBrowserService();
                modalDialog.Close();
                if(!silent && !success)
                {
                    UMessageBox.Show(UnilockResources.START_SQL_SERVER_BROWSER_ERROR, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError($"SPDatabaseSetup::StartSqlBrowserService  Exception  {exception}");
            }
            finally
            {
                modalDialog.Close();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Controls of the page. Whether the action buttons are enabled is set by the Enabling
        /// helpers, not here.
        /// </summary>
        private IContainer components;
        private GroupBox grpDatabaseConnect;
        private Button btnDatabaseDetach;
        private Button btnDatabaseAttach;
        private Label label20;
        private GroupBox grpDbCreatePanel;
        private Label label21;
        private PictureBox pictureBox15;
        private Label label19;
        private Label label18;
        private Label label17;
        private Button btnImportDb;
        private Button btnInstallDemoDb;
        private Button btnUseExisitingDb;
        private GroupBox grpDbPathPanel;
        private TextBox tbDatabasePath;
        private Label label7;
        private RadioButton rbDefaultFileLocation;
        private RadioButton rbCustomFileLocation;
        private Button btnSelectDbFile;
        private GroupBox grpDbInstallPanel;
        private TextBox tbSystemStatus;
        private Button btnShowSystemOverview;
        private PictureBox pictureBox12;
        private StatusIndicator statusServerConnection;
        private GroupBox grpSQLServer;
        private Label label22;
        private Button btnInstallDBServer;
        private PictureBox pictureBox8;
        private Label label1;
        private Button btnServerList;
        private TextBox tbServerInstance;
        private Label label10;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;

        /// <summary>
        /// Disposes the component container only when disposing is true, then lets the base release
        /// the rest.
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
        /// Lays out five group boxes from top to bottom (overview, SQL Server, path, create and
        /// connection) and wires each button's Click to its UiOn handler. Both location radio
        /// buttons and the browse button are created invisible, so the path is seen only in the
        /// read-only text box.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SPDatabaseSetup));
            this.grpDatabaseConnect = new GroupBox();
            this.btnDatabaseDetach = new Button();
            this.btnDatabaseAttach = new Button();
            this.label20 = new Label();
            this.grpDbCreatePanel = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label21 = new Label();
            this.pictureBox15 = new PictureBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label19 = new Label();
            this.btnInstallDemoDb = new Button();
            this.label18 = new Label();
            this.btnUseExisitingDb = new Button();
            this.label17 = new Label();
            this.btnImportDb = new Button();
            this.grpDbPathPanel = new GroupBox();
            this.tbDatabasePath = new TextBox();
            this.label7 = new Label();
            this.rbDefaultFileLocation = new RadioButton();
            this.rbCustomFileLocation = new RadioButton();
            this.btnSelectDbFile = new Button();
            this.grpDbInstallPanel = new GroupBox();
            this.tbSystemStatus = new TextBox();
            this.btnShowSystemOverview = new Button();
            this.pictureBox12 = new PictureBox();
            this.statusServerConnection = new StatusIndicator();
            this.grpSQLServer = new GroupBox();
            this.label22 = new Label();
            this.btnInstallDBServer = new Button();
            this.pictureBox8 = new PictureBox();
            this.label1 = new Label();
            this.btnServerList = new Button();
            this.tbServerInstance = new TextBox();
            this.label10 = new Label();
            this.grpDatabaseConnect.SuspendLayout();
            this.grpDbCreatePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox15)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpDbPathPanel.SuspendLayout();
            this.grpDbInstallPanel.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.grpSQLServer.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDatabaseConnect
            // 
            this.grpDatabaseConnect.Controls.Add(this.btnDatabaseDetach);
            this.grpDatabaseConnect.Controls.Add(this.btnDatabaseAttach);
            this.grpDatabaseConnect.Controls.Add(this.label20);
            this.grpDatabaseConnect.Location = new Point(17, 590);
            this.grpDatabaseConnect.Name = "grpDatabaseConnect";
            this.grpDatabaseConnect.Size = new Size(600, 91);
            this.grpDatabaseConnect.TabIndex = 4;
            this.grpDatabaseConnect.TabStop = false;
            this.grpDatabaseConnect.Text = "Database forbindelse";
            // 
            // btnDatabaseDetach
            // 
            this.btnDatabaseDetach.Location = new Point(288, 50);
            this.btnDatabaseDetach.Name = "btnDatabaseDetach";
            this.btnDatabaseDetach.Size = new Size(75, 23);
            this.btnDatabaseDetach.TabIndex = 2;
            this.btnDatabaseDetach.Text = "&Afbryd";
            this.btnDatabaseDetach.UseVisualStyleBackColor = true;
            this.btnDatabaseDetach.Click += new EventHandler(this.UiOnDetachDatabase);
            // 
            // btnDatabaseAttach
            // 
            this.btnDatabaseAttach.Location = new Point(207, 50);
            this.btnDatabaseAttach.Name = "btnDatabaseAttach";
            this.btnDatabaseAttach.Size = new Size(75, 23);
            this.btnDatabaseAttach.TabIndex = 1;
            this.btnDatabaseAttach.Text = "&Forbind";
            this.btnDatabaseAttach.UseVisualStyleBackColor = true;
            this.btnDatabaseAttach.Click += new EventHandler(this.UiOnAttachDatabase);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(10, 22);
            this.label20.Name = "label20";
            this.label20.Size = new Size(526, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Databasen skal forbindes til SQL Serveren. For fx at skifte eller flytte database filen skal forbindelsen afbrydes. ";
            // 
            // grpDbCreatePanel
            // 
            this.grpDbCreatePanel.Controls.Add(this.tableLayoutPanel1);
            this.grpDbCreatePanel.Location = new Point(17, 363);
            this.grpDbCreatePanel.Name = "grpDbCreatePanel";
            this.grpDbCreatePanel.Padding = new Padding(3, 3, 3, 8);
            this.grpDbCreatePanel.Size = new Size(600, 222);
            this.grpDbCreatePanel.TabIndex = 3;
            this.grpDbCreatePanel.TabStop = false;
            this.grpDbCreatePanel.Text = "Opret database i ny installation";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 16);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(594, 198);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label21, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox15, 0, 0);
            this.tableLayoutPanel2.Location = new Point(7, 10);
            this.tableLayoutPanel2.Margin = new Padding(7, 10, 0, 10);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(532, 43);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.Location = new Point(50, 0);
            this.label21.Margin = new Padding(0);
            this.label21.Name = "label21";
            this.label21.Size = new Size(482, 43);
            this.label21.TabIndex = 0;
            this.label21.Text = resources.GetString("label21.Text");
            // 
            // pictureBox15
            // 
            this.pictureBox15.Image = Properties.Resources.Database_Add_32_n_p;
            this.pictureBox15.Location = new Point(0, 0);
            this.pictureBox15.Margin = new Padding(0, 0, 18, 0);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new Size(32, 32);
            this.pictureBox15.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox15.TabIndex = 9;
            this.pictureBox15.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.label19, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnInstallDemoDb, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label18, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnUseExisitingDb, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label17, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnImportDb, 0, 2);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(11, 63);
            this.tableLayoutPanel3.Margin = new Padding(11, 0, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Size = new Size(583, 135);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label19
            // 
            this.label19.Anchor = AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Location = new Point(133, 93);
            this.label19.Margin = new Padding(0, 3, 0, 3);
            this.label19.Name = "label19";
            this.label19.Size = new Size(333, 39);
            this.label19.TabIndex = 5;
            this.label19.Text = "Konverter en database med et andet format,  fx UniLock version 1.0. \r\nDer dannes en logfile med resultatet af konverteringen. Logfilen kan\r\nses under [Indstillinger] [Tøm database].";
            // 
            // btnInstallDemoDb
            // 
            this.btnInstallDemoDb.Anchor = AnchorStyles.Left;
            this.btnInstallDemoDb.Location = new Point(0, 11);
            this.btnInstallDemoDb.Margin = new Padding(0, 0, 18, 0);
            this.btnInstallDemoDb.Name = "btnInstallDemoDb";
            this.btnInstallDemoDb.Size = new Size(115, 23);
            this.btnInstallDemoDb.TabIndex = 0;
            this.btnInstallDemoDb.Text = "&Ny";
            this.btnInstallDemoDb.UseVisualStyleBackColor = true;
            this.btnInstallDemoDb.Click += new EventHandler(this.UiOnCreateNewDemoDatabase);
            // 
            // label18
            // 
            this.label18.Anchor = AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.Location = new Point(133, 54);
            this.label18.Margin = new Padding(0, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new Size(332, 26);
            this.label18.TabIndex = 3;
            this.label18.Text = "Kopierer (restore) en database fra en tidligere installation. Kopier fra fx\r\nen CD-ROM, et USB drev eller anden placering.";
            // 
            // btnUseExisitingDb
            // 
            this.btnUseExisitingDb.Anchor = AnchorStyles.Left;
            this.btnUseExisitingDb.Location = new Point(0, 56);
            this.btnUseExisitingDb.Margin = new Padding(0, 0, 18, 0);
            this.btnUseExisitingDb.Name = "btnUseExisitingDb";
            this.btnUseExisitingDb.Size = new Size(115, 23);
            this.btnUseExisitingDb.TabIndex = 2;
            this.btnUseExisitingDb.Text = "&Kopier";
            this.btnUseExisitingDb.UseVisualStyleBackColor = true;
            this.btnUseExisitingDb.Click += new EventHandler(this.UiOnCopyOrRestoreDatabase);
            // 
            // label17
            // 
            this.label17.Anchor = AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Location = new Point(133, 16);
            this.label17.Margin = new Padding(0, 3, 0, 3);
            this.label17.Name = "label17";
            this.label17.Size = new Size(188, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "Opret en ny database med demo data.";
            // 
            // btnImportDb
            // 
            this.btnImportDb.Anchor = AnchorStyles.Left;
            this.btnImportDb.Location = new Point(0, 101);
            this.btnImportDb.Margin = new Padding(0, 0, 18, 0);
            this.btnImportDb.Name = "btnImportDb";
            this.btnImportDb.Size = new Size(114, 23);
            this.btnImportDb.TabIndex = 4;
            this.btnImportDb.Text = "K&onverter";
            this.btnImportDb.UseVisualStyleBackColor = true;
            this.btnImportDb.Click += new EventHandler(this.UiOnConvertDatabase);
            // 
            // grpDbPathPanel
            // 
            this.grpDbPathPanel.Controls.Add(this.tbDatabasePath);
            this.grpDbPathPanel.Controls.Add(this.label7);
            this.grpDbPathPanel.Controls.Add(this.rbDefaultFileLocation);
            this.grpDbPathPanel.Controls.Add(this.rbCustomFileLocation);
            this.grpDbPathPanel.Controls.Add(this.btnSelectDbFile);
            this.grpDbPathPanel.Location = new Point(17, 278);
            this.grpDbPathPanel.Name = "grpDbPathPanel";
            this.grpDbPathPanel.Size = new Size(600, 80);
            this.grpDbPathPanel.TabIndex = 2;
            this.grpDbPathPanel.TabStop = false;
            this.grpDbPathPanel.Text = "Sti til database";
            // 
            // tbDatabasePath
            // 
            this.tbDatabasePath.Location = new Point(103, 35);
            this.tbDatabasePath.Name = "tbDatabasePath";
            this.tbDatabasePath.ReadOnly = true;
            this.tbDatabasePath.Size = new Size(491, 20);
            this.tbDatabasePath.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(10, 38);
            this.label7.Name = "label7";
            this.label7.Size = new Size(79, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Sti til database:";
            // 
            // rbDefaultFileLocation
            // 
            this.rbDefaultFileLocation.AutoSize = true;
            this.rbDefaultFileLocation.Location = new Point(9, 30);
            this.rbDefaultFileLocation.Name = "rbDefaultFileLocation";
            this.rbDefaultFileLocation.Size = new Size(207, 17);
            this.rbDefaultFileLocation.TabIndex = 2;
            this.rbDefaultFileLocation.TabStop = true;
            this.rbDefaultFileLocation.Text = "Anvend standard placering (anbefales)";
            this.rbDefaultFileLocation.UseVisualStyleBackColor = true;
            this.rbDefaultFileLocation.Visible = false;
            this.rbDefaultFileLocation.Click += new EventHandler(this.UiOnChangeDbFileLocation);
            // 
            // rbCustomFileLocation
            // 
            this.rbCustomFileLocation.AutoSize = true;
            this.rbCustomFileLocation.Location = new Point(243, 30);
            this.rbCustomFileLocation.Name = "rbCustomFileLocation";
            this.rbCustomFileLocation.Size = new Size(53, 17);
            this.rbCustomFileLocation.TabIndex = 3;
            this.rbCustomFileLocation.TabStop = true;
            this.rbCustomFileLocation.Text = "Vælg ";
            this.rbCustomFileLocation.UseVisualStyleBackColor = true;
            this.rbCustomFileLocation.Visible = false;
            this.rbCustomFileLocation.Click += new EventHandler(this.UiOnChangeDbFileLocation);
            // 
            // btnSelectDbFile
            // 
            this.btnSelectDbFile.Image = Properties.Resources.Open_File_or_Folder_16_n_p;
            this.btnSelectDbFile.Location = new Point(300, 27);
            this.btnSelectDbFile.Name = "btnSelectDbFile";
            this.btnSelectDbFile.Size = new Size(90, 23);
            this.btnSelectDbFile.TabIndex = 4;
            this.btnSelectDbFile.Text = "&Gennemse..";
            this.btnSelectDbFile.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSelectDbFile.UseVisualStyleBackColor = true;
            this.btnSelectDbFile.Visible = false;
            this.btnSelectDbFile.Click += new EventHandler(this.UiOnSelectDbDirectory);
            // 
            // grpDbInstallPanel
            // 
            this.grpDbInstallPanel.Controls.Add(this.tbSystemStatus);
            this.grpDbInstallPanel.Controls.Add(this.btnShowSystemOverview);
            this.grpDbInstallPanel.Controls.Add(this.pictureBox12);
            this.grpDbInstallPanel.Controls.Add(this.statusServerConnection);
            this.grpDbInstallPanel.Location = new Point(17, 35);
            this.grpDbInstallPanel.Name = "grpDbInstallPanel";
            this.grpDbInstallPanel.Size = new Size(600, 71);
            this.grpDbInstallPanel.TabIndex = 0;
            this.grpDbInstallPanel.TabStop = false;
            this.grpDbInstallPanel.Text = "Installationsoversigt";
            // 
            // tbSystemStatus
            // 
            this.tbSystemStatus.Location = new Point(103, 31);
            this.tbSystemStatus.Name = "tbSystemStatus";
            this.tbSystemStatus.ReadOnly = true;
            this.tbSystemStatus.Size = new Size(287, 20);
            this.tbSystemStatus.TabIndex = 1;
            // 
            // btnShowSystemOverview
            // 
            this.btnShowSystemOverview.Location = new Point(400, 29);
            this.btnShowSystemOverview.Name = "btnShowSystemOverview";
            this.btnShowSystemOverview.Size = new Size(109, 23);
            this.btnShowSystemOverview.TabIndex = 2;
            this.btnShowSystemOverview.Text = "&Vis systemoversigt";
            this.btnShowSystemOverview.UseVisualStyleBackColor = true;
            this.btnShowSystemOverview.Click += new EventHandler(this.UiOnShowSystemOverview);
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = Properties.Resources.Info_Round_Blue_32_n_p;
            this.pictureBox12.Location = new Point(10, 25);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new Size(32, 32);
            this.pictureBox12.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox12.TabIndex = 24;
            this.pictureBox12.TabStop = false;
            // 
            // statusServerConnection
            // 
            this.statusServerConnection.ColorOffline = Color.Red;
            this.statusServerConnection.ColorOfflineGradient = Color.Red;
            this.statusServerConnection.ColorOnline = Color.FromArgb(0, 192, 0);
            this.statusServerConnection.ColorOnlineGradient = Color.LimeGreen;
            this.statusServerConnection.ColorUnknown = SystemColors.Control;
            this.statusServerConnection.ColorUnknownGradient = SystemColors.ControlLightLight;
            this.statusServerConnection.ColorWaiting = Color.Yellow;
            this.statusServerConnection.ColorWaitingGradient = Color.White;
            this.statusServerConnection.Location = new Point(89, 36);
            this.statusServerConnection.Name = "statusServerConnection";
            this.statusServerConnection.NodeStatus = ULNodeStatus.Unknown;
            this.statusServerConnection.Size = new Size(9, 9);
            this.statusServerConnection.Status = IOPortStatus.Unknown;
            this.statusServerConnection.TabIndex = 0;
            this.statusServerConnection.TabStop = false;
            this.statusServerConnection.Text = "statusIndicator1";
            this.statusServerConnection.Type = IndicatorType.Circle;
            this.statusServerConnection.Waiting = false;
            // 
            // grpSQLServer
            // 
            this.grpSQLServer.Controls.Add(this.label22);
            this.grpSQLServer.Controls.Add(this.btnInstallDBServer);
            this.grpSQLServer.Controls.Add(this.pictureBox8);
            this.grpSQLServer.Controls.Add(this.label1);
            this.grpSQLServer.Controls.Add(this.btnServerList);
            this.grpSQLServer.Controls.Add(this.tbServerInstance);
            this.grpSQLServer.Controls.Add(this.label10);
            this.grpSQLServer.Location = new Point(17, 111);
            this.grpSQLServer.Name = "grpSQLServer";
            this.grpSQLServer.Size = new Size(600, 162);
            this.grpSQLServer.TabIndex = 1;
            this.grpSQLServer.TabStop = false;
            this.grpSQLServer.Text = "SQL Server placering";
            // 
            // label22
            // 
            this.label22.Location = new Point(122, 120);
            this.label22.Name = "label22";
            this.label22.Size = new Size(472, 33);
            this.label22.TabIndex = 5;
            this.label22.Text = "Installer Microsoft SQL Server Express på denne PC.\r\nEr SQL Server installeret vil den blive startet, hvis den mod forventning ikke kører.\r\n";
            // 
            // btnInstallDBServer
            // 
            this.btnInstallDBServer.Image = Properties.Resources.InstallCD;
            this.btnInstallDBServer.Location = new Point(10, 122);
            this.btnInstallDBServer.Name = "btnInstallDBServer";
            this.btnInstallDBServer.Size = new Size(100, 23);
            this.btnInstallDBServer.TabIndex = 4;
            this.btnInstallDBServer.Text = "&Installer/Start";
            this.btnInstallDBServer.TextAlign = ContentAlignment.MiddleLeft;
            this.btnInstallDBServer.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnInstallDBServer.UseVisualStyleBackColor = true;
            this.btnInstallDBServer.Click += new EventHandler(this.UiOnInstallDbServer);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = Properties.Resources.IMG153_Database_Options_32_n_p;
            this.pictureBox8.Location = new Point(10, 25);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(32, 32);
            this.pictureBox8.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 16;
            this.pictureBox8.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new Point(60, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(534, 35);
            this.label1.TabIndex = 0;
            this.label1.Text = "For at UniLock kan køre, skal der være installeret en Microsoft SQL Server på Installations pc'en. UniLock PollerService skaber forbindelse til databasen via SQL Serveren.";
            // 
            // btnServerList
            // 
            this.btnServerList.Image = Properties.Resources.IMG153_Database_16_n_p_16x16;
            this.btnServerList.Location = new Point(400, 78);
            this.btnServerList.Name = "btnServerList";
            this.btnServerList.Size = new Size(90, 23);
            this.btnServerList.TabIndex = 3;
            this.btnServerList.Text = "&Søg..";
            this.btnServerList.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnServerList.UseVisualStyleBackColor = true;
            this.btnServerList.Click += new EventHandler(this.UiOnSelectDbServer);
            // 
            // tbServerInstance
            // 
            this.tbServerInstance.Location = new Point(103, 81);
            this.tbServerInstance.Name = "tbServerInstance";
            this.tbServerInstance.ReadOnly = true;
            this.tbServerInstance.Size = new Size(288, 20);
            this.tbServerInstance.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(10, 84);
            this.label10.Name = "label10";
            this.label10.Size = new Size(90, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Sti til SQL Server:";
            // 
            // SPDatabaseSetup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpDatabaseConnect);
            this.Controls.Add(this.grpDbCreatePanel);
            this.Controls.Add(this.grpDbPathPanel);
            this.Controls.Add(this.grpDbInstallPanel);
            this.Controls.Add(this.grpSQLServer);
            this.Name = "SPDatabaseSetup";
            this.Size = new Size(633, 698);
            this.grpDatabaseConnect.ResumeLayout(false);
            this.grpDatabaseConnect.PerformLayout();
            this.grpDbCreatePanel.ResumeLayout(false);
            this.grpDbCreatePanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.pictureBox15)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.grpDbPathPanel.ResumeLayout(false);
            this.grpDbPathPanel.PerformLayout();
            this.grpDbInstallPanel.ResumeLayout(false);
            this.grpDbInstallPanel.PerformLayout();
            ((ISupportInitialize)(this.pictureBox12)).EndInit();
            this.grpSQLServer.ResumeLayout(false);
            this.grpSQLServer.PerformLayout();
            ((ISupportInitialize)(this.pictureBox8)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
