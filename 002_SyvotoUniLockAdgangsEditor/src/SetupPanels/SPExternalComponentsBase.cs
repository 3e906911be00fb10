/*
 * A settings panel that lists the external files a camera manufacturer's video components need,
 * shows which of them pass verification, and starts a separate elevated download for the ones that
 * fail. The constructor takes an IExternalComponentVerifier, which supplies the manufacturer name,
 * the required file list, the per-file checks and the download source and target. A subclass
 * passes itself as ISPExternalComponents to StartDownload and AwaitDownload, and its
 * WaitOnDownloaded event is the shared marker that a download is running. A download thread
 * signals that event when the installer finishes, and a watcher thread waits on it, refreshes the
 * grid, runs the subclass's success hook and clears the marker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.ExternalComponents;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.UniLockVideo;


namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {

    /// <summary>
    /// Base panel for external components; subclasses wire the button clicks and implement
    /// ISPExternalComponents.
    /// </summary>
    public class SPExternalComponentsBase : SetupPanelBase {

        /// <summary>
        /// Set only by the full constructor; every grid refresh, text and download step reads the
        /// file list and checks from it.
        /// </summary>
        private readonly IExternalComponentVerifier m_Verifier;
        /// <summary>
        /// Watcher thread started by AwaitDownload; before a new one is started, any previous one
        /// is joined or aborted.
        /// </summary>
        private Thread m_UpdateThread;
        /// <summary>
        /// Written by the download thread after the installer returns Ok, and read by the watcher
        /// thread after the event is signalled, so the watcher sees the result of the finished run.
        /// </summary>
        private bool m_DownloadSuccessful;

        #region Constructors/Destructor

        /// <summary>
        /// Designer constructor: only the controls are created, m_Verifier stays null and the grid
        /// columns are not set up.
        /// </summary>
        public SPExternalComponentsBase() {
            this.InitializeComponent();
        }

        public SPExternalComponentsBase(UIBase host,
                                        UniLockObjectType objectType,
                                        IExternalComponentVerifier verifier)
            : base(host, objectType, null) {

            this.InitializeComponent();
            m_Verifier = verifier;

            // The grid columns are built before any rows can be added by UpdateGrid.
            SetupGrid();

            // Init SP with disabled button(s).
            Enabling(false);

            // Show button(s) as UAC bitmaps.
            SetUacButtons(new[] {
                                     DownloadButton,
                                })
                ;

            // Set specific cameratype details for this SP.
            if (objectType==UniLockObjectType.IPCamera) {
                // The icon depends on the object type; any other type leaves pb_Icon without an
                // image.
                pb_Icon.Image = Properties.Resources.milestone48;
            }
            else if (objectType==UniLockObjectType.OnvifCamera) {
                pb_Icon.Image = Properties.Resources.Onvif48x48;
            }

            // Every later text reuses this group box caption; for example, with manufacturer name
            // "X", the download button reads "&Download X komponenter", and the ampersand makes
            // the next letter the button's access key.
            gb_ExternalComponents.Text = $"{m_Verifier.ManufacturerName} komponenter";
            l_Description.Text = $"For at kunne vise video streaming og afspilning fra {m_Verifier.ManufacturerName} videoserver, er nedenstående eksterne komponenter påkrævet. Disse komponenter er ikke en del af UniLock installationen og skal hentes separat fra Uniteks hjemmeside.\r\n\r\nManglende komponenter eller komponenter med forkert fil dato og/eller -version er markeret med rødt kryds.";
            UpdateButton.Text = $"&Verificer {gb_ExternalComponents.Text}";
            DownloadButton.Text = $"&Download {gb_ExternalComponents.Text}";

            l_Notice.Text = $"Når {m_Verifier.ManufacturerName} komponenterne er opdateret fra Syvoto's hjemmeside, skal alle åbne Adgangseditor'er genstartes før ændringen træder i kraft.";
        }

        #endregion

        #region Overrides of SPBase

        /// <summary>
        /// Enables or disables both buttons together; any exception from the invoke is swallowed.
        /// </summary>
        public override void Enabling(bool enable = true) {
            try {
                Action a = () => {
                    b_Download.Enabled = enable;
                    b_Update.Enabled = enable;
                };
                SafeInvoker.Call(a, this);
            }
            catch {
                // Do nothing.
            }
        }

        /// <summary>
        /// The panel has no database data of its own, so reading and saving report OK without doing
        /// anything.
        /// </summary>
        public override UniLockDBResult PopulateReadOnly() {
            return UniLockDBResult.OK;
        }

        public override UniLockDBResult Persist() {
            return UniLockDBResult.OK;
        }

        public override void Closing() {
        }

        protected override void DirtyCheck() {
            // Not used.
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposed so subclasses can attach their Click handlers.
        /// </summary>
        protected Button UpdateButton => b_Update;

        protected Button DownloadButton => b_Download;

        /// <summary>
        /// Rebuilds the grid columns from GetComponentsGrid, then adjusts the fixed header rows:
        /// the group-by row is hidden, and the column manager row allows resizing but not
        /// reordering or sorting.
        /// </summary>
        protected void SetupGrid() {
            var setup = GetComponentsGrid();

            ulx_Components.Columns.Clear();
            ulx_Components.ReadOnly = setup.ReadOnly;
            ulx_Components.AllowCellNavigation = setup.AllowCellNavigation;
            ulx_Components.DataRowTemplate = setup.DataRowTemplate;
            ulx_Components.InitColumnSetups(setup.UniLockColumns, true, true);
            ulx_Components.SelectionMode = SelectionMode.None;

            foreach (Xceed.Grid.Row row in ulx_Components.FixedHeaderRows) {
                if (row is Xceed.Grid.GroupByRow)
                    row.Visible = false;

                if (row is Xceed.Grid.ColumnManagerRow) {
                    (row as Xceed.Grid.ColumnManagerRow).AllowColumnResize = true;
                    (row as Xceed.Grid.ColumnManagerRow).AllowColumnReorder = false;

                    (row as Xceed.Grid.ColumnManagerRow).VerticalAlignment = Xceed.Grid.VerticalAlignment.Middle;
                    (row as Xceed.Grid.ColumnManagerRow).Height = 21;

                    (row as Xceed.Grid.ColumnManagerRow).AllowSort = false;

                    // Header cells are centred vertically as well as the row itself.
                    foreach (Xceed.Grid.ColumnManagerCell i in (row as Xceed.Grid.ColumnManagerRow).Cells)
                        i.VerticalAlignment = Xceed.Grid.VerticalAlignment.Middle;
                }
            }
        }

        /// <summary>
        /// Builds three columns: status icon, file name ("Fil") and version. UpdateGrid fills each
        /// row's values in this same order.
        /// </summary>
        private ULXceedGridSetup GetComponentsGrid() {
            IULXceedColumnFactory xceedColumnFactory = new ULXceedColumnFactory();

            var uniLockColumns = new List<ULXceedColumn> {
                xceedColumnFactory.GetIconColumn("OkColumn", -1),
                xceedColumnFactory.GetTextColumn("NameColumn", "Fil", Xceed.Grid.SortDirection.None, ColumnSizeType.Dynamic, 50, 50, -1),
                xceedColumnFactory.GetTextColumn("VersionColumn", "Version", Xceed.Grid.SortDirection.None, ColumnSizeType.Char, 0, 50, -1)
            };

            // The row template gets one default cell template per column, bound by the column's
            // field name.
            DataRowTemplate dataRowTemplate = DataRowTemplateFactory.Get(uniLockColumns.Select(c => new DefaultDataCellTemplate { FieldName = c.FieldName }).Cast<IDataCellTemplate>().ToList(), true);

            return new ULXceedGridSetup(uniLockColumns, dataRowTemplate, true);
        }

        /// <summary>
        /// Clears the grid and refills it from the verifier, showing a wait dialog meanwhile.
        /// UpdateGrid is called both from button handlers and from the watcher thread in
        /// AwaitDownload; either way the work goes through SafeInvoker.Call with this control.
        /// </summary>
        protected void UpdateGrid() {
            Action a = () => {
                WaitModalDialog dlg = null;

                try {
                    dlg = WaitModalDialog.ShowMarquee(Host.Text, "Indlæser data...", Host);
                    ulx_Components.RemoveAllRows();

                    // With no required files, the grid stays empty after the clear.
                    if (m_Verifier.RequiredFiles.Count>0) {
                        // Failing files are listed first; for example, with required files A (ok),
                        // B (missing) and C (ok), the rows come out as B, A, C. Each file is
                        // verified once per FindAll and once more for its icon.
                        var data = new List<UFileVersionInfo>(); {
                            // Not verified first in list
                            data.AddRange(m_Verifier.RequiredFiles.FindAll(n => ! m_Verifier.VerifyRequiredFile(n.Name)));
                            // Verified on bottom of list
                            data.AddRange(m_Verifier.RequiredFiles.FindAll(n => m_Verifier.VerifyRequiredFile(n.Name)));
                        }

                        // Row values go icon, name, version, matching the column order from
                        // GetComponentsGrid; the icon is a green check for a verified file and a
                        // red cross otherwise.
                        foreach (var d in data) {
                            var row = ulx_Components.CreateAndAddRow(new DataRowValues(new[] {
                                new DataCellValues(d.Name, new object[] {
                                m_Verifier.VerifyRequiredFile(d.Name) ? Properties.Resources.IMG153_Green_Checkmark_16x16_n_p : Properties.Resources.IMG153_Red_Delete_16_n_p,
                                        d.Name,
                                        d.ProductVersion
                                    })
                            }));
                            row.EndEdit();
                        }
                    }
                }
                catch {
                    // Don't care..
                }
                finally {
                    // Any exception while filling the grid is ignored, but the wait dialog is
                    // still closed.
                    dlg?.Close();
                }
            };
            SafeInvoker.Call(a, this);
        }

        /// <summary>
        /// Starts the download of unverified files on a new thread and then starts watching for it
        /// to finish. The instance's WaitOnDownloaded marks a download in progress: it is created
        /// here and cleared by the watcher started in AwaitDownload.
        /// </summary>
        protected void StartDownload(ISPExternalComponents instance) {
            WaitModalDialog dlg = null;
            try {
                // Reset so that an earlier successful run does not count for this one.
                m_DownloadSuccessful = false;
                dlg = WaitModalDialog.ShowMarquee(Host.Text, "Forbereder download...", Host);

                // Check if a download helper form is already running. If so, don't allow download to start.
                var formTitle = $"UniLock - download {gb_ExternalComponents.Text}";

                // The same title is later passed to the download starter, so this lookup and the
                // helper window share it.
                var serverForm = new WindowsEnumerator().GetDotNetWindowFromTitle(formTitle);

                // If every file already verifies, the user is told no download is needed, even
                // when a download is also running.
                if (m_Verifier.VerifyRequiredFiles()) {
                    dlg.Close();
                    UserMessage = new Message($"{gb_ExternalComponents.Text}:\u000BDownload ikke påkrævet.",
                                              buttons: MessageBoxButtons.OK,
                                              icon: MessageBoxIcon.Asterisk);
                    ShowUserMessage();
                    return;
                }

                // A non-null event means this panel type has a download in progress; a window with
                // the helper's title means one is running anyway.
                if (instance.WaitOnDownloaded != null || serverForm != null) {
                    dlg.Close();
                    UserMessage = new Message($"{gb_ExternalComponents.Text}:\u000BDownload allerede startet.",
                                              buttons: MessageBoxButtons.OK,
                                              icon: MessageBoxIcon.Asterisk);
                    ShowUserMessage();
                    return;
                }

                var filesForDownload = new List<UFileVersionInfo>(); {
                    filesForDownload.AddRange(m_Verifier.RequiredFiles.FindAll(n => !m_Verifier.VerifyRequiredFile(n.Name)));
                }

                // If no single file fails verification, no thread starts and the method ends
                // without a message.
                if (filesForDownload.Count>0) {
                    // Created before the thread starts, so a second click hits the check above and
                    // AwaitDownload below sees the event and starts the watcher.
                    instance.WaitOnDownloaded = new ManualResetEvent(false);

                    var downloadThread = new Thread(() => {
                        try {
                            instance.WaitOnDownloaded?.Reset();

                            var installer = new ULElevatedProcessInstaller(
                                new UACExternalComponentsDownloadStarter(
                                    m_Verifier.UriPath,
                                    m_Verifier.TargetPath,
                                    filesForDownload,
                                    formTitle,
                                    $"{gb_ExternalComponents.Text}:{{v}}Download afbrudt.",
                                    $"{gb_ExternalComponents.Text}:{{v}}Download afsluttet.\r\nGenstart alle kørende Adgangseditorer."));

                            // Stays Other if Run throws, so an exception leads to the generic
                            // error message.
                            var processResult = DatabaseOperation.Result.Other;
                            try {
                                try {
                                    processResult = installer.Run();
                                }
                                catch (Exception exception) {
                                    SyvotoTrace.Tracer.TraceError("SPExternalComponentsBase::StartDownload  Exception  {0}  downloadThread", exception.ToString());
                                }

                                if (processResult==DatabaseOperation.Result.Ok) {
                                    m_DownloadSuccessful = true;
                                }
                                else {
                                    SyvotoTrace.Tracer.TraceError($"SPExternalComponentsBase::StartDownload  downloadThread  processResult={processResult.ToString()}");
                                    // Other gets the generic message; any other non-Ok result is
                                    // named in the text.
                                    UserMessage = (processResult==DatabaseOperation.Result.Other)
                                                      ? new Message($"{gb_ExternalComponents.Text}:\u000BDer opstod en fejl, download kan ikke gennemføres.",
                                                                    buttons: MessageBoxButtons.OK,
                                                                    icon: MessageBoxIcon.Asterisk)
                                                      : new Message($"{gb_ExternalComponents.Text}:\u000BDer opstod en fejl ({processResult}) under download.",
                                                                    buttons: MessageBoxButtons.OK,
                                                                    icon: MessageBoxIcon.Asterisk);
                                    ShowUserMessage();
                                }
                            }
                            finally {
                                // Signalled in finally so the watcher thread wakes on success,
                                // failure or exception alike.
                                instance.WaitOnDownloaded?.Set();
                            }
                        }
                        catch (Exception exception) {
                            SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.Message));
                        }
                    });
                    // The method returns while the download thread runs; only the watcher thread
                    // waits for it.
                    downloadThread.Start();

                    AwaitDownload(instance, true);
                }
            }
            finally {
                dlg?.Close();
            }
        }

        /// <summary>
        /// Stops any earlier watcher thread, waiting at most 500 ms for it to end before aborting
        /// it. A new watcher is then started only when a download is marked and doAwait is true.
        /// The Onvif subclass calls this with its activation state, so leaving the panel drops the
        /// watcher, and coming back while the event is still set starts a new one.
        /// </summary>
        protected void AwaitDownload(ISPExternalComponents instance, bool doAwait) {
            if (m_UpdateThread!=null) {
                if (m_UpdateThread.IsAlive) {
                    if (!m_UpdateThread.Join(500))
                        m_UpdateThread.Abort();
                }

                // Cleared even when the thread had already ended, so the next call starts fresh.
                m_UpdateThread = null;
            }

            if (instance.WaitOnDownloaded!=null && doAwait) {
                // Show nice UI as long as download is going on.
                m_UpdateThread = new Thread(() => {
                    try {
                        // WaitOne has no timeout and blocks until the download thread signals. The
                        // null check covers the event being cleared after the test above.
                        if (instance.WaitOnDownloaded==null || instance.WaitOnDownloaded.WaitOne()) {
                            try {
                                UpdateGrid();
                                if (m_DownloadSuccessful) {
                                    // The subclass's success hook runs only when the installer
                                    // reported Ok.
                                    instance.DownloadSuccessful();
                                }
                            }
                            finally {
                                // Clearing the event ends the in-progress state, so a new download
                                // can start. In the Onvif subclass this is a static field shared
                                // by every panel of that type.
                                instance.WaitOnDownloaded = null;
                            }
                        }
                    }
                    catch (Exception exception) {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exception.Message));
                    }
                });

                m_UpdateThread.Start();
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPExternalComponentsBase));
            this.gb_ExternalComponents = new System.Windows.Forms.GroupBox();
            this.pb_Icon = new System.Windows.Forms.PictureBox();
            this.pb_Net = new System.Windows.Forms.PictureBox();
            this.b_Update = new System.Windows.Forms.Button();
            this.pb_Notice = new System.Windows.Forms.PictureBox();
            this.l_Notice = new System.Windows.Forms.Label();
            this.b_Download = new System.Windows.Forms.Button();
            this.l_Description = new System.Windows.Forms.Label();
            this.ulx_Components = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.gb_ExternalComponents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Net)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Notice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulx_Components)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_ExternalComponents
            // 
            this.gb_ExternalComponents.Controls.Add(this.pb_Icon);
            this.gb_ExternalComponents.Controls.Add(this.pb_Net);
            this.gb_ExternalComponents.Controls.Add(this.b_Update);
            this.gb_ExternalComponents.Controls.Add(this.pb_Notice);
            this.gb_ExternalComponents.Controls.Add(this.l_Notice);
            this.gb_ExternalComponents.Controls.Add(this.b_Download);
            this.gb_ExternalComponents.Controls.Add(this.l_Description);
            this.gb_ExternalComponents.Controls.Add(this.ulx_Components);
            this.gb_ExternalComponents.Location = new System.Drawing.Point(17, 35);
            this.gb_ExternalComponents.Name = "gb_ExternalComponents";
            this.gb_ExternalComponents.Size = new System.Drawing.Size(600, 588);
            this.gb_ExternalComponents.TabIndex = 1;
            this.gb_ExternalComponents.TabStop = false;
            this.gb_ExternalComponents.Text = "gb_ExternalComponents";
            // 
            // pb_Icon
            // 
            this.pb_Icon.Location = new System.Drawing.Point(10, 25);
            this.pb_Icon.Name = "pb_Icon";
            this.pb_Icon.Size = new System.Drawing.Size(48, 48);
            this.pb_Icon.TabIndex = 35;
            this.pb_Icon.TabStop = false;
            // 
            // pb_Net
            // 
            this.pb_Net.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_World_Wide_Web_16_n_p_16x16;
            this.pb_Net.Location = new System.Drawing.Point(307, 497);
            this.pb_Net.Name = "pb_Net";
            this.pb_Net.Size = new System.Drawing.Size(24, 24);
            this.pb_Net.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pb_Net.TabIndex = 34;
            this.pb_Net.TabStop = false;
            // 
            // b_Update
            // 
            this.b_Update.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            this.b_Update.Location = new System.Drawing.Point(54, 497);
            this.b_Update.Name = "b_Update";
            this.b_Update.Size = new System.Drawing.Size(211, 24);
            this.b_Update.TabIndex = 3;
            this.b_Update.Text = "b_Update";
            this.b_Update.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_Update.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_Update.UseVisualStyleBackColor = true;
            // 
            // pb_Notice
            // 
            this.pb_Notice.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Info_Round_Blue_16_n_p_16x16;
            this.pb_Notice.Location = new System.Drawing.Point(10, 544);
            this.pb_Notice.Name = "pb_Notice";
            this.pb_Notice.Size = new System.Drawing.Size(16, 16);
            this.pb_Notice.TabIndex = 33;
            this.pb_Notice.TabStop = false;
            // 
            // l_Notice
            // 
            this.l_Notice.Location = new System.Drawing.Point(32, 544);
            this.l_Notice.Name = "l_Notice";
            this.l_Notice.Size = new System.Drawing.Size(562, 30);
            this.l_Notice.TabIndex = 5;
            this.l_Notice.Text = "l_Notice";
            // 
            // b_Download
            // 
            this.b_Download.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b_Download.Location = new System.Drawing.Point(336, 497);
            this.b_Download.Name = "b_Download";
            this.b_Download.Size = new System.Drawing.Size(211, 24);
            this.b_Download.TabIndex = 4;
            this.b_Download.Text = "b_Download";
            this.b_Download.UseVisualStyleBackColor = true;
            // 
            // l_Description
            // 
            this.l_Description.BackColor = System.Drawing.Color.Transparent;
            this.l_Description.Location = new System.Drawing.Point(65, 24);
            this.l_Description.Name = "l_Description";
            this.l_Description.Size = new System.Drawing.Size(529, 81);
            this.l_Description.TabIndex = 1;
            this.l_Description.Text = "l_Description";
            // 
            // ulx_Components
            // 
            this.ulx_Components.AllowCellNavigation = false;
            this.ulx_Components.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulx_Components.AllowedDropTypes")));
            this.ulx_Components.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.ulx_Components.DataRowTemplate = this.dataRowTemplate1;
            this.ulx_Components.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ulx_Components.FixedColumnSplitter.Visible = false;
            this.ulx_Components.FixedHeaderRows.Add(this.groupByRow1);
            this.ulx_Components.FixedHeaderRows.Add(this.columnManagerRow1);
            this.ulx_Components.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulx_Components.GridLineColor = System.Drawing.Color.Transparent;
            this.ulx_Components.Location = new System.Drawing.Point(10, 112);
            this.ulx_Components.Name = "ulx_Components";
            this.ulx_Components.ReadOnly = true;
            this.ulx_Components.RowSearchColumn = 0;
            this.ulx_Components.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.Disabled;
            this.ulx_Components.RowSelectorPane.AllowRowResize = false;
            this.ulx_Components.RowSelectorPane.Visible = false;
            this.ulx_Components.Size = new System.Drawing.Size(584, 363);
            this.ulx_Components.TabIndex = 2;
            // 
            // SPExternalComponentsBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_ExternalComponents);
            this.Name = "SPExternalComponentsBase";
            this.Size = new System.Drawing.Size(632, 634);
            this.gb_ExternalComponents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Net)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Notice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulx_Components)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Members

        /// <summary>
        /// Container for designer components; it is passed to the grid's constructor and disposed
        /// in Dispose.
        /// </summary>
        private IContainer components;

        private GroupBox gb_ExternalComponents;
        /// <summary>
        /// Columns come from SetupGrid and rows from UpdateGrid; the designer only sets layout and
        /// behaviour.
        /// </summary>
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulx_Components;
        /// <summary>
        /// Replaced as DataRowTemplate by the template SetupGrid builds.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;
        /// <summary>
        /// Hidden by SetupGrid.
        /// </summary>
        private Xceed.Grid.GroupByRow groupByRow1;
        /// <summary>
        /// Configured by SetupGrid for resizing, no reordering and no sorting.
        /// </summary>
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Label l_Description;
        private PictureBox pb_Notice;
        private Label l_Notice;
        private Button b_Download;
        private PictureBox pb_Net;
        private Button b_Update;
        private PictureBox pb_Icon;
        #endregion
    }
}
