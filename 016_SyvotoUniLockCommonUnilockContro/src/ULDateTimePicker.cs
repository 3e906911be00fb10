/*
 * Wraps a DateTimePicker with two small buttons that step the focused date or time field up or
 * down by sending arrow keys to it. The picker's value changes and key presses are passed on as
 * this control's own events. The Resize handler keeps the buttons on the right edge and stretches
 * the picker over the remaining width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public partial class ULDateTimePicker : UserControl
    {
        public delegate void OnValueChanged(object sender, EventArgs e);
        public event OnValueChanged ValueChanged;


        public ULDateTimePicker()
        {
            InitializeComponent();
        }

        #region Properties

        public DateTime Value
        {
            get { return dateTimePicker1.Value; }
            set { dateTimePicker1.Value = value; }
        }

        public string Text
        {
            get { return dateTimePicker1.Text; }
            set { dateTimePicker1.Text = value; }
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
            set { dateTimePicker1.Checked = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Focus must come first because SendKeys delivers the key to whichever control has focus.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            dateTimePicker1.Focus();
            SendKeys.Send("{UP}");
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            dateTimePicker1.Focus();
            SendKeys.Send("{DOWN}");
        }
        #endregion

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // The sender passed on is the inner DateTimePicker, not this control.
            if (ValueChanged != null)
                ValueChanged(sender, e);
        }

        private void ULDateTimePicker_Resize(object sender, EventArgs e)
        {
            int width = buttonDown.Width;
            // offset is the gap between picker and buttons, measured before anything moves. With
            // the designer layout (picker at X 0 and width 131, buttons at X 132 and width 21)
            // offset is 1; resizing to 200 puts the buttons at X 179 and makes the picker 178
            // wide.
            int offset = buttonDown.Location.X - (dateTimePicker1.Location.X + dateTimePicker1.Width);
            buttonDown.Location = new Point(this.Width - width, buttonDown.Location.Y);
            buttonUp.Location = new Point(this.Width - width, buttonUp.Location.Y);
            dateTimePicker1.Width = this.Width - offset - width;
        }

        private void UIOnKeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
    }
}
