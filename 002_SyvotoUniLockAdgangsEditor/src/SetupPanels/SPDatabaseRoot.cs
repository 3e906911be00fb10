/*
 * A setup panel that shows fixed information about the database root. It holds a group box with a
 * database icon, a one-line caption and a longer description read from the class's resource file.
 * Every lifecycle override is empty, and Populate and Persist return OK without touching any data,
 * so the panel keeps no state beyond its designer-built controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// Skærmbilledet viser informationer om den valgte database-rod.
    /// </summary>
    public class SPDatabaseRoot : SetupPanelBase
    {
        /// <summary>
        /// Designer container, disposed in Dispose when it is non-null; InitializeComponent never
        /// assigns it, so here it stays null and only the base class is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region - UI Definitions -

        private GroupBox groupBox1;
        private PictureBox pictureBox2;
        /// <summary>
        /// Protected rather than private, so derived panels can reach and change the caption text.
        /// </summary>
        protected Label MultiLineLabelTextBox1;
        #endregion
        private Label label1;

        #region - Constructor/destructor -

        //-----------------------------------------------------------------------------------
        // Constructor/destructor
        //
        public SPDatabaseRoot(UIBase host)
            : base(host, UniLockObjectType.SetupPageDatabaseRoot)
        {
            // Must run before any control field is used, because every label and picture box is
            // created inside it.
            InitializeComponent();
        }

        /// <summary>
        /// Bliver kaldt når siden ændrer aktiviserings-state.
        /// Kaldes efter denne er blevet (de)aktiveret
        /// </summary>
        /// <param name="active">Aktive status.</param>
        public override void Activating(bool active)
        {
        }

        /// <summary>
        /// Indstiller siden til/fra.
        /// </summary>
        /// <param name="enable">Slå til/fra</param>
        public override void Enabling(bool enable = true)
        {
        }

        //-----------------------------------------------------------------------------------
        //  Populate
        //
        /// <summary>
        /// Opdater UI med gemte værdier
        /// </summary>
        /// <returns></returns>
        public override UniLockDBResult Populate()
        {
            // There is nothing to load, so a host that checks the result carries on as if loading
            // succeeded.
            return UniLockDBResult.OK;
        }

        #endregion

        #region - Events/Delegates -

        #endregion

        #region - Logic -
        //-----------------------------------------------------------------------------------
        //  Persist
        //
        /// <summary>
        /// Gemmer/persisterer værdien af dette panel.
        /// </summary>
        /// <returns></returns>
        public override UniLockDBResult Persist()
        {
            // Nothing is saved, and OK is returned so a save across all pages is never stopped by
            // this panel.
            return UniLockDBResult.OK;
        }
        //-----------------------------------------------------------------------------------
        //  Closing
        //
        /// <summary>
        /// Bliver kaldt når edit-panelet bliver lukket ned/destrueret. Anvendes til oprydning af events/delegates.
        /// </summary>
        public override void Closing()
        {
        }

        /// <summary>
        /// Tjekker om data på siden er dirty og opdater knapperne
        /// </summary>
        protected override void DirtyCheck()
        {
        }

        #endregion

        #region Setup UI Management for HW-Poller

        #endregion

        #region - Component Designer generated code -
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag keeps managed cleanup out of finalizer-time calls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout between SuspendLayout and ResumeLayout, so the controls are placed in
        /// a single layout pass; the long description comes from the resource key "label1.Text"
        /// rather than a literal.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPDatabaseRoot));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.MultiLineLabelTextBox1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.MultiLineLabelTextBox1);
            this.groupBox1.Location = new System.Drawing.Point(17, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(500, 266);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Database";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(484, 186);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Database_32_n_p_32x32;
            this.pictureBox2.Location = new System.Drawing.Point(10, 25);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            // 
            // MultiLineLabelTextBox1
            // 
            this.MultiLineLabelTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.MultiLineLabelTextBox1.Location = new System.Drawing.Point(60, 33);
            this.MultiLineLabelTextBox1.Name = "MultiLineLabelTextBox1";
            this.MultiLineLabelTextBox1.Size = new System.Drawing.Size(423, 15);
            this.MultiLineLabelTextBox1.TabIndex = 0;
            this.MultiLineLabelTextBox1.Text = "I databasen gemmes alle systemets informationer.";
            // 
            // SPDatabaseRoot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SPDatabaseRoot";
            this.Size = new System.Drawing.Size(531, 315);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
