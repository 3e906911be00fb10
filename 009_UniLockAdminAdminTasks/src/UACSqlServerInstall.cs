/*
 * Downloads and runs a SQL Server Express installer for a requested version and instance name,
 * showing progress in one form throughout. DoTask checks the OS and the network, starts the HTTP
 * download, and then blocks in ShowDialog on the progress form. The download-complete handler
 * launches the installer. The install-complete handler records success, starts the SQL Browser
 * service and closes the form, which lets DoTask return m_Success. Cancelling, a failed installer
 * launch or a failed install also close the form, leaving m_Success false. Errors caught in DoTask
 * are traced and shown in a message box instead of being thrown.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Winforms;

using Syvoto.General.Management.SqlServer;
using Syvoto.General.Management.SystemInfo;
using Syvoto.General.Management.Security;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Deployment;

using UniLockAdmin.Properties;

namespace UniLockAdmin.AdminTasks
{
    public class UACSqlServerInstall : IAdminTask
    {
        /// <summary>
        /// Shared between DoTask and the event handlers: the hardware info chooses the download
        /// bitness, the downloader is cancelled from the form, and the form is updated by the
        /// download and install events.
        /// </summary>
        private Hardware m_HardwareInfo;
        private HttpDownload m_FileDownLoader;
        private Form_ProgressInfo m_InstallProgress;
        /// <summary>
        /// Set true only in OnSqlServerInstallComplete after a zero exit code; DoTask resets it
        /// because the same instance may run more than once.
        /// </summary>
        private bool m_Success;

        /// <summary>
        /// Version, instance name and display name are fixed in DoTask and reused later by the
        /// installer call and by every message shown.
        /// </summary>
        private SqlServerVersion m_InstanceVersion;
        private string m_ServiceInstanceName;
        private string m_SqlServerName;

        public bool DoTask(params object[] taskArguments)
        {
            m_Success = false;

            if (taskArguments.Length != 2)
            {
                SyvotoTrace.Tracer.TraceCritical("UACSqlServerInstall::DoTask  Missing vital arguments  TaskArguments.Length={0}", taskArguments.Length);
                throw new ArgumentException("The Task is missing vital arguments!");
            }

            try
            {
                // An argument that does not parse as a SqlServerVersion name falls back to the
                // factory default instead of failing.
                if (!Enum.TryParse((string)taskArguments[0], out m_InstanceVersion))
                {
                    m_InstanceVersion = SqlServerInstallerFactory.GetDefaultSqlServerVersion();
                }

                m_ServiceInstanceName = (string)taskArguments[1];
                m_SqlServerName = SqlServerInstallerFactory.GetSqlServerName(m_InstanceVersion);

                m_HardwareInfo = new Hardware();
                Software softwareInfo = new Software();

                // Windows XP before Service Pack 3 only gets a message; nothing is downloaded and
                // the task returns false.
                if (softwareInfo.WindowsOS.Generation == WindowsOS.WindowsGeneration.WindowsXP && softwareInfo.ServicePack.MajorVersion < 3)
                {
                    UMessageBox.Show(string.Format(UnilockResources.INSTALL_ABORTED_WIN_XP, m_SqlServerName),
                        UnilockResources.INSTALL_ABORTED_HEADER, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Cancel stays disabled until the downloader exists, because OnCancelDownload
                    // calls m_FileDownLoader.
                    m_InstallProgress = new Form_ProgressInfo()
                    {
                        StartPosition = FormStartPosition.CenterScreen,
                        Style = ProgressBarStyle.Continuous,
                        UseCancelButton = true,
                        Icon = Resources.IMG153_Download_from_Web_24_n_p,
                        CancelButtonEnabled = false
                    };
                    // Shown modeless first so the connection test can update its text; DoEvents
                    // lets it paint before the blocking network check.
                    m_InstallProgress.Show();
                    m_InstallProgress.Cancel += OnCancelDownload;

                    m_InstallProgress.Text = UnilockResources.AccessToInternet;

                    Application.DoEvents();

                    if (!TestConnection())
                    {
                        m_InstallProgress.Close();
                        Application.DoEvents();
                    }
                    else if (m_HardwareInfo.CPUArchitecture == Hardware.ProcessorArchitecture.X86 || m_HardwareInfo.CPUArchitecture == Hardware.ProcessorArchitecture.X64)
                    {
                        m_InstallProgress.Text = UnilockResources.DownloadFromMicrosoft;
                        // The download info is chosen by operating system bit size, and a null
                        // result is treated like an unsupported architecture.
                        SqlServerDownloadInfo downloadInfo = SqlServerInstallerFactory.GetInfo(m_InstanceVersion).DownloadInfo(m_HardwareInfo.OSBitSize);
                        if (downloadInfo != null)
                        {
                            using (m_FileDownLoader = new HttpDownload())
                            {
                                m_FileDownLoader.DownloadStatus += OnUpdateProgress;
                                m_FileDownLoader.DownloadComplete += OnDownloadComplete;

                                // The installer is saved in the user temp folder under a fixed
                                // resource name with an .exe extension.
                                string downloadFile = Path.GetTempPath() + UnilockResources.SQL_SERVER_EXPRESS_DOWNLOAD_NAME + ".exe";
                                m_FileDownLoader.Download(downloadInfo.Url, downloadFile);
                                m_InstallProgress.CancelButtonEnabled = true;
                                // ShowDialog cannot be used on a form that is already visible, so
                                // the form is hidden first. The modal loop then holds DoTask here
                                // until a handler closes the form, after which the temp file is
                                // deleted and the downloader disposed.
                                m_InstallProgress.Hide();
                                m_InstallProgress.ShowDialog();
                                m_FileDownLoader.DeleteTempDownloadFile();
                            }
                        }
                        else
                        {
                            throw new NotSupportedArchitectureException(m_HardwareInfo.CPUArchitecture);
                        }
                    }
                    else
                    {
                        throw new NotSupportedArchitectureException(m_HardwareInfo.CPUArchitecture);
                    }
                }
            }
            catch (NotSupportedArchitectureException ex)
            {
                // Each failure type gets its own message; m_Success stays false because only the
                // install-complete handler sets it.
                SyvotoTrace.Tracer.TraceError("UACSqlServerInstall::DoTask  NotSupportedArchitectureException  {0}", ex.ToString());
                UMessageBox.Show(string.Format(UnilockResources.NOT_SUPPORTED_ARCHITECTURE, m_SqlServerName, ex.ProcessorArchitecture),
                    UnilockResources.NOT_SUPPORTED_HEADER, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (NotSupportedSqlServerException ex)
            {
                SyvotoTrace.Tracer.TraceError("UACSqlServerInstall::DoTask  NotSupportedSqlServerException  {0}", ex.ToString());
                UMessageBox.Show(string.Format(UnilockResources.NOT_SUPPORTED_BY_UNILOCK, m_SqlServerName),
                    UnilockResources.NOT_SUPPORTED_HEADER, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACSqlServerInstall::DoTask  Exception  {0}", ex.ToString());
                UMessageBox.Show(string.Format(UnilockResources.INSTALL_ERROR_MESSAGE, m_SqlServerName),
                    UnilockResources.INSTALL_ERROR_HEADER, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            SyvotoTrace.Tracer.TraceInformation("UACSqlServerInstall::DoTask  Result={0}", m_Success);

            return m_Success;
        }

        private bool TestConnection()
        {
            // Internet access is judged by whether a fixed public web address can be downloaded
            // from. On failure the user is told, and DoTask closes the form and returns false.
            bool result = HttpDownload.CanDownload(new Uri("http://www.google.com"));
            if (!result)
            {
                UMessageBox.Show(string.Format(UnilockResources.WEB_CONNECTION_MISSING_MESSAGE, m_SqlServerName),
                    UnilockResources.WEB_CONNECTION_MISSING_HEADER, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        private void OnCancelDownload(object sender, EventArgs e)
        {
            // Closing the form ends ShowDialog in DoTask. Cancel is disabled again once
            // installation starts, so this only takes effect during the download.
            m_FileDownLoader.Cancel();
            m_InstallProgress.Close();
        }

        private void OnUpdateProgress(HttpDownload.HttpDownloadStatusArgs downloadProgress)
        {
            SafeInvoker.Call(new Action(() =>
            {
                string bytesRecievedString = UniLockFormatUtils.FileSize(downloadProgress.BytesReceived);
                string bytesTotalString = UniLockFormatUtils.FileSize(downloadProgress.BytesTotal);

                var statusText = string.Format(UnilockResources.DOWNLOADING_FILE, m_SqlServerName, bytesRecievedString, bytesTotalString, downloadProgress.DownloadPercentage);
                // The bar is moved by the gap between the reported percentage and its current
                // value; for example, 40 reported with 25 shown gives an increment of 15.
                int increment = downloadProgress.DownloadPercentage - m_InstallProgress.ProgressValue;
                m_InstallProgress.UpdateProgress(statusText, increment);
            }), m_InstallProgress, null);
        }

        private void OnDownloadComplete(string downloadedFile)
        {
            try
            {
                // An exception while starting the installer closes the form, so DoTask returns
                // with m_Success false.
                InstallSqlServer(downloadedFile);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACSqlServerInstall::OnDownloadComplete  Exception  {0}  downloadedFile={1}", ex.ToString(), downloadedFile);
                SafeInvoker.Call(new Action(() => m_InstallProgress.Close()), m_InstallProgress, null);
            }
        }

        private void InstallSqlServer(string downloadedFile)
        {
            // For the install phase the form becomes an indeterminate marquee with cancel
            // disabled, and it is updated only inside SafeInvoker.Call.
            SafeInvoker.Call(new Action(() =>
            {
                m_InstallProgress.CancelButtonEnabled = false;
                m_InstallProgress.Reset(0, 100, string.Empty);
                m_InstallProgress.Style = ProgressBarStyle.Marquee;
                m_InstallProgress.Icon = Resources.IMG153_Server_24_n_p;
                m_InstallProgress.Text = m_SqlServerName;
                m_InstallProgress.UpdateStatusText(UnilockResources.DOWNLOAD_UPDATE_STATUS);
                m_InstallProgress.TopMost = false;
            }), m_InstallProgress, null);
            Application.DoEvents();

            // The installer gets the requested version, the instance name and the local system
            // account name; its completion and disposal events drive the rest of the task.
            var sqlInstaller = SqlServerInstallerFactory.GetInstaller(m_InstanceVersion, m_ServiceInstanceName, true, SID.LocalSystemAccountName);
            sqlInstaller.InstallCompleted += OnSqlServerInstallComplete;
            sqlInstaller.InstallerDisposed += OnInstallerDisposed;

            SyvotoTrace.Tracer.TraceInformation("UACSqlServerInstall::InstallSqlServer  Installing  {0} ({1})  Arguments: {2}", m_SqlServerName,
                m_HardwareInfo.CPUArchitecture.ToString(), sqlInstaller.ArgumentString());
            sqlInstaller.Install(downloadedFile);
        }

        private void OnSqlServerInstallComplete(SqlServerInstallProcessResultInfo serverInstallResult)
        {
            try
            {
                // A non-zero exit code shows a dialog with the code in hex and the setup summary
                // path for this version and bitness, then closes the form with m_Success still
                // false.
                if (serverInstallResult.ExitCode != 0)
                {
                    SyvotoTrace.Tracer.TraceError("UACSqlServerInstall::OnSqlServerIntallComplete  ExitCode  {0}", serverInstallResult.ExitCode);

                    var sqlServerInstallFailedDialog = new SqlServerInstallResultDialog()
                    {
                        ServerName = m_SqlServerName,
                        ExitCode = serverInstallResult.ExitCode.ToHex(),
                        SummaryPath = SqlServerInstallerFactory.GetSummaryPath(m_InstanceVersion, m_HardwareInfo.OSBitSize)
                    };
                    SafeInvoker.Call(new Action(() =>
                    {
                        sqlServerInstallFailedDialog.ShowDialog();
                        m_InstallProgress.Close();
                    }), m_InstallProgress, null);
                    return;
                }

                Application.DoEvents();

                // SQL Browser is started only after a successful install; an exception here goes
                // to the catch and leaves m_Success false.
                var sqlBrowserServiceManager = new SQLBrowser();
                sqlBrowserServiceManager.Start();

                Application.DoEvents();

                // Set before the form closes so the value is in place when ShowDialog returns in
                // DoTask.
                m_Success = true;

                SafeInvoker.Call(new Action(() =>
                {
                    m_InstallProgress.Style = ProgressBarStyle.Marquee;
                    m_InstallProgress.Text = UnilockResources.InstallEnding;
                    m_InstallProgress.UpdateStatusText(String.Format(UnilockResources.CONFIGURE_INSTALLATION, m_SqlServerName));
                    m_InstallProgress.Close();
                }), m_InstallProgress, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACSqlServerInstall::OnSqlServerIntallComplete  Exception  {0}", ex.ToString());
                SafeInvoker.Call(new Action(() => m_InstallProgress.Close()), m_InstallProgress, null);
            }
        }

        /// <summary>
        /// Removes the installer folder named after the download under the application install root
        /// once the installer is disposed; a failed delete is only traced.
        /// </summary>
        private static void OnInstallerDisposed()
        {
            try
            {
                string tempFolder = UnilockFolders.AppInstallRoot + "\\" + UnilockResources.SQL_SERVER_EXPRESS_DOWNLOAD_NAME;
                if (!string.IsNullOrEmpty(tempFolder) && Directory.Exists(tempFolder))
                {
                    Directory.Delete(tempFolder, true);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACSqlServerInstall::OnInstallerDisposed  Exception  {0}", ex.ToString());
            }
        }
    }
}
