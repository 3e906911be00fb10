/*
 * Defines a small top-most form with an icon, a message label and a marquee progress bar, shown
 * while work runs. ShowMarquee returns an unshown form for the caller to show, while
 * ShowEstimatedProgress shows it at once. In marquee mode a 500 ms Windows Forms timer polls the
 * flag set by DoClose and closes the form on the UI thread. OnClosing then stops and disposes the
 * timer, and the window class style disables the close box.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.SharedLibrary.Winforms
{
    /// <summary>
    /// Simple screen to indicate that some work takes place.
    /// </summary>
    class WaitInfo : Form
    {
        //------------------------------------------------------------------------
        // Members

        /// <summary>
        /// Close button.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Marquee Timer.
        /// </summary>
        private readonly Timer m_Timer;

        /// <summary>
        /// Do close flag.
        /// </summary>
        private bool m_DoClose;

        //------------------------------------------------------------------------
        // Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="WaitInfo"/>
        /// </summary>
        WaitInfo()
        {
            InitializeComponent();

            // The timer is created here but started only in OnLoad, so no tick runs before the
            // form first loads.
            this.m_Timer =
            new Timer()
            {
                Interval = 500
            };
        }

        /// <summary>
        /// Creates wait info with marquee
        /// </summary>
        /// <param name="title">Wait title.</param>
        /// <param name="shortMessage">Wait message.</param>
        /// <returns>Waitinfo in marquee mode.</returns>
        public static WaitInfo ShowMarquee(string title, string shortMessage)
        {
            // The form comes back unshown; the caller must show it, and its Load then wires the
            // close check.
            WaitInfo waitInfo = new WaitInfo()
            {
                ShowAsMarquee = true,
                Text = title,
                InfoMessage = shortMessage,
            };

            return waitInfo;
        }

        /// <summary>
        /// Shows wait info without marquee
        /// </summary>
        /// <returns>Shown wait info.</returns>
        public static WaitInfo ShowEstimatedProgress(string title, string shortMessage) 
        {
            WaitInfo waitInfo = new WaitInfo()
            {
                ShowAsMarquee = false,
                Text = title,
                InfoMessage = shortMessage
            };
            
            // Shown modelessly, so the call returns at once and the caller keeps working while the
            // form stays up.
            waitInfo.Show();
            
            return waitInfo;
        }

        //------------------------------------------------------------------------
        // Properties

        /// <summary>
        /// Gets or sets if show as marquee
        /// </summary>
        public bool ShowAsMarquee { get; set; }

        /// <summary>
        /// Gets the message that the user sees in the Label lbInfo.
        /// </summary>
        public string InfoMessage
        {
            get
            {
                return this.lbInfo.Text;
            }
            set
            {
                // Writes go through SafeInvoker.Call with this form, while the getter reads lbInfo
                // directly.
                SafeInvoker.Call(new Action(() =>
                    {
                        this.lbInfo.Text = value;
                    }), this, null);
            }
        }

        //------------------------------------------------------------------------
        // Methods

        /// <summary>
        /// Updates DoClose flag.
        /// </summary>
        public void DoClose()
        {
            // Only sets the flag: in marquee mode the form closes on the next timer tick, up to
            // about 500 ms later. The flag may be set even before the form loads.
            this.m_DoClose = true;
        }

        /// <summary>
        /// OnLoad event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.ShowAsMarquee)
            {
                // The close check is attached only in marquee mode; in the other mode the timer
                // still runs with no handler, so DoClose has no effect and the form must be closed
                // another way.
                this.m_Timer.Tick += (sender, args) =>
                {
                    if (this.m_DoClose)
                    {
                        this.Close();
                    }
                };
            }

            this.m_Timer.Start();
        }

        /// <summary>
        /// OnClosing event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Stopping and disposing the timer here ends its ticks once the form starts closing.
            this.m_Timer.Stop();
            this.m_Timer.Dispose();
        }

        //------------------------------------------------------------------------
        // Overrides

        /// <summary>
        /// Disable close functionality for window.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                // Adds the no-close flag to the window class style, not the window style, which
                // turns off the title-bar close box for this window.
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;

                return cp;
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Is client disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // The child controls added in InitializeComponent are disposed by base.Dispose along
            // with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.SharedLibrary.Properties.Resources.IMG153_INFORMATION_32;
            this.pictureBox1.Location = new System.Drawing.Point(12, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.UseWaitCursor = true;
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new System.Drawing.Point(50, 9);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(361, 42);
            this.lbInfo.TabIndex = 1;
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbInfo.UseWaitCursor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 67);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(399, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 2;
            this.progressBar1.UseWaitCursor = true;
            // 
            // WaitInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 102);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //------------------------------------------------------------------------
        // UI

        /// <summary>
        /// Picture Box.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// Information label.
        /// </summary>
        private System.Windows.Forms.Label lbInfo;

        /// <summary>
        /// Progress Bar.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Designer container.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
