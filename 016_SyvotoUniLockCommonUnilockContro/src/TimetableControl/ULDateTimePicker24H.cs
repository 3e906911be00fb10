/*
 * Edits a 24-hour "hh:mm" time by storing the hour in the underlying Minute field and the minute
 * in Second, so the "mm:ss" format shows hours and minutes and the hour can reach 24. Text, Value
 * and TimeEventMark translate between the two layouts. OnValueChanged repairs hour wraps using
 * m_LastMinute, which OnKeyPress and the Text setter reset to 23. It then raises the class's own
 * ValueChanged.
 */
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Formatting;
using System.Text.RegularExpressions;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    internal class ULDateTimePicker24H : DateTimePicker
    {
        public const string MIN_VALUE = "00:00";

        public ULDateTimePicker24H()
        {
            // Start at midnight, shown as 00:00.
            base.Value = MinimumDateTime;
            this.Format = DateTimePickerFormat.Custom;
            this.CustomFormat = "mm:ss";
            this.ShowCheckBox = false;
            this.ShowUpDown = true;
            KeyPress += new KeyPressEventHandler(OnKeyPress);
            base.ValueChanged += new EventHandler(OnValueChanged);
        }
        /// <summary>
        /// Hides the base event so subscribers are only notified after OnValueChanged has corrected
        /// the value.
        /// </summary>
        public new event EventHandler ValueChanged;

        /// <summary>
        /// The text value in 'hh:mm'
        /// </summary>
        public new string Text
        {
            set
            {
                Regex pattern = new Regex(@"((([0-1][0-9])|([2][0-3])):([0-5][0-9]))|(([2][4]):([0][0]))", RegexOptions.IgnorePatternWhitespace | RegexOptions.Singleline);
                bool bMatch = false;
                // The pattern isn't anchored, so the value passes if any part of it matches;
                // Matches yields only successful matches, so bMatch ends true when there is at
                // least one.
                foreach (Match match in pattern.Matches(value))
                {
                    bMatch = match.Success;
                }

                if (!bMatch)
                {
                    throw new FormatException(string.Format("Format '{0}' not supported, only '00:00' to '23:59' and '24:00' is supported", value));
                }

                // With 23 here, an assigned "24:00" is kept by OnValueChanged instead of being
                // handled as a wrap.
                m_LastMinute = 23;
                // "08:30" becomes "00:08:30": underlying minute 8, second 30.
                base.Text = "00:" + value;
            }
            get
            {
                return FormatUtils.FormatTime_HM((uint) base.Value.Minute, (uint) base.Value.Second);
            }
        }

        public new DateTime Value
        {
            get 
            {
                // Minute 24 only survives with second 0 (24:00), which maps to hour 0 of the same
                // day.
                if (base.Value.Minute == 24)
                    return new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, 0, base.Value.Second, 0);
                else
                    return new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, base.Value.Minute, base.Value.Second, 0);
            }

            set
            {
                // Inverse of the getter: 14:05 is stored as minute 14, second 5.
                base.Value = new DateTime(value.Year, value.Month, value.Day, 0, value.Hour, value.Minute);
            }
        }
        public ULTimeEventMark TimeEventMark
        {
            get
            {
                ULTimeEventMark timeMark = new ULTimeEventMark();
                timeMark.Hour = base.Value.Minute;
                timeMark.Minute = base.Value.Second;
                return timeMark;
            }
        }

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // A typed hour past 23 is then corrected as a step up from 23: 00 minutes give 24:00,
            // other minutes give 00 with the same minutes.
            m_LastMinute = 23;
        }
        private void OnValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_Correcting)
                {
                    if (base.Value.Minute >= 24)
                    {
                        // Setting base.Value here raises this handler again; the flag makes that
                        // nested call do nothing, and its finally clears the flag before this call
                        // continues.
                        m_Correcting = true;

                        if (m_LastMinute == 0)
                        {
                            // Stepping down from 00 wraps the Minute field to 59; show 23 and keep
                            // the minutes.
                            base.Value = new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, 0, 23, base.Value.Second);
                        }
                        else if (m_LastMinute == 23 && base.Value.Second == 0)
                        {
                            // Stepping up from 23:00 gives 24:00, which is kept.
                            base.Value = new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, 0, 24, 0); 
                        }
                        else if (m_LastMinute >= 23 && base.Value.Second != 0)
                        {
                            // For example, 23:30 stepped up becomes 00:30, and 24:00 with its
                            // minutes changed to 24:15 becomes 00:15.
                            base.Value = new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, 0, 0, base.Value.Second);
                        }
                        else if (m_LastMinute >= 24)
                        {
                            // Stepping up from 24:00 to 25:00 gives 01:00.
                            base.Value = new DateTime(base.Value.Year, base.Value.Month, base.Value.Day, 0, 1, base.Value.Second); 
                        }
                    }

                    // Remember the accepted hour so the next change can tell which way a wrap
                    // went.
                    m_LastMinute = base.Value.Minute;
                    if (ValueChanged != null)
                        ValueChanged(sender, e);
                }
            }
            finally
            {
                m_Correcting = false;
            }
        }

        int m_LastMinute = 0;
        bool m_Correcting = false;
    }
}
