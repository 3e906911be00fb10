namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing
{
    partial class VideoViewer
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
            this.tlp_VideoViewer = new System.Windows.Forms.TableLayoutPanel();
            this.pb_VideoViewer = new Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing.PictureBoxDB();
            this.tlp_Message = new System.Windows.Forms.TableLayoutPanel();
            this.l_Message = new System.Windows.Forms.Label();
            this.l_FrameTime = new System.Windows.Forms.Label();
            this.l_CameraName = new System.Windows.Forms.Label();
            this.tlp_VideoViewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_VideoViewer)).BeginInit();
            this.tlp_Message.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_VideoViewer
            // 
            this.tlp_VideoViewer.ColumnCount = 1;
            this.tlp_VideoViewer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_VideoViewer.Controls.Add(this.pb_VideoViewer, 0, 1);
            this.tlp_VideoViewer.Controls.Add(this.tlp_Message, 0, 0);
            this.tlp_VideoViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_VideoViewer.Location = new System.Drawing.Point(0, 0);
            this.tlp_VideoViewer.Name = "tlp_VideoViewer";
            this.tlp_VideoViewer.RowCount = 2;
            this.tlp_VideoViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_VideoViewer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_VideoViewer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_VideoViewer.Size = new System.Drawing.Size(50, 50);
            this.tlp_VideoViewer.TabIndex = 0;
            // 
            // pb_VideoViewer
            // 
            this.pb_VideoViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pb_VideoViewer.Location = new System.Drawing.Point(0, 20);
            this.pb_VideoViewer.Margin = new System.Windows.Forms.Padding(0);
            this.pb_VideoViewer.Name = "pb_VideoViewer";
            this.pb_VideoViewer.Size = new System.Drawing.Size(50, 30);
            this.pb_VideoViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_VideoViewer.TabIndex = 4;
            this.pb_VideoViewer.TabStop = false;
            // 
            // tlp_Message
            // 
            this.tlp_Message.ColumnCount = 3;
            this.tlp_Message.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Message.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Message.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_Message.Controls.Add(this.l_Message, 2, 0);
            this.tlp_Message.Controls.Add(this.l_FrameTime, 0, 0);
            this.tlp_Message.Controls.Add(this.l_CameraName, 1, 0);
            this.tlp_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Message.Location = new System.Drawing.Point(0, 0);
            this.tlp_Message.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Message.Name = "tlp_Message";
            this.tlp_Message.RowCount = 1;
            this.tlp_Message.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Message.Size = new System.Drawing.Size(50, 20);
            this.tlp_Message.TabIndex = 0;
            // 
            // l_Message
            // 
            this.l_Message.AutoSize = true;
            this.l_Message.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_Message.Location = new System.Drawing.Point(28, 0);
            this.l_Message.Margin = new System.Windows.Forms.Padding(0);
            this.l_Message.Name = "l_Message";
            this.l_Message.Size = new System.Drawing.Size(22, 20);
            this.l_Message.TabIndex = 3;
            this.l_Message.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // l_FrameTime
            // 
            this.l_FrameTime.AutoSize = true;
            this.l_FrameTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_FrameTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_FrameTime.Location = new System.Drawing.Point(0, 0);
            this.l_FrameTime.Margin = new System.Windows.Forms.Padding(0);
            this.l_FrameTime.Name = "l_FrameTime";
            this.l_FrameTime.Size = new System.Drawing.Size(22, 20);
            this.l_FrameTime.TabIndex = 1;
            // 
            // l_CameraName
            // 
            this.l_CameraName.AutoSize = true;
            this.l_CameraName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.l_CameraName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.l_CameraName.Location = new System.Drawing.Point(25, 0);
            this.l_CameraName.Name = "l_CameraName";
            this.l_CameraName.Size = new System.Drawing.Size(1, 20);
            this.l_CameraName.TabIndex = 2;
            this.l_CameraName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // VideoViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_VideoViewer);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(50, 50);
            this.Name = "VideoViewer";
            this.Size = new System.Drawing.Size(50, 50);
            this.Resize += new System.EventHandler(this.OnResize);
            this.tlp_VideoViewer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_VideoViewer)).EndInit();
            this.tlp_Message.ResumeLayout(false);
            this.tlp_Message.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_VideoViewer;
        private System.Windows.Forms.Label l_FrameTime;
        private PictureBoxDB pb_VideoViewer;
        private System.Windows.Forms.TableLayoutPanel tlp_Message;
        private System.Windows.Forms.Label l_Message;
        private System.Windows.Forms.Label l_CameraName;
    }
}
