using System;
using System.Threading;
using System.Xml.Serialization;
using Syvoto.SharedLibrary.ExternalComponents;
using Syvoto.SharedLibrary.IO;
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
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.UniLockVideo;
using Syvoto.UniLock.UniLockVideo.Onvif;


namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {
    public class SPExternalComponentsOnvif : SPExternalComponentsBase, ISPExternalComponents
    {

        private static ManualResetEvent m_WaitOnDownloaded;

        #region Constructors/Destructor

        public
          SPExternalComponentsOnvif(UIBase host)
            : base(host, UniLockObjectType.OnvifCamera, new ExternalComponentVerifierOnvif())
        {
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

        public void DownloadSuccessful() {
            VisualCRedistributable.Install(UnilockFolders.AppInstallRoot);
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

        #region IDisposable Members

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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        #region Members

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
