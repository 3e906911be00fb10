/*
 * A dialog for editing a table of timed security-level events per calendar period. Populate wraps
 * the supplied events in a ULEventContainer, binds its DataSource to the grid and fills the day
 * and level combo boxes from it. The Add and Overwrite buttons turn the combo boxes and time
 * picker into one event per calendar period, and the Delete button removes the selected row. Every
 * change to the bound list re-runs Enabling and raises SendEvents with the whole current list.
 * Populate must run before any button or list handler, because they all use m_LevelEvents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using static Syvoto.SharedLibrary.TypeExtensions.EnumExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.Forms.EventForms;
using Syvoto.UniLock.Common.UnilockControls.Properties;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl
{
    public sealed partial class Form_LevelEvent : Form, IEventForm<ULLevelEvent>
    {
        /// <summary>
        /// While true, SetEditControls leaves the editors alone, so a multi-period day choice is
        /// not replaced by the single period of a newly selected row. CollectData sets it, and
        /// CreateLevelEvents clears it before and after each add.
        /// </summary>
        private bool m_EditLocked = false;
        /// <summary>
        /// Created in Populate; owns the bound list, the combo box item lists and the capacity
        /// check.
        /// </summary>
        private ULEventContainer<ULLevelEvent> m_LevelEvents;

        /// <summary>
        /// Raised after every change to the bound list, with a new list of all current events.
        /// </summary>
        public event Action<List<ULLevelEvent>> SendEvents;

        public Form_LevelEvent()
        {
            InitializeComponent();

            // Width may grow to double the designed width; height is capped at the designed
            // height.
            MaximumSize = new System.Drawing.Size(Size.Width * 2, Size.Height);
            MinimumSize = new System.Drawing.Size(Size.Width, 202);

            // With the "HH:mm" format this shows 00:00 as the initial time.
            DateTimePicker_Time.Value = DateTimePicker.MinimumDateTime;
            DataGridView_LevelEvents.Focus();
        }

        public void Populate(List<SpecialDayCalendarPeriodType> periodTypes, List<ULLevelEvent> events, byte maxEventCount)
        {
            // Detach the old container's handler so that one list change does not fire
            // OnEventListChanged from a previous Populate.
            if (m_LevelEvents != null)
            {
                m_LevelEvents.DataSource.ListChanged -= OnEventListChanged;
            }

            m_LevelEvents = new ULEventContainer<ULLevelEvent>(periodTypes, events, maxEventCount);
            m_LevelEvents.DataSource.ListChanged += OnEventListChanged;
            m_LevelEvents.CapacityExceeded += OnCapacityExceeded;

            DataGridView_LevelEvents.DataSource = m_LevelEvents.DataSource;
            ComboBox_Day.Items.Clear();
            ComboBox_Day.Items.AddRange(m_LevelEvents.CalendarPeriods.ToArray());

            ComboBox_SecurityLevel.Items.Clear();
            ComboBox_SecurityLevel.Items.AddRange(m_LevelEvents.SecurityLevels.ToArray());

            SetEditControls();

            Enabling();

        }

        private void Button_Overwrite_Click(object sender, EventArgs e)
        {
            CreateLevelEvents(true);
        }

        private void Button_Add_Click(object sender, EventArgs e)
        {
            CreateLevelEvents();

            Enabling();

        }

        /// <summary>
        /// Column 0 is hidden in the grid but holds the value the container removes by.
        /// </summary>
        private void Button_Delete_Click(object sender, EventArgs e)
        {
            if (DataGridView_LevelEvents.SelectedRows.Count > 0)
            {
                m_LevelEvents.Remove(DataGridView_LevelEvents.SelectedRows[0].Cells[0].Value);
            }

        }

        private void Button_Ok_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void ComboBox_Day_SelectedIndexChanged(object sender, EventArgs e)
        {
            Enabling();

        }

        /// <summary>
        /// Hide the key column used by Remove, and let column 3 take the remaining width.
        /// </summary>
        private void DataGridView_LevelEvents_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {

            switch (e.Column.Index)
            {
                case 0:
                    e.Column.Visible = false;
                    break;

                case 3:
                    e.Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    break;

            }
        }

        private void DataGridView_LevelEvents_SelectionChanged(object sender, EventArgs e)
        {
            SetEditControls();

        }

        private void OnEventListChanged(object sender, ListChangedEventArgs e)
        {
            Enabling();

            if (SendEvents != null)
            {
                SendEvents(m_LevelEvents.ToList());
            }

        }

        /// <summary>
        /// Called when the container reports that maxEventCount has been reached; capacity is shown
        /// in the warning text.
        /// </summary>
        private void OnCapacityExceeded(byte capacity)
        {
            UMessageBox.Show(string.Format(UnilockResources.ObjectSecurityTimetables_CapacityExceededWarning, capacity),
                UnilockResources.CapacityExceededCaption, MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// For an overwrite, the selected row is removed before the new events are added. If the
        /// day choice expands to several periods, one event is added for each with the same hour,
        /// minute and level, and the loop stops at the first Add that returns false. With several
        /// periods the first row is selected; with one, the row of the new event. The grid scrolls
        /// only if Select reports success.
        /// </summary>
        private void CreateLevelEvents(bool overwrite = false)
        {
            m_EditLocked = false;

            List<CalendarPeriodType> calenderPeriodes;
            ULTimeEventMark time;
            SecurityLevelType securityLevel;

            if (CollectData(out calenderPeriodes, out time, out securityLevel))
            {
                if (overwrite && DataGridView_LevelEvents.SelectedRows.Count > 0)
                {
                    m_LevelEvents.Remove(DataGridView_LevelEvents.SelectedRows[0].Cells[0].Value);
                }

                ULLevelEvent event_ = null;
                foreach (CalendarPeriodType period in calenderPeriodes)
                {
                    event_ = new ULLevelEvent(new ULTimeEventMark(period, time.Hour, time.Minute), securityLevel);

                    if (!m_LevelEvents.Add(event_)) break;
                }

                var selectedIndex = -1;

                if (calenderPeriodes.Count > 1)
                {
                    selectedIndex = 0;
                }
                else if (event_ != null)
                {
                    selectedIndex = m_LevelEvents.IndexOf(event_);
                }

                if (m_LevelEvents.Select(selectedIndex))
                {
                    DataGridView_LevelEvents.ScrollToRow(selectedIndex);
                }

            }

            m_EditLocked = false;

        }

        /// <summary>
        /// Returns false, with empty or default outputs, when either combo box has no selection.
        /// Otherwise the day item is expanded into its calendar periods and only the hour and
        /// minute of the picker are kept.
        /// </summary>
        private bool CollectData(out List<CalendarPeriodType> calenderPeriodes, out ULTimeEventMark time, out SecurityLevelType securityLevel)
        {
            calenderPeriodes = new List<CalendarPeriodType>();
            time = new ULTimeEventMark();
            securityLevel = SecurityLevelType.None;

            var calenderPeriodFromUi = SelectedElement(ComboBox_Day);
            var securityLevelFromUi = SelectedElement(ComboBox_SecurityLevel);

            if (calenderPeriodFromUi != null && securityLevelFromUi != null)
            {
                m_EditLocked = CalendarPeriodTypes.IsMultipleCalendarPeriod(calenderPeriodFromUi);
                calenderPeriodes = CalendarPeriodTypes.GetCalendarPeriods(calenderPeriodFromUi);

                time = new ULTimeEventMark
                {
                    Hour = DateTimePicker_Time.Value.Hour,
                    Minute = DateTimePicker_Time.Value.Minute
                };

                securityLevelFromUi.Data.TryGetParsedEnumValue(out securityLevel);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns null when nothing is selected or the item is not a ComboBoxItemOid.
        /// </summary>
        private ComboBoxItemOid SelectedElement(ComboBox control)
        {
            return control.SelectedItem as ComboBoxItemOid;
        }

        /// <summary>
        /// With a row selected, the editors are loaded from grid cells 1 to 3 by text search, and
        /// FindString gives -1 when no item matches, which clears that selection. With an empty
        /// grid they are reset to NotApplicable, 00:00 and Continuous. When rows exist but none is
        /// selected, nothing changes.
        /// </summary>
        private void SetEditControls()
        {
            if (DataGridView_LevelEvents.SelectedRows.Count > 0)
            {
                if (!m_EditLocked)
                {
                    ComboBox_Day.SelectedIndex = ComboBox_Day.FindString(DataGridView_LevelEvents.SelectedRows[0].Cells[1].Value.ToString());
                    DateTimePicker_Time.Text = DataGridView_LevelEvents.SelectedRows[0].Cells[2].Value.ToString();
                    ComboBox_SecurityLevel.SelectedIndex = ComboBox_SecurityLevel.FindString(DataGridView_LevelEvents.SelectedRows[0].Cells[3].Value.ToString());
                }
            }
            else if (DataGridView_LevelEvents.Rows.Count < 1)
            {
                ComboBoxItemOid item = m_LevelEvents.CalendarPeriods.SingleOrDefault(p => p.Data == (long)CalendarPeriodType.NotApplicable);

                if (item != null)
                {
                    ComboBox_Day.SelectedIndex = ComboBox_Day.FindString(item.Text);
                    DateTimePicker_Time.Text = DateTimePicker_Time.MinDate.ToString(DateTimePicker_Time.CustomFormat);
                    ComboBox_SecurityLevel.SelectedIndex = ComboBox_SecurityLevel.FindString(ULLevelEventDescription.GetCombinedText(SecurityLevelType.Continuous));
                }
            }
        }

        /// <summary>
        /// Delete needs at least one event. Overwrite also needs a day choice that is empty or a
        /// single period, because it removes only one selected row.
        /// </summary>
        private void Enabling()
        {
            if (m_LevelEvents.DataSource.Count > 0)
            {
                Button_Delete.Enabled = true;

                var calenderPeriodFromUi = SelectedElement(ComboBox_Day);
                Button_Overwrite.Enabled = calenderPeriodFromUi == null || !CalendarPeriodTypes.IsMultipleCalendarPeriod(calenderPeriodFromUi);
            }
            else
            {
                Button_Delete.Enabled = false;
                Button_Overwrite.Enabled = false;
            }

        }
    }
}
