/*
 * An information-only page for the external components node of the setup tree. It shows a group
 * box with a download icon, a one-line caption and a longer description. There are no input
 * controls, so loading, saving and change tracking do nothing.
 */
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// The Eksterne komponenter group page of the setup tree: the separately downloaded components the video servers need.
    /// </summary>
    public class SPExternalComponents : SetupPanelBase
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private Label laCaption;
        private Label laDescription;

        /// <summary>
        /// Registers the page with the base under the ExternalComponent object type, then builds
        /// the controls.
        /// </summary>
        public SPExternalComponents(UIBase host)
            : base(host, UniLockObjectType.ExternalComponent)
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
        /// This is empty and does not call the base. The page has no inputs to compare, so it
        /// raises no dirty state of its own.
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
            this.groupBox1.Text = "Eksterne komponenter";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Download_from_Web_24_n_p;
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
            this.laCaption.Text = "Komponenter som ikke er en del af installationen.";
            // 
            // laDescription
            // 
            this.laDescription.Location = new Point(10, 72);
            this.laDescription.Name = "laDescription";
            this.laDescription.Size = new Size(484, 186);
            this.laDescription.TabIndex = 1;
            this.laDescription.Text = "Visning af video fra videoservere kræver komponenter fra videoserverens leverandør. Disse komponenter er ikke en del af installationen og skal hentes separat.\r\n\r\nUnder dette punkt kan komponenterne for den enkelte leverandør (Onvif, Milestone) verificeres og hentes.";
            // 
            // SPExternalComponents
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SPExternalComponents";
            this.Size = new Size(531, 315);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
