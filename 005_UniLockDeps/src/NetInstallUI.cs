/*
 * Builds a queue of installers in the constructor, one for each dependency check that reports its
 * component absent, and refuses to start when the first queued download cannot be reached. Showing
 * the form starts a chain: InstallNext takes the next installer and starts its download, the
 * download's completion calls Install, and the MSI run's completion calls InstallNext again, until
 * an empty queue closes the form. The download and installer callbacks go through BeginInvoke, so
 * the work they trigger on the queue and the controls runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Web;
using UniLock.Deps.Dependency;
using UniLock.Deps.Executors;
using UniLock.Deps.Http;

namespace UniLock.Deps
{
    /// <summary>
    /// Downloads and silently installs the SQL Server dependencies this machine is missing, one at a
    /// time, and closes when the last one is done. A dependency with no download link is skipped.
    /// </summary>
    public partial class NetInstallUI : Form
    {
        /// <summary>
        /// Installers not yet started, in the order the constructor queued them; each is dequeued
        /// once when its turn comes.
        /// </summary>
        private readonly Queue<HttpInstaller> m_Pending = new Queue<HttpInstaller>();

        /// <summary>
        /// Throws UTInternetConnectionException when something is missing and its download cannot
        /// be reached.
        /// </summary>
        public NetInstallUI()
        {
            InitializeComponent();

            // The four checks run in this order, which is also the install order; each factory
            // property is read only when its check finds the component missing.
            AddIfMissing(new OdbcDependency(), () => DownloadFactory.NativeClient);
            AddIfMissing(new ClrTypeDependency(), () => DownloadFactory.ClrTypes);
            AddIfMissing(new ManagementObjectsDependency(), () => DownloadFactory.ManagementObjects);
            AddIfMissing(new XmlDependency(XmlDependency.XML_60), () => DownloadFactory.XmlCoreServices);

            // Only the URL of the first queued installer is probed; when nothing is missing, the
            // form is built without a network check.
            if (m_Pending.Count > 0 && !HttpDownload.CanDownload(new Uri(m_Pending.Peek().ResourceUrl)))
                throw new UTInternetConnectionException(String.Format("Unable to reach {0}", m_Pending.Peek().ResourceUrl));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Started after the base raises Shown, so the window is on screen before the first
            // download begins.
            InstallNext();
        }

        private void AddIfMissing(IDependencyCheck Check, Func<HttpInstaller> CreateInstaller)
        {
            if (Check.HasDependency)
                return;

            // A null installer means no download exists for this component; it is logged and left
            // out rather than failing the whole form.
            HttpInstaller installer = CreateInstaller();
            if (installer != null)
                m_Pending.Enqueue(installer);
            else
                SyvotoTrace.Tracer.TraceWarning("NetInstallUI::AddIfMissing  No download for missing {0}", Check.GetType().Name);
        }

        private void InstallNext()
        {
            // An empty queue ends the form, whether every install has finished or none was needed.
            if (m_Pending.Count == 0)
            {
                Close();
                return;
            }

            HttpInstaller installer = m_Pending.Dequeue();
            lbStatus.Text = String.Format("Downloading {0}...", installer.Type);
            pbProgress.Value = 0;
            // Download progress arrives off the UI thread; the percentage is clamped to 0..100
            // because ProgressBar rejects values outside its Minimum and Maximum, which here keep
            // their defaults.
            installer.Update += (status, type) => BeginInvoke(new Action(() => pbProgress.Value = Math.Max(0, Math.Min(100, status.DownloadPercentage))));
            installer.Complete += file => BeginInvoke(new Action(() => Install(installer)));
            installer.BeginDownloadingFile();
        }

        private void Install(HttpInstaller Installer)
        {
            // Exists being false after Complete is taken as a failed download: it is logged and
            // the chain moves on, so one failure does not stop the others.
            if (!Installer.Exists)
            {
                SyvotoTrace.Tracer.TraceError("NetInstallUI::Install  Download of {0} failed  {1}", Installer.Type, Installer.ResourceUrl);
                InstallNext();
                return;
            }

            lbStatus.Text = String.Format("Installing {0}...", Installer.Type);
            MsiExecutor executor = MsiExecutor.CreateForSilentInstallation(Installer);
            // Whatever the MSI result, the downloaded package is deleted and the next installer
            // starts; the status and return code are only traced.
            executor.Completed += result => BeginInvoke(new Action(() =>
            {
                SyvotoTrace.Tracer.TraceInformation("NetInstallUI::Install  {0}  Status={1}  ReturnCode={2}", Installer.Type, result.Status, result.ReturnCode);
                try
                {
                    // A failed delete is only logged, so a locked file cannot stop the chain.
                    File.Delete(Installer.InstallFile.FullName);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning("NetInstallUI::Install  Unable to delete {0}  {1}", Installer.InstallFile.FullName, ex.Message);
                }
                InstallNext();
            }));
            executor.Run();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Pending installers are dropped first, so nothing further is started before Close.
            m_Pending.Clear();
            Close();
        }
    }
}
