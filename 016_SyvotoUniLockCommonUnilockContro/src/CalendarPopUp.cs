using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// A borderless month calendar shown at a screen point. Picking a day sets Date, raises
    /// NewDateSelected and closes the pop-up; it also closes when it loses focus.
    /// </summary>
    public class CalendarPopUp : Form
    {
        private readonly MonthCalendar m_MonthCalendar = new MonthCalendar { MaxSelectionCount = 1 };

        public CalendarPopUp(Point screenLocation)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = screenLocation;
            Controls.Add(m_MonthCalendar);
            ClientSize = m_MonthCalendar.Size;
            m_MonthCalendar.DateSelected += (sender, e) =>
            {
                Date = e.Start;
                NewDateSelected?.Invoke(this, EventArgs.Empty);
                Close();
            };
        }

        public event EventHandler NewDateSelected;

        /// <summary>The picked date; DateTime.MinValue until a day is picked.</summary>
        public DateTime Date { get; private set; } = DateTime.MinValue;

        /// <summary>The date shown selected when the pop-up opens.</summary>
        public DateTime HighlightDate
        {
            get { return m_MonthCalendar.SelectionStart; }
            set { m_MonthCalendar.SetDate(value); }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Close();
        }
    }
}
