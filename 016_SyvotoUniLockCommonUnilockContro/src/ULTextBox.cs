using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// A TextBox that can keep its text readable while disabled (OverrideDisabledStyle) and keep
    /// the window background while read-only (OverrideReadOnlyStyle).
    /// </summary>
    public class ULTextBox : TextBox
    {
        private bool m_OverrideDisabledStyle;
        private bool m_OverrideReadOnlyStyle;

        [DefaultValue(false)]
        public bool OverrideDisabledStyle
        {
            get { return m_OverrideDisabledStyle; }
            set { m_OverrideDisabledStyle = value; UpdateStyle(); }
        }

        [DefaultValue(false)]
        public bool OverrideReadOnlyStyle
        {
            get { return m_OverrideReadOnlyStyle; }
            set { m_OverrideReadOnlyStyle = value; UpdateStyle(); }
        }

        private void UpdateStyle()
        {
            // Disabled text is drawn by OnPaint in ForeColor rather than greyed by the system.
            SetStyle(ControlStyles.UserPaint, !Enabled && m_OverrideDisabledStyle);
            if (ReadOnly && m_OverrideReadOnlyStyle)
                BackColor = SystemColors.Window;
            else if (ReadOnly)
                ResetBackColor();
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateStyle();
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            UpdateStyle();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Enabled && m_OverrideDisabledStyle)
            {
                using (var brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                string text = PasswordChar != '\0' ? new string(PasswordChar, Text.Length) : Text;
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
        }
    }
}
