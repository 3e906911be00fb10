using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// Starts the maintenance of the database on the poller service and shows its progress (the
    /// step being run, as the service reports it). A failure is reported by the editor itself; the
    /// maintenance log can be viewed from here.
    /// </summary>
    public class SPDatabaseMaintenance : SetupPanelBase
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbMaintenance;
        private PictureBox pictureBox1;
        private Label laCaption;
        private Label laDescription;
        private Button btMaintain;
        private Button btViewLog;
        private Label laProgress;
        private bool m_Running;

        public SPDatabaseMaintenance(UIBase host)
            : base(host, UniLockObjectType.SetupPageDatabaseMaintenance)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Progress is only listened to while the page is shown.
        /// </summary>
        public override void Activating(bool active)
        {
            try
            {
                var dispatcher = ULServiceClient.UniqueInstance.EventDispatcher;
                if (dispatcher == null)
                    return;

                dispatcher.DatabaseMaintenanceProgressEvent -= OnMaintenanceProgress;
                dispatcher.DatabaseMaintenanceFailedEvent -= OnMaintenanceFailed;
                if (active)
                {
                    dispatcher.DatabaseMaintenanceProgressEvent += OnMaintenanceProgress;
                    dispatcher.DatabaseMaintenanceFailedEvent += OnMaintenanceFailed;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SPDatabaseMaintenance::Activating  Exception  {0}", ex.ToString());
            }
        }

        public override void Enabling(bool enable = true)
        {
            btMaintain.Enabled = enable && !m_Running;
            btViewLog.Enabled = enable;
        }

        public override UniLockDBResult Populate()
        {
            return UniLockDBResult.OK;
        }

        public override UniLockDBResult Persist()
        {
            return UniLockDBResult.OK;
        }

        public override void Closing()
        {
            Activating(false);
        }

        protected override void DirtyCheck()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UiOnMaintain(object sender, EventArgs e)
        {
            if (!ULServiceClient.UniqueInstance.IsSystemReady())
            {
                UMessageBox.Show("Databasen kan kun vedligeholdes når systemet er klar.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (UMessageBox.Show("Vedligehold af databasen kan tage nogen tid, og systemet kan være langsomt imens.\n\nStart vedligehold nu?",
                                 "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            SetRunning(true);
            laProgress.Text = "Vedligehold startet...";
            var session = SessionInfo;
            var thread = new Thread(() =>
            {
                string doneText = "Vedligehold afsluttet.";
                try
                {
                    ULServiceClient.UniqueInstance.Command.MaintainDatabase(session);
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("SPDatabaseMaintenance::UiOnMaintain  Exception  {0}", ex.ToString());
                    doneText = "Vedligehold kunne ikke gennemføres.";
                }
                SafeInvoker.Call(new Action(() =>
                {
                    laProgress.Text = doneText;
                    SetRunning(false);
                }), this, null);
            }) { IsBackground = true, Name = "SPDatabaseMaintenance" };
            thread.Start();
        }

        private void UiOnViewLog(object sender, EventArgs e)
        {
            ViewLogFiles(new LogFileSetupMaintenance(), "Vedligehold database");
        }

        private void OnMaintenanceProgress(ULPollerServerEventArgs e)
        {
            var progress = e?.PollerData as DatabaseMaintenanceProgress;
            if (progress != null)
            {
                SafeInvoker.Call(new Action(() => laProgress.Text = progress.MaintenanceDate), this, null);
            }
        }

        private void OnMaintenanceFailed(ULPollerServerEventArgs e)
        {
            SafeInvoker.Call(new Action(() =>
            {
                laProgress.Text = "Vedligehold fejlede.";
                SetRunning(false);
            }), this, null);
        }

        private void SetRunning(bool running)
        {
            m_Running = running;
            btMaintain.Enabled = !running;
            Cursor = running ? Cursors.AppStarting : Cursors.Default;
        }

        private void InitializeComponent()
        {
            this.gbMaintenance = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.laCaption = new Label();
            this.laDescription = new Label();
            this.btMaintain = new Button();
            this.btViewLog = new Button();
            this.laProgress = new Label();
            this.gbMaintenance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMaintenance
            // 
            this.gbMaintenance.Controls.Add(this.pictureBox1);
            this.gbMaintenance.Controls.Add(this.laCaption);
            this.gbMaintenance.Controls.Add(this.laDescription);
            this.gbMaintenance.Controls.Add(this.btMaintain);
            this.gbMaintenance.Controls.Add(this.btViewLog);
            this.gbMaintenance.Controls.Add(this.laProgress);
            this.gbMaintenance.Location = new Point(17, 35);
            this.gbMaintenance.Name = "gbMaintenance";
            this.gbMaintenance.Size = new Size(500, 250);
            this.gbMaintenance.TabIndex = 0;
            this.gbMaintenance.TabStop = false;
            this.gbMaintenance.Text = "Vedligehold database";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Database_Options_32_n_p;
            this.pictureBox1.Location = new Point(10, 25);
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // laCaption
            // 
            this.laCaption.Location = new Point(60, 33);
            this.laCaption.Size = new Size(423, 15);
            this.laCaption.Text = "Vedligehold af databasens opdateringer og indekser.";
            // 
            // laDescription
            // 
            this.laDescription.Location = new Point(10, 70);
            this.laDescription.Size = new Size(480, 70);
            this.laDescription.Text = "PollerService kører de vedligeholdelsesopgaver databasen mangler. Under vedligeholdet vises hvor langt det er nået. "
                                      + "Hvis vedligeholdet fejler, vises en besked, og forløbet kan ses i loggen.";
            // 
            // btMaintain
            // 
            this.btMaintain.Location = new Point(10, 150);
            this.btMaintain.Name = "btMaintain";
            this.btMaintain.Size = new Size(180, 26);
            this.btMaintain.TabIndex = 1;
            this.btMaintain.Text = "&Vedligehold database";
            this.btMaintain.UseVisualStyleBackColor = true;
            this.btMaintain.Click += new EventHandler(this.UiOnMaintain);
            // 
            // btViewLog
            // 
            this.btViewLog.Location = new Point(200, 150);
            this.btViewLog.Name = "btViewLog";
            this.btViewLog.Size = new Size(120, 26);
            this.btViewLog.TabIndex = 2;
            this.btViewLog.Text = "Vis &log";
            this.btViewLog.UseVisualStyleBackColor = true;
            this.btViewLog.Click += new EventHandler(this.UiOnViewLog);
            // 
            // laProgress
            // 
            this.laProgress.Location = new Point(10, 190);
            this.laProgress.Name = "laProgress";
            this.laProgress.Size = new Size(480, 40);
            this.laProgress.ForeColor = Color.Blue;
            // 
            // SPDatabaseMaintenance
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbMaintenance);
            this.Name = "SPDatabaseMaintenance";
            this.Size = new Size(531, 300);
            this.gbMaintenance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
