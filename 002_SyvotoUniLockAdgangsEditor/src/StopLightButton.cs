using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The button of the area window's reader columns: shows a control point reader's action as a
    /// light (grey: no change, green: registers the person inside, red: registers the person
    /// outside) and steps to the next action on each click. Value is the reader action as the
    /// grid cell holds it; ValueChanged lets the grid take a click at once.
    /// </summary>
    public class StopLightButton : Control, INotifyValueChanged
    {
        private static readonly ReaderAction[] ClickOrder = { ReaderAction.NoChange, ReaderAction.RegisterInside, ReaderAction.RegisterOutside };

        private uint m_Value;

        public event Action<object> ValueChanged;

        public StopLightButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(20, 20);
            Cursor = Cursors.Hand;
        }

        /// <summary>The reader action (a <see cref="ReaderAction"/> value).</summary>
        public uint Value
        {
            get { return m_Value; }
            set
            {
                if (m_Value == value)
                    return;
                m_Value = value;
                Invalidate();
                ValueChanged?.Invoke(this);
            }
        }

        /// <summary>The light's colour for a reader action; the actions that add a person to the area are green, those that remove red.</summary>
        public static Color LightColor(ReaderAction action)
        {
            switch (action)
            {
                case ReaderAction.RegisterInside:
                    return Color.LimeGreen;
                case ReaderAction.RegisterOutside:
                    return Color.Red;
                default:
                    return Color.Gray;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // An action outside the click order starts the round from its beginning.
            int index = Array.IndexOf(ClickOrder, (ReaderAction)m_Value);
            Value = (uint)ClickOrder[(index + 1) % ClickOrder.Length];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int diameter = Math.Max(4, Math.Min(ClientSize.Width, ClientSize.Height) - 4);
            var bounds = new Rectangle((ClientSize.Width - diameter) / 2, (ClientSize.Height - diameter) / 2, diameter, diameter);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(LightColor((ReaderAction)m_Value)))
                e.Graphics.FillEllipse(brush, bounds);
            e.Graphics.DrawEllipse(SystemPens.ControlDarkDark, bounds);
        }
    }
}
