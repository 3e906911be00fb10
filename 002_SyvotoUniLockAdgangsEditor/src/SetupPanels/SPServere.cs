/*
 * An information page for the Servere node of the setup tree. It shows a server icon, a caption
 * and a description of the web access and Web API servers the poller service runs. With no inputs,
 * loading and saving succeed immediately and change tracking is left empty.
 */
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// The Servere group page of the setup tree: the servers the poller service hosts (web access and Web API).
    /// </summary>
    public class SPServere : SetupPanelBase
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private Label laCaption;
        private Label laDescription;

        /// <summary>
        /// Passes the SetupPageServere object type to the base, then lays out the controls.
        /// </summary>
        public SPServere(UIBase host)
            : base(host, UniLockObjectType.SetupPageServere)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page holds no stored values: loading and saving report OK without touching anything.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            return UniLockDBResult.OK;
        }

        public override UniLockDBResult Persist()
        {
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// This is empty and skips the base call, since the page has nothing the user can change.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.laCaption = new Label();
            this.laDescription = new Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.laDescription);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.laCaption);
            this.groupBox1.Location = new Point(17, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(500, 266);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Servere";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Server_32x32;
            this.pictureBox1.Location = new Point(10, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // laCaption
            // 
            this.laCaption.BackColor = Color.Transparent;
            this.laCaption.Location = new Point(60, 33);
            this.laCaption.Name = "laCaption";
            this.laCaption.Size = new Size(423, 15);
            this.laCaption.TabIndex = 0;
            this.laCaption.Text = "PollerService stiller servere til rådighed for andre programmer.";
            // 
            // laDescription
            // 
            this.laDescription.Location = new Point(10, 72);
            this.laDescription.Name = "laDescription";
            this.laDescription.Size = new Size(484, 186);
            this.laDescription.TabIndex = 1;
            this.laDescription.Text = "Under dette punkt findes indstillingerne for de servere PollerService afvikler:\r\n\r\n- Webadgang: adgang til systemet gennem en webbrowser.\r\n- WebAPI: adgang til systemet for andre programmer gennem en web-service.";
            // 
            // SPServere
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SPServere";
            this.Size = new Size(531, 315);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
