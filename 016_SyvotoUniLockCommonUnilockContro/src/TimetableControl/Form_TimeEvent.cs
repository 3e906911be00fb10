/*
 * A dialog edits a list of time events, each running from a start calendar period and time to a
 * stop period and time. Populate wraps the given events in an event container whose data source
 * feeds the grid. Each later change to that list re-runs Enabling and, when subscribed, raises
 * SendEvents with a new list of the events. Add and Overwrite read the combo boxes and time
 * pickers through CollectData, build one event per start period, merge away overlapping events and
 * add the result. Selecting a grid row copies its cells back into the edit controls unless
 * m_EditLocked is set, and changing the start day rebuilds the stop-day choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.Forms.EventForms;
using Syvoto.UniLock.Common.UnilockControls.Properties;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl {
	public sealed class Form_TimeEvent : Form, IEventForm<ULTimeEvent> {
		/// <summary>
		/// Replaced on each Populate call; Enabling, SetEditControls and SetStopDayComboBox read it
		/// without a null check, so they rely on Populate having run.
		/// </summary>
		private ULEventContainer<ULTimeEvent> m_TimeEvents;
		/// <summary>
		/// While true, SetEditControls ignores selection changes. CollectData sets it when the
		/// start day covers multiple calendar periods, so rows added and selected during that run
		/// do not overwrite the edit controls.
		/// </summary>
		private bool m_EditLocked;

		public Form_TimeEvent() {
			InitializeComponent();

			// Width stays at the designed width. Height can shrink to 202 pixels but cannot grow
			// past the designed height.
			MaximumSize = new Size(Size.Width, Size.Height);
			MinimumSize = new Size(Size.Width, 202);

			ULDateTimePicker24H_StartTime.Value = DateTimePicker.MinimumDateTime;
			ULDateTimePicker24H_StopTime.Value = DateTimePicker.MinimumDateTime;

			DataGridView_TimeEvents.Focus();
		}
		public event Action<List<ULTimeEvent>> SendEvents;

		/// <summary>
		/// Safe to call again: the list-change handler is detached from the old container first, so
		/// an old list no longer raises SendEvents. SetEditControls then fills defaults when the
		/// grid is empty.
		/// </summary>
		public void Populate(List<SpecialDayCalendarPeriodType> periodTypes, List<ULTimeEvent> events, byte maxEventCount) {
			if (m_TimeEvents != null) {
				m_TimeEvents.DataSource.ListChanged -= OnListChanged;
			}
			m_TimeEvents = new ULEventContainer<ULTimeEvent>(periodTypes, events, maxEventCount);
			m_TimeEvents.DataSource.ListChanged += OnListChanged;
			m_TimeEvents.CapacityExceeded += OnCapacityExceeded;

			DataGridView_TimeEvents.DataSource = m_TimeEvents.DataSource;

			ComboBox_StartDay.Items.Clear();
			ComboBox_StartDay.Items.AddRange(m_TimeEvents.CalendarPeriods.ToArray());

			SetEditControls();
			Enabling();
		}
		private void Button_Overwrite_Click(object sender, EventArgs e) {
			CreateTimeEvents(true);
		}
		private void Button_Add_Click(object sender, EventArgs e) {
			CreateTimeEvents();
			Enabling();
		}
		private void Button_Delete_Click(object sender, EventArgs e) {
			// Cell 0 is the hidden first column. Its value is what the container's Remove receives
			// to find the event.
			if (DataGridView_TimeEvents.SelectedRows.Count > 0) {
				m_TimeEvents.Remove(DataGridView_TimeEvents.SelectedRows[0].Cells[0].Value);
			}
		}
		private void Button_Ok_Click(object sender, EventArgs e) {
			Close();
		}
		private void ComboBox_StartDay_SelectedIndexChanged(object sender, EventArgs e) {
			// When start period is changed StopPeriod collection should be updated
			SetStopDayComboBox();
			Enabling();
		}
		private void DataGridView_TimeEvents_ColumnAdded(object sender, DataGridViewColumnEventArgs e) {
			// SetEditControls reads cells 1, 2, 4 and 5 as start day, start time, stop day and
			// stop time, so the column order must stay as bound.
			switch (e.Column.Index) {
				case 0:
					e.Column.Visible = false;
					break;

				case 3:
					e.Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					e.Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					break;

				default:
					break;
			}
		}
		private void DataGridView_TimeEvents_SelectionChanged(object sender, EventArgs e) {
			SetEditControls();
		}

		/// <summary>
		/// Fires for every add or remove, including the removals and adds of one CreateTimeEvents
		/// run, so SendEvents can be raised several times per click.
		/// </summary>
		private void OnListChanged(object sender, ListChangedEventArgs e) {
			Enabling();
			if (SendEvents != null) {
				SendEvents(m_TimeEvents.ToList());
			}
		}
		private void OnCapacityExceeded(byte capacity) {
			UMessageBox.Show(
				string.Format(UnilockResources.ObjectTimetables_CapacityExceededWarning, capacity),
				UnilockResources.CapacityExceededCaption,
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		/// <summary>
		/// Generate time events from selected start and stop periods and times.
		/// </summary>
		/// <param name="overwrite"></param>
		private void CreateTimeEvents(bool overwrite = false) {
			// Cleared before CollectData sets the lock for this run, and cleared again at the end
			// so later selections update the edit controls.
			m_EditLocked = false;
			List<CalendarPeriodType> startPeriods;
			ULTimeEventMark startTime;
			List<CalendarPeriodType> stopPeriods;
			ULTimeEventMark stopTime;

			if (CollectData(out startPeriods, out startTime, out stopPeriods, out stopTime)) {
				if (overwrite && DataGridView_TimeEvents.SelectedRows.Count > 0) {
					// Overwrite => delete the selected event first
					m_TimeEvents.Remove(DataGridView_TimeEvents.SelectedRows[0].Cells[0].Value);
				}

				// Collect events from selected periods
				ULTimeEvent ev = null;
				// The start and stop period lists are indexed together, so the stop list needs at
				// least as many items. For a multiple-period start day, SetStopDayComboBox makes
				// the stop item the start item, which gives equal lists.
				for (int i = 0; i < startPeriods.Count; i++) {
					ULTimeEventMark start = new ULTimeEventMark(startPeriods[i], startTime.Hour, startTime.Minute);
					ULTimeEventMark stop = new ULTimeEventMark(stopPeriods[i], stopTime.Hour, stopTime.Minute);
					ev = new ULTimeEvent(start, stop, TimeEventType.Time);
					// Remove (overwrite) time events overlaping
					foreach (ULTimeEvent existing in m_TimeEvents.ToList()) {
						if (existing.IsOverlaping(ev)) {
							ev.SetMarks(existing.NewStartMark(ev, false), existing.NewStopMark(ev, false));
							m_TimeEvents.Remove(existing);
						}
					}
					// Add event to list
					if (!m_TimeEvents.Add(ev)) {
						break;
					}
				}

				// Select the first row when several periods were added, otherwise the added event
				int selectIndex = -1;
				// For example, a start day with three periods selects row 0, while a single period
				// selects the new event's row. With no periods, ev stays null and selectIndex
				// stays -1. The grid scrolls only when Select succeeds.
				if (startPeriods.Count > 1) {
					selectIndex = 0;
				} else if (ev != null) {
					selectIndex = m_TimeEvents.IndexOf(ev);
				}
				if (m_TimeEvents.Select(selectIndex)) {
					DataGridView_TimeEvents.ScrollToRow(selectIndex);
				}
			}

			m_EditLocked = false;
		}
		/// <summary>
		/// Gather information from the form.
		/// </summary>
		/// <param name="startCalendarPeriods"></param>
		/// <param name="startTime"></param>
		/// <param name="stopCalendarPeriods"></param>
		/// <param name="stopTime"></param>
		/// <returns></returns>
		private bool CollectData(
			out List<CalendarPeriodType> startCalendarPeriods, out ULTimeEventMark startTime,
			out List<CalendarPeriodType> stopCalendarPeriods, out ULTimeEventMark stopTime) {
			// Empty defaults are set first, so the out values are valid objects even when false is
			// returned because a combo box has no selection.
			startCalendarPeriods = new List<CalendarPeriodType>();
			startTime = new ULTimeEventMark();
			stopCalendarPeriods = new List<CalendarPeriodType>();
			stopTime = new ULTimeEventMark();

			ComboBoxItemOid startDay = SelectedElement(ComboBox_StartDay);
			ComboBoxItemOid stopDay = SelectedElement(ComboBox_StopDay);
			if (startDay == null || stopDay == null) {
				return false;
			}
			
			m_EditLocked = startDay.IsMultipleCalendarPeriod();

			startCalendarPeriods = startDay.GetCalendarPeriods();
			startTime = ULDateTimePicker24H_StartTime.TimeEventMark;

			stopCalendarPeriods = stopDay.GetCalendarPeriods();
			stopTime = ULDateTimePicker24H_StopTime.TimeEventMark;

			// Only multiple or special start days, whose stop item equals the start item, need
			// start before stop. Other days pass with any times, since the stop day may differ.
			if (startDay.IsMultipleCalendarPeriod() || startDay.IsSpecialCalendarPeriod()) {
				if (startTime > stopTime) {
					UMessageBox.Show(
						string.Format("Starttidspunktet  ({0})  skal være før sluttidspunktet  ({1})", ULDateTimePicker24H_StartTime.Text, ULDateTimePicker24H_StopTime.Text),
						UnilockResources.Global_UniLockNetTitle,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Get combobox selected value.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		private ComboBoxItemOid SelectedElement(ComboBox control) {
			return control.SelectedItem as ComboBoxItemOid;
		}
		/// <summary>
		/// Set the value of edit controls on the form.
		/// </summary>
		private void SetEditControls() {
			if (DataGridView_TimeEvents.SelectedRows.Count > 0) {
				if (!m_EditLocked) {
					// Matches cell text back to combo items with FindString. No match gives -1,
					// which clears that selection.
					ComboBox_StartDay.SelectedIndex = ComboBox_StartDay.FindString(DataGridView_TimeEvents.SelectedRows[0].Cells[1].Value.ToString());
					ULDateTimePicker24H_StartTime.Text = DataGridView_TimeEvents.SelectedRows[0].Cells[2].Value.ToString();
					ComboBox_StopDay.SelectedIndex = ComboBox_StopDay.FindString(DataGridView_TimeEvents.SelectedRows[0].Cells[4].Value.ToString());
					ULDateTimePicker24H_StopTime.Text = DataGridView_TimeEvents.SelectedRows[0].Cells[5].Value.ToString();
				}
			} else {
				// Defaults apply only to an empty grid. The calendar period whose Data is 14 is
				// picked for both days with 00:00 times, if present. SingleOrDefault throws if
				// more than one item has that Data.
				if (DataGridView_TimeEvents.Rows.Count < 1) {// Do not set form values when events come from outside
					ComboBoxItemOid alwaysOidItem = m_TimeEvents.CalendarPeriods.SingleOrDefault(p => p.Data == 14L);
					if (alwaysOidItem != null) {
						ComboBox_StartDay.SelectedIndex = ComboBox_StartDay.FindString(alwaysOidItem.Text);
						ULDateTimePicker24H_StartTime.Text = "00:00";
						ComboBox_StopDay.SelectedIndex = ComboBox_StopDay.FindString(alwaysOidItem.Text);
						ULDateTimePicker24H_StopTime.Text = "00:00";
					}
				}
			}
		}
		/// <summary>
		/// Enable/Disable usefull controls on form.
		/// </summary>
		private void Enabling() {
			ComboBoxItemOid startDay = SelectedElement(ComboBox_StartDay);

			// Weekend or Alarm days need only one day to be set
			if (m_TimeEvents.DataSource.Count > 0) {
				Button_Delete.Enabled = true;
				// Overwrite stays enabled when no start day is selected, but is disabled for a
				// start day spanning multiple periods.
				Button_Overwrite.Enabled = startDay == null || !startDay.IsMultipleCalendarPeriod();
			} else {
				Button_Delete.Enabled = false;
				Button_Overwrite.Enabled = false;
			}

			// Stop day is selectable only for ordinary start days. Otherwise it holds just the
			// start item from SetStopDayComboBox.
			ComboBox_StopDay.Enabled = !startDay.IsMultipleCalendarPeriod() && !startDay.IsSpecialCalendarPeriod();
		}
		/// <summary>
		/// Set StopDay collection according to the selected StartDay.
		/// In case of multiple period types (Alarm/Weekend) stop period is the same item as start period.
		/// </summary>
		private void SetStopDayComboBox() {
			ComboBoxItemOid startDay = SelectedElement(ComboBox_StartDay);

			// Clearing the items drops the old stop selection. The last line then re-selects
			// within the new list.
			ComboBox_StopDay.Items.Clear();
			if (startDay.IsMultipleCalendarPeriod() || startDay.IsSpecialCalendarPeriod()) {
				ComboBox_StopDay.Items.Add(startDay);
			} else {
				//Disable single period types from stop collection
				var specialPeriods = CalendarPeriodTypes.GetCalendarPeriods(15L);
				var selectablePeriods = m_TimeEvents.GetSpecifiedCalendarPeriods(specialPeriods);
				ComboBox_StopDay.Items.AddRange(selectablePeriods.ToArray());
			}
			// The stop day defaults to the start day's position in the new list. It becomes -1
			// when the filtered list does not contain the start item.
			ComboBox_StopDay.SelectedIndex = ComboBox_StopDay.Items.IndexOf(startDay);
		}

		#region Designer

		/// <summary>
		/// Both combo boxes are created with this container, so disposing it also disposes them.
		/// </summary>
		private IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_TimeEvent));
			this.Button_Overwrite = new System.Windows.Forms.Button();
			this.Button_Add = new System.Windows.Forms.Button();
			this.PictureBox_Trashcan = new System.Windows.Forms.PictureBox();
			this.Button_Delete = new System.Windows.Forms.Button();
			this.Button_Ok = new System.Windows.Forms.Button();
			this.Label_StartTime = new System.Windows.Forms.Label();
			this.ComboBox_StartDay = new UniLockComboBox(this.components);
			this.ComboBox_StopDay = new UniLockComboBox(this.components);
			this.Label_StopTime = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ULDateTimePicker24H_StopTime = new Syvoto.UniLock.Common.UnilockControls.Forms.ULDateTimePicker24H();
			this.ULDateTimePicker24H_StartTime = new Syvoto.UniLock.Common.UnilockControls.Forms.ULDateTimePicker24H();
			this.DataGridView_TimeEvents = new Syvoto.UniLock.Common.UnilockControls.ULDataGridView();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox_Trashcan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGridView_TimeEvents)).BeginInit();
			this.SuspendLayout();
			// 
			// Button_Overwrite
			// 
			this.Button_Overwrite.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.Button_Overwrite.Image = Resources.Blue_Arrow_Down_16_n_p;
			this.Button_Overwrite.Location = new System.Drawing.Point(106, 58);
			this.Button_Overwrite.Name = "Button_Overwrite";
			this.Button_Overwrite.Size = new System.Drawing.Size(90, 23);
			this.Button_Overwrite.TabIndex = 6;
			this.Button_Overwrite.Text = "Overskriv";
			this.Button_Overwrite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Button_Overwrite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.Button_Overwrite.UseVisualStyleBackColor = true;
			this.Button_Overwrite.Click += new System.EventHandler(this.Button_Overwrite_Click);
			// 
			// Button_Add
			// 
			this.Button_Add.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.Button_Add.Image = Resources.Blue_Arrow_Down_16_n_p;
			this.Button_Add.Location = new System.Drawing.Point(202, 58);
			this.Button_Add.Name = "Button_Add";
			this.Button_Add.Size = new System.Drawing.Size(90, 23);
			this.Button_Add.TabIndex = 7;
			this.Button_Add.Text = "Tilføj";
			this.Button_Add.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Button_Add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.Button_Add.UseVisualStyleBackColor = true;
			this.Button_Add.Click += new System.EventHandler(this.Button_Add_Click);
			// 
			// PictureBox_Trashcan
			// 
			this.PictureBox_Trashcan.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.PictureBox_Trashcan.Image = Resources.Trash_Plastic_Full_2_32_n_p;
			this.PictureBox_Trashcan.Location = new System.Drawing.Point(422, 87);
			this.PictureBox_Trashcan.Name = "PictureBox_Trashcan";
			this.PictureBox_Trashcan.Size = new System.Drawing.Size(35, 36);
			this.PictureBox_Trashcan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PictureBox_Trashcan.TabIndex = 12;
			this.PictureBox_Trashcan.TabStop = false;
			// 
			// Button_Delete
			// 
			this.Button_Delete.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.Button_Delete.Image = Resources.Blue_Arrow_Right_16_n_p;
			this.Button_Delete.Location = new System.Drawing.Point(392, 92);
			this.Button_Delete.Name = "Button_Delete";
			this.Button_Delete.Size = new System.Drawing.Size(24, 24);
			this.Button_Delete.TabIndex = 9;
			this.Button_Delete.UseVisualStyleBackColor = true;
			this.Button_Delete.Click += new System.EventHandler(this.Button_Delete_Click);
			// 
			// Button_Ok
			// 
			this.Button_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Button_Ok.Location = new System.Drawing.Point(152, 367);
			this.Button_Ok.Name = "Button_Ok";
			this.Button_Ok.Size = new System.Drawing.Size(90, 23);
			this.Button_Ok.TabIndex = 10;
			this.Button_Ok.Text = "Luk";
			this.Button_Ok.UseVisualStyleBackColor = true;
			this.Button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
			// 
			// Label_StartTime
			// 
			this.Label_StartTime.AutoSize = true;
			this.Label_StartTime.Location = new System.Drawing.Point(8, 13);
			this.Label_StartTime.Name = "Label_StartTime";
			this.Label_StartTime.Size = new System.Drawing.Size(25, 13);
			this.Label_StartTime.TabIndex = 0;
			this.Label_StartTime.Text = "Fra:";
			// 
			// ComboBox_StartDay
			// 
			this.ComboBox_StartDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_StartDay.FormattingEnabled = true;
			this.ComboBox_StartDay.Location = new System.Drawing.Point(11, 31);
			this.ComboBox_StartDay.Name = "ComboBox_StartDay";
			this.ComboBox_StartDay.Size = new System.Drawing.Size(150, 21);
			this.ComboBox_StartDay.TabIndex = 2;
			this.ComboBox_StartDay.SelectedIndexChanged += new System.EventHandler(this.ComboBox_StartDay_SelectedIndexChanged);
			// 
			// ComboBox_StopDay
			// 
			this.ComboBox_StopDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox_StopDay.FormattingEnabled = true;
			this.ComboBox_StopDay.Location = new System.Drawing.Point(251, 31);
			this.ComboBox_StopDay.Name = "ComboBox_StopDay";
			this.ComboBox_StopDay.Size = new System.Drawing.Size(150, 21);
			this.ComboBox_StopDay.TabIndex = 4;
			// 
			// Label_StopTime
			// 
			this.Label_StopTime.AutoSize = true;
			this.Label_StopTime.Location = new System.Drawing.Point(248, 13);
			this.Label_StopTime.Name = "Label_StopTime";
			this.Label_StopTime.Size = new System.Drawing.Size(21, 13);
			this.Label_StopTime.TabIndex = 1;
			this.Label_StopTime.Text = "Til:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Blue_Arrow_Right_16_n_p;
			this.pictureBox1.Location = new System.Drawing.Point(226, 31);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(19, 21);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 16;
			this.pictureBox1.TabStop = false;
			// 
			// ULDateTimePicker24H_StopTime
			// 
			this.ULDateTimePicker24H_StopTime.CustomFormat = "mm:ss";
			this.ULDateTimePicker24H_StopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ULDateTimePicker24H_StopTime.Location = new System.Drawing.Point(407, 31);
			this.ULDateTimePicker24H_StopTime.Name = "ULDateTimePicker24H_StopTime";
			this.ULDateTimePicker24H_StopTime.ShowUpDown = true;
			this.ULDateTimePicker24H_StopTime.Size = new System.Drawing.Size(53, 20);
			this.ULDateTimePicker24H_StopTime.TabIndex = 5;
			this.ULDateTimePicker24H_StopTime.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			// 
			// ULDateTimePicker24H_StartTime
			// 
			this.ULDateTimePicker24H_StartTime.CustomFormat = "mm:ss";
			this.ULDateTimePicker24H_StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ULDateTimePicker24H_StartTime.Location = new System.Drawing.Point(167, 31);
			this.ULDateTimePicker24H_StartTime.Name = "ULDateTimePicker24H_StartTime";
			this.ULDateTimePicker24H_StartTime.ShowUpDown = true;
			this.ULDateTimePicker24H_StartTime.Size = new System.Drawing.Size(53, 20);
			this.ULDateTimePicker24H_StartTime.TabIndex = 3;
			this.ULDateTimePicker24H_StartTime.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			// 
			// DataGridView_TimeEvents
			// 
			this.DataGridView_TimeEvents.AllowedDropTypes = null;
			this.DataGridView_TimeEvents.AllowUserToAddRows = false;
			this.DataGridView_TimeEvents.AllowUserToDeleteRows = false;
			this.DataGridView_TimeEvents.AllowUserToResizeColumns = false;
			this.DataGridView_TimeEvents.AllowUserToResizeRows = false;
			this.DataGridView_TimeEvents.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
			this.DataGridView_TimeEvents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
			this.DataGridView_TimeEvents.BackgroundColor = System.Drawing.SystemColors.Window;
			this.DataGridView_TimeEvents.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.DataGridView_TimeEvents.ColumnHeadersVisible = false;
			this.DataGridView_TimeEvents.Location = new System.Drawing.Point(12, 87);
			this.DataGridView_TimeEvents.MultiSelect = false;
			this.DataGridView_TimeEvents.Name = "DataGridView_TimeEvents";
			this.DataGridView_TimeEvents.ReadOnly = true;
			this.DataGridView_TimeEvents.RowHeadersVisible = false;
			this.DataGridView_TimeEvents.RowSearchColumn = 0u;
			this.DataGridView_TimeEvents.RowSearchEnabled = false;
			this.DataGridView_TimeEvents.RowSearchResetInterval = 1000;
			this.DataGridView_TimeEvents.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
			this.DataGridView_TimeEvents.RowTemplate.Height = 17;
			this.DataGridView_TimeEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DataGridView_TimeEvents.Size = new System.Drawing.Size(374, 274);
			this.DataGridView_TimeEvents.TabIndex = 8;
			this.DataGridView_TimeEvents.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DataGridView_TimeEvents_ColumnAdded);
			this.DataGridView_TimeEvents.SelectionChanged += new System.EventHandler(this.DataGridView_TimeEvents_SelectionChanged);
			// 
			// Form_TimeEvent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(467, 402);
			this.Controls.Add(this.ULDateTimePicker24H_StopTime);
			this.Controls.Add(this.ULDateTimePicker24H_StartTime);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.ComboBox_StopDay);
			this.Controls.Add(this.Label_StopTime);
			this.Controls.Add(this.DataGridView_TimeEvents);
			this.Controls.Add(this.ComboBox_StartDay);
			this.Controls.Add(this.Label_StartTime);
			this.Controls.Add(this.Button_Ok);
			this.Controls.Add(this.PictureBox_Trashcan);
			this.Controls.Add(this.Button_Delete);
			this.Controls.Add(this.Button_Add);
			this.Controls.Add(this.Button_Overwrite);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_TimeEvent";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tidstabeller";
			((System.ComponentModel.ISupportInitialize)(this.PictureBox_Trashcan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGridView_TimeEvents)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Button Button_Overwrite;
		private Button Button_Add;
		private PictureBox PictureBox_Trashcan;
		private Button Button_Delete;
		private Button Button_Ok;
		private Label Label_StartTime;
		private UniLockComboBox ComboBox_StartDay;
		private ULDataGridView DataGridView_TimeEvents;
		private UniLockComboBox ComboBox_StopDay;
		private Label Label_StopTime;
		private PictureBox pictureBox1;
		private ULDateTimePicker24H ULDateTimePicker24H_StartTime;
		private ULDateTimePicker24H ULDateTimePicker24H_StopTime;
		#endregion
	}
}
