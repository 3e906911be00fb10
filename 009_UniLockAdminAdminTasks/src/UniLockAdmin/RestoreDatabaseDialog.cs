/*
 * Copies backup files from one folder to another on a thread-pool thread once the dialog is shown,
 * shows each file name as it is copied, and closes itself when the copy returns. CopyFileResult
 * starts as CopyFilesFailed and is then replaced by the copy's outcome. A caller reading it after
 * the dialog closes gets that outcome or the failure default.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Syvoto.SharedLibrary.FilesFolders;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DbTypes;

namespace UniLockAdmin
{
    /// <summary>
    /// Copies the backup files from one folder to another while showing the file being copied;
    /// closes itself when done, with the outcome in CopyFileResult.
    /// </summary>
    public class RestoreDatabaseDialog : Form
    {
        private readonly string m_FromDir;
        private readonly string m_ToDir;
        private readonly Label m_StatusLabel;

        public RestoreDatabaseDialog(string fromDir, string toDir)
        {
            m_FromDir = fromDir;
            m_ToDir = toDir;
            CopyFileResult = DatabaseOperation.Result.CopyFilesFailed;

            Text = "Kopierer backup filer";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(420, 60);
            m_StatusLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(m_StatusLabel);
        }

        public DatabaseOperation.Result CopyFileResult { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The copy starts in OnShown, so the window handle exists before the worker calls
            // BeginInvoke, which needs a created handle.
            ThreadPool.QueueUserWorkItem(delegate
            {
                CopyFileResult = CopyFiles();
                // Close is marshalled to the UI thread because the worker thread must not touch
                // the form directly.
                BeginInvoke(Close);
            });
        }

        private DatabaseOperation.Result CopyFiles()
        {
            if (!Directory.Exists(m_FromDir))
            {
                return DatabaseOperation.Result.CopyFilesFailedSourceNotFound;
            }
            // Both paths are made absolute and stripped of trailing separators before an ordinal
            // case-insensitive compare, so "C:\Backup\" and "c:\backup" count as the same folder.
            if (string.Equals(Path.GetFullPath(m_FromDir).TrimEnd('\\', '/'), Path.GetFullPath(m_ToDir).TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
            {
                return DatabaseOperation.Result.CopyFilesFailedSoureAndTargetIdentical;
            }
            try
            {
                FileCopy fileCopy = new FileCopy();
                // Each copy event posts only the file name to the label on the UI thread; the
                // length and byte counts are ignored.
                fileCopy.FileCopyEvent += (fileName, fileLength, bytesCopied) => BeginInvoke((Action)(() => m_StatusLabel.Text = fileName));
                return fileCopy.CopyFileStructure(m_FromDir, m_ToDir, null, null) ? DatabaseOperation.Result.Success : DatabaseOperation.Result.CopyFilesFailed;
            }
            catch (Exception ex)
            {
                // Any exception from the copy is traced and turned into CopyFilesFailed instead of
                // escaping the worker thread.
                SyvotoTrace.Tracer.TraceError("RestoreDatabaseDialog::CopyFiles  Exception  {0}", ex.ToString());
                return DatabaseOperation.Result.CopyFilesFailed;
            }
        }
    }
}
