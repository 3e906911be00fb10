/*
 * Provides a setup panel that only shows a group box with an icon and a fixed explanatory label,
 * with no inputs. Every lifecycle override is empty, and Populate and Persist return OK without
 * reading or writing any data.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public class SPSettings : SetupPanelBase
    {
         #region Constructor

		public SPSettings(UIBase host) : base(host, UniLockObjectType.Setup)
        {
			InitializeComponent();
		}

        #endregion

        #region Public methods

        public override void Activating(bool active)
        {
        }

        public override void Enabling(bool enable = true)
        {
        }

        /// <summary>
        /// There is nothing to load or save, so both methods report OK unconditionally.
        /// </summary>
        public override Common.Types.UniLockDBResult Populate()
        {
	        return Common.Types.UniLockDBResult.OK;
        }

        public override Common.Types.UniLockDBResult Persist()
        {
	        return Common.Types.UniLockDBResult.OK;
        }

        public override void Closing()
        {
        }

        /// <summary>
        /// The panel has no editable fields, so there is nothing to mark dirty.
        /// </summary>
        protected override void DirtyCheck()
        {
        }

        #endregion Public methods

        #region Component designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form generated code

        /// <summary>
        /// Builds the group box, icon and label only; no event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_Setup_ProgramInstillinger1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.MultiLineLabel_Setup_ProgramInstillinger1 = new System.Windows.Forms.Label();
            this.groupBox_Setup_ProgramInstillinger1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Setup_ProgramInstillinger1
            // 
            this.groupBox_Setup_ProgramInstillinger1.Controls.Add(this.pictureBox1);
            this.groupBox_Setup_ProgramInstillinger1.Controls.Add(this.MultiLineLabel_Setup_ProgramInstillinger1);
            this.groupBox_Setup_ProgramInstillinger1.Location = new System.Drawing.Point(17, 35);
            this.groupBox_Setup_ProgramInstillinger1.Name = "groupBox_Setup_ProgramInstillinger1";
            this.groupBox_Setup_ProgramInstillinger1.Size = new System.Drawing.Size(500, 84);
            this.groupBox_Setup_ProgramInstillinger1.TabIndex = 0;
            this.groupBox_Setup_ProgramInstillinger1.TabStop = false;
            this.groupBox_Setup_ProgramInstillinger1.Text = "Programindstillinger";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.IMG153_Hammer_32_h_p_32x32;
            this.pictureBox1.Location = new System.Drawing.Point(10, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 38);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // MultiLineLabel_Setup_ProgramInstillinger1
            // 
            this.MultiLineLabel_Setup_ProgramInstillinger1.BackColor = System.Drawing.Color.Transparent;
            this.MultiLineLabel_Setup_ProgramInstillinger1.Location = new System.Drawing.Point(60, 27);
            this.MultiLineLabel_Setup_ProgramInstillinger1.Name = "MultiLineLabel_Setup_ProgramInstillinger1";
            this.MultiLineLabel_Setup_ProgramInstillinger1.Size = new System.Drawing.Size(434, 36);
            this.MultiLineLabel_Setup_ProgramInstillinger1.TabIndex = 0;
            this.MultiLineLabel_Setup_ProgramInstillinger1.Text = "I programindstillinger indstilles de ting, der normalt kun skal indstilles én gang for hver installation.";
            // 
            // SPSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Setup_ProgramInstillinger1);
            this.Name = "SPSettings";
            this.Size = new System.Drawing.Size(531, 131);
            this.groupBox_Setup_ProgramInstillinger1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox_Setup_ProgramInstillinger1;
        private System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.Label MultiLineLabel_Setup_ProgramInstillinger1;

        #endregion
        #endregion
    }
}
