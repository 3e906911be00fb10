using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Loader.Factory;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// Empties the database: every object is deleted and the default objects are made again. The
    /// editor runs the "database emptied" load sequence (polling stopped, database emptied, poller
    /// restarted, main window opened again) once the operator has confirmed twice.
    /// </summary>
    public class SPDatabaseClear : SetupPanelBase
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbClear;
        private PictureBox pictureBox1;
        private Label laCaption;
        private Label laDescription;
        private CheckBox cbConfirm;
        private Button btClear;

        public SPDatabaseClear(UIBase host)
            : base(host, UniLockObjectType.SetupPageDatabaseClear)
        {
            InitializeComponent();
            SetUacButtons(btClear);
        }

        public override void Enabling(bool enable = true)
        {
            cbConfirm.Enabled = enable;
            btClear.Enabled = enable && cbConfirm.Checked;
        }

        /// <summary>
        /// Each visit starts with the confirmation unchecked.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            cbConfirm.Checked = false;
            btClear.Enabled = false;
            return UniLockDBResult.OK;
        }

        public override UniLockDBResult Persist()
        {
            return UniLockDBResult.OK;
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

        private void UiOnConfirmChanged(object sender, EventArgs e)
        {
            btClear.Enabled = cbConfirm.Enabled && cbConfirm.Checked;
        }

        private void UiOnClear(object sender, EventArgs e)
        {
            if (!ULServiceClient.UniqueInstance.SystemStatus.IsDatabasesReady())
            {
                UMessageBox.Show("Databasen kan kun tømmes når den er tilkoblet.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (UMessageBox.Show("Alle data i databasen slettes, og kan kun genskabes fra en backup.\n\nVil du tømme databasen?",
                                 "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                cbConfirm.Checked = false;
                // Every other window shows data that is about to disappear.
                CloseChildForms(true);
                StartPollerService(AELoaderSequenceType.DatabaseEmptied);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SPDatabaseClear::UiOnClear  Exception  {0}", ex.ToString());
            }
        }

        private void InitializeComponent()
        {
            this.gbClear = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.laCaption = new Label();
            this.laDescription = new Label();
            this.cbConfirm = new CheckBox();
            this.btClear = new Button();
            this.gbClear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbClear
            // 
            this.gbClear.Controls.Add(this.pictureBox1);
            this.gbClear.Controls.Add(this.laCaption);
            this.gbClear.Controls.Add(this.laDescription);
            this.gbClear.Controls.Add(this.cbConfirm);
            this.gbClear.Controls.Add(this.btClear);
            this.gbClear.Location = new Point(17, 35);
            this.gbClear.Name = "gbClear";
            this.gbClear.Size = new Size(500, 230);
            this.gbClear.TabIndex = 0;
            this.gbClear.TabStop = false;
            this.gbClear.Text = "Tøm database";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Delete_Database_32_n_p;
            this.pictureBox1.Location = new Point(10, 25);
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // laCaption
            // 
            this.laCaption.Location = new Point(60, 33);
            this.laCaption.Size = new Size(423, 15);
            this.laCaption.Text = "Sletter alle data i databasen.";
            // 
            // laDescription
            // 
            this.laDescription.Location = new Point(10, 70);
            this.laDescription.Size = new Size(480, 80);
            this.laDescription.Text = "Alle personer, nøgler, døre, tidsplaner og øvrige objekter slettes, og databasen starter forfra med systemets standardobjekter. "
                                      + "Polling stoppes imens, og programmet åbnes igen bagefter.\r\n\r\nTag en backup af databasen først, hvis data skal kunne genskabes.";
            // 
            // cbConfirm
            // 
            this.cbConfirm.AutoSize = true;
            this.cbConfirm.Location = new Point(10, 160);
            this.cbConfirm.Name = "cbConfirm";
            this.cbConfirm.TabIndex = 1;
            this.cbConfirm.Text = "Jeg ønsker at slette alle data i databasen";
            this.cbConfirm.CheckedChanged += new EventHandler(this.UiOnConfirmChanged);
            // 
            // btClear
            // 
            this.btClear.Enabled = false;
            this.btClear.Location = new Point(10, 190);
            this.btClear.Name = "btClear";
            this.btClear.Size = new Size(150, 26);
            this.btClear.TabIndex = 2;
            this.btClear.Text = "&Tøm database";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new EventHandler(this.UiOnClear);
            // 
            // SPDatabaseClear
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbClear);
            this.Name = "SPDatabaseClear";
            this.Size = new Size(531, 280);
            this.gbClear.ResumeLayout(false);
            this.gbClear.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
