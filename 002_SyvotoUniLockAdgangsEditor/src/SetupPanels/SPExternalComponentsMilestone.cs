using System;
using System.Threading;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.UniLockVideo.Milestone;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {
    /// <summary>
    /// The Milestone components page: verifies the Milestone components the video viewing needs and
    /// downloads the missing ones (see <see cref="SPExternalComponentsOnvif"/> for the Onvif ones).
    /// </summary>
    public class SPExternalComponentsMilestone : SPExternalComponentsBase, ISPExternalComponents
    {
        private static ManualResetEvent m_WaitOnDownloaded;

        #region Constructors/Destructor

        /// <summary>
        /// The base takes the camera type (it picks the Milestone icon from it); the page itself is
        /// the Milestone node of the setup tree.
        /// </summary>
        public SPExternalComponentsMilestone(UIBase host)
            : base(host, UniLockObjectType.IPCamera, new ExternalComponentVerifierMilestone())
        {
            ObjectType = UniLockObjectType.ExternalComponentMilestone;

            // Set UI events
            UpdateButton.Click += UIOnUpdate;
            DownloadButton.Click += UIOnDownload;
        }

        #endregion

        public override void Activating(bool active)
        {
            AwaitDownload(this, active);
        }

        #region Implementation of ISPExternalComponents

        /// <summary>
        /// Synchronous waiting for download operation to finish.
        /// </summary>
        public ManualResetEvent WaitOnDownloaded {
            get => m_WaitOnDownloaded;
            set => m_WaitOnDownloaded = value;
        }

        /// <summary>
        /// The Milestone components are used from the folder they are downloaded to; nothing has to
        /// be installed afterwards.
        /// </summary>
        public void DownloadSuccessful() {
            SyvotoTrace.Tracer.TraceInformation("SPExternalComponentsMilestone::DownloadSuccessful  Milestone components downloaded");
        }

        #endregion

        #region UI Methods

        private void UIOnUpdate(object sender, EventArgs e) {
            var restore = false;
            try {
                restore = ControlEnabling(sender, false);
                UpdateGrid();
            }
            finally {
                ControlEnabling(sender, restore);
            }
        }

        private void UIOnDownload(object sender, EventArgs e) {
            var restore = false;
            try {
                restore = ControlEnabling(sender, false);
                StartDownload(this);
            }
            finally {
                ControlEnabling(sender, restore);
            }
        }

        #endregion
    }
}
