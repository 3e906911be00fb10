/*
 * Wraps a spin-style DateTimePicker, which has a checkbox, together with a small button that opens
 * a CalendarPopUp for picking the date. Most properties pass straight through to the inner picker,
 * and its ValueChanged is forwarded as this control's ValueChanged. A date picked in the popup
 * replaces only the year, month and day, and the hour and minute stay as they were. The popup
 * button is enabled only while the checkbox is ticked, and both the Checked setter and any
 * mouse-up on the picker keep it that way.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public class ULDateTimePicker2 : UserControl
    {
        public delegate void OnValueChanged(Object sender, EventArgs e);

        /// <summary>
        /// Holds the last popup created, so that a second click on the button closes it instead of
        /// opening another.
        /// </summary>
        private CalendarPopUp m_Calendar;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button ButtonCalendarPopup;
        public System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        public ULDateTimePicker2()
        {
            InitializeComponent();
        }

        public DateTime Value
        {
            get { return dateTimePicker1.Value; }
            set { dateTimePicker1.Value = value; }
        }

        public string DateTimeText
        {
            get { return dateTimePicker1.Text; }

        }

        public string CustomFormat
        {
            get { return dateTimePicker1.CustomFormat; }
            set { dateTimePicker1.CustomFormat = value; }
        }

        public bool ShowCheckBox
        {
            get { return dateTimePicker1.ShowCheckBox; }
            set { dateTimePicker1.ShowCheckBox = value; }
        }

        public bool Checked
        {
            get { return dateTimePicker1.Checked; }

            set
            {
                // The left operand is read before the assignment runs, so this compares the old
                // state with the new one and the block runs only on a real change.
                if (dateTimePicker1.Checked != (dateTimePicker1.Checked = value))
                {
                    ButtonCalendarPopup.Enabled = value;
                    // A change made through this setter reaches ValueChanged listeners with this
                    // control as sender.
                    dateTimePicker1_ValueChanged(this, new EventArgs());
                }
            }
        }

        public DateTime MinDate
        {
            get { return dateTimePicker1.MinDate; }
        }

        public DateTime MaxDate
        {
            get { return dateTimePicker1.MaxDate; }
        }

        private void ButtonCalendarPopup_Click(object sender, EventArgs e)
        {
            // A new popup is opened when none exists or the last one is gone or hidden; otherwise
            // the click closes the open one.
            if (m_Calendar == null || !m_Calendar.Created || !m_Calendar.Visible)
            {
                Point popLocation = new Point();
                popLocation.X = dateTimePicker1.Location.X;
                popLocation.Y = dateTimePicker1.Location.Y + dateTimePicker1.Height;
                m_Calendar = new CalendarPopUp(this.PointToScreen(popLocation));

                m_Calendar.NewDateSelected += new EventHandler(m_Calendar_NewDateSelected);
                m_Calendar.HighlightDate = dateTimePicker1.Value;
                m_Calendar.Show();
            }
            else
            {
                m_Calendar.Close();
            }

        }

        void m_Calendar_NewDateSelected(object sender, EventArgs e)
        {
            // Both bounds are excluded, so a popup date equal to DateTime.MinValue or MaxValue is
            // ignored. A picked day with the picker at 14:30:45 becomes that day at 14:30:00.
            if (m_Calendar.Date > DateTime.MinValue && m_Calendar.Date < DateTime.MaxValue)
            {
                DateTime newDate = new DateTime(m_Calendar.Date.Year,
                                                m_Calendar.Date.Month,
                                                m_Calendar.Date.Day,
                                                dateTimePicker1.Value.Hour,
                                                dateTimePicker1.Value.Minute,
                                                0);
                dateTimePicker1.Value = newDate;
            }
        }

        private void dateTimePicker1_MouseUp(object sender, MouseEventArgs e)
        {
            // Clicking the picker's own checkbox bypasses the Checked setter, so the button state
            // is synced here.
            ButtonCalendarPopup.Enabled = dateTimePicker1.Checked;
        }

        private void ULDateTimePicker2_Resize(object sender, EventArgs e)
        {
            int buttonWidth = ButtonCalendarPopup.Width;
            // The gap is read before the button moves: with the designer layout it is 135 - (0 +
            // 133) = 2.
            int buttonToDatepickerOffset = (ButtonCalendarPopup.Location.X - (dateTimePicker1.Location.X + dateTimePicker1.Width));

            ButtonCalendarPopup.Location = new Point(this.Width - buttonWidth, ButtonCalendarPopup.Location.Y);
            // At width 200 the button moves to x = 185 and the picker becomes 200 - 2 - 15 = 183
            // wide.
            dateTimePicker1.Width = this.Width - buttonToDatepickerOffset - buttonWidth;

        }

        public event OnValueChanged ValueChanged;

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // The sender passes through unchanged: it is the inner picker for the picker's own
            // changes and this control when the Checked setter calls.
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponent Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.ButtonCalendarPopup = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.dateTimePicker1.CustomFormat = "yyyy-MM-dd  HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(0, 0);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowCheckBox = true;
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(133, 20);
            this.dateTimePicker1.TabIndex = 1;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            this.dateTimePicker1.MouseUp += new MouseEventHandler(dateTimePicker1_MouseUp);
            // 
            // ButtonCalendarPopup
            // 
            this.ButtonCalendarPopup.Anchor = (System.Windows.Forms.AnchorStyles.Left);
            this.ButtonCalendarPopup.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.arrowDown5x5;
            this.ButtonCalendarPopup.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonCalendarPopup.Location = new System.Drawing.Point(135, 0);
            this.ButtonCalendarPopup.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonCalendarPopup.Name = "ButtonCalendarPopup";
            this.ButtonCalendarPopup.Size = new System.Drawing.Size(15, 19);
            this.ButtonCalendarPopup.TabIndex = 2;
            this.ButtonCalendarPopup.UseVisualStyleBackColor = true;
            this.ButtonCalendarPopup.Click += new System.EventHandler(this.ButtonCalendarPopup_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ButtonCalendarPopup, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(150, 20);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ULDateTimePicker2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ULDateTimePicker2";
            this.Size = new System.Drawing.Size(150, 20);
            this.Resize += new System.EventHandler(this.ULDateTimePicker2_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
