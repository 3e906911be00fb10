using System.Drawing;
using System.Windows.Forms;

using Syvoto.UniLock.Common.UnilockControls.Properties;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
  partial class TimeTableControl
  {
    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeTableControl));

      this.l_Monday = new System.Windows.Forms.Label();
      this.l_Tuesday = new System.Windows.Forms.Label();
      this.l_Wednesday = new System.Windows.Forms.Label();
      this.l_Thursday = new System.Windows.Forms.Label();
      this.l_Friday = new System.Windows.Forms.Label();
      this.l_Saturday = new System.Windows.Forms.Label();
      this.l_Sunday = new System.Windows.Forms.Label();
      this.l_SpecialDayA = new System.Windows.Forms.Label();
      this.l_SpecialDayC = new System.Windows.Forms.Label();
      this.l_SpecialDayD = new System.Windows.Forms.Label();
      this.l_SpecialDayE = new System.Windows.Forms.Label();
      this.l_SpecialDayF = new System.Windows.Forms.Label();
      this.l_SpecialDayB = new System.Windows.Forms.Label();
      this.cb_Delete = new System.Windows.Forms.CheckBox();
      this.cb_FineTune = new System.Windows.Forms.CheckBox();
      this.cb_Continuous = new System.Windows.Forms.CheckBox();
      this.pb_CopyMonday = new System.Windows.Forms.PictureBox();
      this.pb_CopyTuesday = new System.Windows.Forms.PictureBox();
      this.pb_CopyWednesday = new System.Windows.Forms.PictureBox();
      this.pb_CopyThursday = new System.Windows.Forms.PictureBox();
      this.pb_CopyFriday = new System.Windows.Forms.PictureBox();
      this.pb_CopySaturday = new System.Windows.Forms.PictureBox();
      this.pb_CopySunday = new System.Windows.Forms.PictureBox();
      this.pb_CopySpecialDayA = new System.Windows.Forms.PictureBox();
      this.pb_CopySpecialDayB = new System.Windows.Forms.PictureBox();
      this.pb_CopySpecialDayC = new System.Windows.Forms.PictureBox();
      this.pb_CopySpecialDayD = new System.Windows.Forms.PictureBox();
      this.pb_CopySpecialDayE = new System.Windows.Forms.PictureBox();
      this.pb_CopySpecialDayF = new System.Windows.Forms.PictureBox();
      this.pb_PasteMonday = new System.Windows.Forms.PictureBox();
      this.pb_PasteTuesday = new System.Windows.Forms.PictureBox();
      this.pb_PasteWednesday = new System.Windows.Forms.PictureBox();
      this.pb_PasteThursday = new System.Windows.Forms.PictureBox();
      this.pb_PasteFriday = new System.Windows.Forms.PictureBox();
      this.pb_PasteSaturday = new System.Windows.Forms.PictureBox();
      this.pb_PasteSunday = new System.Windows.Forms.PictureBox();
      this.pb_PasteSpecialDayA = new System.Windows.Forms.PictureBox();
      this.pb_PasteSpecialDayB = new System.Windows.Forms.PictureBox();
      this.pb_PasteSpecialDayC = new System.Windows.Forms.PictureBox();
      this.pb_PasteSpecialDayD = new System.Windows.Forms.PictureBox();
      this.pb_PasteSpecialDayE = new System.Windows.Forms.PictureBox();
      this.pb_PasteSpecialDayF = new System.Windows.Forms.PictureBox();
      this.utt_SelectedStopTime = new Syvoto.UniLock.Common.UnilockControls.UnilockToolTip();
      this.utt_SelectedStartTime = new Syvoto.UniLock.Common.UnilockControls.UnilockToolTip();
      this.utt_FocusStartTime = new Syvoto.UniLock.Common.UnilockControls.UnilockToolTip();
      this.utt_FocusStopTime = new Syvoto.UniLock.Common.UnilockControls.UnilockToolTip();
      this.utt_Message = new Syvoto.UniLock.Common.UnilockControls.UnilockToolTip();
      this.ts_SpecialDayA = new TimeStrip();
      this.ts_SpecialDayB = new TimeStrip();
      this.ts_SpecialDayC = new TimeStrip();
      this.ts_SpecialDayD = new TimeStrip();
      this.ts_SpecialDayE = new TimeStrip();
      this.ts_SpecialDayF = new TimeStrip();
      this.ts_Week = new TimeStrip();
      this.toolTipTime = new Syvoto.UniLock.Common.UnilockControls.UnilockToolTip();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyMonday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyTuesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyWednesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyThursday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyFriday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySaturday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySunday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayA)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayC)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayE)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayF)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteMonday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteTuesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteWednesday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteThursday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteFriday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSaturday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSunday)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayA)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayB)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayC)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayE)).BeginInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayF)).BeginInit();
      this.SuspendLayout();

      this.l_Monday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_Monday.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.l_Monday.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_Monday.ForeColor = System.Drawing.Color.Black;
      this.l_Monday.Location = new System.Drawing.Point(46, 52);
      this.l_Monday.Name = "l_Monday";
      this.l_Monday.Size = new System.Drawing.Size(58, 28);
      this.l_Monday.TabIndex = 31;
      this.l_Monday.Tag = "0";
      this.l_Monday.Text = "MO";
      this.l_Monday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_Monday.Click += new System.EventHandler(this.labelNN_Click);
      this.l_Monday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_Monday.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_Monday.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_Monday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_Monday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_Tuesday
      // 
      this.l_Tuesday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_Tuesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_Tuesday.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_Tuesday.Location = new System.Drawing.Point(46, 82);
      this.l_Tuesday.Name = "l_Tuesday";
      this.l_Tuesday.Size = new System.Drawing.Size(58, 28);
      this.l_Tuesday.TabIndex = 32;
      this.l_Tuesday.Tag = "1";
      this.l_Tuesday.Text = "TU";
      this.l_Tuesday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_Tuesday.Click += new System.EventHandler(this.labelNN_Click);
      this.l_Tuesday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_Tuesday.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_Tuesday.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_Tuesday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_Tuesday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_Wednesday
      // 
      this.l_Wednesday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_Wednesday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_Wednesday.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_Wednesday.Location = new System.Drawing.Point(46, 116);
      this.l_Wednesday.Name = "l_Wednesday";
      this.l_Wednesday.Size = new System.Drawing.Size(58, 28);
      this.l_Wednesday.TabIndex = 37;
      this.l_Wednesday.Tag = "2";
      this.l_Wednesday.Text = "WE";
      this.l_Wednesday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_Wednesday.Click += new System.EventHandler(this.labelNN_Click);
      this.l_Wednesday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_Wednesday.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_Wednesday.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_Wednesday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_Wednesday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_Thursday
      // 
      this.l_Thursday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_Thursday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_Thursday.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_Thursday.Location = new System.Drawing.Point(46, 141);
      this.l_Thursday.Name = "l_Thursday";
      this.l_Thursday.Size = new System.Drawing.Size(58, 28);
      this.l_Thursday.TabIndex = 38;
      this.l_Thursday.Tag = "3";
      this.l_Thursday.Text = "TH";
      this.l_Thursday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_Thursday.Click += new System.EventHandler(this.labelNN_Click);
      this.l_Thursday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_Thursday.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_Thursday.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_Thursday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_Thursday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_Friday
      // 
      this.l_Friday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_Friday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_Friday.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_Friday.Location = new System.Drawing.Point(46, 169);
      this.l_Friday.Name = "l_Friday";
      this.l_Friday.Size = new System.Drawing.Size(58, 28);
      this.l_Friday.TabIndex = 39;
      this.l_Friday.Tag = "4";
      this.l_Friday.Text = "FR";
      this.l_Friday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_Friday.Click += new System.EventHandler(this.labelNN_Click);
      this.l_Friday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_Friday.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_Friday.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_Friday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_Friday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_Saturday
      // 
      this.l_Saturday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_Saturday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_Saturday.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_Saturday.Location = new System.Drawing.Point(46, 203);
      this.l_Saturday.Name = "l_Saturday";
      this.l_Saturday.Size = new System.Drawing.Size(58, 28);
      this.l_Saturday.TabIndex = 40;
      this.l_Saturday.Tag = "5";
      this.l_Saturday.Text = "SA";
      this.l_Saturday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_Saturday.Click += new System.EventHandler(this.labelNN_Click);
      this.l_Saturday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_Saturday.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_Saturday.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_Saturday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_Saturday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_Sunday
      // 
      this.l_Sunday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_Sunday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_Sunday.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_Sunday.Location = new System.Drawing.Point(46, 231);
      this.l_Sunday.Name = "l_Sunday";
      this.l_Sunday.Size = new System.Drawing.Size(58, 28);
      this.l_Sunday.TabIndex = 41;
      this.l_Sunday.Tag = "6";
      this.l_Sunday.Text = "SU";
      this.l_Sunday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_Sunday.Click += new System.EventHandler(this.labelNN_Click);
      this.l_Sunday.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_Sunday.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_Sunday.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_Sunday.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_Sunday.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_SpecialDayA
      // 
      this.l_SpecialDayA.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_SpecialDayA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_SpecialDayA.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_SpecialDayA.Location = new System.Drawing.Point(46, 274);
      this.l_SpecialDayA.Name = "l_SpecialDayA";
      this.l_SpecialDayA.Size = new System.Drawing.Size(58, 28);
      this.l_SpecialDayA.TabIndex = 52;
      this.l_SpecialDayA.Tag = "7";
      this.l_SpecialDayA.Text = "A";
      this.l_SpecialDayA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_SpecialDayA.Click += new System.EventHandler(this.labelNN_Click);
      this.l_SpecialDayA.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_SpecialDayA.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_SpecialDayA.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_SpecialDayA.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_SpecialDayA.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_SpecialDayC
      // 
      this.l_SpecialDayC.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_SpecialDayC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_SpecialDayC.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_SpecialDayC.Location = new System.Drawing.Point(46, 335);
      this.l_SpecialDayC.Name = "l_SpecialDayC";
      this.l_SpecialDayC.Size = new System.Drawing.Size(58, 28);
      this.l_SpecialDayC.TabIndex = 54;
      this.l_SpecialDayC.Tag = "9";
      this.l_SpecialDayC.Text = "C";
      this.l_SpecialDayC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_SpecialDayC.Click += new System.EventHandler(this.labelNN_Click);
      this.l_SpecialDayC.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_SpecialDayC.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_SpecialDayC.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_SpecialDayC.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_SpecialDayC.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_SpecialDayD
      // 
      this.l_SpecialDayD.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_SpecialDayD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_SpecialDayD.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_SpecialDayD.Location = new System.Drawing.Point(46, 367);
      this.l_SpecialDayD.Name = "l_SpecialDayD";
      this.l_SpecialDayD.Size = new System.Drawing.Size(58, 28);
      this.l_SpecialDayD.TabIndex = 55;
      this.l_SpecialDayD.Tag = "10";
      this.l_SpecialDayD.Text = "D";
      this.l_SpecialDayD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_SpecialDayD.Click += new System.EventHandler(this.labelNN_Click);
      this.l_SpecialDayD.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_SpecialDayD.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_SpecialDayD.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_SpecialDayD.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_SpecialDayD.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_SpecialDayE
      // 
      this.l_SpecialDayE.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_SpecialDayE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_SpecialDayE.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_SpecialDayE.Location = new System.Drawing.Point(46, 401);
      this.l_SpecialDayE.Name = "l_SpecialDayE";
      this.l_SpecialDayE.Size = new System.Drawing.Size(58, 28);
      this.l_SpecialDayE.TabIndex = 56;
      this.l_SpecialDayE.Tag = "11";
      this.l_SpecialDayE.Text = "E";
      this.l_SpecialDayE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_SpecialDayE.Click += new System.EventHandler(this.labelNN_Click);
      this.l_SpecialDayE.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_SpecialDayE.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_SpecialDayE.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_SpecialDayE.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_SpecialDayE.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_SpecialDayF
      // 
      this.l_SpecialDayF.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_SpecialDayF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_SpecialDayF.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_SpecialDayF.Location = new System.Drawing.Point(46, 433);
      this.l_SpecialDayF.Name = "l_SpecialDayF";
      this.l_SpecialDayF.Size = new System.Drawing.Size(58, 28);
      this.l_SpecialDayF.TabIndex = 57;
      this.l_SpecialDayF.Tag = "12";
      this.l_SpecialDayF.Text = "F";
      this.l_SpecialDayF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_SpecialDayF.Click += new System.EventHandler(this.labelNN_Click);
      this.l_SpecialDayF.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_SpecialDayF.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_SpecialDayF.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_SpecialDayF.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_SpecialDayF.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // l_SpecialDayB
      // 
      this.l_SpecialDayB.AccessibleDescription = "";
      this.l_SpecialDayB.AccessibleName = "";
      this.l_SpecialDayB.Cursor = System.Windows.Forms.Cursors.Hand;
      this.l_SpecialDayB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.l_SpecialDayB.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
      this.l_SpecialDayB.Location = new System.Drawing.Point(46, 304);
      this.l_SpecialDayB.Name = "l_SpecialDayB";
      this.l_SpecialDayB.Size = new System.Drawing.Size(58, 28);
      this.l_SpecialDayB.TabIndex = 53;
      this.l_SpecialDayB.Tag = "8";
      this.l_SpecialDayB.Text = "B";
      this.l_SpecialDayB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.l_SpecialDayB.Click += new System.EventHandler(this.labelNN_Click);
      this.l_SpecialDayB.MouseDown += new MouseEventHandler(this.labelNN_MouseDown);
      this.l_SpecialDayB.MouseEnter += new System.EventHandler(this.labelNN_MouseEnter);
      this.l_SpecialDayB.MouseLeave += new System.EventHandler(this.labelNN_MouseLeave);
      this.l_SpecialDayB.MouseMove += new MouseEventHandler(this.labelNN_MouseMove);
      this.l_SpecialDayB.MouseUp += new MouseEventHandler(this.labelNN_MouseUp);
      // 
      // cb_Delete
      // 
      this.cb_Delete.Appearance = System.Windows.Forms.Appearance.Button;
      this.cb_Delete.BackColor = System.Drawing.SystemColors.Control;
      this.cb_Delete.BackgroundImage = Resources.IMG153_Subtract_21x20;
      this.cb_Delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.cb_Delete.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.cb_Delete.FlatAppearance.BorderColor = System.Drawing.Color.DarkBlue;
      this.cb_Delete.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (194)))), ((int) (((byte) (115)))));
      this.cb_Delete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (152)))), ((int) (((byte) (181)))), ((int) (((byte) (226)))));
      this.cb_Delete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (225)))), ((int) (((byte) (172)))));
      this.cb_Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cb_Delete.Location = new System.Drawing.Point(32, 18);
      this.cb_Delete.Name = "cb_Delete";
      this.cb_Delete.Size = new System.Drawing.Size(23, 22);
      this.cb_Delete.TabIndex = 72;
      this.cb_Delete.UseVisualStyleBackColor = false;
      this.cb_Delete.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      this.cb_Delete.MouseDown += new MouseEventHandler(this.CheckBoxNN_MouseDown);
      this.cb_Delete.MouseEnter += new System.EventHandler(this.CheckBoxNN_MouseEnter);
      this.cb_Delete.MouseLeave += new System.EventHandler(this.CheckBoxNN_MouseLeave);
      this.cb_Delete.MouseUp += new MouseEventHandler(this.CheckBoxNN_MouseUp);
      // 
      // cb_FineTune
      // 
      this.cb_FineTune.Appearance = System.Windows.Forms.Appearance.Button;
      this.cb_FineTune.BackColor = System.Drawing.SystemColors.Control;
      this.cb_FineTune.BackgroundImage = Resources.IMG153_Alt_Draw_21x20;
      this.cb_FineTune.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.cb_FineTune.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.cb_FineTune.FlatAppearance.BorderColor = System.Drawing.Color.DarkBlue;
      this.cb_FineTune.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (194)))), ((int) (((byte) (115)))));
      this.cb_FineTune.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (152)))), ((int) (((byte) (181)))), ((int) (((byte) (226)))));
      this.cb_FineTune.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (225)))), ((int) (((byte) (172)))));
      this.cb_FineTune.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cb_FineTune.Location = new System.Drawing.Point(80, 18);
      this.cb_FineTune.Name = "cb_FineTune";
      this.cb_FineTune.Size = new System.Drawing.Size(23, 22);
      this.cb_FineTune.TabIndex = 74;
      this.cb_FineTune.UseVisualStyleBackColor = false;
      this.cb_FineTune.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
      this.cb_FineTune.MouseDown += new MouseEventHandler(this.CheckBoxNN_MouseDown);
      this.cb_FineTune.MouseEnter += new System.EventHandler(this.checkBox3_MouseEnter);
      this.cb_FineTune.MouseLeave += new System.EventHandler(this.checkBox3_MouseLeave);
      this.cb_FineTune.MouseUp += new MouseEventHandler(this.CheckBoxNN_MouseUp);
      // 
      // cb_Continuous
      // 
      this.cb_Continuous.Appearance = System.Windows.Forms.Appearance.Button;
      this.cb_Continuous.BackColor = System.Drawing.SystemColors.Control;
      this.cb_Continuous.BackgroundImage = Resources.IMG153_Control_Draw_21x20;
      this.cb_Continuous.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.cb_Continuous.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.cb_Continuous.FlatAppearance.BorderColor = System.Drawing.Color.DarkBlue;
      this.cb_Continuous.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (194)))), ((int) (((byte) (115)))));
      this.cb_Continuous.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (152)))), ((int) (((byte) (181)))), ((int) (((byte) (226)))));
      this.cb_Continuous.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (225)))), ((int) (((byte) (172)))));
      this.cb_Continuous.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cb_Continuous.Location = new System.Drawing.Point(56, 18);
      this.cb_Continuous.Name = "cb_Continuous";
      this.cb_Continuous.Size = new System.Drawing.Size(23, 22);
      this.cb_Continuous.TabIndex = 73;
      this.cb_Continuous.UseVisualStyleBackColor = false;
      this.cb_Continuous.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
      this.cb_Continuous.MouseDown += new MouseEventHandler(this.CheckBoxNN_MouseDown);
      this.cb_Continuous.MouseEnter += new System.EventHandler(this.CheckBoxNN_MouseEnter);
      this.cb_Continuous.MouseLeave += new System.EventHandler(this.CheckBoxNN_MouseLeave);
      this.cb_Continuous.MouseUp += new MouseEventHandler(this.CheckBoxNN_MouseUp);
      // 
      // pb_CopyMonday
      // 
      this.pb_CopyMonday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopyMonday.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopyMonday.Image")));
      this.pb_CopyMonday.InitialImage = Resources.IMG153_Copy_11x9;
      this.pb_CopyMonday.Location = new System.Drawing.Point(22, 55);
      this.pb_CopyMonday.Name = "pb_CopyMonday";
      this.pb_CopyMonday.Size = new System.Drawing.Size(11, 9);
      this.pb_CopyMonday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopyMonday.TabIndex = 33;
      this.pb_CopyMonday.TabStop = false;
      this.pb_CopyMonday.Tag = "0";
      this.pb_CopyMonday.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopyMonday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopyMonday.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopyMonday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopyMonday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopyMonday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopyTuesday
      // 
      this.pb_CopyTuesday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopyTuesday.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopyTuesday.Image")));
      this.pb_CopyTuesday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopyTuesday.InitialImage")));
      this.pb_CopyTuesday.Location = new System.Drawing.Point(22, 86);
      this.pb_CopyTuesday.Name = "pb_CopyTuesday";
      this.pb_CopyTuesday.Size = new System.Drawing.Size(11, 9);
      this.pb_CopyTuesday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopyTuesday.TabIndex = 35;
      this.pb_CopyTuesday.TabStop = false;
      this.pb_CopyTuesday.Tag = "1";
      this.pb_CopyTuesday.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopyTuesday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopyTuesday.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopyTuesday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopyTuesday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopyTuesday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopyWednesday
      // 
      this.pb_CopyWednesday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopyWednesday.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopyWednesday.Image")));
      this.pb_CopyWednesday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopyWednesday.InitialImage")));
      this.pb_CopyWednesday.Location = new System.Drawing.Point(22, 115);
      this.pb_CopyWednesday.Name = "pb_CopyWednesday";
      this.pb_CopyWednesday.Size = new System.Drawing.Size(11, 9);
      this.pb_CopyWednesday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopyWednesday.TabIndex = 42;
      this.pb_CopyWednesday.TabStop = false;
      this.pb_CopyWednesday.Tag = "2";
      this.pb_CopyWednesday.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopyWednesday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopyWednesday.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopyWednesday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopyWednesday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopyWednesday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopyThursday
      // 
      this.pb_CopyThursday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopyThursday.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopyThursday.Image")));
      this.pb_CopyThursday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopyThursday.InitialImage")));
      this.pb_CopyThursday.Location = new System.Drawing.Point(22, 148);
      this.pb_CopyThursday.Name = "pb_CopyThursday";
      this.pb_CopyThursday.Size = new System.Drawing.Size(11, 9);
      this.pb_CopyThursday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopyThursday.TabIndex = 43;
      this.pb_CopyThursday.TabStop = false;
      this.pb_CopyThursday.Tag = "3";
      this.pb_CopyThursday.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopyThursday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopyThursday.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopyThursday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopyThursday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopyThursday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopyFriday
      // 
      this.pb_CopyFriday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopyFriday.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopyFriday.Image")));
      this.pb_CopyFriday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopyFriday.InitialImage")));
      this.pb_CopyFriday.Location = new System.Drawing.Point(22, 175);
      this.pb_CopyFriday.Name = "pb_CopyFriday";
      this.pb_CopyFriday.Size = new System.Drawing.Size(11, 9);
      this.pb_CopyFriday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopyFriday.TabIndex = 44;
      this.pb_CopyFriday.TabStop = false;
      this.pb_CopyFriday.Tag = "4";
      this.pb_CopyFriday.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopyFriday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopyFriday.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopyFriday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopyFriday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopyFriday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySaturday
      // 
      this.pb_CopySaturday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySaturday.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopySaturday.Image")));
      this.pb_CopySaturday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopySaturday.InitialImage")));
      this.pb_CopySaturday.Location = new System.Drawing.Point(22, 207);
      this.pb_CopySaturday.Name = "pb_CopySaturday";
      this.pb_CopySaturday.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySaturday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySaturday.TabIndex = 45;
      this.pb_CopySaturday.TabStop = false;
      this.pb_CopySaturday.Tag = "5";
      this.pb_CopySaturday.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySaturday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySaturday.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySaturday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySaturday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySaturday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySunday
      // 
      this.pb_CopySunday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySunday.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopySunday.Image")));
      this.pb_CopySunday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopySunday.InitialImage")));
      this.pb_CopySunday.Location = new System.Drawing.Point(22, 237);
      this.pb_CopySunday.Name = "pb_CopySunday";
      this.pb_CopySunday.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySunday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySunday.TabIndex = 46;
      this.pb_CopySunday.TabStop = false;
      this.pb_CopySunday.Tag = "6";
      this.pb_CopySunday.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySunday.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySunday.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySunday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySunday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySunday.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySpecialDayA
      // 
      this.pb_CopySpecialDayA.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySpecialDayA.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayA.Image")));
      this.pb_CopySpecialDayA.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayA.InitialImage")));
      this.pb_CopySpecialDayA.Location = new System.Drawing.Point(22, 276);
      this.pb_CopySpecialDayA.Name = "pb_CopySpecialDayA";
      this.pb_CopySpecialDayA.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySpecialDayA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySpecialDayA.TabIndex = 58;
      this.pb_CopySpecialDayA.TabStop = false;
      this.pb_CopySpecialDayA.Tag = "7";
      this.pb_CopySpecialDayA.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySpecialDayA.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySpecialDayA.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySpecialDayA.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySpecialDayA.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySpecialDayA.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySpecialDayB
      // 
      this.pb_CopySpecialDayB.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySpecialDayB.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayB.Image")));
      this.pb_CopySpecialDayB.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayB.InitialImage")));
      this.pb_CopySpecialDayB.Location = new System.Drawing.Point(22, 310);
      this.pb_CopySpecialDayB.Name = "pb_CopySpecialDayB";
      this.pb_CopySpecialDayB.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySpecialDayB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySpecialDayB.TabIndex = 59;
      this.pb_CopySpecialDayB.TabStop = false;
      this.pb_CopySpecialDayB.Tag = "8";
      this.pb_CopySpecialDayB.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySpecialDayB.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySpecialDayB.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySpecialDayB.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySpecialDayB.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySpecialDayB.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySpecialDayC
      // 
      this.pb_CopySpecialDayC.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySpecialDayC.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayC.Image")));
      this.pb_CopySpecialDayC.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayC.InitialImage")));
      this.pb_CopySpecialDayC.Location = new System.Drawing.Point(22, 340);
      this.pb_CopySpecialDayC.Name = "pb_CopySpecialDayC";
      this.pb_CopySpecialDayC.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySpecialDayC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySpecialDayC.TabIndex = 60;
      this.pb_CopySpecialDayC.TabStop = false;
      this.pb_CopySpecialDayC.Tag = "9";
      this.pb_CopySpecialDayC.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySpecialDayC.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySpecialDayC.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySpecialDayC.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySpecialDayC.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySpecialDayC.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySpecialDayD
      // 
      this.pb_CopySpecialDayD.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySpecialDayD.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayD.Image")));
      this.pb_CopySpecialDayD.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayD.InitialImage")));
      this.pb_CopySpecialDayD.Location = new System.Drawing.Point(22, 373);
      this.pb_CopySpecialDayD.Name = "pb_CopySpecialDayD";
      this.pb_CopySpecialDayD.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySpecialDayD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySpecialDayD.TabIndex = 61;
      this.pb_CopySpecialDayD.TabStop = false;
      this.pb_CopySpecialDayD.Tag = "10";
      this.pb_CopySpecialDayD.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySpecialDayD.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySpecialDayD.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySpecialDayD.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySpecialDayD.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySpecialDayD.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySpecialDayE
      // 
      this.pb_CopySpecialDayE.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySpecialDayE.Image = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayE.Image")));
      this.pb_CopySpecialDayE.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_CopySpecialDayE.InitialImage")));
      this.pb_CopySpecialDayE.Location = new System.Drawing.Point(22, 404);
      this.pb_CopySpecialDayE.Name = "pb_CopySpecialDayE";
      this.pb_CopySpecialDayE.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySpecialDayE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySpecialDayE.TabIndex = 62;
      this.pb_CopySpecialDayE.TabStop = false;
      this.pb_CopySpecialDayE.Tag = "11";
      this.pb_CopySpecialDayE.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySpecialDayE.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySpecialDayE.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySpecialDayE.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySpecialDayE.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySpecialDayE.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_CopySpecialDayF
      // 
      this.pb_CopySpecialDayF.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_CopySpecialDayF.Image = Resources.IMG153_Copy_11x9;
      this.pb_CopySpecialDayF.InitialImage = Resources.IMG153_Copy_11x9;
      this.pb_CopySpecialDayF.Location = new System.Drawing.Point(22, 434);
      this.pb_CopySpecialDayF.Name = "pb_CopySpecialDayF";
      this.pb_CopySpecialDayF.Size = new System.Drawing.Size(11, 9);
      this.pb_CopySpecialDayF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_CopySpecialDayF.TabIndex = 63;
      this.pb_CopySpecialDayF.TabStop = false;
      this.pb_CopySpecialDayF.Tag = "12";
      this.pb_CopySpecialDayF.Click += new System.EventHandler(this.pictureBoxNNCopy_Click);
      this.pb_CopySpecialDayF.MouseDown += new MouseEventHandler(this.pictureBoxNNCopy_MouseDown);
      this.pb_CopySpecialDayF.MouseEnter += new System.EventHandler(this.pictureBoxNNCopy_MouseEnter);
      this.pb_CopySpecialDayF.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_CopySpecialDayF.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_CopySpecialDayF.MouseUp += new MouseEventHandler(this.pictureBoxNNCopy_MouseUp);
      // 
      // pb_PasteMonday
      // 
      this.pb_PasteMonday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteMonday.Image = Resources.IMG153_Insert_Active_11x9;
      this.pb_PasteMonday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteMonday.InitialImage")));
      this.pb_PasteMonday.Location = new System.Drawing.Point(22, 69);
      this.pb_PasteMonday.Name = "pb_PasteMonday";
      this.pb_PasteMonday.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteMonday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteMonday.TabIndex = 34;
      this.pb_PasteMonday.TabStop = false;
      this.pb_PasteMonday.Tag = "16";
      this.pb_PasteMonday.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteMonday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteMonday.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteMonday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteMonday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteMonday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteTuesday
      // 
      this.pb_PasteTuesday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteTuesday.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteTuesday.Image")));
      this.pb_PasteTuesday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteTuesday.InitialImage")));
      this.pb_PasteTuesday.Location = new System.Drawing.Point(22, 99);
      this.pb_PasteTuesday.Name = "pb_PasteTuesday";
      this.pb_PasteTuesday.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteTuesday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteTuesday.TabIndex = 36;
      this.pb_PasteTuesday.TabStop = false;
      this.pb_PasteTuesday.Tag = "17";
      this.pb_PasteTuesday.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteTuesday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteTuesday.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteTuesday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteTuesday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteTuesday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteWednesday
      // 
      this.pb_PasteWednesday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteWednesday.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteWednesday.Image")));
      this.pb_PasteWednesday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteWednesday.InitialImage")));
      this.pb_PasteWednesday.Location = new System.Drawing.Point(22, 130);
      this.pb_PasteWednesday.Name = "pb_PasteWednesday";
      this.pb_PasteWednesday.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteWednesday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteWednesday.TabIndex = 47;
      this.pb_PasteWednesday.TabStop = false;
      this.pb_PasteWednesday.Tag = "18";
      this.pb_PasteWednesday.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteWednesday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteWednesday.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteWednesday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteWednesday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteWednesday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteThursday
      // 
      this.pb_PasteThursday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteThursday.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteThursday.Image")));
      this.pb_PasteThursday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteThursday.InitialImage")));
      this.pb_PasteThursday.Location = new System.Drawing.Point(22, 163);
      this.pb_PasteThursday.Name = "pb_PasteThursday";
      this.pb_PasteThursday.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteThursday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteThursday.TabIndex = 48;
      this.pb_PasteThursday.TabStop = false;
      this.pb_PasteThursday.Tag = "19";
      this.pb_PasteThursday.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteThursday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteThursday.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteThursday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteThursday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteThursday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteFriday
      // 
      this.pb_PasteFriday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteFriday.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteFriday.Image")));
      this.pb_PasteFriday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteFriday.InitialImage")));
      this.pb_PasteFriday.Location = new System.Drawing.Point(22, 189);
      this.pb_PasteFriday.Name = "pb_PasteFriday";
      this.pb_PasteFriday.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteFriday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteFriday.TabIndex = 49;
      this.pb_PasteFriday.TabStop = false;
      this.pb_PasteFriday.Tag = "20";
      this.pb_PasteFriday.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteFriday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteFriday.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteFriday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteFriday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteFriday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSaturday
      // 
      this.pb_PasteSaturday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSaturday.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSaturday.Image")));
      this.pb_PasteSaturday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSaturday.InitialImage")));
      this.pb_PasteSaturday.Location = new System.Drawing.Point(22, 221);
      this.pb_PasteSaturday.Name = "pb_PasteSaturday";
      this.pb_PasteSaturday.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSaturday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSaturday.TabIndex = 50;
      this.pb_PasteSaturday.TabStop = false;
      this.pb_PasteSaturday.Tag = "21";
      this.pb_PasteSaturday.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSaturday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSaturday.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSaturday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSaturday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSaturday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSunday
      // 
      this.pb_PasteSunday.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSunday.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSunday.Image")));
      this.pb_PasteSunday.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSunday.InitialImage")));
      this.pb_PasteSunday.Location = new System.Drawing.Point(22, 251);
      this.pb_PasteSunday.Name = "pb_PasteSunday";
      this.pb_PasteSunday.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSunday.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSunday.TabIndex = 51;
      this.pb_PasteSunday.TabStop = false;
      this.pb_PasteSunday.Tag = "22";
      this.pb_PasteSunday.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSunday.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSunday.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSunday.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSunday.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSunday.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSpecialDayA
      // 
      this.pb_PasteSpecialDayA.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSpecialDayA.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayA.Image")));
      this.pb_PasteSpecialDayA.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayA.InitialImage")));
      this.pb_PasteSpecialDayA.Location = new System.Drawing.Point(22, 291);
      this.pb_PasteSpecialDayA.Name = "pb_PasteSpecialDayA";
      this.pb_PasteSpecialDayA.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSpecialDayA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSpecialDayA.TabIndex = 64;
      this.pb_PasteSpecialDayA.TabStop = false;
      this.pb_PasteSpecialDayA.Tag = "23";
      this.pb_PasteSpecialDayA.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSpecialDayA.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSpecialDayA.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSpecialDayA.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSpecialDayA.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSpecialDayA.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSpecialDayB
      // 
      this.pb_PasteSpecialDayB.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSpecialDayB.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayB.Image")));
      this.pb_PasteSpecialDayB.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayB.InitialImage")));
      this.pb_PasteSpecialDayB.Location = new System.Drawing.Point(22, 323);
      this.pb_PasteSpecialDayB.Name = "pb_PasteSpecialDayB";
      this.pb_PasteSpecialDayB.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSpecialDayB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSpecialDayB.TabIndex = 65;
      this.pb_PasteSpecialDayB.TabStop = false;
      this.pb_PasteSpecialDayB.Tag = "24";
      this.pb_PasteSpecialDayB.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSpecialDayB.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSpecialDayB.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSpecialDayB.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSpecialDayB.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSpecialDayB.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSpecialDayC
      // 
      this.pb_PasteSpecialDayC.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSpecialDayC.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayC.Image")));
      this.pb_PasteSpecialDayC.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayC.InitialImage")));
      this.pb_PasteSpecialDayC.Location = new System.Drawing.Point(22, 354);
      this.pb_PasteSpecialDayC.Name = "pb_PasteSpecialDayC";
      this.pb_PasteSpecialDayC.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSpecialDayC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSpecialDayC.TabIndex = 66;
      this.pb_PasteSpecialDayC.TabStop = false;
      this.pb_PasteSpecialDayC.Tag = "25";
      this.pb_PasteSpecialDayC.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSpecialDayC.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSpecialDayC.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSpecialDayC.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSpecialDayC.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSpecialDayC.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSpecialDayD
      // 
      this.pb_PasteSpecialDayD.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSpecialDayD.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayD.Image")));
      this.pb_PasteSpecialDayD.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayD.InitialImage")));
      this.pb_PasteSpecialDayD.Location = new System.Drawing.Point(22, 387);
      this.pb_PasteSpecialDayD.Name = "pb_PasteSpecialDayD";
      this.pb_PasteSpecialDayD.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSpecialDayD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSpecialDayD.TabIndex = 67;
      this.pb_PasteSpecialDayD.TabStop = false;
      this.pb_PasteSpecialDayD.Tag = "26";
      this.pb_PasteSpecialDayD.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSpecialDayD.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSpecialDayD.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSpecialDayD.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSpecialDayD.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSpecialDayD.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSpecialDayE
      // 
      this.pb_PasteSpecialDayE.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSpecialDayE.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayE.Image")));
      this.pb_PasteSpecialDayE.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayE.InitialImage")));
      this.pb_PasteSpecialDayE.Location = new System.Drawing.Point(22, 417);
      this.pb_PasteSpecialDayE.Name = "pb_PasteSpecialDayE";
      this.pb_PasteSpecialDayE.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSpecialDayE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSpecialDayE.TabIndex = 68;
      this.pb_PasteSpecialDayE.TabStop = false;
      this.pb_PasteSpecialDayE.Tag = "27";
      this.pb_PasteSpecialDayE.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSpecialDayE.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSpecialDayE.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSpecialDayE.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSpecialDayE.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSpecialDayE.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // pb_PasteSpecialDayF
      // 
      this.pb_PasteSpecialDayF.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pb_PasteSpecialDayF.Image = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayF.Image")));
      this.pb_PasteSpecialDayF.InitialImage = ((System.Drawing.Image) (resources.GetObject("pb_PasteSpecialDayF.InitialImage")));
      this.pb_PasteSpecialDayF.Location = new System.Drawing.Point(22, 448);
      this.pb_PasteSpecialDayF.Name = "pb_PasteSpecialDayF";
      this.pb_PasteSpecialDayF.Size = new System.Drawing.Size(11, 9);
      this.pb_PasteSpecialDayF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pb_PasteSpecialDayF.TabIndex = 69;
      this.pb_PasteSpecialDayF.TabStop = false;
      this.pb_PasteSpecialDayF.Tag = "28";
      this.pb_PasteSpecialDayF.Click += new System.EventHandler(this.pictureBoxNNInsert_Click);
      this.pb_PasteSpecialDayF.MouseDown += new MouseEventHandler(this.pictureBoxNNInsert_MouseDown);
      this.pb_PasteSpecialDayF.MouseEnter += new System.EventHandler(this.pictureBoxNNInsert_MouseEnter);
      this.pb_PasteSpecialDayF.MouseLeave += new System.EventHandler(this.pictureBoxNN_MouseLeave);
      this.pb_PasteSpecialDayF.MouseMove += new MouseEventHandler(this.pictureBoxNN_MouseMove);
      this.pb_PasteSpecialDayF.MouseUp += new MouseEventHandler(this.pictureBoxNNInsert_MouseUp);
      // 
      // utt_SelectedStopTime
      // 
      this.utt_SelectedStopTime.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (192)))), ((int) (((byte) (111)))));
      this.utt_SelectedStopTime.Cursor = System.Windows.Forms.Cursors.Hand;
      this.utt_SelectedStopTime.ForeColor = System.Drawing.Color.Black;
      this.utt_SelectedStopTime.Location = new System.Drawing.Point(198, 478);
      this.utt_SelectedStopTime.Name = "utt_SelectedStopTime";
      this.utt_SelectedStopTime.Size = new System.Drawing.Size(33, 14);
      this.utt_SelectedStopTime.SizeMode = ToolTipSizeMode.Fixed;
      this.utt_SelectedStopTime.TabIndex = 70;
      this.utt_SelectedStopTime.TabStop = false;
      this.utt_SelectedStopTime.Text = "00:00";
      this.utt_SelectedStopTime.ToolTipFont= new Font("Tahoma", 8.25F);
      this.utt_SelectedStopTime.ToolTipPoint = new System.Drawing.Point(198, 478);
      this.utt_SelectedStopTime.ToolTipSize = new System.Drawing.Size(33, 14);
      this.utt_SelectedStopTime.ToolTipText = "";
      this.utt_SelectedStopTime.Visible = false;
      this.utt_SelectedStopTime.MouseDown += new MouseEventHandler(this.ToolTipNN_MouseDown);
      this.utt_SelectedStopTime.MouseMove += new MouseEventHandler(this.ToolTipNN_MouseMove);
      this.utt_SelectedStopTime.MouseUp += new MouseEventHandler(this.ToolTipNN_MouseUp);
      // 
      // utt_SelectedStartTime
      // 
      this.utt_SelectedStartTime.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (192)))), ((int) (((byte) (111)))));
      this.utt_SelectedStartTime.Cursor = System.Windows.Forms.Cursors.Hand;
      this.utt_SelectedStartTime.ForeColor = System.Drawing.Color.Black;
      this.utt_SelectedStartTime.Location = new System.Drawing.Point(142, 478);
      this.utt_SelectedStartTime.Name = "utt_SelectedStartTime";
      this.utt_SelectedStartTime.Size = new System.Drawing.Size(33, 14);
      this.utt_SelectedStartTime.SizeMode = ToolTipSizeMode.Fixed;
      this.utt_SelectedStartTime.TabIndex = 70;
      this.utt_SelectedStartTime.TabStop = false;
      this.utt_SelectedStartTime.Text = "00:00";
      this.utt_SelectedStartTime.ToolTipFont = new Font("Tahoma", 8.25F);
      this.utt_SelectedStartTime.ToolTipPoint = new System.Drawing.Point(142, 478);
      this.utt_SelectedStartTime.ToolTipSize = new System.Drawing.Size(33, 14);
      this.utt_SelectedStartTime.ToolTipText = "";
      this.utt_SelectedStartTime.Visible = false;
      this.utt_SelectedStartTime.MouseDown += new MouseEventHandler(this.ToolTipNN_MouseDown);
      this.utt_SelectedStartTime.MouseMove += new MouseEventHandler(this.ToolTipNN_MouseMove);
      this.utt_SelectedStartTime.MouseUp += new MouseEventHandler(this.ToolTipNN_MouseUp);
      // 
      // utt_FocusStartTime
      // 
      this.utt_FocusStartTime.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (192)))), ((int) (((byte) (111)))));
      this.utt_FocusStartTime.Cursor = System.Windows.Forms.Cursors.Hand;
      this.utt_FocusStartTime.ForeColor = System.Drawing.Color.Black;
      this.utt_FocusStartTime.Location = new System.Drawing.Point(80, 478);
      this.utt_FocusStartTime.Name = "utt_FocusStartTime";
      this.utt_FocusStartTime.Size = new System.Drawing.Size(33, 14);
      this.utt_FocusStartTime.SizeMode = ToolTipSizeMode.Fixed;
      this.utt_FocusStartTime.TabIndex = 70;
      this.utt_FocusStartTime.TabStop = false;
      this.utt_FocusStartTime.Text = "00:00";
      this.utt_FocusStartTime.ToolTipFont = new Font("Tahoma", 8.25F);
      this.utt_FocusStartTime.ToolTipPoint = new System.Drawing.Point(80, 478);
      this.utt_FocusStartTime.ToolTipSize = new System.Drawing.Size(33, 14);
      this.utt_FocusStartTime.ToolTipText = "";
      this.utt_FocusStartTime.Visible = false;
      this.utt_FocusStartTime.MouseDown += new MouseEventHandler(this.ToolTipNN_MouseDown);
      this.utt_FocusStartTime.MouseMove += new MouseEventHandler(this.ToolTipNN_MouseMove);
      this.utt_FocusStartTime.MouseUp += new MouseEventHandler(this.ToolTipNN_MouseUp);
      // 
      // utt_FocusStopTime
      //
      this.utt_FocusStopTime.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (192)))), ((int) (((byte) (111)))));
      this.utt_FocusStopTime.Cursor = System.Windows.Forms.Cursors.Hand;
      this.utt_FocusStopTime.ForeColor = System.Drawing.Color.Black;
      this.utt_FocusStopTime.Location = new System.Drawing.Point(22, 478);
      this.utt_FocusStopTime.Name = "utt_FocusStopTime";
      this.utt_FocusStopTime.Size = new System.Drawing.Size(33, 14);
      this.utt_FocusStopTime.SizeMode = ToolTipSizeMode.Fixed;
      this.utt_FocusStopTime.TabIndex = 70;
      this.utt_FocusStopTime.TabStop = false;
      this.utt_FocusStopTime.Text = "00:00";
      this.utt_FocusStopTime.ToolTipFont = new Font("Tahoma", 8.25F);
      this.utt_FocusStopTime.ToolTipPoint = new System.Drawing.Point(22, 478);
      this.utt_FocusStopTime.ToolTipSize = new System.Drawing.Size(33, 14);
      this.utt_FocusStopTime.ToolTipText = "";
      this.utt_FocusStopTime.Visible = false;
      this.utt_FocusStopTime.MouseDown += new MouseEventHandler(this.ToolTipNN_MouseDown);
      this.utt_FocusStopTime.MouseMove += new MouseEventHandler(this.ToolTipNN_MouseMove);
      this.utt_FocusStopTime.MouseUp += new MouseEventHandler(this.ToolTipNN_MouseUp);
      // 
      // utt_Message
      // 
      this.utt_Message.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (244)))), ((int) (((byte) (149)))));
      this.utt_Message.Cursor = System.Windows.Forms.Cursors.Hand;
      this.utt_Message.ForeColor = System.Drawing.Color.Black;
      this.utt_Message.Location = new System.Drawing.Point(247, 478);
      this.utt_Message.Name = "utt_Message";
      this.utt_Message.Size = new System.Drawing.Size(33, 14);
      this.utt_Message.SizeMode = ToolTipSizeMode.Fixed;
      this.utt_Message.TabIndex = 75;
      this.utt_Message.TabStop = false;
      this.utt_Message.Text = "00:00";
      this.utt_Message.ToolTipFont = new Font("Tahoma", 8.25F);
      this.utt_Message.ToolTipPoint = new System.Drawing.Point(247, 478);
      this.utt_Message.ToolTipSize = new System.Drawing.Size(33, 14);
      this.utt_Message.ToolTipText = "";
      this.utt_Message.Visible = false;
      // 
      // ts_SpecialDayA
      // 
      this.ts_SpecialDayA.BackColor = System.Drawing.Color.Snow;
      this.ts_SpecialDayA.Cursor = System.Windows.Forms.Cursors.Cross;
      this.ts_SpecialDayA.IsInDragState = false;
      this.ts_SpecialDayA.IsInInsertState = false;
      this.ts_SpecialDayA.IsInSelectState = false;
      this.ts_SpecialDayA.IsInSplitState = false;
      this.ts_SpecialDayA.Location = new System.Drawing.Point(109, 274);
      this.ts_SpecialDayA.Name = "ts_SpecialDayA";
      this.ts_SpecialDayA.Size = new System.Drawing.Size(580, 26);
      this.ts_SpecialDayA.TabIndex = 7;
      this.ts_SpecialDayA.TabStop = false;
      this.ts_SpecialDayA.Tag = "7";
      this.ts_SpecialDayA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyDown);
      this.ts_SpecialDayA.KeyUp += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyUp);
      this.ts_SpecialDayA.MouseDown += new MouseEventHandler(this.timeStripNN_MouseDown);
      this.ts_SpecialDayA.MouseLeave += new System.EventHandler(this.timeStripNN_MouseLeave);
      this.ts_SpecialDayA.MouseMove += new MouseEventHandler(this.timeStripNN_MouseMove);
      this.ts_SpecialDayA.MouseUp += new MouseEventHandler(this.timeStripNN_MouseUp);
      // 
      // ts_SpecialDayB
      // 
      this.ts_SpecialDayB.BackColor = System.Drawing.Color.Snow;
      this.ts_SpecialDayB.Cursor = System.Windows.Forms.Cursors.Cross;
      this.ts_SpecialDayB.IsInDragState = false;
      this.ts_SpecialDayB.IsInInsertState = false;
      this.ts_SpecialDayB.IsInSelectState = false;
      this.ts_SpecialDayB.IsInSplitState = false;
      this.ts_SpecialDayB.Location = new System.Drawing.Point(109, 305);
      this.ts_SpecialDayB.Name = "ts_SpecialDayB";
      this.ts_SpecialDayB.Size = new System.Drawing.Size(580, 26);
      this.ts_SpecialDayB.TabIndex = 8;
      this.ts_SpecialDayB.TabStop = false;
      this.ts_SpecialDayB.Tag = "8";
      this.ts_SpecialDayB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyDown);
      this.ts_SpecialDayB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyUp);
      this.ts_SpecialDayB.MouseDown += new MouseEventHandler(this.timeStripNN_MouseDown);
      this.ts_SpecialDayB.MouseLeave += new System.EventHandler(this.timeStripNN_MouseLeave);
      this.ts_SpecialDayB.MouseMove += new MouseEventHandler(this.timeStripNN_MouseMove);
      this.ts_SpecialDayB.MouseUp += new MouseEventHandler(this.timeStripNN_MouseUp);
      // 
      // ts_SpecialDayC
      // 
      this.ts_SpecialDayC.BackColor = System.Drawing.Color.Snow;
      this.ts_SpecialDayC.Cursor = System.Windows.Forms.Cursors.Cross;
      this.ts_SpecialDayC.IsInDragState = false;
      this.ts_SpecialDayC.IsInInsertState = false;
      this.ts_SpecialDayC.IsInSelectState = false;
      this.ts_SpecialDayC.IsInSplitState = false;
      this.ts_SpecialDayC.Location = new System.Drawing.Point(109, 336);
      this.ts_SpecialDayC.Name = "ts_SpecialDayC";
      this.ts_SpecialDayC.Size = new System.Drawing.Size(580, 26);
      this.ts_SpecialDayC.TabIndex = 9;
      this.ts_SpecialDayC.TabStop = false;
      this.ts_SpecialDayC.Tag = "9";
      this.ts_SpecialDayC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyDown);
      this.ts_SpecialDayC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyUp);
      this.ts_SpecialDayC.MouseDown += new MouseEventHandler(this.timeStripNN_MouseDown);
      this.ts_SpecialDayC.MouseLeave += new System.EventHandler(this.timeStripNN_MouseLeave);
      this.ts_SpecialDayC.MouseMove += new MouseEventHandler(this.timeStripNN_MouseMove);
      this.ts_SpecialDayC.MouseUp += new MouseEventHandler(this.timeStripNN_MouseUp);
      // 
      // ts_SpecialDayD
      // 
      this.ts_SpecialDayD.BackColor = System.Drawing.Color.Snow;
      this.ts_SpecialDayD.Cursor = System.Windows.Forms.Cursors.Cross;
      this.ts_SpecialDayD.IsInDragState = false;
      this.ts_SpecialDayD.IsInInsertState = false;
      this.ts_SpecialDayD.IsInSelectState = false;
      this.ts_SpecialDayD.IsInSplitState = false;
      this.ts_SpecialDayD.Location = new System.Drawing.Point(109, 367);
      this.ts_SpecialDayD.Name = "ts_SpecialDayD";
      this.ts_SpecialDayD.Size = new System.Drawing.Size(580, 26);
      this.ts_SpecialDayD.TabIndex = 10;
      this.ts_SpecialDayD.TabStop = false;
      this.ts_SpecialDayD.Tag = "10";
      this.ts_SpecialDayD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyDown);
      this.ts_SpecialDayD.KeyUp += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyUp);
      this.ts_SpecialDayD.MouseDown += new MouseEventHandler(this.timeStripNN_MouseDown);
      this.ts_SpecialDayD.MouseLeave += new System.EventHandler(this.timeStripNN_MouseLeave);
      this.ts_SpecialDayD.MouseMove += new MouseEventHandler(this.timeStripNN_MouseMove);
      this.ts_SpecialDayD.MouseUp += new MouseEventHandler(this.timeStripNN_MouseUp);
      // 
      // ts_SpecialDayE
      // 
      this.ts_SpecialDayE.BackColor = System.Drawing.Color.Snow;
      this.ts_SpecialDayE.Cursor = System.Windows.Forms.Cursors.Cross;
      this.ts_SpecialDayE.IsInDragState = false;
      this.ts_SpecialDayE.IsInInsertState = false;
      this.ts_SpecialDayE.IsInSelectState = false;
      this.ts_SpecialDayE.IsInSplitState = false;
      this.ts_SpecialDayE.Location = new System.Drawing.Point(109, 398);
      this.ts_SpecialDayE.Name = "ts_SpecialDayE";
      this.ts_SpecialDayE.Size = new System.Drawing.Size(580, 26);
      this.ts_SpecialDayE.TabIndex = 11;
      this.ts_SpecialDayE.TabStop = false;
      this.ts_SpecialDayE.Tag = "11";
      this.ts_SpecialDayE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyDown);
      this.ts_SpecialDayE.KeyUp += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyUp);
      this.ts_SpecialDayE.MouseDown += new MouseEventHandler(this.timeStripNN_MouseDown);
      this.ts_SpecialDayE.MouseLeave += new System.EventHandler(this.timeStripNN_MouseLeave);
      this.ts_SpecialDayE.MouseMove += new MouseEventHandler(this.timeStripNN_MouseMove);
      this.ts_SpecialDayE.MouseUp += new MouseEventHandler(this.timeStripNN_MouseUp);
      // 
      // ts_SpecialDayF
      // 
      this.ts_SpecialDayF.BackColor = System.Drawing.Color.Snow;
      this.ts_SpecialDayF.Cursor = System.Windows.Forms.Cursors.Cross;
      this.ts_SpecialDayF.IsInDragState = false;
      this.ts_SpecialDayF.IsInInsertState = false;
      this.ts_SpecialDayF.IsInSelectState = false;
      this.ts_SpecialDayF.IsInSplitState = false;
      this.ts_SpecialDayF.Location = new System.Drawing.Point(109, 429);
      this.ts_SpecialDayF.Name = "ts_SpecialDayF";
      this.ts_SpecialDayF.Size = new System.Drawing.Size(580, 26);
      this.ts_SpecialDayF.TabIndex = 12;
      this.ts_SpecialDayF.TabStop = false;
      this.ts_SpecialDayF.Tag = "12";
      this.ts_SpecialDayF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyDown);
      this.ts_SpecialDayF.KeyUp += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyUp);
      this.ts_SpecialDayF.MouseDown += new MouseEventHandler(this.timeStripNN_MouseDown);
      this.ts_SpecialDayF.MouseLeave += new System.EventHandler(this.timeStripNN_MouseLeave);
      this.ts_SpecialDayF.MouseMove += new MouseEventHandler(this.timeStripNN_MouseMove);
      this.ts_SpecialDayF.MouseUp += new MouseEventHandler(this.timeStripNN_MouseUp);
      // 
      // ts_Week
      // 
      this.ts_Week.BackColor = System.Drawing.Color.Snow;
      this.ts_Week.Cursor = System.Windows.Forms.Cursors.Cross;
      this.ts_Week.IsInDragState = false;
      this.ts_Week.IsInInsertState = false;
      this.ts_Week.IsInSelectState = false;
      this.ts_Week.IsInSplitState = false;
      this.ts_Week.Location = new System.Drawing.Point(109, 52);
      this.ts_Week.Name = "ts_Week";
      this.ts_Week.Size = new System.Drawing.Size(580, 207);
      this.ts_Week.TabIndex = 0;
      this.ts_Week.TabStop = false;
      this.ts_Week.Tag = "0";
      this.ts_Week.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyDown);
      this.ts_Week.KeyUp += new System.Windows.Forms.KeyEventHandler(this.timeStripNN_KeyUp);
      this.ts_Week.MouseDown += new MouseEventHandler(this.timeStripNN_MouseDown);
      this.ts_Week.MouseLeave += new System.EventHandler(this.timeStripNN_MouseLeave);
      this.ts_Week.MouseMove += new MouseEventHandler(this.timeStripNN_MouseMove);
      this.ts_Week.MouseUp += new MouseEventHandler(this.timeStripNN_MouseUp);
      // 
      // toolTipTime
      // 
      this.toolTipTime.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (192)))), ((int) (((byte) (111)))));
      this.toolTipTime.Cursor = System.Windows.Forms.Cursors.Hand;
      this.toolTipTime.ForeColor = System.Drawing.Color.Black;
      this.toolTipTime.Location = new System.Drawing.Point(247, 478);
      this.toolTipTime.Name = "toolTipTime";
      this.toolTipTime.Size = new System.Drawing.Size(33, 14);
      this.toolTipTime.SizeMode = ToolTipSizeMode.Fixed;
      this.toolTipTime.TabIndex = 70;
      this.toolTipTime.TabStop = false;
      this.toolTipTime.Text = "00:00";
      this.toolTipTime.ToolTipFont = new Font("Tahoma", 8.25F);
      this.toolTipTime.ToolTipPoint = new System.Drawing.Point(247, 478);
      this.toolTipTime.ToolTipSize = new System.Drawing.Size(33, 14);
      this.toolTipTime.ToolTipText = "";
      this.toolTipTime.Visible = false;
      this.toolTipTime.MouseMove += new MouseEventHandler(this.ToolTipNN_MouseMove);

      // 
      // TimeTableControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.utt_SelectedStopTime);
      this.Controls.Add(this.utt_SelectedStartTime);
      this.Controls.Add(this.utt_FocusStartTime);
      this.Controls.Add(this.utt_FocusStopTime);
      this.Controls.Add(this.utt_Message);
      this.Controls.Add(this.cb_FineTune);
      this.Controls.Add(this.cb_Continuous);
      this.Controls.Add(this.cb_Delete);
      this.Controls.Add(this.ts_SpecialDayA);
      this.Controls.Add(this.ts_SpecialDayB);
      this.Controls.Add(this.ts_SpecialDayC);
      this.Controls.Add(this.ts_SpecialDayD);
      this.Controls.Add(this.ts_SpecialDayE);
      this.Controls.Add(this.ts_SpecialDayF);
      this.Controls.Add(this.ts_Week);
      this.Controls.Add(this.toolTipTime);
      this.Controls.Add(this.l_Monday);
      this.Controls.Add(this.pb_CopyMonday);
      this.Controls.Add(this.pb_CopyTuesday);
      this.Controls.Add(this.pb_CopyWednesday);
      this.Controls.Add(this.pb_CopyThursday);
      this.Controls.Add(this.pb_CopyFriday);
      this.Controls.Add(this.pb_CopySaturday);
      this.Controls.Add(this.pb_CopySunday);
      this.Controls.Add(this.pb_CopySpecialDayA);
      this.Controls.Add(this.pb_CopySpecialDayB);
      this.Controls.Add(this.pb_CopySpecialDayC);
      this.Controls.Add(this.pb_CopySpecialDayD);
      this.Controls.Add(this.pb_CopySpecialDayE);
      this.Controls.Add(this.pb_CopySpecialDayF);
      this.Controls.Add(this.pb_PasteMonday);
      this.Controls.Add(this.pb_PasteTuesday);
      this.Controls.Add(this.pb_PasteWednesday);
      this.Controls.Add(this.pb_PasteThursday);
      this.Controls.Add(this.pb_PasteFriday);
      this.Controls.Add(this.pb_PasteSaturday);
      this.Controls.Add(this.pb_PasteSunday);
      this.Controls.Add(this.pb_PasteSpecialDayA);
      this.Controls.Add(this.pb_PasteSpecialDayB);
      this.Controls.Add(this.pb_PasteSpecialDayC);
      this.Controls.Add(this.pb_PasteSpecialDayD);
      this.Controls.Add(this.pb_PasteSpecialDayE);
      this.Controls.Add(this.pb_PasteSpecialDayF);
      this.Controls.Add(this.l_Tuesday);
      this.Controls.Add(this.l_Wednesday);
      this.Controls.Add(this.l_Thursday);
      this.Controls.Add(this.l_Friday);
      this.Controls.Add(this.l_Saturday);
      this.Controls.Add(this.l_Sunday);
      this.Controls.Add(this.l_SpecialDayA);
      this.Controls.Add(this.l_SpecialDayB);
      this.Controls.Add(this.l_SpecialDayC);
      this.Controls.Add(this.l_SpecialDayD);
      this.Controls.Add(this.l_SpecialDayE);
      this.Controls.Add(this.l_SpecialDayF);
      this.DoubleBuffered = true;
      this.MaximumSize = new System.Drawing.Size(1500, 800);
      this.Name = "TimeTableControl";
      this.Size = new System.Drawing.Size(774, 640);
      this.Load += new System.EventHandler(this.TimeTableControl_Load);
      this.BackColorChanged += new System.EventHandler(this.TimeTableControl_BackColorChanged);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimeTableControl_KeyDown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TimeTableControl_KeyUp);
      this.MouseDown += new MouseEventHandler(this.TimeTableControl_MouseDown);
      this.MouseLeave += new System.EventHandler(this.TimeTableControl_MouseLeave);
      this.MouseMove += new MouseEventHandler(this.TimeTableControl_MouseMove);
      this.MouseUp += new MouseEventHandler(this.TimeTableControl_MouseUp);
      this.Resize += new System.EventHandler(this.TimeTableControl_Resize);
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyMonday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyTuesday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyWednesday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyThursday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopyFriday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySaturday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySunday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayA)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayB)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayC)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayD)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayE)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_CopySpecialDayF)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteMonday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteTuesday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteWednesday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteThursday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteFriday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSaturday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSunday)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayA)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayB)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayC)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayD)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayE)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.pb_PasteSpecialDayF)).EndInit();
      this.ResumeLayout(false);
    }

  }
}
