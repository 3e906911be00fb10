/*
 * Shows one person's area event as a picture with a name and timestamp under it, keeping the
 * picture at a 3:4 portrait shape as the control resizes. UpdateView fills the labels at once and
 * loads the picture away from the UI thread through the service client. The picture is shown only
 * if no newer event arrived in the meantime, and a null event hides the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.SharedLibrary.Imaging;

namespace Syvoto.UniLock.AdgangsEditor.Area {
    public class PersonActivityControl : UserControl {
        /// <summary>
        /// Subtracted from the control's height and width in OnResize to get the space left for the
        /// picture box.
        /// </summary>
        private int m_PictureBoxHeightOffset = 52;
        private int m_PictureBoxWidthOffset = 16;

        private IContainer components;
        private PictureBox pictureBox1;
        private Label dateLable;
        private Label nameLabel;

        private LDAreaRelationEvent m_AreaRelationEvent;
        /// <summary>
        /// Event whose picture load started last; after the await it is compared so that a slower,
        /// older load cannot overwrite a newer picture.
        /// </summary>
        private LDAreaRelationEvent m_PendingAreaRelationEvent;

        public PersonActivityControl() {
            InitializeComponent();
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            int boxHeight      = Height - m_PictureBoxHeightOffset;
            int boxWidthAspect = Convert.ToInt32(boxHeight * .75);
            int boxWidth       = Width - m_PictureBoxWidthOffset;
            int boxHeightAspect = Convert.ToInt32(boxWidth * 1.3333);
            // Picks whichever of height or width limits the 3:4 box. At the default 136x212 size,
            // boxHeight is 160, boxWidthAspect is 120 and boxWidth is 120, so the else branch
            // gives a 120x160 box (120*1.3333 rounds to 160).
            if (boxWidth > boxWidthAspect) {
                pictureBox1.Height = boxHeight;
                pictureBox1.Width  = boxWidthAspect;
            }
            else {
                pictureBox1.Width  = boxWidth;
                pictureBox1.Height = boxHeightAspect;
            }
            // Centres the picture horizontally and stacks the name and date labels 16 pixels apart
            // below it.
            pictureBox1.Location = new System.Drawing.Point((Width - pictureBox1.Width) / 2, pictureBox1.Location.Y);
            nameLabel.Location   = new System.Drawing.Point(nameLabel.Location.X, pictureBox1.Height + 16);
            dateLable.Location   = new System.Drawing.Point(dateLable.Location.X, nameLabel.Location.Y + 16);
        }

        public async void UpdateView(LDAreaRelationEvent areaRelation) {
            if (areaRelation != null) {
                // Reference comparison, so repeating the same event leaves the view untouched.
                if (areaRelation != m_AreaRelationEvent) {
                    Visible = true;
                    nameLabel.Text = areaRelation.PersonName;
                    dateLable.Text = areaRelation.EventTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // Tags the current image with this timer. After 500 ms the image is cleared
                    // only if it still carries the tag, meaning no new picture has replaced it
                    // yet.
                    var clearTimer = new Timer() { Interval = 500 };
                    if (pictureBox1.Image != null) {
                        pictureBox1.Image.Tag = clearTimer;
                    }
                    clearTimer.Tick += (sender, e) => {
                        var timer = (Timer)sender;
                        timer.Stop();
                        lock (pictureBox1) {
                            if (pictureBox1?.Image?.Tag == timer) {
                                pictureBox1.Image = null;
                            }
                        }
                        timer.Dispose();
                    };
                    clearTimer.Start();
                    m_PendingAreaRelationEvent = areaRelation;
                    // Resumes on the UI thread after the await, so the picture box is updated from
                    // the thread that owns it.
                    var img = await System.Threading.Tasks.Task.Run(() => {
                        return LoadImage(areaRelation.PersonOID);
                    });
                    lock (pictureBox1) {
                        if (m_PendingAreaRelationEvent == areaRelation) {
                            pictureBox1.Image = img;
                        }
                    }
                }
            }
            else {
                Visible = false;
            }
            // Stored even when null, so the next non-null event always redraws.
            m_AreaRelationEvent = areaRelation;
        }

        private System.Drawing.Image LoadImage(long personOid) {
            System.Drawing.Image retVal = null;
            // Returns null when the load does not pass this check.
            if (ULServiceClient.UniqueInstance.Data.LoadPersonPicture(out byte[] picture, false, personOid).IsOkOrEmptyResult) {
                retVal = ImageConversion.ByteArrayToImage(picture);
            }
            return retVal;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Design-time layout; OnResize repositions the picture and both labels from these starting
        /// values.
        /// </summary>
        private void InitializeComponent() {
            pictureBox1 = new PictureBox();
            dateLable   = new Label();
            nameLabel   = new Label();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // pictureBox1
            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            pictureBox1.Location    = new System.Drawing.Point(8, 8);
            pictureBox1.Margin      = new Padding(8, 8, 8, 4);
            pictureBox1.Name        = "pictureBox1";
            pictureBox1.Size        = new Size(120, 160);
            pictureBox1.SizeMode    = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex    = 0;
            pictureBox1.TabStop     = false;
            // dateLable
            dateLable.Anchor    = AnchorStyles.Left | AnchorStyles.Right;
            dateLable.Location  = new System.Drawing.Point(8, 193);
            dateLable.Margin    = new Padding(8, 3, 8, 6);
            dateLable.Name      = "dateLable";
            dateLable.Size      = new Size(120, 13);
            dateLable.TabIndex  = 1;
            dateLable.Text      = "2017-01-01  00:00:00";
            dateLable.TextAlign = ContentAlignment.MiddleCenter;
            // nameLabel
            nameLabel.Anchor    = AnchorStyles.Left | AnchorStyles.Right;
            nameLabel.Location  = new System.Drawing.Point(8, 174);
            nameLabel.Margin    = new Padding(8, 3, 8, 3);
            nameLabel.Name      = "nameLabel";
            nameLabel.Size      = new Size(120, 13);
            nameLabel.TabIndex  = 3;
            nameLabel.Text      = "Test Name";
            nameLabel.TextAlign = ContentAlignment.MiddleCenter;
            // PersonActivityControl
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode       = AutoScaleMode.Font;
            Controls.Add(nameLabel);
            Controls.Add(dateLable);
            Controls.Add(pictureBox1);
            Name = "PersonActivityControl";
            Size = new Size(136, 212);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
