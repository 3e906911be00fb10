namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    partial class PlaybackStateController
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
            this.tlp_Base = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_Camera = new System.Windows.Forms.TableLayoutPanel();
            this.l_SelectCamera = new System.Windows.Forms.Label();
            this.l_Camera = new System.Windows.Forms.Label();
            this.cb_Camera = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.tlp_State = new System.Windows.Forms.TableLayoutPanel();
            this.rb_Recording = new System.Windows.Forms.RadioButton();
            this.rb_Live = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tlp_Base.SuspendLayout();
            this.tlp_Camera.SuspendLayout();
            this.tlp_State.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_Base
            // 
            this.tlp_Base.ColumnCount = 1;
            this.tlp_Base.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Base.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_Base.Controls.Add(this.tlp_Camera, 0, 0);
            this.tlp_Base.Controls.Add(this.tlp_State, 0, 1);
            this.tlp_Base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Base.Location = new System.Drawing.Point(0, 0);
            this.tlp_Base.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Base.Name = "tlp_Base";
            this.tlp_Base.RowCount = 2;
            this.tlp_Base.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Base.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Base.Size = new System.Drawing.Size(250, 60);
            this.tlp_Base.TabIndex = 0;
            // 
            // tlp_Camera
            // 
            this.tlp_Camera.ColumnCount = 3;
            this.tlp_Camera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Camera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Camera.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Camera.Controls.Add(this.l_SelectCamera, 2, 0);
            this.tlp_Camera.Controls.Add(this.l_Camera, 0, 0);
            this.tlp_Camera.Controls.Add(this.cb_Camera, 1, 0);
            this.tlp_Camera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Camera.Location = new System.Drawing.Point(0, 0);
            this.tlp_Camera.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Camera.Name = "tlp_Camera";
            this.tlp_Camera.RowCount = 1;
            this.tlp_Camera.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Camera.Size = new System.Drawing.Size(250, 30);
            this.tlp_Camera.TabIndex = 2;
            // 
            // l_SelectCamera
            // 
            this.l_SelectCamera.AutoSize = true;
            this.l_SelectCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_SelectCamera.ForeColor = System.Drawing.Color.Red;
            this.l_SelectCamera.Location = new System.Drawing.Point(177, 0);
            this.l_SelectCamera.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.l_SelectCamera.Name = "l_SelectCamera";
            this.l_SelectCamera.Size = new System.Drawing.Size(70, 30);
            this.l_SelectCamera.TabIndex = 2;
            this.l_SelectCamera.Text = "Vælg kamera";
            this.l_SelectCamera.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // l_Camera
            // 
            this.l_Camera.AutoSize = true;
            this.l_Camera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_Camera.Location = new System.Drawing.Point(0, 0);
            this.l_Camera.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.l_Camera.Name = "l_Camera";
            this.l_Camera.Size = new System.Drawing.Size(46, 30);
            this.l_Camera.TabIndex = 0;
            this.l_Camera.Text = "Kamera:";
            this.l_Camera.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cb_Camera
            // 
            this.cb_Camera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_Camera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Camera.Location = new System.Drawing.Point(49, 5);
            this.cb_Camera.Margin = new System.Windows.Forms.Padding(0, 5, 3, 3);
            this.cb_Camera.MinimumSize = new System.Drawing.Size(50, 0);
            this.cb_Camera.Name = "cb_Camera";
            this.cb_Camera.Size = new System.Drawing.Size(125, 21);
            this.cb_Camera.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cb_Camera, "Vælg kamera");
            this.cb_Camera.SelectedIndexChanged += new System.EventHandler(this.OnSelectedCameraChanged);
            // 
            // tlp_State
            // 
            this.tlp_State.ColumnCount = 2;
            this.tlp_State.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_State.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_State.Controls.Add(this.rb_Recording, 0, 0);
            this.tlp_State.Controls.Add(this.rb_Live, 0, 0);
            this.tlp_State.Location = new System.Drawing.Point(0, 30);
            this.tlp_State.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_State.Name = "tlp_State";
            this.tlp_State.RowCount = 1;
            this.tlp_State.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_State.Size = new System.Drawing.Size(180, 30);
            this.tlp_State.TabIndex = 1;
            // 
            // rb_Recording
            // 
            this.rb_Recording.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_Recording.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rb_Recording.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Recording.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Movie_Film_16_n_p;
            this.rb_Recording.Location = new System.Drawing.Point(92, 2);
            this.rb_Recording.Margin = new System.Windows.Forms.Padding(2);
            this.rb_Recording.Name = "rb_Recording";
            this.rb_Recording.Size = new System.Drawing.Size(86, 26);
            this.rb_Recording.TabIndex = 1;
            this.rb_Recording.Text = "Optagelser";
            this.rb_Recording.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_Recording.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.rb_Recording, "Afspil optagelser fra det valgte kamera.");
            this.rb_Recording.UseVisualStyleBackColor = true;
            this.rb_Recording.CheckedChanged += new System.EventHandler(this.OnPlaybackStateChanged);
            // 
            // rb_Live
            // 
            this.rb_Live.Appearance = System.Windows.Forms.Appearance.Button;
            this.rb_Live.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rb_Live.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rb_Live.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Security_Camera_icon16;
            this.rb_Live.Location = new System.Drawing.Point(2, 2);
            this.rb_Live.Margin = new System.Windows.Forms.Padding(2);
            this.rb_Live.Name = "rb_Live";
            this.rb_Live.Size = new System.Drawing.Size(86, 26);
            this.rb_Live.TabIndex = 0;
            this.rb_Live.Text = "Live";
            this.rb_Live.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_Live.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.rb_Live, "Afspil live video fra det valgte kamera.");
            this.rb_Live.UseVisualStyleBackColor = true;
            this.rb_Live.CheckedChanged += new System.EventHandler(this.OnPlaybackStateChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 50;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 50;
            this.toolTip1.ReshowDelay = 10;
            // 
            // PlaybackStateController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_Base);
            this.Name = "PlaybackStateController";
            this.Size = new System.Drawing.Size(250, 60);
            this.tlp_Base.ResumeLayout(false);
            this.tlp_Camera.ResumeLayout(false);
            this.tlp_Camera.PerformLayout();
            this.tlp_State.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_Base;
        private System.Windows.Forms.TableLayoutPanel tlp_State;
        private System.Windows.Forms.RadioButton rb_Recording;
        private System.Windows.Forms.RadioButton rb_Live;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tlp_Camera;
        private System.Windows.Forms.Label l_Camera;
        private Common.UnilockControls.UniLockComboBox cb_Camera;
        private System.Windows.Forms.Label l_SelectCamera;
    }
}
