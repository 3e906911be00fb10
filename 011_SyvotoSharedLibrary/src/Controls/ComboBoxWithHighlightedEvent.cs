/*
 * A ComboBox that paints its own closed face and reports list items drawn in the selected state.
 * With user painting on, OnPaint layers a push-button background, the selected item's text and a
 * drop-down triangle. OnDrawItem swaps the item colours, passes the new arguments to the DrawItem
 * handler hooked in the constructor, then raises ItemHighlighted with the item's index. Two
 * handlers keep a flag that tells whether the list is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Syvoto.SharedLibrary.Controls
{
    public class ComboBoxWithHighlightedEvent : ComboBox
    {
        /// <summary>
        /// Event happens when an item is highlighted in the list-dropdown box. 
        /// </summary>
        public event Action<object, int> ItemHighlighted;
        /// <summary>
        /// Set to 18 by 20 in InitRectangles.
        /// </summary>
        private Size m_ArrowSize;
        /// <summary>
        /// True between the DropDown and DropDownClosed events; read through DropDownOpen.
        /// </summary>
        private bool m_DropDownOpen;

        public ComboBoxWithHighlightedEvent()
        {
            InitializeComboBox();
            // UserPaint makes OnPaint run for the control face, and Opaque skips erasing the
            // background, so DrawButton has to cover the whole client area.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque, true);

            InitRectangles();
        }

        public bool DropDownOpen { get { return m_DropDownOpen; } }

        #region Event/Overrides

        /// <summary>
        /// Order matters: the button is the background, and the text and arrow are drawn over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawButton(e);
            DrawText(e);
            DrawArrow(e);

            base.OnPaint(e);
        }

        /// <summary>
        /// Runs from base.OnDrawItem with the corrected arguments, so e.ForeColor here is white.
        /// Index -1 leaves the name empty, and an item that is not a string gives null.
        /// </summary>
        private void ComboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            string name = string.Empty;
            if (e.Index >= 0)
            {
                name = Items[e.Index] as string;
            }

            e.DrawBackground();

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                using (var brush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(name, Font, brush, e.Bounds);
            }
            else
            {
                e.Graphics.DrawString(name, Font, Brushes.Black, e.Bounds);
            }
        }

        #endregion


        #region Draw methods

        /// <summary>
        /// The arrow strip is measured from the clip rectangle's right edge: with a scroll bar
        /// width of 17 and a right edge of 120 it starts at X 105 and is 13 wide.
        /// </summary>
        private void DrawArrow(PaintEventArgs e)
        {
            var rect = e.ClipRectangle;
            rect = new Rectangle(rect.Right - SystemInformation.VerticalScrollBarWidth + 2, e.ClipRectangle.Top,
                SystemInformation.VerticalScrollBarWidth - 4, e.ClipRectangle.Height);

            DrawArrow(e.Graphics, rect);
        }

        private void DrawArrow(Graphics g, Rectangle rect)
        {
            // A Bitmap cannot be created with a zero or negative size, so empty strips draw
            // nothing.
            if (rect.Width <= 0)
            {
                return;
            }

            if (rect.Height <= 0)
            {
                return;
            }

            using (Image image = new Bitmap(rect.Width, rect.Height))
            using (Graphics arrow = Graphics.FromImage(image))
            using (var brush = new SolidBrush(SystemColors.ControlText))
            {
                // For a 13 by 21 strip the points are (3,8), (10,8) and (6,12), a downward
                // triangle.
                var point1 = new Point(3, rect.Height / 2 - 2);
                var point2 = new Point(rect.Width - 3, rect.Height / 2 - 2);
                var point3 = new Point(rect.Width / 2, rect.Height / 2 + 2);

                var points = new[] { point1, point2, point3 };

                arrow.FillPolygon(brush, points);

                // The triangle is drawn into a bitmap first so the disabled case can render the
                // same shape greyed out.
                if (Enabled)
                {
                    g.DrawImage(image, rect.X, rect.Y);
                }
                else
                {
                    ControlPaint.DrawImageDisabled(g, image, rect.X, rect.Y, Color.Transparent);
                }
            }
        }

        private void DrawButton(PaintEventArgs e)
        {
            // Two state values are kept because visual-styles rendering and classic rendering take
            // different enums; disabled takes precedence over dropped down.
            var buttonState = PushButtonState.Normal;
            if (!Enabled) buttonState = PushButtonState.Disabled;
            else if (DroppedDown) buttonState = PushButtonState.Pressed;

            var state = ButtonState.Normal;
            if (!Enabled) state = ButtonState.Inactive;
            else if (DroppedDown) state = ButtonState.Pushed;

            var buttonRectangle = GetButtonRectangle();
            if (ComboBoxRenderer.IsSupported)
            {
                ButtonRenderer.DrawButton(e.Graphics, buttonRectangle, buttonState);
            }
            else
            {
                ControlPaint.DrawComboButton(e.Graphics, buttonRectangle, state);
            }
        }

        private Rectangle GetButtonRectangle()
        {
            // Grown by one pixel on every side so the button border falls outside the visible
            // area.
            return new Rectangle(ClientRectangle.X - 1, ClientRectangle.Y - 1,
                ClientRectangle.Width + 2, ClientRectangle.Height + 2);
        }

        private void DrawText(PaintEventArgs e)
        {
            // Nothing is drawn when no item is selected.
            if (SelectedIndex != -1)
            {
                Font drawFont;
                // One particular item text is shown in bold, all others in regular weight; the
                // using block disposes whichever font was made.
                if (SelectedItem.ToString().Equals("lol"))
                {
                    drawFont = new Font(Font, FontStyle.Bold);
                }
                else
                {
                    drawFont = new Font(Font, FontStyle.Regular);
                }

                using (drawFont)
                {
                    if (Enabled)
                    {
                        using (var brush = new SolidBrush(Color.Black))
                            e.Graphics.DrawString(Text, drawFont, brush, 3, 3);
                    }
                    else
                    {
                        // Disabled text is laid out in the rectangle inset 3 pixels, matching the
                        // 3,3 offset of the enabled text.
                        ControlPaint.DrawStringDisabled(e.Graphics, Text, drawFont, Color.Transparent,
                            GetTextRectangle(), StringFormat.GenericDefault);
                    }
                }
            }
        }

        private Rectangle GetTextRectangle()
        {
            return new Rectangle(ClientRectangle.X + 3, ClientRectangle.Y + 3,
                ClientRectangle.Width - 6, ClientRectangle.Height - 6);
        }

        #endregion

        #region Aux. methods

        private void InitializeComboBox()
        {
            // The DrawItem handler and the open-state handlers are attached once, in the
            // constructor.
            DrawItem += ComboBox1_DrawItem;
            DropDown += OnDropDown;
            DropDownClosed += OnDropDownClosed;
        }

        private void InitRectangles()
        {
            m_ArrowSize = new Size(18, 20);

            var origin = new Rectangle(ClientRectangle.X, ClientRectangle.Y,
                ClientRectangle.Width, m_ArrowSize.Height + 2);
        }

        #endregion

        #region New events

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // convert the DrawItemEventArgs that uses backColor to a new one that uses foreColor components.
            var correctedArgument = new DrawItemEventArgs(
                e.Graphics, e.Font, new Rectangle(e.Bounds.Location, e.Bounds.Size),
                e.Index, e.State, Color.White, e.BackColor);

            base.OnDrawItem(correctedArgument);

            // Raised for every selected-state draw, so one index can be reported several times as
            // the list repaints.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                if (ItemHighlighted != null)
                {
                    ItemHighlighted(this, e.Index);
                }
            }
        }

        private void OnDropDown(object sender, EventArgs e)
        {
            m_DropDownOpen = true;
        }

        private void OnDropDownClosed(object sender, EventArgs e)
        {
            m_DropDownOpen = false;
        }

        #endregion
    }
}
