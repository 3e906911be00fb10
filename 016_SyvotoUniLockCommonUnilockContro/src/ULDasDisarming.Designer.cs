namespace Syvoto.UniLock.Common.UnilockControls
{
    partial class ULDasDisarming
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gb_DasDisarming = new System.Windows.Forms.GroupBox();
            this.tlp_DasDisarming = new System.Windows.Forms.TableLayoutPanel();
            this.l_DisarmByMasterKeysOnly = new System.Windows.Forms.Label();
            this.l_DisarmByKeyAndPin = new System.Windows.Forms.Label();
            this.cb_DisarmByKeyAndPin = new System.Windows.Forms.CheckBox();
            this.cb_DisarmByMasterKeysOnly = new System.Windows.Forms.CheckBox();
            this.l_SecurityLevel = new System.Windows.Forms.Label();
            this.pb_Annotation = new System.Windows.Forms.PictureBox();
            this.tt_DasDisarming = new System.Windows.Forms.ToolTip(this.components);
            this.gb_DasDisarming.SuspendLayout();
            this.tlp_DasDisarming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Annotation)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_DasDisarming
            // 
            this.gb_DasDisarming.Controls.Add(this.tlp_DasDisarming);
            this.gb_DasDisarming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_DasDisarming.Location = new System.Drawing.Point(0, 0);
            this.gb_DasDisarming.Margin = new System.Windows.Forms.Padding(0);
            this.gb_DasDisarming.Name = "gb_DasDisarming";
            this.gb_DasDisarming.Size = new System.Drawing.Size(308, 70);
            this.gb_DasDisarming.TabIndex = 0;
            this.gb_DasDisarming.TabStop = false;
            this.gb_DasDisarming.Text = "Frakobling";
            // 
            // tlp_DasDisarming
            // 
            this.tlp_DasDisarming.ColumnCount = 3;
            this.tlp_DasDisarming.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DasDisarming.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DasDisarming.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_DasDisarming.Controls.Add(this.l_DisarmByMasterKeysOnly, 0, 1);
            this.tlp_DasDisarming.Controls.Add(this.l_DisarmByKeyAndPin, 0, 0);
            this.tlp_DasDisarming.Controls.Add(this.cb_DisarmByKeyAndPin, 1, 0);
            this.tlp_DasDisarming.Controls.Add(this.cb_DisarmByMasterKeysOnly, 1, 1);
            this.tlp_DasDisarming.Controls.Add(this.l_SecurityLevel, 2, 0);
            this.tlp_DasDisarming.Controls.Add(this.pb_Annotation, 2, 1);
            this.tlp_DasDisarming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_DasDisarming.Location = new System.Drawing.Point(3, 16);
            this.tlp_DasDisarming.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_DasDisarming.Name = "tlp_DasDisarming";
            this.tlp_DasDisarming.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tlp_DasDisarming.RowCount = 3;
            this.tlp_DasDisarming.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DasDisarming.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_DasDisarming.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_DasDisarming.Size = new System.Drawing.Size(302, 51);
            this.tlp_DasDisarming.TabIndex = 0;
            // 
            // l_DisarmByMasterKeysOnly
            // 
            this.l_DisarmByMasterKeysOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_DisarmByMasterKeysOnly.AutoSize = true;
            this.l_DisarmByMasterKeysOnly.Location = new System.Drawing.Point(3, 29);
            this.l_DisarmByMasterKeysOnly.Margin = new System.Windows.Forms.Padding(0);
            this.l_DisarmByMasterKeysOnly.Name = "l_DisarmByMasterKeysOnly";
            this.l_DisarmByMasterKeysOnly.Size = new System.Drawing.Size(163, 13);
            this.l_DisarmByMasterKeysOnly.TabIndex = 2;
            this.l_DisarmByMasterKeysOnly.Text = "Kun masternøgler kan frakoble:";
            this.l_DisarmByMasterKeysOnly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_DisarmByKeyAndPin
            // 
            this.l_DisarmByKeyAndPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_DisarmByKeyAndPin.AutoSize = true;
            this.l_DisarmByKeyAndPin.Location = new System.Drawing.Point(3, 5);
            this.l_DisarmByKeyAndPin.Margin = new System.Windows.Forms.Padding(0);
            this.l_DisarmByKeyAndPin.Name = "l_DisarmByKeyAndPin";
            this.l_DisarmByKeyAndPin.Size = new System.Drawing.Size(163, 13);
            this.l_DisarmByKeyAndPin.TabIndex = 1;
            this.l_DisarmByKeyAndPin.Text = "Nøgle + PIN-kode for at frakoble:";
            this.l_DisarmByKeyAndPin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_DisarmByKeyAndPin
            // 
            this.cb_DisarmByKeyAndPin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_DisarmByKeyAndPin.AutoSize = true;
            this.cb_DisarmByKeyAndPin.Location = new System.Drawing.Point(166, 0);
            this.cb_DisarmByKeyAndPin.Margin = new System.Windows.Forms.Padding(0);
            this.cb_DisarmByKeyAndPin.Name = "cb_DisarmByKeyAndPin";
            this.cb_DisarmByKeyAndPin.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cb_DisarmByKeyAndPin.Size = new System.Drawing.Size(21, 24);
            this.cb_DisarmByKeyAndPin.TabIndex = 3;
            this.cb_DisarmByKeyAndPin.UseVisualStyleBackColor = true;
            this.cb_DisarmByKeyAndPin.CheckedChanged += new System.EventHandler(this.UiDisarmByKeyAndPinChanged);
            // 
            // cb_DisarmByMasterKeysOnly
            // 
            this.cb_DisarmByMasterKeysOnly.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cb_DisarmByMasterKeysOnly.AutoSize = true;
            this.cb_DisarmByMasterKeysOnly.Location = new System.Drawing.Point(166, 24);
            this.cb_DisarmByMasterKeysOnly.Margin = new System.Windows.Forms.Padding(0);
            this.cb_DisarmByMasterKeysOnly.Name = "cb_DisarmByMasterKeysOnly";
            this.cb_DisarmByMasterKeysOnly.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.cb_DisarmByMasterKeysOnly.Size = new System.Drawing.Size(21, 24);
            this.cb_DisarmByMasterKeysOnly.TabIndex = 4;
            this.cb_DisarmByMasterKeysOnly.UseVisualStyleBackColor = true;
            this.cb_DisarmByMasterKeysOnly.CheckedChanged += new System.EventHandler(this.UiDisarmByMasterKeysOnlyChanged);
            // 
            // l_SecurityLevel
            // 
            this.l_SecurityLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_SecurityLevel.AutoSize = true;
            this.l_SecurityLevel.Location = new System.Drawing.Point(187, 5);
            this.l_SecurityLevel.Margin = new System.Windows.Forms.Padding(0);
            this.l_SecurityLevel.Name = "l_SecurityLevel";
            this.l_SecurityLevel.Size = new System.Drawing.Size(116, 13);
            this.l_SecurityLevel.TabIndex = 5;
            this.l_SecurityLevel.Text = "(Sikkerhedsniveau 3.2)";
            this.l_SecurityLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pb_Annotation
            // 
            this.pb_Annotation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pb_Annotation.Location = new System.Drawing.Point(277, 28);
            this.pb_Annotation.Margin = new System.Windows.Forms.Padding(0, 4, 10, 4);
            this.pb_Annotation.Name = "pb_Annotation";
            this.pb_Annotation.Size = new System.Drawing.Size(16, 16);
            this.pb_Annotation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pb_Annotation.TabIndex = 6;
            this.pb_Annotation.TabStop = false;
            this.pb_Annotation.Visible = false;
            // 
            // tt_DasDisarming
            // 
            this.tt_DasDisarming.AutoPopDelay = 30000;
            this.tt_DasDisarming.InitialDelay = 500;
            this.tt_DasDisarming.ReshowDelay = 100;
            // 
            // ULDasDisarming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_DasDisarming);
            this.Name = "ULDasDisarming";
            this.Size = new System.Drawing.Size(308, 70);
            this.gb_DasDisarming.ResumeLayout(false);
            this.tlp_DasDisarming.ResumeLayout(false);
            this.tlp_DasDisarming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Annotation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox gb_DasDisarming;
        private System.Windows.Forms.TableLayoutPanel tlp_DasDisarming;
        protected System.Windows.Forms.Label l_DisarmByMasterKeysOnly;
        protected System.Windows.Forms.Label l_DisarmByKeyAndPin;
        protected System.Windows.Forms.CheckBox cb_DisarmByKeyAndPin;
        protected System.Windows.Forms.CheckBox cb_DisarmByMasterKeysOnly;
        protected System.Windows.Forms.Label l_SecurityLevel;
        private System.Windows.Forms.PictureBox pb_Annotation;
        private System.Windows.Forms.ToolTip tt_DasDisarming;

    }
}
