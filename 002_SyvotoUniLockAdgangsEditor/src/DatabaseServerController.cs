/*
 * Shows a dialog that lists the SQL Server instances found on this PC, each with a coloured status
 * icon, and lets the user either start the selected instance or install the default SQL Server
 * version. Discovery runs on a background task, and list changes are passed to the UI thread
 * through SafeInvoker.Call. While discovery runs, the form's direct child controls are disabled.
 * The starting and installing steps run elevated processes synchronously on the UI thread. The
 * caller reads StartedServer or SingleLocalServer after the dialog closes; an install that settles
 * on one server closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Syvoto.General.Management;
using Syvoto.General.Management.SqlServer;
using Syvoto.General.Management.SqlServer.Types;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.Deployment;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using static Syvoto.General.Management.SystemInfo.Hardware;

namespace Syvoto.UniLock.AdgangsEditor
{
    public class DatabaseServerController : UIBase
    {
        /// <summary>
        /// Set only after the elevated start process for the selected instance has returned; its
        /// return value is not checked.
        /// </summary>
        public SQLInstallation StartedServer { get; private set; }
        /// <summary>
        /// Full server name chosen after a successful install; it is set only just before the
        /// dialog closes with OK.
        /// </summary>
        public string SingleLocalServer { get; private set; }

        /// <summary>
        /// When true, an install whose discovery finds no servers still picks the default instance
        /// name instead of refreshing the list.
        /// </summary>
        readonly bool m_TryDefaultInstanceName;
        /// <summary>
        /// Shared by StartStopServer and OnInstallSqlServer, and reset to null each time it is
        /// closed.
        /// </summary>
        WaitModalDialog m_WaitDialog;

        public DatabaseServerController(bool tryDefaultInstanceName = false)
        {
            InitializeComponent();

            var version = SqlServerInstallerFactory.GetSqlServerName(SqlServerInstallerFactory.GetDefaultSqlServerVersion());

            // These resource texts replace the placeholder texts set by the designer.
            label2.Text = string.Format(UnilockResources.SQL_SERVER_INSTALL_HEADER, version);
            // The download sizes come from GetDownloadSizeText, for example "32, 64" style entries
            // joined by commas.
            lbInstallProcess.Text = string.Format(UnilockResources.SQL_SERVER_INSTALL_PROCESS, version, GetDownloadSizeText());
            m_TryDefaultInstanceName = tryDefaultInstanceName;

            SingleLocalServer = null;

            // Makes the single header-less column fill the list, leaving a few pixels for the
            // border.
            this.lviSQLInstallationList.Columns[0].Width = this.lviSQLInstallationList.Width - 4;
            this.StartedServer = null;

            SetUacButtons(btnStartSelectedServer, btnInstall);

            // On a PC that is not an install PC, the buttons stay disabled for the dialog's
            // lifetime. Enabling only toggles the form's direct children, the group boxes, so
            // these buttons' own Enabled flags are never turned back on.
            if (!AESession.CurrentSession.IsInstallPc)
            {
                this.btnInstall.Enabled = false;
                this.btnRefresh.Enabled = false;
                this.btnStartSelectedServer.Enabled = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The Click handlers are attached here rather than in the designer code, so they exist
            // once the form loads.
            btnStartSelectedServer.Click += StartStopServer;
            btnRefresh.Click += (sender, args) => FillServerList();

            FillServerList();
        }

        void FillServerList()
        {
            // Disabled here on the UI thread; DoFillServerList re-enables them in its finally
            // block.
            Enabling(false);

            Task.Factory.StartNew(() =>
            {
                try
                {
                    DoFillServerList();
                }
                catch (Exception ex)
                {
                    // DoFillServerList catches its own exceptions, so this only traces a failure
                    // that escapes from there.
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message, false, 2));
                }
            });
        }

        void DoFillServerList()
        {
            // The wait dialog is created on the background thread and closed in the finally block,
            // and possibly earlier if an error message is shown.
            var waitDialog = WaitModalDialog.ShowMarqueeScreenCentered(UnilockResources.Global_UniLockNetTitle, UnilockResources.SQL_SERVER_DISCOVERY);
            try
            {
                var info = new SQLServerInstallInformation();

                List<SQLInstallation> sqlServerInstallations;
                var discoveryRes = info.GetSQLServerRegistrations(out sqlServerInstallations);
                var listItems = new ListViewItem[sqlServerInstallations.Count];
                // img is declared outside the loop and is not reset. A state that matches no case
                // keeps the previous item's icon, or yellow for the first item.
                var img = 1;
                for (var i = 0; i < sqlServerInstallations.Count; i++)
                {
                    switch (sqlServerInstallations[i].State)
                    {
                        case SqlServerServiceState.StartPending:
                        case SqlServerServiceState.Running:
                        case SqlServerServiceState.ContinuePending:
                            // Icon indices follow the image list key order: 0 green, 1 yellow, 2
                            // red.
                            img = 0; //green
                            break;

                        case SqlServerServiceState.Stopped:
                        case SqlServerServiceState.StopPending:
                            img = 2; //red
                            break;

                        case SqlServerServiceState.PausePending:
                        case SqlServerServiceState.Paused:
                            img = 1; //yellow
                            break;
                    }
                    // Tag carries the SQLInstallation so the selection handler and StartStopServer
                    // can read its state and service name.
                    listItems[i] = new ListViewItem(sqlServerInstallations[i].DisplayName, img) { Tag = sqlServerInstallations[i] };
                }
                SafeInvoker.Call(new Action(() =>
                {
                    // If discovery returns nothing, the items already shown are kept rather than
                    // cleared.
                    if (listItems.Length > 0)
                    {
                        if (this.lviSQLInstallationList.Items.Count > 0)
                        {
                            this.lviSQLInstallationList.Items.Clear();
                        }

                        this.lviSQLInstallationList.BeginUpdate();
                        this.lviSQLInstallationList.Items.AddRange(listItems);
                        this.lviSQLInstallationList.EndUpdate();
                    }

                    // The button is disabled before the first item is selected. Selecting raises
                    // ItemSelectionChanged, and OnListItemChanged then enables it again if that
                    // item's state allows a start. Because the list sorts ascending, Items[0] is
                    // the first name alphabetically.
                    this.btnStartSelectedServer.Enabled = false;
                    if (this.lviSQLInstallationList.Items.Count > 0)
                    {
                        this.lviSQLInstallationList.Select();
                        this.lviSQLInstallationList.Items[0].Selected = true;
                    }

                    if (!discoveryRes.IsOk)
                    {
                        string message;
                        switch (discoveryRes.Result)
                        {
                            case SqlServerDiscoveryResultEnums.AccessDenied:
                                message = UnilockResources.SQL_SERVER_DISCOVERY_ERROR_UNAUTHORIZED_USER;
                                break;

                            case SqlServerDiscoveryResultEnums.COMException:
                                message = string.Format(UnilockResources.SQL_SERVER_DISCOVERY_ERROR.DefaultEscapeSequences(),
                                                        discoveryRes.Exception.GetHResult(),
                                                        UnilockResources.SQL_SERVER_DISCOVERY_ERROR_COM_EXCEPTION.DefaultEscapeSequences());
                                break;

                            default:
                                message = string.Format(UnilockResources.SQL_SERVER_DISCOVERY_ERROR.DefaultEscapeSequences(), 
                                                        discoveryRes.Exception.GetHResult());
                                break;
                        }
                        // The wait dialog is closed before the error box is shown. The finally
                        // block calls Close again.
                        waitDialog.Close();
                        UMessageBox.Show(message, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("DatabaseServerController::FillServerList  Exception  {0}", ex.ToString());
            }
            finally
            {
                waitDialog.Close();
                // Re-enabling must run on the UI thread, because this code runs on the task's
                // thread.
                SafeInvoker.Call(new Action(() => Enabling(true)), this, null);
            }
        }

        void StartStopServer(object sender, EventArgs e)
        {
            try
            {
                if (lviSQLInstallationList.SelectedItems.Count > 0)
                {
                    // The action is chosen by comparing the sender. Only btnStartSelectedServer's
                    // Click is wired to this handler in this class.
                    bool start = sender == btnStartSelectedServer;
                    m_WaitDialog = WaitModalDialog.ShowMarqueeScreenCentered("SQL Server administration", "SQL Serveren " + (start ? "startes" : "stoppes"));

                    SQLInstallation si = (SQLInstallation)lviSQLInstallationList.SelectedItems[0].Tag;
                    if (start)
                    {
                        // The service is started through an elevated helper process given the
                        // service name. Run blocks the UI thread until it returns.
                        ULElevatedProcessInstaller installer = new ULElevatedProcessInstaller(new UACServiceAdmin(si.ServiceName, true));
                        installer.Run();
                        this.StartedServer = si;
                    }
                    else
                    {
                        si.StopService();
                    }

                    // Refreshes the icons asynchronously, so the list may still be updating when
                    // the wait dialog below closes.
                    FillServerList();

                    if (null != m_WaitDialog)
                    {
                        m_WaitDialog.Close();
                        m_WaitDialog = null;
                    }
                    // Cleared until the refreshed list selects an item and OnListItemChanged
                    // decides again.
                    btnStartSelectedServer.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("DatabaseServerController::StartStopServer  Exception  {0}", ex.ToString());
                if (null != m_WaitDialog)
                {
                    m_WaitDialog.Close();
                    m_WaitDialog = null;
                }
            }
        }

        /// <summary>
        /// Called for both selection and deselection. It recomputes the Start button's enabled
        /// state from the first selected item.
        /// </summary>
        void OnListItemChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            bool enableStartButton = false;

            try
            {
                if (this.lviSQLInstallationList.SelectedItems.Count > 0)
                {
                    var si = this.lviSQLInstallationList.SelectedItems[0].Tag as SQLInstallation;
                    if (null != si)
                    {
                        // A start is offered only for stopped, stop-pending, pause-pending or
                        // paused instances. Running and starting instances leave the button
                        // disabled.
                        enableStartButton = (si.State == SqlServerServiceState.Stopped) || (si.State == SqlServerServiceState.StopPending) ||
                                            (si.State == SqlServerServiceState.PausePending) || (si.State == SqlServerServiceState.Paused);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("DatabaseServerController::OnListItemChanged  Exception  {0}", ex.ToString());
            }
            // Even if the state allows a start, a PC that is not an install PC keeps the button
            // disabled. If an exception occurs, the button also stays disabled.
            this.btnStartSelectedServer.Enabled = enableStartButton && AESession.CurrentSession.IsInstallPc;
        }

        void OnInstallSqlServer( object sender, EventArgs e )
        {
            try
            {
                var defaultSqlServerVersion = SqlServerInstallerFactory.GetDefaultSqlServerVersion();
                var installInfo = new UACSqlServerInstallInfo(defaultSqlServerVersion);
                var uacApp = new ULElevatedProcessInstaller(installInfo);
                // Runs the elevated installer for the default version and waits for its result on
                // the UI thread.
                var installResult = uacApp.Run();
                if (installResult != DatabaseOperation.Result.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DatabaseServerController::OnInstallSqlServer  SQL Server install failed  version={0}  result={1}",
                                                  defaultSqlServerVersion, installResult);
                }
                else
                {
                    // Installing SQL Server may take much time, lets repaint the form
                    System.Windows.Forms.Application.DoEvents();

                    // find the new SQL Server name
                    m_WaitDialog = WaitModalDialog.ShowMarqueeScreenCentered("SQL Server administration", "Finder SQL Servere installeret på denne PC...");

                    var serverList = SQLServer.GetSqlServersLocal();
                    if (null != m_WaitDialog)
                    {
                        m_WaitDialog.Close();
                        m_WaitDialog = null;
                    }

                    // use default server name "machinename\SQLEXPRESS", because SQL server discovery trigger firewall warning on Win10 and Win11
                    var defaultFullName = SQLEntity.GetFullname(Environment.MachineName, installInfo.InstanceName);
                    // Decision order: an empty list with m_TryDefaultInstanceName picks the
                    // default name, and exactly one server picks that server. Any other count
                    // looks for the default name. For example, with two servers where one matches
                    // defaultFullName, that one is chosen. With no servers and the flag false, Any
                    // is false and the list is refreshed instead.
                    if (serverList.Count <= 0 && m_TryDefaultInstanceName)
                    {
                        SyvotoTrace.Tracer.TraceError("DatabaseServerController::OnInstallSqlServer  Empty result from SQL Server discovery  {0}, use default SQL Server name  {1}", serverList.Count, defaultFullName);
                        SelectSqlServerAndCloseDialog(defaultFullName);
                    }
                    else if (serverList.Count == 1)
                    {
                        SelectSqlServerAndCloseDialog(serverList[0].Fullname);
                    }
                    else
                    {
                        var res = serverList.Any(s => s.Fullname == defaultFullName);
                        if (res)
                        {
                            SelectSqlServerAndCloseDialog(defaultFullName);
                        }
                        else
                        {
                            // No server could be picked automatically, so the list is refreshed
                            // and the dialog stays open for the user.
                            SafeInvoker.Call(new Action(FillServerList), this, null);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("DatabaseServerController::OnInstallSqlServer  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Sets the result that the caller reads, then closes the form modally with OK.
        /// </summary>
        void SelectSqlServerAndCloseDialog(string serverFullName)
        {
            SingleLocalServer = serverFullName;
            DialogResult = DialogResult.OK;
            Close();
        }

        void OnClose(object sender, EventArgs e)
        {
            // btnClose has DialogResult.Cancel, so closing this way reports Cancel.
            Close();
        }

        /// <summary>
        /// Only the form's direct children are toggled, which are the two group boxes and the close
        /// button. Controls inside the group boxes keep their own Enabled flags.
        /// </summary>
        void Enabling(bool enabled)
        {
            var childControl = this.Controls.GetEnumerator();
            while (childControl.MoveNext())
            {
                ((Control)childControl.Current).Enabled = enabled;
            }
        }

        static string GetDownloadSizeText()
        {
            // Builds text for the default version only, trying 32-bit and then 64-bit.
            var sqlServer = SqlServerInstallerFactory.GetInfo(SqlServerInstallerFactory.GetDefaultSqlServerVersion());


            var downloadTexts = new List<string>();
            foreach (var osBit in new[] { OSBit.Bit_32, OSBit.Bit_64 })
            {
                var downloadInfo = sqlServer.DownloadInfo(osBit);
                // A bitness that has no download info is left out. If both are missing, the result
                // is an empty string, and one entry gives a single item with no comma.
                if (null != downloadInfo)
                {
                    downloadTexts.Add(string.Format(UnilockResources.DownloadSize, GetBitSize(downloadInfo.OsVersion), downloadInfo.Size));
                }
            }

            return string.Join(", ", downloadTexts);
        }

        static string GetBitSize(OSBit osVersion)
        {
            // Any value other than Bit_64 is reported as 32.
            return osVersion == OSBit.Bit_64 ? 64.ToString() : 32.ToString();
        }

        /// <summary>
        /// Disposes the designer components container before the base class disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseServerController));
            this.lviSQLInstallationList = new System.Windows.Forms.ListView();
            this.colHeaderSQLServer = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnStartSelectedServer = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbInstallProcess = new System.Windows.Forms.Label();
            this.btnInstall = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lviSQLInstallationList
            // 
            this.lviSQLInstallationList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.lviSQLInstallationList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderSQLServer});
            this.lviSQLInstallationList.FullRowSelect = true;
            this.lviSQLInstallationList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lviSQLInstallationList.HideSelection = false;
            this.lviSQLInstallationList.Location = new System.Drawing.Point(9, 46);
            this.lviSQLInstallationList.MultiSelect = false;
            this.lviSQLInstallationList.Name = "lviSQLInstallationList";
            this.lviSQLInstallationList.ShowGroups = false;
            this.lviSQLInstallationList.Size = new System.Drawing.Size(333, 130);
            this.lviSQLInstallationList.SmallImageList = this.imageList1;
            this.lviSQLInstallationList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lviSQLInstallationList.TabIndex = 0;
            this.lviSQLInstallationList.UseCompatibleStateImageBehavior = false;
            this.lviSQLInstallationList.View = System.Windows.Forms.View.Details;
            this.lviSQLInstallationList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnListItemChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Light Green Round 16 n p.png");
            this.imageList1.Images.SetKeyName(1, "Light Yellow Round 16 n p.png");
            this.imageList1.Images.SetKeyName(2, "Light Red Round 16 n p.png");
            // 
            // btnStartSelectedServer
            // 
            this.btnStartSelectedServer.ImageIndex = 0;
            this.btnStartSelectedServer.Location = new System.Drawing.Point(354, 46);
            this.btnStartSelectedServer.Name = "btnStartSelectedServer";
            this.btnStartSelectedServer.Size = new System.Drawing.Size(57, 23);
            this.btnStartSelectedServer.TabIndex = 1;
            this.btnStartSelectedServer.Text = "&Start";
            this.btnStartSelectedServer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStartSelectedServer.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRefresh);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lviSQLInstallationList);
            this.groupBox1.Controls.Add(this.btnStartSelectedServer);
            this.groupBox1.Location = new System.Drawing.Point(9, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 185);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Start SQL Server";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Refresh_16_n_p_16x16;
            this.btnRefresh.Location = new System.Drawing.Point(354, 75);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(57, 24);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "SQL Servere installeret på denne PC:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbInstallProcess);
            this.groupBox2.Controls.Add(this.btnInstall);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(9, 198);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(424, 268);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Installer SQL Server";
            // 
            // lbInstallProcess
            // 
            this.lbInstallProcess.AutoSize = true;
            this.lbInstallProcess.Location = new System.Drawing.Point(6, 94);
            this.lbInstallProcess.Name = "lbInstallProcess";
            this.lbInstallProcess.Size = new System.Drawing.Size(375, 156);
            this.lbInstallProcess.TabIndex = 2;
            this.lbInstallProcess.Text = resources.GetString("lbInstallProcess.Text");
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(157, 52);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(97, 23);
            this.btnInstall.TabIndex = 1;
            this.btnInstall.Text = "&Installer";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.OnInstallSqlServer);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(349, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Her har du mulighed for at installere Microsoft SQL Server 20XX Express.\r\n";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(176, 472);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Luk";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnClose);
            // 
            // DatabaseServerController
            // 
            this.AcceptButton = this.btnStartSelectedServer;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 505);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseServerController";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Installer/Start SQL Server";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code
        /// <summary>
        /// Owns the image list created by the designer; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sorted ascending with single selection, and its ItemSelectionChanged event is wired to
        /// OnListItemChanged in the designer code.
        /// </summary>
        private System.Windows.Forms.ListView lviSQLInstallationList;
        /// <summary>
        /// It is also the form's AcceptButton, so pressing Enter triggers StartStopServer when the
        /// button is enabled.
        /// </summary>
        private System.Windows.Forms.Button btnStartSelectedServer;
        /// <summary>
        /// Holds the green, yellow and red icons at indices 0, 1 and 2, which DoFillServerList
        /// uses.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its Click is wired to OnInstallSqlServer in the designer code.
        /// </summary>
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Its text is replaced in the constructor with the install steps and the download sizes.
        /// </summary>
        private System.Windows.Forms.Label lbInstallProcess;
        private ColumnHeader colHeaderSQLServer;
        /// <summary>
        /// Its Click starts a new background discovery through FillServerList.
        /// </summary>
        private Button btnRefresh;
        private Button btnClose;
    }
}
