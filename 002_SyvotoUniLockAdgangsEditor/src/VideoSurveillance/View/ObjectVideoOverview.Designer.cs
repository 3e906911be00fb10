using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    partial class ObjectVideoOverview
    {
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private VideoViewer vvOverview4;
        private VideoViewer vvOverview5;
        private VideoViewer vvOverview3;
        private VideoViewer vvSelectedOverview;
        private VideoViewer vvOverview1;
        private VideoViewer vvOverview2;
        private UniLockComboBox cbOverview5;
        private UniLockComboBox cbOverview4;
        private UniLockComboBox cbOverview3;
        private UniLockComboBox cbOverview2;
        private UniLockComboBox cbOverview1;
        private Button btClose;

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vvOverview3 = new VideoViewer();
            this.vvOverview5 = new VideoViewer();
            this.vvOverview4 = new VideoViewer();
            this.vvSelectedOverview = new VideoViewer();
            this.vvOverview1 = new VideoViewer();
            this.vvOverview2 = new VideoViewer();
            this.cbOverview5 = new UniLockComboBox();
            this.cbOverview4 = new UniLockComboBox();
            this.cbOverview3 = new UniLockComboBox();
            this.cbOverview2 = new UniLockComboBox();
            this.cbOverview1 = new UniLockComboBox();
            this.btClose = new Button();
            this.SuspendLayout();
            // 
            // vvOverview3
            // 
            this.vvOverview3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vvOverview3.CameraNameVisible = false;
            this.vvOverview3.FrameTimePrecision = Common.Types.DataContracts.Enums.TimePrecision.AutoSeconds;
            this.vvOverview3.Location = new System.Drawing.Point(640, 495);
            this.vvOverview3.MessageVisible = false;
            this.vvOverview3.MinimumSize = new System.Drawing.Size(50, 50);
            this.vvOverview3.Name = "vvOverview3";
            this.vvOverview3.Size = new System.Drawing.Size(288, 203);
            this.vvOverview3.Source = null;
            this.vvOverview3.TabIndex = 3;
            this.vvOverview3.TextColor = System.Drawing.SystemColors.HighlightText;
            this.vvOverview3.Click += new EventHandler(this.ShowVideoInLargeView);
            // 
            // vvOverview5
            // 
            this.vvOverview5.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vvOverview5.CameraNameVisible = false;
            this.vvOverview5.FrameTimePrecision = Common.Types.DataContracts.Enums.TimePrecision.AutoSeconds;
            this.vvOverview5.Location = new System.Drawing.Point(638, 12);
            this.vvOverview5.MessageVisible = false;
            this.vvOverview5.MinimumSize = new System.Drawing.Size(50, 50);
            this.vvOverview5.Name = "vvOverview5";
            this.vvOverview5.Size = new System.Drawing.Size(288, 203);
            this.vvOverview5.Source = null;
            this.vvOverview5.TabIndex = 2;
            this.vvOverview5.TextColor = System.Drawing.SystemColors.HighlightText;
            this.vvOverview5.Click += new EventHandler(this.ShowVideoInLargeView);
            // 
            // vvOverview4
            // 
            this.vvOverview4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vvOverview4.CameraNameVisible = false;
            this.vvOverview4.FrameTimePrecision = Common.Types.DataContracts.Enums.TimePrecision.AutoSeconds;
            this.vvOverview4.Location = new System.Drawing.Point(638, 252);
            this.vvOverview4.MessageVisible = false;
            this.vvOverview4.MinimumSize = new System.Drawing.Size(50, 50);
            this.vvOverview4.Name = "vvOverview4";
            this.vvOverview4.Size = new System.Drawing.Size(288, 203);
            this.vvOverview4.Source = null;
            this.vvOverview4.TabIndex = 1;
            this.vvOverview4.TextColor = System.Drawing.SystemColors.HighlightText;
            this.vvOverview4.Click += new EventHandler(this.ShowVideoInLargeView);
            // 
            // vvSelectedOverview
            // 
            this.vvSelectedOverview.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vvSelectedOverview.CameraNameVisible = false;
            this.vvSelectedOverview.FrameTimePrecision = Common.Types.DataContracts.Enums.TimePrecision.AutoSeconds;
            this.vvSelectedOverview.Location = new System.Drawing.Point(12, 12);
            this.vvSelectedOverview.MessageVisible = false;
            this.vvSelectedOverview.MinimumSize = new System.Drawing.Size(50, 50);
            this.vvSelectedOverview.Name = "vvSelectedOverview";
            this.vvSelectedOverview.Size = new System.Drawing.Size(603, 459);
            this.vvSelectedOverview.Source = null;
            this.vvSelectedOverview.TabIndex = 7;
            this.vvSelectedOverview.TextColor = System.Drawing.SystemColors.HighlightText;
            // 
            // vvOverview1
            // 
            this.vvOverview1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vvOverview1.CameraNameVisible = false;
            this.vvOverview1.FrameTimePrecision = Common.Types.DataContracts.Enums.TimePrecision.AutoSeconds;
            this.vvOverview1.Location = new System.Drawing.Point(14, 495);
            this.vvOverview1.MessageVisible = false;
            this.vvOverview1.MinimumSize = new System.Drawing.Size(50, 50);
            this.vvOverview1.Name = "vvOverview1";
            this.vvOverview1.Size = new System.Drawing.Size(288, 203);
            this.vvOverview1.Source = null;
            this.vvOverview1.TabIndex = 8;
            this.vvOverview1.TextColor = System.Drawing.SystemColors.HighlightText;
            this.vvOverview1.Click += new EventHandler(this.ShowVideoInLargeView);
            // 
            // vvOverview2
            // 
            this.vvOverview2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.vvOverview2.CameraNameVisible = false;
            this.vvOverview2.FrameTimePrecision = Common.Types.DataContracts.Enums.TimePrecision.AutoSeconds;
            this.vvOverview2.Location = new System.Drawing.Point(327, 495);
            this.vvOverview2.MessageVisible = false;
            this.vvOverview2.MinimumSize = new System.Drawing.Size(50, 50);
            this.vvOverview2.Name = "vvOverview2";
            this.vvOverview2.Size = new System.Drawing.Size(288, 203);
            this.vvOverview2.Source = null;
            this.vvOverview2.TabIndex = 9;
            this.vvOverview2.TextColor = System.Drawing.SystemColors.HighlightText;
            this.vvOverview2.Click += new EventHandler(this.ShowVideoInLargeView);
            // 
            // cbOverview5
            // 
            this.cbOverview5.FormattingEnabled = true;
            this.cbOverview5.Location = new System.Drawing.Point(638, 221);
            this.cbOverview5.Name = "cbOverview5";
            this.cbOverview5.Size = new System.Drawing.Size(288, 21);
            this.cbOverview5.TabIndex = 10;
            this.cbOverview5.SelectedIndexChanged += new EventHandler(this.ChangeVideoSource);
            // 
            // cbOverview4
            // 
            this.cbOverview4.FormattingEnabled = true;
            this.cbOverview4.Location = new System.Drawing.Point(638, 461);
            this.cbOverview4.Name = "cbOverview4";
            this.cbOverview4.Size = new System.Drawing.Size(288, 21);
            this.cbOverview4.TabIndex = 11;
            this.cbOverview4.SelectedIndexChanged += new EventHandler(this.ChangeVideoSource);

            // 
            // cbOverview3
            // 
            this.cbOverview3.FormattingEnabled = true;
            this.cbOverview3.Location = new System.Drawing.Point(640, 704);
            this.cbOverview3.Name = "cbOverview3";
            this.cbOverview3.Size = new System.Drawing.Size(288, 21);
            this.cbOverview3.TabIndex = 12;
            this.cbOverview3.SelectedIndexChanged += new EventHandler(this.ChangeVideoSource);
            // 
            // cbOverview2
            // 
            this.cbOverview2.FormattingEnabled = true;
            this.cbOverview2.Location = new System.Drawing.Point(327, 704);
            this.cbOverview2.Name = "cbOverview2";
            this.cbOverview2.Size = new System.Drawing.Size(288, 21);
            this.cbOverview2.TabIndex = 13;
            this.cbOverview2.SelectedIndexChanged += new EventHandler(this.ChangeVideoSource);
            // 
            // cbOverview1
            // 
            this.cbOverview1.FormattingEnabled = true;
            this.cbOverview1.Location = new System.Drawing.Point(14, 704);
            this.cbOverview1.Name = "cbOverview1";
            this.cbOverview1.Size = new System.Drawing.Size(288, 21);
            this.cbOverview1.TabIndex = 14;
            this.cbOverview1.SelectedIndexChanged += new EventHandler(this.ChangeVideoSource);
            // 
            // btClose
            // 
            this.btClose.DialogResult = DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(435, 743);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 15;
            this.btClose.Text = "Luk";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.CloseFormClick);
            // 
            // ObjectVideoOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(944, 781);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.cbOverview1);
            this.Controls.Add(this.cbOverview2);
            this.Controls.Add(this.cbOverview3);
            this.Controls.Add(this.cbOverview4);
            this.Controls.Add(this.cbOverview5);
            this.Controls.Add(this.vvOverview2);
            this.Controls.Add(this.vvOverview1);
            this.Controls.Add(this.vvSelectedOverview);
            this.Controls.Add(this.vvOverview3);
            this.Controls.Add(this.vvOverview5);
            this.Controls.Add(this.vvOverview4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MinimizeBox = false;
            this.Name = "ObjectVideoOverview";
            this.ShowIcon = false;
            this.Text = "Video overblik";
            this.Load += new System.EventHandler(this.ObjectVideoOverviewLoad);
            this.Shown += new EventHandler(this.ObjectVideoOverviewShown);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
