using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// A CheckBox that can keep its text readable while disabled (OverrideDisabledStyle).
    /// </summary>
    public class UlCheckBox : CheckBox
    {
        [DefaultValue(false)]
        public bool OverrideDisabledStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Enabled || !OverrideDisabledStyle)
            {
                base.OnPaint(e);
                return;
            }
            // Disabled: a greyed box, the text in ForeColor.
            e.Graphics.Clear(BackColor);
            Size glyph = CheckBoxRenderer.GetGlyphSize(e.Graphics, CheckBoxState.UncheckedDisabled);
            var glyphLocation = new Point(0, (Height - glyph.Height) / 2);
            CheckBoxRenderer.DrawCheckBox(e.Graphics, glyphLocation,
                CheckState == CheckState.Checked ? CheckBoxState.CheckedDisabled
                : CheckState == CheckState.Indeterminate ? CheckBoxState.MixedDisabled : CheckBoxState.UncheckedDisabled);
            var textRect = new Rectangle(glyph.Width + 3, 0, Width - glyph.Width - 3, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
