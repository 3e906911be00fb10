/*
 * Shows a list of files and downloads them on a background thread, updating an icon per row, a
 * progress bar and a "file X of Y" label as the downloader reports events. A caller optionally
 * calls Init to set the title and the cancel and completion messages, then calls one of the
 * Download overloads. Download fills the grid, builds an AsyncFilesDownloader, subscribes the
 * form's handlers and starts the downloader on a new thread. Each handler routes its UI work
 * through SafeInvoker.Call with this form. When all files finish, or the user cancels, the
 * downloader is disposed, and the Disposed handler unhooks the events, clears m_Downloader and
 * closes the form.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xceed.Grid;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib.FilesDownloading;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Properties;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public class ULFilesDownloadForm : Form, IULForm
    {
        #region Private Consts

        /// <summary>
        /// Format for lblDownload: {0} is the one-based row index of the file now downloading and
        /// {1} is the row count.
        /// </summary>
        private const string DOWNLOAD_FILE_OF_FILES = "Downloader fil  {0}  af  {1}  filer:";

        #endregion
        #region Private Fields

        /// <summary>
        /// Non-null only while a download is active; OnClosing uses it to decide whether closing
        /// must be turned into a cancel.
        /// </summary>
        private AsyncFilesDownloader m_Downloader;
        /// <summary>
        /// Null or empty suppresses the message box in OnCancelled.
        /// </summary>
        private string m_MessageOnCancel;
        /// <summary>
        /// Null or empty suppresses the information box in OnAllCompleted.
        /// </summary>
        private string m_MessageOnComplete;
        /// <summary>
        /// Starts true and is only ever set to false by OnCompleted, so a single failed file makes
        /// the final summary an error.
        /// </summary>
        private bool m_Success;

        private IContainer components;
        private Button btnCancel;
        private ProgressBar pgbDownload;
        private ULXceedGrid ulxFiles;
        private DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private Label lblDownload;
        private PictureBox pictureBox1;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised once per finished file with its name, whether it succeeded or failed.
        /// </summary>
        public event Action<string> Downloaded;

        #endregion

        #region Construction and initializing

        public ULFilesDownloadForm()
        {
            // The Xceed license key is assigned before InitializeComponent creates the grid
            // control.
            Licenser.LicenseKey = UnilockResources.XCEEDKEY;
            InitializeComponent();

            // Replaces the designer's columns and row template with the three-column layout built
            // by GetFilesGrid.
            SetupGrid();

            ObjectType = UniLockObjectType.None;
            m_MessageOnCancel = null;
            m_MessageOnComplete = null;
            m_Success = true;
        }
        #endregion

        #region Download

        /// <summary>
        /// Set to None here and in Init; its setter is private and the shown code assigns no other
        /// value.
        /// </summary>
        public UniLockObjectType ObjectType
        {
            get;
            private set;
        }

        /// <summary>
        /// A null or empty title keeps the current caption; null messages mean no dialog is shown
        /// on cancel or completion.
        /// </summary>
        public void Init(string formTitle = null, string messageOnCancel = null, string messageOnComplete = null)
        {
            ObjectType = UniLockObjectType.None;

            if (!string.IsNullOrEmpty(formTitle))
            {
                Text = formTitle;
            }

            m_MessageOnCancel = messageOnCancel;
            m_MessageOnComplete = messageOnComplete;
        }

        /// <summary>
        /// Wraps a single name and optional info into a ULFile and forwards to the list overload.
        /// </summary>
        public void Download(string uriPath, string targetPath, string fileName, string fileInfo = null)
        {
            Download(uriPath, targetPath, new ULFile(fileName, fileInfo));
        }

        public void Download(string uriPath, string targetPath, ULFile file)
        {
            Download(uriPath, targetPath, new List<ULFile> { file });
        }

        /// <summary>
        /// Any exception while building rows or starting the thread is traced and swallowed, so the
        /// caller gets no error.
        /// </summary>
        public void Download(string uriPath, string targetPath, List<ULFile> files)
        {
            try
            {
                var filesNamesToDownload = new List<string>();
                // Rows from an earlier call are removed so row indexes match only this batch of
                // files.
                this.ulxFiles.RemoveAllRows();
                
                // With an empty list no downloader is created, so m_Downloader stays null and
                // closing the form is not blocked.
                if (files.Count > 0)
                {
                    foreach (var file in files)
                    {
                        // Every row starts with the minus icon; the handlers find rows by
                        // comparing row Tag with the file name, so the name must end up as the
                        // Tag.
                        this.ulxFiles.CreateAndAddRow(new DataRowValues(new[]
                                                                                  {
                                                                                      new DataCellValues(file.Name,
                                                                                          Resources.IMG153_Blue_Minus_16_n_p_16x16, file.Name,
                                                                                                         file.Info),
                                                                                  })
                        ).EndEdit();
                        filesNamesToDownload.Add(file.Name);
                    }

                    // The downloader receives names only; the Info text is for display in the
                    // grid.
                    m_Downloader = new AsyncFilesDownloader(uriPath, targetPath, filesNamesToDownload);
                    m_Downloader.Downloading += OnDownloading;
                    m_Downloader.Progress += OnProgress;
                    m_Downloader.Completed += OnCompleted;
                    m_Downloader.AllCompleted += OnAllCompleted;
                    m_Downloader.Cancelled += OnCancelled;
                    m_Downloader.Disposed += OnDisposed;

                    // Download runs on its own thread, so every event below arrives off the UI
                    // thread.
                    new Thread(m_Downloader.Download).Start();
                }

            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("Exception  {0}".GetMethodInfo(false, 2, ex.ToString()));
            }
            
        }

        #endregion
        #region Implementazione di IULForm

        public int WindowNumber
        {
            // A fixed value; the setter ignores whatever is assigned.
            get { return -3; }
            set { }
        }

        #endregion

        #region Event Handlers of buttons

        private void OnShown(object sender, EventArgs e)
        {
            BringToFront();
        }

        /// <summary>
        /// While a download runs, closing is refused and turned into a cancel request; the form is
        /// closed later by OnDisposed once m_Downloader is null, so that second Close passes.
        /// </summary>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Downloader != null)
            {
                m_Downloader.Cancel();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only requests cancellation; the form stays open until the downloader reports Cancelled
        /// and then Disposed.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            if (m_Downloader != null)
            {
                m_Downloader.Cancel();
            }
        }

        #endregion
        #region Event Handling of downloader

        /// <summary>
        /// Marks the row whose Tag equals the file name with the down-arrow icon and updates the
        /// label; with duplicate names only the first matching row changes.
        /// </summary>
        private void OnDownloading(string fileName)
        {
            SafeInvoker.Call(() =>
                {
                    try
                    {
                        for (int i = 0; i < ulxFiles.DataRows.Count; i++)
                        {
                            var downloadedFileRow = ulxFiles.DataRows[i];
                            if ((string)downloadedFileRow.Tag == fileName)
                            {
                                // Example: the third of five rows gives i = 2, so the label shows
                                // 3 and 5.
                                lblDownload.Text = string.Format(DOWNLOAD_FILE_OF_FILES, i + 1, ulxFiles.DataRows.Count);
                                downloadedFileRow.Cells[0].Value = Resources.Blue_Arrow_Down_16_n_p;
                                downloadedFileRow.EndEdit();
                                downloadedFileRow.BringIntoView();
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("Exception  {0}".GetMethodInfo(false, 2, ex.ToString()));
                    }
                }, this);
        }

        /// <summary>
        /// The designer leaves the bar's range at 0 to 100, so the reported percentage must lie in
        /// that range or the Value setter throws.
        /// </summary>
        private void OnProgress(int progressPercentage)
        {
            SafeInvoker.Call(() => pgbDownload.Value = progressPercentage, this);
        }

        /// <summary>
        /// Sets the row to a green check or red cross and records failure in m_Success before
        /// raising Downloaded.
        /// </summary>
        private void OnCompleted(string fileName, bool success)
        {
            SafeInvoker.Call(() =>
                {
                    try
                    {
                        if (m_Success && success == false)
                        {
                            m_Success = false;
                        }

                        for (int i = 0; i < ulxFiles.DataRows.Count; i++)
                        {
                            var downloadedFileRow = ulxFiles.DataRows[i];
                            if ((string)downloadedFileRow.Tag == fileName)
                            {
                                downloadedFileRow.Cells[0].Value = success
                                    ? Resources.IMG153_Green_Checkmark_16x16_n_p
                                    : Resources.IMG153_Red_Delete_16_n_p;

                                downloadedFileRow.EndEdit();

                                downloadedFileRow.BringIntoView();

                                //brings to front since a long download can have lost focus during a long download:
                                TopMost = true;
                                TopMost = false;
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("Exception  {0}".GetMethodInfo(false, 2, ex.ToString()));
                    }
                    finally
                    {
                        // Raised in finally so subscribers hear about the file even when updating
                        // its row throws.
                        if (Downloaded != null)
                        {
                            Downloaded(fileName);
                        }
                    }
                }, this);
        }

        /// <summary>
        /// Disposing the downloader leads to OnDisposed, which closes the form; the message boxes
        /// here are shown from this handler.
        /// </summary>
        private void OnAllCompleted()
        {
            SafeInvoker.Call(() =>
                {
                    m_Downloader.Dispose();
                    
                    if (m_Success == false)
                    {
                        UMessageBox.Show(
                            "Der opstod fejl ved download af én eller flere filer.\u000B" +
                            "Årsagen kan være:\u000B" +
                            "1.\tDer er ikke forbindelse til internettet.\u000B" +
                            "2.\tUniteks hjemmeside er ikke tilgængelig.\r\n" +
                            "(Test ved at åbne www.vendor.example i en webbrowser.)\u000B" +
                            "3.\tEn proces (Eventuelt Adgangseditor) har låst filerne,\r\n" +
                            "således at download processen ikke kan overskrive dem.",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // After failures the completion message is not shown, so the user sees
                        // only the error box.
                        return;
                    }

                    if (string.IsNullOrEmpty(m_MessageOnComplete) == false)
                    {
                        UMessageBox.Show(m_MessageOnComplete,
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }, this);
        }

        /// <summary>
        /// Disposes the downloader so OnDisposed runs and closes the form; the cancel message is
        /// shown only when one was given to Init.
        /// </summary>
        private void OnCancelled()
        {
            SafeInvoker.Call(() =>
                {
                    m_Downloader.Dispose();

                    if (string.IsNullOrEmpty(m_MessageOnCancel) == false)
                    {
                        UMessageBox.Show(m_MessageOnCancel,
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }, this);
        }

        /// <summary>
        /// Unhooks the handlers, clears m_Downloader so OnClosing no longer blocks, then closes the
        /// form.
        /// </summary>
        private void OnDisposed()
        {
            SafeInvoker.Call(() =>
                {
                    m_Downloader.Downloading -= OnDownloading;
                    m_Downloader.Progress -= OnProgress;
                    m_Downloader.Completed -= OnCompleted;
                    m_Downloader.AllCompleted -= OnAllCompleted;
                    m_Downloader.Disposed -= OnDisposed;

                    m_Downloader = null;

                    Close();
                }, this);
        }

        #endregion

        #region Private initialize

        /// <summary>
        /// Applies the setup from GetFilesGrid, then hides the group-by row and fixes the header:
        /// columns can be resized but not reordered or sorted, with a height of 21.
        /// </summary>
        private void SetupGrid()
        {
            var setup = GetFilesGrid();

            ulxFiles.Columns.Clear();
            ulxFiles.ReadOnly = setup.ReadOnly;
            ulxFiles.AllowCellNavigation = setup.AllowCellNavigation;
            ulxFiles.DataRowTemplate = setup.DataRowTemplate;
            ulxFiles.InitColumnSetups(setup.UniLockColumns, true, true);
            ulxFiles.SelectionMode = SelectionMode.None;

            foreach (Row row in ulxFiles.FixedHeaderRows)
            {
                if (row is GroupByRow)
                {
                    row.Visible = false;
                }

                if (row is ColumnManagerRow)
                {
                    (row as ColumnManagerRow).AllowColumnResize = true;
                    (row as ColumnManagerRow).AllowColumnReorder = false;
                    (row as ColumnManagerRow).VerticalAlignment = VerticalAlignment.Center;
                    (row as ColumnManagerRow).Height = 21;
                    (row as ColumnManagerRow).AllowSort = false;

                    foreach (ColumnManagerCell cell in ((row as ColumnManagerRow)).Cells)
                    {
                        cell.VerticalAlignment = VerticalAlignment.Center;
                    }

                }
            }
        }
        /// <summary>
        /// Builds the column list: an icon column, a name column at 50 percent and an info column
        /// that fills the rest of the width.
        /// </summary>
        private ULXceedGridSetup GetFilesGrid()
        {
            IULXceedColumnFactory columnFactory = new ULXceedColumnFactory();

            var unilockColumns = new List<ULXceedColumn>
                                 {
                                     columnFactory.GetIconColumn("OkColumn", -1),
                                     columnFactory.GetTextColumn("NameColumn",
                                                                 "Fil", SortDirection.AscendingThenDescending,
                                                                 ColumnSizeType.Percentage, 50, 50, -1),
                                     columnFactory.GetTextColumn("InfoColumn",
                                                                 "Info", SortDirection.AscendingThenDescending,
                                                                 ColumnSizeType.FillRest, 0, 50, -1),
                                 };

            // One default cell template is made per column with the same FieldName, so each cell
            // value lands in the column of the same name.
            DataRowTemplate dataRowTemplate =
                DataRowTemplateFactory.Get(
                    unilockColumns
                        .Select(c =>
                                new DefaultDataCellTemplate
                                {
                                    FieldName = c.FieldName,
                                })
                        .Cast<IDataCellTemplate>()
                        .ToList(),
                    true);

            return new ULXceedGridSetup(unilockColumns, dataRowTemplate, true);
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes the designer container before the base form cleans up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout; the label text and grid template set here are replaced at run time by
        /// OnDownloading and SetupGrid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ULFilesDownloadForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.pgbDownload = new System.Windows.Forms.ProgressBar();
            this.lblDownload = new System.Windows.Forms.Label();
            this.ulxFiles = new ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ulxFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Location = new System.Drawing.Point(236, 411);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Annuller";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // pgbDownload
            // 
            this.pgbDownload.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pgbDownload.Location = new System.Drawing.Point(12, 373);
            this.pgbDownload.Name = "pgbDownload";
            this.pgbDownload.Size = new System.Drawing.Size(522, 23);
            this.pgbDownload.TabIndex = 2;
            // 
            // lblDownload
            // 
            this.lblDownload.AutoSize = true;
            this.lblDownload.Location = new System.Drawing.Point(42, 18);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(135, 13);
            this.lblDownload.TabIndex = 0;
            this.lblDownload.Text = "Downloader fil X af XX filer:";
            // 
            // ulxFiles
            // 
            this.ulxFiles.AllowCellNavigation = false;
            this.ulxFiles.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxFiles.AllowedDropTypes")));
            this.ulxFiles.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.ulxFiles.DataRowTemplate = this.dataRowTemplate1;
            this.ulxFiles.DragType = 0;
            this.ulxFiles.FixedColumnSplitter.Visible = false;
            this.ulxFiles.FixedHeaderRows.Add(this.groupByRow1);
            this.ulxFiles.FixedHeaderRows.Add(this.columnManagerRow1);
            this.ulxFiles.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxFiles.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxFiles.Location = new System.Drawing.Point(12, 42);
            this.ulxFiles.Name = "ulxFiles";
            this.ulxFiles.ReadOnly = true;
            this.ulxFiles.RowSearchColumn = 0;
            this.ulxFiles.RowSearchColumnName = "";
            this.ulxFiles.RowSearchEnabled = RowSearchType.AutoRowSelect;
            this.ulxFiles.RowSelectorPane.AllowRowResize = false;
            this.ulxFiles.RowSelectorPane.Visible = false;
            this.ulxFiles.Size = new System.Drawing.Size(522, 318);
            this.ulxFiles.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Download_from_Web_24_n_p;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ULFilesDownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 446);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblDownload);
            this.Controls.Add(this.ulxFiles);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pgbDownload);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ULFilesDownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UniLock - download filer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Shown += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this.ulxFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Classes

        /// <summary>
        /// A name and info pair used to fill one grid row; Info may be null.
        /// </summary>
        public class ULFile
        {
            public ULFile(string name, string info)
            {
                Name = name;
                Info = info;
            }

            public string Name { get; private set; }
            public string Info { get; private set; }
        }

        #endregion
    }
}
